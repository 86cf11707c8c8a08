using System.Collections.Generic;
using System.Linq;
using SYBEVAN.Domain.Models.Enums;

namespace SYBEVAN.Web.Models.Meeting
{
    public class QuestionModel
    {
        public QuestionModel()
        {
        }

        public QuestionModel(Domain.Models.Entities.Question question)
        {
            Id = question.Id;
            QuestionText = question.QuestionText;
            Type = question.Type;
            Answers = question.Answers.Select(x => new AnswerModel { Id = x.Id, AnswerText = x.AnswerText }).ToList();
        }

        public long Id { get; set; }

        public string QuestionText { get; set; }

        public QuestionType Type { get; set; }

        public List<AnswerModel> Answers { get; set; }
    }

    public class AnswerModel
    {
        public long Id { get; set; }

        public string AnswerText { get; set; }

        public bool Selected { get; set; }
    }
}

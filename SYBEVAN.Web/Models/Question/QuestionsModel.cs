using System.Collections.Generic;

namespace SYBEVAN.Web.Models.Question
{
    public class QuestionsModel
    {
        public List<Domain.Models.Entities.Question> Questions { get; set; }
    }
}

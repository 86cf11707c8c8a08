using System.Collections.Generic;
using SYBEVAN.Domain.Models.Entities;

namespace SYBEVAN.Web.Models.Meeting
{
    public class MeetingSurveyModel
    {
        public PMS Meeting { get; set; }

        public List<QuestionModel> Questions { get; set; }
    }
}

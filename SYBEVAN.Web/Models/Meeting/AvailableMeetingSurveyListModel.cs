using System.Collections.Generic;
using SYBEVAN.Domain.Models.Entities;

namespace SYBEVAN.Web.Models.Meeting
{
    public class AvailableMeetingSurveyListModel
    {
        public List<PMS> AvailableMeeting { get; set; }

        public List<PMS> PreviousMeetings { get; set; }
    }
}

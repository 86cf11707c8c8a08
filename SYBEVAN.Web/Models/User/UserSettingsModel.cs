using System.ComponentModel.DataAnnotations;
using SYBEVAN.Common.Web.Model;
using SYBEVAN.Domain.Models.Enums;

namespace SYBEVAN.Web.Models.User
{
    public class UserSettingsModel : MappableModelBase<Domain.Models.Entities.User>
    {
        [Display(Name = "Time line")]
        public TimeLine TimeLine { get; set; }

        [Display(Name = "Use target line")]
        public bool UseTargetLine { get; set; }

        [Display(Name = "Target line")]
        public double TargetLine { get; set; }

        [Display(Name = "Show benchmark")]
        public bool UseBenchmark { get; set; }

        [Display(Name = "Show whole enterprise analytics")]
        public bool ShowWholeEnterpriseAnalytics { get; set; }

        [Display(Name = "Divide by type of meeting")]
        public bool DivideByTypeOfMeeting { get; set; }

        [Display(Name = "Meeting type")]
        public MeetingType MeetingTypePreference { get; set; }

        [Display(Name = "Show analytics for all user groups")]
        public bool ShowAnalyticsForAllUserGroups { get; set; }

        [Display(Name = "Receive promotions")]
        public bool ReceivePromotions { get; set; }

        [Display(Name = "Receive post meeting surveys")]
        public bool ReceivePMS { get; set; }
    }
}

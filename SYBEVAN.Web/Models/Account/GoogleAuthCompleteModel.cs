using SYBEVAN.Common.GoogleIntegration.DTO;

namespace SYBEVAN.Web.Models.Account
{
    public class GoogleAuthCompleteModel
    {
        public string AvatarSrc { get; set; }

        public CalendarEvents Calendar { get; set; }
    }
}

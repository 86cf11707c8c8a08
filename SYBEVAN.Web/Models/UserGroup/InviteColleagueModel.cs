using System.ComponentModel.DataAnnotations;

namespace SYBEVAN.Web.Models.UserGroup
{
    public class InviteColleagueModel
    {
        public long UserGroupId { get; set; }

        [Required]
        [Display(Name = "E-mails of your colleagues, separated by commas")]
        public string Emails { get; set; }
    }
}

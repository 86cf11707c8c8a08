using System.ComponentModel.DataAnnotations;

namespace SYBEVAN.Web.Models.UserGroup
{
    public class MyUserGroupModel
    {
        [Display(Name = "Colleague's e-mail")]
        public string ColeagueEmail { get; set; }
    }
}

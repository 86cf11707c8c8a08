using System.ComponentModel.DataAnnotations;
using SYBEVAN.Web.Constants;

namespace SYBEVAN.Web.Models.Account
{
    public class ForgotPasswordModel
    {
        [Required]
        [Display(Name = "E-mail")]
        [DataType(DataType.EmailAddress)]
        [EmailAddress(ErrorMessage = Messages.IncorrectFieldErrorMessage)]
        public string Email { get; set; }
    }
}

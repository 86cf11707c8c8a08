using System.ComponentModel.DataAnnotations;
using SYBEVAN.Common.Web.Attributes.Validation;
using SYBEVAN.Web.Constants;

namespace SYBEVAN.Web.Models.Account
{
    /// <summary>
    /// Two forms share this model: the names (EditProfile) and the password (ChangePassword);
    /// each action validates only its own fields.
    /// </summary>
    public class EditProfileModel
    {
        public static readonly string[] NameFields = { "FirstName", "LastName" };

        public static readonly string[] PasswordFields = { "OldPassword", "NewPassword", "ConfirmPassword" };

        [Display(Name = "E-mail")]
        public string Email { get; set; }

        [Required]
        [Display(Name = "First name")]
        [StringLength(50, MinimumLength = 2, ErrorMessage = Messages.LengthErrorMessage)]
        [RegularExpression(RegistrationModel.NamePattern, ErrorMessage = Messages.IncorrectNameSurnameErrorMessage)]
        public string FirstName { get; set; }

        [Required]
        [Display(Name = "Last name")]
        [StringLength(50, MinimumLength = 2, ErrorMessage = Messages.LengthErrorMessage)]
        [RegularExpression(RegistrationModel.NamePattern, ErrorMessage = Messages.IncorrectNameSurnameErrorMessage)]
        public string LastName { get; set; }

        [Display(Name = "Old password")]
        [DataType(DataType.Password)]
        [TheOldPassword(ErrorMessage = Messages.NotCorrectPasswordErrorMessage)]
        public string OldPassword { get; set; }

        [Required]
        [Display(Name = "New password")]
        [DataType(DataType.Password)]
        [StringLength(50, MinimumLength = 6, ErrorMessage = Messages.LengthErrorMessage)]
        public string NewPassword { get; set; }

        [Display(Name = "Confirm new password")]
        [DataType(DataType.Password)]
        [Compare("NewPassword", ErrorMessage = Messages.ConfirmPasswordMatchErrorMessage)]
        public string ConfirmPassword { get; set; }
    }
}

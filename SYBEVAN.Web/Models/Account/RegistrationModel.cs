using System.ComponentModel.DataAnnotations;
using SYBEVAN.Common.Web.Attributes.Validation;
using SYBEVAN.Web.Constants;

namespace SYBEVAN.Web.Models.Account
{
    public class RegistrationModel
    {
        /// <summary>
        /// One or more words of Roman or Cyrillic letters, separated by a hyphen or a space.
        /// </summary>
        public const string NamePattern = @"^[A-Za-z\u0400-\u04FF]+([\- ][A-Za-z\u0400-\u04FF]+)*$";

        [Required]
        [Display(Name = "E-mail")]
        [DataType(DataType.EmailAddress)]
        [EmailAddress(ErrorMessage = Messages.IncorrectFieldErrorMessage)]
        [StringLength(250, ErrorMessage = Messages.MaxLengthErrorMessage)]
        [EmailUnique(ErrorMessage = Messages.EmailExistsErrorMessage)]
        public string Email { get; set; }

        [Required]
        [Display(Name = "First name")]
        [StringLength(50, MinimumLength = 2, ErrorMessage = Messages.LengthErrorMessage)]
        [RegularExpression(NamePattern, ErrorMessage = Messages.IncorrectNameSurnameErrorMessage)]
        public string FirstName { get; set; }

        [Required]
        [Display(Name = "Last name")]
        [StringLength(50, MinimumLength = 2, ErrorMessage = Messages.LengthErrorMessage)]
        [RegularExpression(NamePattern, ErrorMessage = Messages.IncorrectNameSurnameErrorMessage)]
        public string LastName { get; set; }

        [Required]
        [Display(Name = "Password")]
        [DataType(DataType.Password)]
        [StringLength(50, MinimumLength = 6, ErrorMessage = Messages.LengthErrorMessage)]
        public string Password { get; set; }

        [Display(Name = "Confirm password")]
        [DataType(DataType.Password)]
        [Compare("Password", ErrorMessage = Messages.ConfirmPasswordMatchErrorMessage)]
        public string ConfirmPassword { get; set; }

        [Display(Name = "I accept the terms")]
        [MustBeTrue(ErrorMessage = Messages.AcceptTheTermsErrorMessage)]
        public bool AcceptTerms { get; set; }

        public string ReturnUrl { get; set; }
    }
}

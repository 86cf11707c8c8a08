/*
 * Holds fixed user-facing text: a password mask and the error and status messages the web layer
 * shows. Several messages are composite format strings with {0}, {1} or {2} placeholders, which
 * callers fill in as with string.Format. Because every member is a const, compilers copy the
 * values into each caller, so code that uses them must be rebuilt after a change.
 */
namespace SYBEVAN.Web.Constants
{
    public class FormatString
    {
        /// <summary>
        /// A fixed string of eight asterisks, for display in place of a password value.
        /// </summary>
        public const string PasswordMask = "********";
    }

    /// <summary>
    /// Messages which will be shown to user;
    /// </summary>
    public class Messages
    {        
        public const string LoginFailedErrorMessage = "Email or password is incorrect.";
        public const string EmailExistsErrorMessage = "User with entered email already exists in the system.";
        public const string AcceptTheTermsErrorMessage = "Please, accept the terms.";

        /// <summary>
        /// {0} takes a field name, so "Repeat" gives: "Repeat" doesn't match password.
        /// </summary>
        public const string ConfirmPasswordMatchErrorMessage = "\"{0}\" doesn't match password.";

        public const string NotCorrectPasswordErrorMessage = "The password is not correct.";
        public const string ExistUserErrorMessage = "User with such email exists in the system.";
        public const string EmailNotExistsErrorMessage = "User with entered email doesn't exist in the system.";

        public const string PasswordChangeSuccess = "Your password have been changed successfully.";
        public const string PasswordChangeError = "Sorry, your password have not been changed. Something goes wrong.";
        public const string UserGroupNotExistsErrorMessage = "Sorry, such user group doesn't exists in the system.";
        public const string ParticipantsRestriction = "Sorry, this number of participants restriction for freemium accounts.";
        /// <summary>
        /// The three-group figure is literal text, and nothing in this message is filled in at run
        /// time.
        /// </summary>
        public const string UserGroupsRestriction = "Sorry, you can be a member of 3 User Groups max for Freemium";
        public const string NotInvited = "Sorry, you have not been invited to this group.";
        public const string YouCoudntAcceptRequest = "Sorry, you coudn't accept this request.";
        public const string YouAreInThisGroup = "You are already in this group.";
        public const string UserIsInThisGroup = "This user is already in this group.";
        public const string NoUserGroups = "Sorry, but you haven't gon any user groups.";

        public const string SomeUsersIsNotColleagues = "You can't invite anybody except your colleagues. Some of inputed emails doesn't belong to your corporate domain.";
        public const string UserIsNotColleague = "This user isn't your colleague. Enter another user's email.";
        public const string ItsYourEmail = "It's your email.";

        /// <summary>
        /// {0} is the field name and {1} the maximum, so Name and 50 give: The Name must be maximum
        /// 50 characters long.
        /// </summary>
        public const string MaxLengthErrorMessage = "The {0} must be maximum {1} characters long.";
        /// <summary>
        /// The placeholders are not in order: {1} is the maximum and {2} the minimum. This matches
        /// StringLengthAttribute, which passes the name, the maximum and then the minimum, so
        /// Password, 100 and 6 give: The Password must be at least 6 characters long and maximum
        /// 100 characters long.
        /// </summary>
        public const string LengthErrorMessage = "The {0} must be at least {2} characters long and maximum {1} characters long.";

        /// <summary>
        /// {0} is the field name, so email gives: Please, enter a valid email.
        /// </summary>
        public const string IncorrectFieldErrorMessage = "Please, enter a valid {0}.";
        public const string IncorrectNameSurnameErrorMessage = "The {0} can consist of several words (separated by a hyphen or space) and contain only Roman alphabet or Cyrillic.";

        /// <summary>
        /// A general fallback message with no placeholders to fill in.
        /// </summary>
        public const string ErrorMessage = "Unknown error. Please try again later.";
        public const string NoPermission = "Your have not permission.";
        public const string NoEntitiesErrorMessage = "Error! No entities.";
        public const string IncorrectIdErrorMessage = "Such entity doesn't exist within the system.";
        public const string SuccessMessage = "Success.";
    }
}

/*
 * Holds the text and links a password-reset email is filled with, all given once through the
 * constructor; the logo path comes last among its parameters although it is the first property.
 */
namespace SYBEVAN.Common.Email.Model
{
    public class ResetPassword : IBaseEmailModel
    {
        public string LogoPath { get; set; }

        public string Name { get; set; }

        public string LinkToResetPassword { get; set; }

        public string LinkHomePage { get; set; }

        public string LinkSupport { get; set; }

        public ResetPassword(string name, string linkToResetPassword, string linkHomePage, string linkSupport, string logopath)
        {
            Name = name;
            LinkToResetPassword = linkToResetPassword;
            LinkHomePage = linkHomePage;
            LinkSupport = linkSupport;
            LogoPath = logopath;
        }
    }
}

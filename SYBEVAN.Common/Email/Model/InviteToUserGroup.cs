/*
 * Data for the group invitation email. EmailFactory fills InviteToUserGroup.html from these
 * properties by name, so property names must match the template placeholders.
 */
namespace SYBEVAN.Common.Email.Model
{
    public class InviteToUserGroup : IBaseEmailModel
    {
        public string LogoPath { get; set; }

        public string FirstName { get; set; }

        public string UserGroupName { get; set; }

        public string LinkTojoinOrSignUp { get; set; }

        public string LinkDontJoin { get; set; }

        public string LinkHomePage { get; set; }

        public string LinkHowDoesItWork { get; set; }

        public string LinkSupport { get; set; }

        /// <summary>
        /// Argument order differs from property order: logopath comes last even though LogoPath is
        /// declared first. EmailHelper passes the formatted join link as linkTojoinOrSignUp.
        /// </summary>
        public InviteToUserGroup(string firstName, string userGroupName, string linkTojoinOrSignUp
            , string linkDontJoin, string linkHomePage, string linkHowDoesItWork, string linkSupport, string logopath)
        {
            FirstName = firstName;
            UserGroupName = userGroupName;
            LinkTojoinOrSignUp = linkTojoinOrSignUp;
            LinkDontJoin = linkDontJoin;
            LinkHomePage = linkHomePage;
            LinkHowDoesItWork = linkHowDoesItWork;
            LinkSupport = linkSupport;
            LogoPath = logopath;
        }
    }
}

/*
 * Data for the email asking a user to accept a group request. It is matched to
 * RequestToUserGroup.html by class name and to that template's placeholders by property name.
 */
namespace SYBEVAN.Common.Email.Model
{
    public class RequestToUserGroup : IBaseEmailModel
    {
        public string LogoPath { get; set; }

        public string FirstName { get; set; }

        public string UserGroupName { get; set; }

        public string LinkToAcceptRequest { get; set; }

        public string MyUserGroup { get; set; }

        public string LinkHomePage { get; set; }

        public string LinkHowDoesItWork { get; set; }

        public string LinkSupport { get; set; }

        /// <summary>
        /// EmailHelper fills LinkToAcceptRequest with the formatted accept link and MyUserGroup
        /// with the my-groups URL. logopath comes last even though LogoPath is declared first.
        /// </summary>
        public RequestToUserGroup(string firstName, string userGroupName, string linkToAcceptRequest
            , string myUserGroup, string linkHomePage, string linkHowDoesItWork, string linkSupport, string logopath)
        {
            FirstName = firstName;
            UserGroupName = userGroupName;
            LinkToAcceptRequest = linkToAcceptRequest;
            MyUserGroup = myUserGroup;
            LinkHomePage = linkHomePage;
            LinkHowDoesItWork = linkHowDoesItWork;
            LinkSupport = linkSupport;
            LogoPath = logopath;
        }
    }
}

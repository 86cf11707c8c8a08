/*
 * Several email models live here. Each is a plain holder whose public string properties
 * EmailFactory copies into the HTML template named after its class. All of them implement
 * IBaseEmailModel, so every template can use the logo, home and support links, while the other
 * properties are specific to each email.
 */
namespace SYBEVAN.Common.Email.Model
{
    /// <summary>
    /// Model for the email carrying a generated password. EmailHelper passes both Name and Password
    /// already HTML-encoded.
    /// </summary>
    public class NewPassword : IBaseEmailModel
    {
        public string LogoPath { get; set; }

        public string Name { get; set; }

        public string Password { get; set; }

        public string LinkHomePage { get; set; }

        public string LinkSupport { get; set; }

        public NewPassword(string name, string password, string linkHomePage, string linkSupport, string logopath)
        {
            Name = name;
            Password = password;
            LinkHomePage = linkHomePage;
            LinkSupport = linkSupport;
            LogoPath = logopath;
        }
    }

    /// <summary>
    /// Sign-up invitation model. Its LinkSignUp and LinkFaq values feed ${LinkSignUp} and
    /// ${LinkFaq} in Invite.html.
    /// </summary>
    public class Invite : IBaseEmailModel
    {
        public string LogoPath { get; set; }

        public string Name { get; set; }

        public string FirstName { get; set; }

        public string LinkSignUp { get; set; }

        public string LinkFaq { get; set; }

        public string LinkHomePage { get; set; }

        public string LinkSupport { get; set; }

        public Invite(string name, string firstName, string linkSignUp, string linkFaq, string linkHomePage,
            string linkSupport, string logopath)
        {
            Name = name;
            FirstName = firstName;
            LinkSignUp = linkSignUp;
            LinkFaq = linkFaq;
            LinkHomePage = linkHomePage;
            LinkSupport = linkSupport;
            LogoPath = logopath;
        }
    }

    /// <summary>
    /// Carries only the three base links, so Support.html can use no other placeholder.
    /// </summary>
    public class Support : IBaseEmailModel
    {
        public string LogoPath { get; set; }

        public string LinkHomePage { get; set; }

        public string LinkSupport { get; set; }

        public Support(string linkHomePage, string linkSupport, string logopath)
        {
            LinkHomePage = linkHomePage;
            LinkSupport = linkSupport;
            LogoPath = logopath;
        }

    }

    /// <summary>
    /// As filled by EmailHelper, Time holds the meeting's end time, Date its start date, and
    /// LinkMeetingDidtTakePlace the available-meeting list link.
    /// </summary>
    public class MeetingRequest : IBaseEmailModel
    {
        public string LogoPath { get; set; }

        public string Name { get; set; }

        public string Subject { get; set; }

        public string Time { get; set; }

        public string Date { get; set; }

        public string LinkToSurvey { get; set; }

        public string LinkMeetingDidtTakePlace { get; set; }

        public string LinkLogin { get; set; }

        public string LinkHomePage { get; set; }

        public string LinkSupport { get; set; }

        /// <summary>
        /// Ten positional string arguments; a swapped pair still compiles, so keep the order
        /// EmailHelper uses.
        /// </summary>
        public MeetingRequest(string name, string subject, string time, string date, string linkToSurvey,
            string linkMeetingDidtTakePlace, string linkLogin, string linkHomePage, string linkSupport, string logopath)
        {
            Name = name;
            Subject = subject;
            Time = time;
            Date = date;
            LinkToSurvey = linkToSurvey;
            LinkMeetingDidtTakePlace = linkMeetingDidtTakePlace;
            LinkLogin = linkLogin;
            LinkHomePage = linkHomePage;
            LinkSupport = linkSupport;
            LogoPath = logopath;
        }

    }

    /// <summary>
    /// Welcome email model. MyUserGroup holds the my-groups link, not a group name.
    /// </summary>
    public class SignUpFree : IBaseEmailModel
    {
        public string LogoPath { get; set; }

        public string Name { get; set; }
        public string MyUserGroup { get; set; }

        public string LinkLogin { get; set; }

        public string LinkDashboard { get; set; }

        public string LinkHomePage { get; set; }

        public string LinkPremium { get; set; }

        public string LinkSupport { get; set; }

        /// <summary>
        /// The parameters take the home page before the dashboard, the reverse of the property
        /// order, and EmailHelper passes UrlWebsite and then DashboardLink to match.
        /// </summary>
        public SignUpFree(string name, string myUserGroup, string linkLogin, string linkHomePage, string linkDashboard,
            string linkPremium, string linkSupport, string logopath)
        {
            Name = name;
            MyUserGroup = myUserGroup;
            LinkLogin = linkLogin;
            LinkHomePage = linkHomePage;
            LinkDashboard = linkDashboard;
            LinkPremium = linkPremium;
            LinkSupport = linkSupport;
            LogoPath = logopath;
        }

    }
}

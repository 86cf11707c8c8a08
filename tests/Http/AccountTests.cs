/*
 * Drives the running site over HTTP through SiteClient and checks its public and error pages,
 * registration, login, password reset, profile editing and the support mail. Results are read from
 * the returned HTML or JSON, from the database through SiteClient.Sql, and from mailboxes through
 * SiteClient.Mails. Each test that needs an account registers its own address from
 * SiteClient.NewEmail. The support-mail test works differently: it builds a copy of the web root
 * and runs EmailHelper.SendSupport inside an ASP.NET host created in-process.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using SYBEVAN.Common.Email;
using SYBEVAN.Domain.Models.Enums;
using Xunit;

namespace SYBEVAN.Tests.Http
{
    /// <summary>Public and error pages, account, support mail.</summary>
    public class AccountTests
    {
        private static bool LogsIn(string email, string password)
        {
            // A new client logs in each time, so no session of an earlier call counts; success is
            // read from the start of the JSON answer.
            return new SiteClient().Login(email, password).StartsWith("{\"IsSuccess\":true");
        }

        private static string Form(SiteClient client, string path, params string[] fields)
        {
            // Fields come as name, value pairs; decoding the HTML entities lets messages with
            // quotes be matched as plain text.
            return WebUtility.HtmlDecode(client.Page(client.Post(path, fields)));
        }

        [Fact]
        public void PublicPages_ShowTheirStaticPageRow_MadeOnFirstVisit()
        {
            // Removing this row makes the visits below create it again; the last assertion checks
            // the recreated row.
            SiteClient.Sql("DELETE FROM StaticPage WHERE Page = 8");
            var client = new SiteClient();
            foreach (StaticPageType page in Enum.GetValues(typeof(StaticPageType)))
            {
                // The Home page is served by Index, every other page type by the action of the
                // same name.
                var html = client.Page("/Home/" + (page == StaticPageType.Home ? "Index" : page.ToString()));
                var body = SiteClient.Sql("SELECT Body FROM StaticPage WHERE Page = @p0", (int)page);
                // The page must embed the stored body unchanged inside the static-page div.
                Assert.Contains("<div class=\"static-page\">" + body + "</div>", html);
            }
            Assert.Equal("SuccessStories", SiteClient.Sql("SELECT Title FROM StaticPage WHERE Page = 8"));
        }

        [Fact]
        public void ErrorPages_AnswerTheirStatus_HandleErrorShowsSharedError()
        {
            var client = new SiteClient();
            Assert.Contains("Sorry, an error occurred", client.Page("/Error/Error"));
            var notFound = client.Get("/Error/NotFound");
            Assert.Equal(HttpStatusCode.NotFound, notFound.StatusCode);
            Assert.Contains("Page not found", client.Page(notFound));
            var denied = client.Get("/Error/AccessDenied");
            Assert.Equal(HttpStatusCode.Forbidden, denied.StatusCode);
            Assert.Contains("Access denied", client.Page(denied));
            // A route matching no controller also answers 404.
            Assert.Equal(HttpStatusCode.NotFound, client.Get("/No/Such/Page").StatusCode);
            // a missing enum parameter throws: HandleErrorAttribute renders Shared/Error
            var error = client.Get("/Account/GetDateRange");
            Assert.Equal(HttpStatusCode.InternalServerError, error.StatusCode);
            Assert.Contains("<title>Error - SYBEVAN</title>", client.Page(error));
        }

        [Fact]
        public void Register_SignsInWithDefaultsAndCompanyGroup_MailsSignUpFree()
        {
            // A fresh suffix gives a company, and an e-mail domain, that no other run has used.
            var company = "A" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var email = SiteClient.NewEmail(company.ToLower() + ".example");
            Assert.Contains("/Account/Logout", new SiteClient().Register(email));
            // SQLite's || joins the five settings into one string, so one query checks all the
            // defaults of the new user.
            Assert.Equal("31111", SiteClient.Sql("SELECT TimeLine || UseBenchmark || MeetingTypePreference || ShowAnalyticsForAllUserGroups"
                + " || ReceivePMS FROM User WHERE Email = @p0", email));
            // Name, type and id of the whole-enterprise group the user was attached to.
            const string group = "SELECT Name || '/' || Type || '/' || g.Id FROM User u JOIN UserGroup g ON g.Id = WholeEnterpriseUserGroup_Id WHERE Email = @p0";
            var companyGroup = (string)SiteClient.Sql(group, email);
            // The group is named after the company in its original case.
            Assert.StartsWith(company + "/1/", companyGroup);
            var colleague = SiteClient.NewEmail(company.ToLower() + ".example");
            new SiteClient().Register(colleague);
            // A colleague of the same domain joins the very same group, id included.
            Assert.Equal(companyGroup, SiteClient.Sql(group, colleague));

            // Registration sends exactly one mail to the new address.
            var mail = SiteClient.Mails(email).Single();
            Assert.Contains("Subject: Thank you for signing up", mail);
            foreach (var link in new[] { "/Account/Login", "/Account/Dashboard", "/UserGroup/MyUserGroups" })
            {
                // The mail's links are absolute, built on the site's base URL.
                Assert.Contains("href=\"" + SiteClient.BaseUrl + link + "\"", mail);
            }
            // No unfilled template placeholder is left.
            Assert.DoesNotContain("${", mail);
        }

        [Fact]
        public void Register_ShowsMessagesOnTheForm_LinksTheTerms()
        {
            var email = SiteClient.NewEmail("acc-rules.example");
            new SiteClient().Register(email);
            var client = new SiteClient();
            Assert.Contains("href=\"/Account/AcceptTerms\"", client.Page("/Account/Register"));
            Assert.Contains("<h1>Terms of use</h1>", client.Page("/Account/AcceptTerms"));
            // the e-mail is unique whatever its case, as under SQL Server's collation
            var page = Form(client, "/Account/Register", "Email", email.ToUpperInvariant(), "FirstName", "Ann1", "LastName", "L",
                "Password", "abc", "ConfirmPassword", "abd", "AcceptTerms", "false");
            // All the rule messages appear together on the one answer page.
            foreach (var message in new[] { "entered email already exists", "First name can consist of several words",
                "Last name must be at least 2", "Password must be at least 6", "\"Confirm password\" doesn't match", "accept the terms" })
            {
                Assert.Contains(message, page);
            }
        }

        [Fact]
        public void Login_WrongPasswordFails_ReturnUrlMustBeLocal_LogoutEndsTheSession()
        {
            var email = SiteClient.NewEmail("acc-login.example");
            new SiteClient().Register(email);
            var client = new SiteClient();
            // A wrong password gives IsSuccess false and this message.
            Assert.Contains("false,\"Message\":\"Email or password is incorrect.\"", client.Login(email, "wrong12"));
            // A ReturnUrl on another host is replaced by the dashboard.
            var json = client.Post("/Account/Login", "Email", email, "Password", SiteClient.Password, "ReturnUrl", "http://elsewhere.example/");
            Assert.Contains("\"ReturnUrl\":\"/Account/Dashboard\"", json.Content.ReadAsStringAsync().Result);
            Assert.Equal(HttpStatusCode.OK, client.Get("/Account/Dashboard").StatusCode);
            client.Get("/Account/Logout");
            // After logout the dashboard redirects to login, carrying the ReturnUrl.
            Assert.Contains("/Account/Login?ReturnUrl=", client.Get("/Account/Dashboard").Headers.Location.OriginalString);
        }

        [Fact]
        public void ForgotPassword_MailsALink_WhichOnceMailsANewPassword()
        {
            var email = SiteClient.NewEmail("acc-forgot.example");
            new SiteClient().Register(email);
            var client = new SiteClient();
            // the same answer for an unknown e-mail, which gets no mail
            Assert.Contains("If x" + email + " is registered, a link", Form(client, "/Account/ForgotPassword", "Email", "x" + email));
            Assert.Empty(SiteClient.Mails("x" + email));
            Assert.Contains("If " + email + " is registered, a link", Form(client, "/Account/ForgotPassword", "Email", email));
            // Asking for a reset does not change the password yet.
            Assert.True(LogsIn(email, SiteClient.Password));
            // The reset link is taken from the latest mail to the address.
            var link = Regex.Match(SiteClient.Mails(email).Last(), "http://[^\"]*/Account/ForgotPassword\\?[^\"]*").Value;
            Assert.Contains("A new password has been sent to " + email, WebUtility.HtmlDecode(client.Page(link)));
            // The new password is the lower-case word inside strong in the second mail.
            var password = Regex.Match(SiteClient.Mails(email).Last(), "<strong>([a-z]+)</strong>").Groups[1].Value;
            Assert.True(LogsIn(email, password));
            Assert.False(LogsIn(email, SiteClient.Password));
            // The link works once: a second visit is refused and the password stays as set.
            Assert.Contains("this link is not valid any more", client.Page(link));
            Assert.True(LogsIn(email, password));
        }

        [Fact]
        public void EditProfile_SavesNames_ChangePasswordChecksOldAndConfirmation()
        {
            var email = SiteClient.NewEmail("acc-profile.example");
            var client = new SiteClient();
            client.Register(email);
            // The form is filled with the names saved at registration.
            Assert.Contains("value=\"Ann\"", client.Page("/Account/EditProfile"));
            Assert.Contains("Success.", Form(client, "/Account/EditProfile", "FirstName", "Anna-Maria", "LastName", "Smith"));
            Assert.Equal("Anna-Maria Smith", SiteClient.Sql("SELECT FirstName || ' ' || LastName FROM User WHERE Email = @p0", email));

            // Always proposes newpass1, so only the old password and the confirmation vary.
            Func<string, string, string> change = (old, confirm) => Form(client, "/Account/ChangePassword",
                "OldPassword", old, "NewPassword", "newpass1", "ConfirmPassword", confirm);
            Assert.Contains("The password is not correct.", change("wrong12", "newpass1"));
            Assert.Contains("\"Confirm new password\" doesn't match password.", change(SiteClient.Password, "newpass2"));
            // Both refused changes leave the old password working.
            Assert.True(LogsIn(email, SiteClient.Password));
            Assert.Contains("Your password have been changed successfully.", change(SiteClient.Password, "newpass1"));
            Assert.True(LogsIn(email, "newpass1"));
            Assert.False(LogsIn(email, SiteClient.Password));
        }

        /// <summary>
        /// Deriving from MarshalByRefObject lets the host's proxy run Send inside the hosted
        /// application domain.
        /// </summary>
        public class SupportMailer : MarshalByRefObject
        {
            public void Send(string email)
            {
                // in a request, as in the site: Mono reads the settings of its Web.config
                HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", new StringWriter()));
                // Sends the support template to the given address through the host's Web.config.
                EmailHelper.SendSupport(email);
            }
        }

        // runs in an ASP.NET host of a copy of the web root; needs MONO_IOMAP=all as the site (EmailFactory's '\')
        [Fact]
        public void SendSupport_InTheWebHost_MailsTheSupportTemplate()
        {
            var temp = Path.Combine(Path.GetTempPath(), "sybevan-" + Guid.NewGuid().ToString("N"));
            // web is the hosted application root; the mailboxes are created in temp, its parent.
            var web = Path.Combine(temp, "web"); // the mailboxes are beside it, in temp
            Directory.CreateDirectory(Path.Combine(temp, "mailer@mail.example"));
            Directory.CreateDirectory(Path.Combine(web, "Content/EmailTemplate"));
            Directory.CreateDirectory(Path.Combine(web, "bin"));
            // The test assembly is copied too, so the host can load SupportMailer from its bin.
            foreach (var dll in Directory.GetFiles(Path.Combine(SiteClient.WebRoot, "bin"), "*.dll").Concat(new[] { GetType().Assembly.Location }))
            {
                File.Copy(dll, Path.Combine(web, "bin", Path.GetFileName(dll)));
            }
            const string template = "Content/EmailTemplate/Support.html";
            File.Copy(Path.Combine(SiteClient.WebRoot, template), Path.Combine(web, template));
            File.WriteAllText(Path.Combine(web, "Web.config"), File.ReadAllText(Path.Combine(SiteClient.WebRoot, "Web.config"))
                .Replace("\"App_Data/Exchange\"", "\"" + temp + "\""));
            try
            {
                ((SupportMailer)ApplicationHost.CreateApplicationHost(typeof(SupportMailer), "/", web)).Send("help@support.example");
                // Exactly one file must be in the recipient's Inbox.
                var mail = File.ReadAllText(Directory.GetFiles(Path.Combine(temp, "help@support.example", "Inbox")).Single());
                Assert.Contains("Thank you for contacting SYBEVAN support.", mail);
                Assert.Contains("href=\"" + SiteClient.BaseUrl + "/Home/ContactUs\"", mail);
            }
            finally
            {
                // Removes the copied site and the mailboxes, also when an assertion fails.
                Directory.Delete(temp, true);
            }
        }
    }
}

/*
 * Covers user groups and user settings through HTTP: each test registers fresh users on its own
 * domain, acts through their SiteClient sessions, and reads mails and database rows to check the
 * effects. Invitations and join requests are followed as a user would: Link pulls the signed link
 * out of the latest mail, and the invitee's or member's session opens it. Several pages are modal
 * partials that answer AJAX requests only, so they are fetched with the ajax flag. The form posts
 * answer with JSON IsSuccess flags or message text.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace SYBEVAN.Tests.Http
{
    /// <summary>User settings, my user groups, create, invite and confirm, leave, find and request to join.</summary>
    public class UserGroupTests
    {
        private static SiteClient NewUser(string email)
        {
            var client = new SiteClient();
            client.Register(email);
            return client;
        }

        private static string Text(System.Net.Http.HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }

        private static long NewGroup(SiteClient client, string name)
        {
            // The response of Create is ignored; the id is read back by name, which the tests keep
            // unique with a Guid.
            client.Post("/UserGroup/Create", "Name", name);
            return Convert.ToInt64(SiteClient.Sql("SELECT Id FROM UserGroup WHERE Name = @p0", name));
        }

        // the signed link of the last mail in the mailbox
        private static string Link(string email, string action)
        {
            // Takes the newest mail and matches up to the closing quote, so the whole query with
            // its token is kept.
            return Regex.Match(SiteClient.Mails(email).Last(), "http://[^\"]*/UserGroup/" + action + "\\?[^\"]*token=[^\"]*").Value;
        }

        private static string UserValue(string email, string column)
        {
            // Adding 0 makes SQLite return booleans and enums as numbers; the column name is
            // spliced into the SQL, and the tests pass only fixed names.
            return Convert.ToString(SiteClient.Sql("SELECT " + column + " + 0 FROM User WHERE Email = @p0", email));
        }

        [Fact]
        public void CreateGroup_CreatorSeesItInMyUserGroups_FourthIsRefusedForFreemium()
        {
            var a = NewUser(SiteClient.NewEmail("ug-create.example"));
            // The Create form is served only to an AJAX request; a plain GET redirects to
            // NotFound.
            Assert.Contains("name=\"Name\"", a.Page("/UserGroup/Create", true));
            Assert.Equal("/Error/NotFound", a.Get("/UserGroup/Create").Headers.Location.OriginalString);
            var name = "Crew" + Guid.NewGuid().ToString("N");
            NewGroup(a, name);
            Assert.Contains(name + "</td>", a.Page("/UserGroup/MyUserGroups"));
            NewGroup(a, name + "b");
            NewGroup(a, name + "c");
            // After three groups, the Create modal refuses a fourth for the Freemium account that
            // Register gives.
            Assert.Contains("3 User Groups max for Freemium", a.Page("/UserGroup/Create", true));
        }

        [Fact]
        public void InviteColleague_RegisteredInviteeFollowsMailedLinkAndJoins()
        {
            var emailB = SiteClient.NewEmail("ug-invite.example");
            var a = NewUser(SiteClient.NewEmail("ug-invite.example"));
            var b = NewUser(emailB);
            var name = "Inv" + Guid.NewGuid().ToString("N");
            var id = NewGroup(a, name);
            Assert.Contains("name=\"Emails\"", a.Page("/UserGroup/InviteColleague?userGroupId=" + id, true));
            // The inviter posts the invitee's email; the JSON reply reports success, and the mail
            // names the group.
            Assert.Contains("\"IsSuccess\":true", Text(a.Post("/UserGroup/InviteColleague", "UserGroupId", id.ToString(), "Emails", emailB)));
            var mail = SiteClient.Mails(emailB).Last();
            Assert.Contains(name, mail);
            var link = Link(emailB, "InviteColleagueConfirm");
            Assert.StartsWith(SiteClient.BaseUrl + "/UserGroup/InviteColleagueConfirm?token=", link);
            var page = b.Page(link);
            Assert.Contains("Join group " + name, page);
            // the join is posted with the link's token; without it it is refused
            var token = Regex.Match(link, "token=([^&]*)").Groups[1].Value;
            var email = Uri.UnescapeDataString(Regex.Match(link, "email=([^&]*)").Groups[1].Value);
            // Posting the join without the link's token is refused, and b is not added to the
            // group.
            Assert.Contains("not been invited to this group", Text(b.Post("/UserGroup/InviteColleagueConfirm", "userGroupId", id.ToString(), "email", email)));
            Assert.DoesNotContain(name + "</td>", b.Page("/UserGroup/MyUserGroups"));
            // The confirm page carries the token in data-token, for the join post made from the
            // page.
            Assert.Contains("data-token=\"" + token + "\"", page);
            Assert.Contains("\"IsSuccess\":true", Text(b.Post("/UserGroup/InviteColleagueConfirm", "userGroupId", id.ToString(),
                "token", token, "email", email)));
            Assert.Contains(name + "</td>", b.Page("/UserGroup/MyUserGroups"));
            // Opening the link again after joining says the user is already in the group.
            Assert.Contains("already in this group", b.Page(link));
        }

        [Fact]
        public void InviteColleague_OtherDomainAndForeignOrChangedLinkAreRefused()
        {
            var emailB = SiteClient.NewEmail("ug-refuse.example");
            var a = NewUser(SiteClient.NewEmail("ug-refuse.example"));
            var b = NewUser(emailB);
            var id = NewGroup(a, "Ref" + Guid.NewGuid().ToString("N")).ToString();
            // b is not a member of a's group, so b cannot invite to it, and no invite mail is
            // sent.
            Assert.Contains("a member of this user group", Text(b.Post("/UserGroup/InviteColleague", "UserGroupId", id, "Emails", emailB)));
            Assert.Empty(SiteClient.Mails(emailB).Where(x => x.Contains("InviteColleagueConfirm")));
            // A list that mixes a colleague with an address of another domain is refused as a
            // whole.
            Assert.Contains("your colleague. Enter another user", Text(a.Post("/UserGroup/InviteColleague", "UserGroupId", id,
                "Emails", emailB + ", " + SiteClient.NewEmail("elsewhere.example"))));
            a.Post("/UserGroup/InviteColleague", "UserGroupId", id, "Emails", emailB);
            var link = Link(emailB, "InviteColleagueConfirm");
            // The link is bound to the invitee, so the inviter opening it is refused.
            Assert.Contains("not been invited to this group", a.Page(link));
            // Swaps the first character of the token for A, or for B when it is already A, so the
            // changed link always differs from the original.
            var changed = Regex.Replace(link, "token=(.)", m => "token=" + (m.Groups[1].Value == "A" ? "B" : "A"));
            Assert.Contains("not been invited to this group", b.Page(changed));
        }

        [Fact]
        public void Leave_DeletePostTakesTheUserOutOfTheGroup()
        {
            var a = NewUser(SiteClient.NewEmail("ug-leave.example"));
            var name = "Lv" + Guid.NewGuid().ToString("N");
            var id = NewGroup(a, name);
            // The Delete modal points its form at DeletePost for this group.
            Assert.Contains("/UserGroup/DeletePost/" + id, a.Page("/UserGroup/Delete/" + id, true));
            Assert.Contains("\"IsSuccess\":true", Text(a.Post("/UserGroup/DeletePost/" + id)));
            Assert.DoesNotContain(name, a.Page("/UserGroup/MyUserGroups"));
            // An unknown id is answered with a message and not with success.
            Assert.Contains("exist within the system", Text(a.Post("/UserGroup/DeletePost/-1")));
        }

        [Fact]
        public void FindAndRequest_ColleagueGroupsByEmail_RequestMailed_AcceptAddsRequester()
        {
            var emailA = SiteClient.NewEmail("ug-request.example");
            var emailB = SiteClient.NewEmail("ug-request.example");
            var a = NewUser(emailA);
            var b = NewUser(emailB);
            var name = "Req" + Guid.NewGuid().ToString("N");
            var id = NewGroup(a, name);
            // Lists a colleague's groups as key and value pairs, found by the colleague's email.
            var found = Text(b.Post("/UserGroup/GetUserGroupByUserEmail", "ColeagueEmail", emailA));
            Assert.Contains("{\"Key\":" + id + ",\"Value\":\"" + name + "\"}", found);
            // Searching by one's own email, or by an unregistered one, returns a message instead
            // of groups.
            Assert.Contains("your email", Text(b.Post("/UserGroup/GetUserGroupByUserEmail", "ColeagueEmail", emailB)));
            Assert.Contains("exist in the system", Text(b.Post("/UserGroup/GetUserGroupByUserEmail", "ColeagueEmail",
                SiteClient.NewEmail("ug-request.example"))));
            // the request goes to a member of the group only: not to the requester itself
            Assert.Contains("a member of this group", b.Page("/UserGroup/RequestInvite?id=" + id + "&emailTo=" + Uri.EscapeDataString(emailB), true));
            Assert.Empty(SiteClient.Mails(emailB).Where(x => x.Contains("AcceptRequest")));
            // Sent to a member of the group, the request is mailed to a with an AcceptRequest
            // link.
            Assert.Contains("request has been sent", b.Page("/UserGroup/RequestInvite?id=" + id + "&emailTo=" + Uri.EscapeDataString(emailA), true));
            var link = Link(emailA, "AcceptRequest");
            Assert.StartsWith(SiteClient.BaseUrl + "/UserGroup/AcceptRequest?token=", link);
            // The requester opening the link is only asked to have it accepted; a, the member,
            // opening it accepts and adds b.
            Assert.Contains("accept this request", b.Page(link));
            Assert.Contains("Request accepted", a.Page(link));
            Assert.Contains(name + "</td>", b.Page("/UserGroup/MyUserGroups"));
            // Once b has joined, a new request is answered with "already in this group".
            Assert.Contains("already in this group", b.Page("/UserGroup/RequestInvite?id=" + id + "&emailTo=" + Uri.EscapeDataString(emailA), true));
        }

        [Fact]
        public void Settings_SavedAndShown_ChooseUserGroup_ResetToDefaultReturnsToReturnUrl()
        {
            var email = SiteClient.NewEmail("ug-settings.example");
            var a = NewUser(email);
            var id = UserValue(email, "Id");
            // Posts the whole settings form; checkboxes go as "true" or "false" and TargetLine as
            // text.
            a.Post("/User/UserSettings", "Id", id, "TimeLine", "Week2", "UseTargetLine", "true", "TargetLine", "7.5",
                "UseBenchmark", "false", "DivideByTypeOfMeeting", "true", "MeetingTypePreference", "FaceToFace", "ReceivePMS", "false",
                "ReceivePromotions", "true", "ShowWholeEnterpriseAnalytics", "true", "ShowAnalyticsForAllUserGroups", "false");
            var page = a.Page("/User/UserSettings");
            Assert.Contains("selected=\"selected\" value=\"Week2\"", page);
            Assert.Contains("selected=\"selected\" value=\"FaceToFace\"", page);
            // The regexes expect the attributes in the order the page renders them.
            Assert.Matches("id=\"TargetLine\"[^>]*value=\"7.5\"", page);
            Assert.Matches("checked=\"checked\"[^>]*id=\"UseTargetLine\"", page);
            Assert.Matches("checked=\"checked\"[^>]*id=\"ReceivePromotions\"", page);
            Assert.DoesNotMatch("checked=\"checked\"[^>]*id=\"ReceivePMS\"", page);
            // UseBenchmark posted as false is stored as 0.
            Assert.Equal("0", UserValue(email, "UseBenchmark"));

            Assert.Contains("Show analytics for all user groups", a.Page("/User/ChooseUserGroup", true));
            // ChooseUserGroup saves the two analytics flags from its own form.
            a.Post("/User/ChooseUserGroup", "Id", id, "TimeLine", "Week2", "TargetLine", "7.5", "MeetingTypePreference", "FaceToFace",
                "ShowWholeEnterpriseAnalytics", "false", "ShowAnalyticsForAllUserGroups", "true");
            Assert.Equal("0", UserValue(email, "ShowWholeEnterpriseAnalytics"));
            Assert.Equal("1", UserValue(email, "ShowAnalyticsForAllUserGroups"));

            // a plain link (GET) changes nothing; the form's button posts with the token, to a local address only
            Assert.Equal(System.Net.HttpStatusCode.NotFound, a.Get("/User/ResetToDefault?returnUrl=%2FUser%2FUserSettings").StatusCode);
            Assert.Equal("0", UserValue(email, "UseBenchmark"));
            var token = SiteClient.FormToken(a.Page("/User/UserSettings"));
            // An external returnUrl is not followed; the reset redirects to UserSettings instead.
            Assert.EndsWith("/User/UserSettings", a.Post("/User/ResetToDefault?returnUrl=http%3A%2F%2Felsewhere.example%2F",
                "__RequestVerificationToken", token).Headers.Location.OriginalString);
            var reset = a.Post("/User/ResetToDefault?returnUrl=%2FUser%2FUserSettings", "__RequestVerificationToken", token);
            Assert.EndsWith("/User/UserSettings", reset.Headers.Location.OriginalString);
            // Reads each reset column as a number and joins the values with "|", in the order of
            // the names.
            Assert.Equal("3|0|0|1|1|1", string.Join("|", new[] { "TimeLine", "UseTargetLine", "TargetLine", "UseBenchmark", "MeetingTypePreference", "ReceivePMS" }
                .Select(c => UserValue(email, c))));
        }
    }
}

/*
 * Drives the Google sign-in flow end to end over HTTP, against the OAuth and calendar service that
 * the dashboard link points at. AddAccount writes an account with two events for this test's fresh
 * email into that service's JSON data file. The first test then follows the dashboard's OAuth
 * link, the redirect that carries the token back to the site, and the token page, and checks what
 * GoogleAuthComplete stored and showed. The second test checks that an unknown token leaves a
 * user's avatar as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using SYBEVAN.Common.GoogleIntegration;
using Xunit;

namespace SYBEVAN.Tests.Http
{
    /// <summary>Connect a Google account through the Google stand-in (127.0.0.1:8096).</summary>
    public class GoogleTests
    {
        /// <summary>
        /// Both AddAccount's filter and NewEmail in the tests use this domain; every account of
        /// this domain in the data file is replaced on each AddAccount call.
        /// </summary>
        private const string Domain = "google-job.example";

        // Puts an account with a confirmed and a cancelled event into the stand-in's data file, keeping the others.
        private static void AddAccount(string email, string tag)
        {
            // SYBEVAN_RUN, when set, names the folder of the data file; otherwise it is the .run
            // folder three levels above the web project folder.
            var file = Path.Combine(Environment.GetEnvironmentVariable("SYBEVAN_RUN")
                ?? Path.Combine(SiteClient.WebRoot, "..", "..", "..", ".run"), "google-data.json");
            var serializer = new JavaScriptSerializer();
            // DeserializeObject returns a Dictionary for a JSON object and an object[] for a JSON
            // array, which the casts here and on "accounts" rely on.
            var data = (Dictionary<string, object>)serializer.DeserializeObject(File.ReadAllText(file));
            // The id is the status followed by the tag, so the cancelled event can later be
            // fetched by "cancelled" + tag; the tag in the summary lets the page checks match only
            // this run's events.
            Func<string, string, object> calendarEvent = (status, summary) => new Dictionary<string, object>
            {
                { "id", status + tag }, { "status", status }, { "summary", summary + tag },
                { "creator", new { email, displayName = "Gil" } }, { "organizer", new { email, displayName = "Gil" } },
                { "start", "2030-01-02T10:00:00Z" }, { "end", "2030-01-02T11:00:00Z" }, { "attendees", new object[0] }
            };
            var account = new Dictionary<string, object>
            {
                { "id", tag }, { "email", email }, { "name", "Gil Ray" }, { "picture", "https://pics.example/" + tag + ".png" },
                { "locale", "en" }, { "events", new[] { calendarEvent("confirmed", "Plän "), calendarEvent("cancelled", "Gone ") } }
            };
            // Keeps the accounts of other domains, drops any earlier account of this domain and
            // appends the new one, so exactly one account of this domain remains.
            data["accounts"] = ((object[])data["accounts"]).Cast<Dictionary<string, object>>()
                .Where(a => !((string)a["email"]).EndsWith("@" + Domain)).Concat(new[] { account }).ToArray();
            File.WriteAllText(file, serializer.Serialize(data));
        }

        [Fact]
        public void DashboardLinkSignsInAndGoogleAuthCompleteStoresAvatarAndShowsConfirmedEvents()
        {
            var site = new SiteClient();
            var email = SiteClient.NewEmail(Domain);
            var tag = Guid.NewGuid().ToString("N");
            AddAccount(email, tag);
            var dashboard = site.Register(email);
            // The dashboard writes the link HTML-encoded, so entities such as &amp; are decoded
            // before the link is requested.
            var link = WebUtility.HtmlDecode(Regex.Match(dashboard, "href=\"(http://127.0.0.1:8096/o/oauth2/auth[^\"]*)\"").Groups[1].Value);
            // response_type=token asks for the implicit flow, in which the token comes back in the
            // URL fragment rather than as a code.
            Assert.Contains("response_type=token", link);

            // login_hint selects the seeded account; since redirects are not followed, Location is
            // the redirect back to the site that carries the token.
            var location = site.Get(link + "&login_hint=" + email).Headers.Location.OriginalString;
            Assert.StartsWith(SiteClient.BaseUrl + "/Account/GoogleGetToken#access_token=", location);
            // A client does not send the fragment to the server, so GoogleGetToken answers with a
            // script that reads access_token from the fragment and forwards it to
            // GoogleAuthComplete.
            var script = site.Page(location);
            Assert.Contains("get('access_token')", script);
            Assert.Contains("/Account/GoogleAuthComplete?token=", script);

            // \w+ stops at the first non-word character, so any parameters that follow the token
            // in the fragment are left out.
            var token = Regex.Match(location, "access_token=(\\w+)").Groups[1].Value;
            var page = WebUtility.HtmlDecode(site.Page("/Account/GoogleAuthComplete?token=" + token));
            Assert.Equal("https://pics.example/" + tag + ".png", SiteClient.Sql("SELECT AvatarSrc FROM User WHERE Email=@p0", email));
            Assert.Contains("Plän " + tag, page);
            // Only the confirmed event is listed; the cancelled one seeded by AddAccount must not
            // appear.
            Assert.DoesNotContain("Gone " + tag, page);
            // one event by its id; the setting points at the stand-in, as the site's Web.config does (Mono's settings
            // provider reads the runner's config file, not the tests')
            SYBEVAN.Common.Properties.Settings.Default["GoogleApiUrlEventPatern"] = "http://127.0.0.1:8096/calendar/v3/calendars/{0}/events/{2}?access_token={1}";
            Assert.Equal("Gone " + tag, new GoogleApiClient().GetCalendarEvent(email, "cancelled" + tag, token).Summary);
        }

        [Fact]
        public void BadTokenChangesNothingAndSaysSo()
        {
            var site = new SiteClient();
            var email = SiteClient.NewEmail(Domain);
            site.Register(email);
            // A known avatar is set first, so that any write by the refused completion would show
            // up.
            SiteClient.Sql("UPDATE User SET AvatarSrc='old.png' WHERE Email=@p0", email);

            Assert.Contains("not accepted", site.Page("/Account/GoogleAuthComplete?token=bad"));
            Assert.Equal("old.png", SiteClient.Sql("SELECT AvatarSrc FROM User WHERE Email=@p0", email));
        }
    }
}

/*
 * Acts as one browser session against the site on port 8095, plus static helpers that reach the
 * site's files directly. WebRoot finds the web project by walking up to the solution file,
 * MailRoot and Mails read the mailbox folders under App_Data, and Sql opens the site's SQLite
 * database for each call. Each instance keeps its own cookies and never follows redirects by
 * itself, so tests can check Location headers and call Page to follow them. All calls block on the
 * HttpClient tasks.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace SYBEVAN.Tests.Http
{
    /// <summary>
    /// A browser of the started site (./start.sh: http://127.0.0.1:8095) with its own cookies; reads the mails of the
    /// Exchange stand-in and the database the site uses.
    /// </summary>
    public class SiteClient
    {
        public const string BaseUrl = "http://127.0.0.1:8095";
        public const string Password = "secret12";

        private readonly HttpClient client;

        public SiteClient()
        {
            // With AllowAutoRedirect off, tests see each redirect; a CookieContainer per instance
            // keeps each client's sign-in apart.
            var handler = new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() };
            // BaseAddress lets callers pass site-relative paths; absolute URLs, such as the Google
            // link, are used as they are.
            client = new HttpClient(handler) { BaseAddress = new Uri(BaseUrl), Timeout = TimeSpan.FromSeconds(120) };
        }

        public static string WebRoot
        {
            get
            {
                var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // Walks up from the test binaries until SYBEVAN.sln is found; if none is found,
                // Parent becomes null and the loop throws.
                while (!File.Exists(Path.Combine(folder.FullName, "SYBEVAN.sln")))
                {
                    folder = folder.Parent;
                }
                return Path.Combine(folder.FullName, "SYBEVAN.Web");
            }
        }

        public static string MailRoot
        {
            get { return Path.Combine(WebRoot, "App_Data", "Exchange"); }
        }

        public static string NewEmail(string domain)
        {
            // ToString("N") has no dashes, so the address is "u" followed by 10 hex digits at the
            // domain.
            return "u" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@" + domain;
        }

        public HttpResponseMessage Get(string path, bool ajax = false)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, path);
            if (ajax)
            {
                // Marks the request as AJAX; the modal pages need it, and a plain GET of them
                // redirects to NotFound, as the user group tests check.
                request.Headers.Add("X-Requested-With", "XMLHttpRequest");
            }
            return client.SendAsync(request).Result;
        }

        public HttpResponseMessage Post(string path, params string[] namesAndValues)
        {
            var fields = new List<KeyValuePair<string, string>>();
            // Reads the arguments as name, value pairs; an odd count makes the last index throw.
            for (var i = 0; i < namesAndValues.Length; i += 2)
            {
                fields.Add(new KeyValuePair<string, string>(namesAndValues[i], namesAndValues[i + 1]));
            }
            return client.PostAsync(path, new FormUrlEncodedContent(fields)).Result;
        }

        /// <summary>The page at the end of the redirects, as a browser shows it.</summary>
        public string Page(HttpResponseMessage response)
        {
            // Follows 302 responses only; any other status, including other redirects, is returned
            // as it is.
            while (response.StatusCode == HttpStatusCode.Redirect || response.StatusCode == HttpStatusCode.Found)
            {
                response = Get(response.Headers.Location.OriginalString);
            }
            return response.Content.ReadAsStringAsync().Result;
        }

        public string Page(string path, bool ajax = false)
        {
            return Page(Get(path, ajax));
        }

        public string Register(string email, string firstName = "Ann", string lastName = "Lee")
        {
            return Page(Post("/Account/Register", "Email", email, "FirstName", firstName, "LastName", lastName,
                "Password", Password, "ConfirmPassword", Password, "AcceptTerms", "true"));
        }

        public string Login(string email, string password = Password)
        {
            // Returns the body of the login response without following its redirect.
            return Post("/Account/Login", "Email", email, "Password", password).Content.ReadAsStringAsync().Result;
        }

        /// <summary>The anti-forgery field of the page (with the cookie this client got with it).</summary>
        public static string FormToken(string page)
        {
            // Expects the attributes in the order name, type, value; gives an empty string when
            // the page has no such field.
            return Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        /// <summary>The mails in the mailbox's Inbox, oldest first.</summary>
        public static List<string> Mails(string email)
        {
            // Mailbox folders are named by the lowercased address; the mails are sorted by file
            // path, and a missing Inbox gives an empty list.
            var inbox = Path.Combine(MailRoot, email.ToLowerInvariant(), "Inbox");
            return Directory.Exists(inbox)
                ? Directory.GetFiles(inbox).OrderBy(x => x).Select(File.ReadAllText).ToList()
                : new List<string>();
        }

        /// <summary>Runs SQL on the site's database; returns the first column of the first row.</summary>
        public static object Sql(string sql, params object[] parameters)
        {
            var path = Path.Combine(WebRoot, "App_Data", "SYBEVAN.db");
            // Foreign Keys=True turns on SQLite key checks for this connection; BusyTimeout waits
            // up to 10 s while the site holds a lock.
            using (var connection = new SQLiteConnection("Data Source=" + path + ";Foreign Keys=True;BusyTimeout=10000"))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    for (var i = 0; i < parameters.Length; i++)
                    {
                        // The arguments bind by position to @p0, @p1 and so on in the SQL text.
                        command.Parameters.AddWithValue("@p" + i, parameters[i]);
                    }
                    // Returns null when no row matches; statements without a result, such as
                    // UPDATE, are also run this way.
                    return command.ExecuteScalar();
                }
            }
        }
    }
}

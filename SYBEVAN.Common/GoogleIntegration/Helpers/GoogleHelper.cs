/*
 * Static entry points that build the sign-in link and chain a user lookup with calendar or avatar
 * fetches, creating a fresh GoogleApiClient per call.
 */
using SYBEVAN.Common.GoogleIntegration.DTO;

namespace SYBEVAN.Common.GoogleIntegration.Helpers
{
    public class GoogleHelper
    {
        public static string GetGoogleAuthLink()
        {
            // Five values fill the pattern in order: scope at {0}, the literal "gl" at {1}, the
            // redirect URL at {2}, the literal "token" at {3} and the client id at {4}.
            return string.Format(Properties.Settings.Default.GoogleApiPattern,
                Properties.Settings.Default.GoogleScope,
                "gl",
                Properties.Settings.Default.GoogleRedirectUrl,
                "token",
                Properties.Settings.Default.GoogleProjectClientId);
        }

        /// <summary>
        /// Makes two requests: user info first to learn the account's email, then events for that
        /// email; if the first returns null, the second is never sent.
        /// </summary>
        public static CalendarEvents GetCalendarEvents(string token)
        {
            var client = new GoogleApiClient();
            var user = client.GetUserInfo(token);
            if (user == null) return null;
            return client.GetCalendarEvents(user.Email, token);
        }

        public static string GetAvatarSrc(string token)
        {
            var client = new GoogleApiClient();
            var user = client.GetUserInfo(token);
            if (user == null) return null;
            return user.Picture;
        }
    }
}

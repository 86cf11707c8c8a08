using SYBEVAN.Common.GoogleIntegration.DTO;

namespace SYBEVAN.Common.GoogleIntegration.Helpers
{
    public class GoogleHelper
    {
        public static string GetGoogleAuthLink()
        {
            var link = string.Format(Properties.Settings.Default.GoogleApiPattern,
                Properties.Settings.Default.GoogleScope,
                "gl",
                Properties.Settings.Default.GoogleRedirectUrl,
                "token",
                Properties.Settings.Default.GoogleProjectClientId);

            return link;
        }

        public static CalendarEvents GetCalendarEvents(string token)
        {
            var client = new GoogleApiClient();
            var user = client.GetUserInfo(token);
            if (user == null) return null;
            var events = client.GetCalendarEvents(user.Email, token);
            return events;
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

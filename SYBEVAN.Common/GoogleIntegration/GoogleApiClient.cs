/*
 * Fetches calendar and user data over HTTP and turns the JSON into the DTO classes. Each method
 * fills a URL pattern from application settings, sends a GET through the WebCaller, and
 * deserializes the body. It returns null both when no body comes back and when deserialization
 * throws, so callers cannot tell a network failure from bad JSON.
 */
using System;
using SYBEVAN.Common.GoogleIntegration.DTO;
using SYBEVAN.Common.GoogleIntegration.Interfaces;
using SYBEVAN.Common.GoogleIntegration.Reader;

namespace SYBEVAN.Common.GoogleIntegration
{
    public class GoogleApiClient : IGoogleApiClient
    {
        /// <summary>
        /// Created in the constructor, so every client sends its requests with WebCaller's fixed
        /// timeout and connection settings.
        /// </summary>
        private readonly IWebCaller webCaller;

        public GoogleApiClient()
        {
            webCaller = new WebCaller();
        }

        public CalendarEvents GetCalendarEvents(string email, string token)
        {
            var urlPattern = Properties.Settings.Default.GoogleApiUrlEventsPatern;
            // The pattern receives the email as {0} and the token as {1}.
            var url = string.Format(urlPattern, email, token);
            var response = webCaller.Get(new Uri(url));
            if (response == null) return null;

            try
            {
                return new CommonJsonReader<CalendarEvents>().ReadResponse(response);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public CalendarEvent GetCalendarEvent(string email, string eventId, string token)
        {
            var urlPattern = Properties.Settings.Default.GoogleApiUrlEventPatern;
            // Arguments are ordered email, token, eventId, so the pattern must place the event id
            // at {2}.
            var url = string.Format(urlPattern, email, token, eventId);
            var response = webCaller.Get(new Uri(url));
            if (response == null) return null;

            try
            {
                return new CommonJsonReader<CalendarEvent>().ReadResponse(response);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public User GetUserInfo(string token)
        {
            var urlPattern = Properties.Settings.Default.GoogleApiUrlUserInfoPatern;
            // Only the token is supplied, as {0}.
            var url = string.Format(urlPattern, token);
            var response = webCaller.Get(new Uri(url));
            if (response == null) return null;

            try
            {
                return new CommonJsonReader<User>().ReadResponse(response);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

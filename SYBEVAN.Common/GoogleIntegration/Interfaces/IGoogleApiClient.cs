/*
 * Contract for reading a user's calendar events, a single event and profile info, each call given
 * a token.
 */
using SYBEVAN.Common.GoogleIntegration.DTO;

namespace SYBEVAN.Common.GoogleIntegration.Interfaces
{
    public interface IGoogleApiClient
    {
        CalendarEvents GetCalendarEvents(string email, string token);

        CalendarEvent GetCalendarEvent(string email, string eventId, string token);

        User GetUserInfo(string token);
    }
}

/*
 * Connects to an Exchange mailbox through EWS, reads upcoming meetings into PMS entities and sends
 * mail from that mailbox. A Login overload must succeed first, because it stores the
 * ExchangeService used by GetMeetings and both SendEmail overloads. Until then those methods
 * return null or do nothing. GetMeetings matches each attendee address first against the user
 * repository and then the external-user repository, creating a new ExternalUser when neither knows
 * it. Both repositories are taken from the MVC DependencyResolver when the client is constructed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web.Mvc;
using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;
using SYBEVAN.Common.Constants;
using SYBEVAN.Common.Extensions;
using SYBEVAN.Domain.Authentification;
using SYBEVAN.Domain.Authentification.Extensions;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Repositories;
using SYBEVAN.Domain.Repositories.Interfaces;

namespace SYBEVAN.Common.OutlookIntegration
{
    public class OutlookApiClient
    {
        private static readonly Core.Logging.Logger Logger = new Core.Logging.Logger();
        private readonly IUserRepository userRepository = DependencyResolver.Current.GetService<IUserRepository>();

        private readonly IExternalUserRepository externalUserRepository =
            DependencyResolver.Current.GetService<IExternalUserRepository>();

        /// <summary>
        /// Null until a Login call succeeds; a failed Login sets it back to null.
        /// </summary>
        private ExchangeService service;

        public bool Login()
        {
            // Uses the signed-in user's stored credentials, Base64-decoding the stored password
            // before use.
            var user = FormsAuthenticationHelper.CurrentUser;
            if (user == null) return false;

            var password = user.Password.Base64Decoding();
            service = GetExchangeService(user.Email, password);
            return service != null;
        }

        public bool Login(string email, string password)
        {
            service = GetExchangeService(email, password);
            return service != null;
        }

        public List<PMS> GetMeetings()
        {
            if (service == null) return null;

            // The window starts two hours back so meetings already under way are included. For
            // example, at 10:00 it starts at 08:00 and ends MonthRange months after that.
            var from = DateTime.Now.AddHours(-2);
            var to = from.AddMonths(OutlookApiConstant.MonthRange);
            var view = new CalendarView(from, to);

            // A CalendarView expands recurring series into single occurrences inside the window.
            var allAppointments = service.FindAppointments(WellKnownFolderName.Calendar, view);
            var meetings = new List<PMS>();
            var meetingAppointments = allAppointments.Items.Where(x => x.IsMeeting);
            foreach (var item in meetingAppointments)
            {
                // FindAppointments returns only a partial property set, so each meeting is bound
                // again to load the organizer and attendee lists.
                var appointment = Appointment.Bind(service, item.Id);
                User owner = null;
                var emailOrganizer = appointment.Organizer;
                if (emailOrganizer != null)
                {
                    var email = emailOrganizer.Address;
                    // Owner stays null when there is no organizer or the address has no local
                    // account.
                    owner = userRepository.GetUser(email);
                }
                var meeting = new PMS
                {
                    StartDate = appointment.Start,
                    EndDate = appointment.End,
                    Title = appointment.Subject,
                    Location = appointment.Location,
                    Owner = owner,
                    Users = new Collection<User>(),
                    OutlookUniqueId = appointment.Id.UniqueId
                };
                // Attendees from all three lists go into the same Users and ExternalUsers
                // collections.
                AddAttendees(meeting, appointment.OptionalAttendees);
                AddAttendees(meeting, appointment.RequiredAttendees);
                AddAttendees(meeting, appointment.Resources);

                // Distinct relies on the equality of User and ExternalUser, so repeats collapse
                // only when those objects compare equal.
                meeting.Users = meeting.Users.Distinct().ToList();
                meeting.ExternalUsers = meeting.ExternalUsers.Distinct().ToList();

                meetings.Add(meeting);
            }

            return meetings;
        }

        /// <summary>
        /// Does nothing when not logged in; otherwise Send runs with no catch here, so EWS errors
        /// reach the caller.
        /// </summary>
        public void SendEmail(string emailTo, string subject, string body)
        {
            if (service == null) return;

            var message = new EmailMessage(service);

            message.ToRecipients.Add(emailTo);
            message.Subject = subject;
            message.Body = new MessageBody(body);

            message.Send();
        }

        public void SendEmail(IEnumerable<string> emailTo, string subject, string body)
        {
            if (service == null) return;

            var message = new EmailMessage(service);

            message.ToRecipients.AddRange(emailTo);
            message.Subject = subject;
            message.Body = new MessageBody(body);

            message.Send();
        }

        /// <summary>
        /// Autodiscover follows a redirection only when this returns true, which here means the
        /// target uses https.
        /// </summary>
        private static bool RedirectionUrlValidationCallback(string redirectionUrl)
        {
            var result = false;
            var redirectionUri = new Uri(redirectionUrl);

            if (redirectionUri.Scheme == "https")
            {
                result = true;
            }
            return result;
        }

        private static ExchangeService GetExchangeService(string email, string password)
        {
            // The account name and the domain for the credentials are both derived from the email
            // address via extension methods.
            var nameAccount = email.GetName();
            var domain = email.GetDomain();
            // Tracing is switched on for all EWS message kinds.
            var service = new ExchangeService(ExchangeVersion.Exchange2007_SP1)
            {
                Credentials = new WebCredentials(nameAccount, password, domain),
                TraceEnabled = true,
                TraceFlags = TraceFlags.All
            };

            try
            {
                // Any autodiscover failure is logged with the email and turns into a null service.
                service.AutodiscoverUrl(email, RedirectionUrlValidationCallback);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, string.Format(OutlookApiConstant.ServiceLoginFailMessageTemplate, email));
                return null;
            }

            return service;
        }

        /// <summary>
        /// Attendees with a local account go to Users. The rest are looked up as external users,
        /// and unknown addresses get a new ExternalUser whose Meetings list already contains this
        /// meeting.
        /// </summary>
        private void AddAttendees(PMS meeting, IEnumerable<Attendee> attendees)
        {
            if (attendees == null) return;
            // ExternalUsers is created on first use, because the PMS initializer in GetMeetings
            // does not set it.
            meeting.ExternalUsers = meeting.ExternalUsers ?? new List<ExternalUser>();

            foreach (var attendee in attendees)
            {
                var email = attendee.Address;
                var user = userRepository.GetUser(email);
                if (user != null)
                {
                    meeting.Users.Add(user);
                    continue;
                }
                // An existing external user is added as returned, without this meeting being
                // appended to its Meetings.
                var externalUser = externalUserRepository.GetUser(email) ??
                                   new ExternalUser
                                   {
                                       Email = attendee.Address,
                                       Name = attendee.Name,
                                       Meetings = new List<PMS> {meeting}
                                   };
                meeting.ExternalUsers.Add(externalUser);
            }
            var attendeeUsers = attendees.Select(attendee => userRepository.GetUser(attendee.Address))
                .Where(user => user != null);

            foreach (var user in attendeeUsers)
            {
                meeting.Users.Add(user);
            }
        }
    }
}

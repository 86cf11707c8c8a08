/*
 * Drives UpdateHelper.UpdateMeeting end to end. Appointments are written as XML files into the
 * calendar folder of the GeneralEmail mailbox under the fixture's ExchangeRoot, and mail sent to
 * users is found as files in each mailbox's Inbox folder. The big test imports an appointment and
 * checks its owner, users, external guests and survey requests, and the closing or removal of
 * expired meetings. It then rewrites the same appointment to check that the meeting updates in
 * place without a second request.
 */
using System;
using System.IO;
using System.Linq;
using SYBEVAN.Common;
using SYBEVAN.Common.OutlookIntegration;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Models.Enums;
using SYBEVAN.Domain.Repositories.Interfaces;
using Xunit;

namespace SYBEVAN.Tests
{
    [Collection("Domain")]
    public class UpdateHelperTests
    {
        private readonly DomainFixture fixture;

        public UpdateHelperTests(DomainFixture fixture)
        {
            this.fixture = fixture;
            fixture.NewRequest();
        }

        private string Mailbox(string address)
        {
            // Mailbox folders are named by the lowercased address, so differently cased addresses
            // map to the same folder.
            return Path.Combine(fixture.ExchangeRoot, address.ToLowerInvariant());
        }

        private string[] Inbox(string address)
        {
            var folder = Path.Combine(Mailbox(address), "Inbox");
            // A mailbox that never got mail has no Inbox folder, and this counts as empty rather
            // than failing.
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
        }

        private void WriteAppointment(string id, string subject, DateTime start, DateTime end, string organizer, params string[] attendees)
        {
            var calendar = Path.Combine(Mailbox(SYBEVAN.Common.Properties.Settings.Default.GeneralEmail), "Calendar");
            Directory.CreateDirectory(calendar);
            // The file name is the appointment id, which the test later looks up as
            // OutlookUniqueId, and writing the same id again replaces the file. Times are written
            // without a zone, in the local time that DateTime.Now gives.
            File.WriteAllText(Path.Combine(calendar, id + ".xml"),
                "<Appointment><Subject>" + subject + "</Subject>"
                + "<Start>" + start.ToString("yyyy-MM-ddTHH:mm:ss") + "</Start><End>" + end.ToString("yyyy-MM-ddTHH:mm:ss") + "</End>"
                + "<Location>Room 1</Location><Organizer Address=\"" + organizer + "\" Name=\"Organizer\" /><RequiredAttendees>"
                + string.Concat(attendees.Select(x => "<Attendee Address=\"" + x + "\" Name=\"" + x + "\" />"))
                + "</RequiredAttendees></Appointment>");
        }

        [Fact]
        public void A_mailbox_the_Exchange_stand_in_does_not_have_fails_to_log_in_and_gives_no_meetings()
        {
            var client = new OutlookApiClient();

            // An address in a fresh domain has no mailbox folder, so login is expected to fail and
            // GetMeetings to return null rather than an empty list.
            Assert.False(client.Login("nobody@" + LibraryData.NewDomain(), "secret"));
            Assert.Null(client.GetMeetings());
        }

        [Fact]
        public void UpdateMeeting_imports_the_calendar_sends_the_survey_requests_and_closes_the_expired_meetings()
        {
            LibraryData.Settings(fixture, s => { s.PercentForInternal = 70; s.DayToExpiredMeeting = 2; s.DeadlineForTakingSurvey = 48; });
            var domain = LibraryData.NewDomain();
            var organizer = LibraryData.Register(fixture, "organizer@" + domain);
            var attendee = LibraryData.Register(fixture, "attendee@" + domain);
            // Registered but with ReceivePMS off, so this user joins the meeting yet must get no
            // survey request.
            var silent = LibraryData.Register(fixture, "silent@" + domain, receivePMS: false);
            // Not registered, so this address is expected among ExternalUsers, not Users.
            var external = "guest@" + LibraryData.NewDomain();
            var now = DateTime.Now;
            // Both meetings ended five days ago, past DayToExpiredMeeting of 2, and both have
            // invites already sent.
            var answered = LibraryData.Meeting(fixture, now.AddDays(-5).AddHours(-1), now.AddDays(-5), organizer, attendee);
            var forgotten = LibraryData.Meeting(fixture, now.AddDays(-5).AddHours(-1), now.AddDays(-5), organizer, attendee);
            answered.IsSendInvite = forgotten.IsSendInvite = true;
            fixture.Get<IPMSRepository>().Save(answered);
            fixture.Get<IPMSRepository>().Save(forgotten);
            var ome = LibraryData.Question(fixture, QuestionType.OME);
            // Two OME answers, 4 and 9, so closing is expected to store their average, (4 + 9) / 2
            // = 6.5.
            LibraryData.Feedback(fixture, answered, organizer, ome, 4);
            LibraryData.Feedback(fixture, answered, attendee, ome, 9);
            var outlookId = Guid.NewGuid().ToString("N");
            // Ended 30 minutes ago, inside the 48-hour deadline, with the organizer and three
            // attendees.
            WriteAppointment(outlookId, "Review", now.AddMinutes(-90), now.AddMinutes(-30), organizer.Email, attendee.Email, silent.Email, external);

            fixture.NewRequest();
            Assert.True(UpdateHelper.UpdateMeeting());

            fixture.NewRequest();
            var meetings = fixture.Get<IPMSRepository>();
            var imported = meetings.GetByOutlookUniqueId(outlookId);
            Assert.Equal("Review", imported.Title);
            Assert.Equal(new[] { organizer.Id, attendee.Id, silent.Id }.OrderBy(x => x), imported.Users.Select(x => x.Id).OrderBy(x => x));
            // The organizer becomes the owner and is also among the users.
            Assert.Equal(new[] { imported.Id }, fixture.Get<IUserRepository>().GetById(organizer.Id).MyPMS.Select(x => x.Id));
            Assert.Equal(new[] { external }, imported.ExternalUsers.Select(x => x.Email));
            Assert.True(imported.IsSendInvite);
            // The organizer gets one message and the attendee one survey request; the silent user
            // and the external guest get none.
            Assert.Single(Inbox(organizer.Email));
            Assert.Contains("Subject: Post Meeting Survey Request", File.ReadAllText(Assert.Single(Inbox(attendee.Email))));
            Assert.Empty(Inbox(silent.Email));
            Assert.Empty(Inbox(external));
            var closed = meetings.GetById(answered.Id);
            Assert.True(closed.IsClosed);
            Assert.Equal(6.5, closed.OME, 6);
            // forgotten had no feedback, so it is expected to be gone rather than closed.
            Assert.Null(meetings.GetById(forgotten.Id));

            // The same id is rewritten with a new subject and new times, then the update runs a
            // second time.
            WriteAppointment(outlookId, "Review moved", now.AddMinutes(-80), now.AddMinutes(-20), organizer.Email, attendee.Email, silent.Email, external);
            fixture.NewRequest();
            UpdateHelper.UpdateMeeting();

            fixture.NewRequest();
            var again = Assert.Single(fixture.Get<IPMSRepository>().GetAll(), x => x.OutlookUniqueId == outlookId);
            Assert.Equal(imported.Id, again.Id);
            Assert.Equal("Review moved", again.Title);
            Assert.Equal(3, again.Users.Count);
            Assert.Single(again.ExternalUsers);
            // The attendee still has one message, because the meeting, already marked
            // IsSendInvite, gets no second request.
            Assert.Single(Inbox(attendee.Email));
        }
    }
}

/*
 * Tests the meeting repository: saving new and already imported meetings, and the rules that
 * decide which meetings a user is offered, which are internal, which are dominated by one of the
 * user's groups, and which have expired. Thresholds are set first through LibraryData.Settings.
 * Users get fresh domains so that only users of one domain count as colleagues. A new request is
 * started before saved data is read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Models.Enums;
using SYBEVAN.Domain.Repositories.Interfaces;
using Xunit;

namespace SYBEVAN.Tests
{
    [Collection("Domain")]
    public class PMSRepositoryTests
    {
        private readonly DomainFixture fixture;

        public PMSRepositoryTests(DomainFixture fixture)
        {
            this.fixture = fixture;
            fixture.NewRequest();
        }

        private User Register(string domain, string name)
        {
            return LibraryData.Register(fixture, name + "@" + domain);
        }

        /// <summary>
        /// Ids are sorted, so comparisons don't depend on the order in which the repository loads
        /// the users.
        /// </summary>
        private long[] UserIds(PMS meeting)
        {
            return meeting.Users.Select(x => x.Id).OrderBy(x => x).ToArray();
        }

        /// <summary>PMS.Owner isn't virtual (not loaded): the owner's side, MyPMS, is.</summary>
        private long[] OwnedMeetingIds(User owner)
        {
            // Reloads the owner through the repository, so MyPMS reflects what was stored rather
            // than the object the test holds.
            return fixture.Get<IUserRepository>().GetById(owner.Id).MyPMS.Select(x => x.Id).ToArray();
        }

        [Fact]
        public void Save_adds_a_new_meeting_with_its_owner_among_its_users()
        {
            var domain = LibraryData.NewDomain();
            var owner = Register(domain, "owner");
            var guest = Register(domain, "guest");
            var meeting = new PMS
            {
                Title = "New", StartDate = DateTime.Now, EndDate = DateTime.Now.AddHours(1), Owner = owner,
                OutlookUniqueId = Guid.NewGuid().ToString("N"), Users = new List<User> { guest }, ExternalUsers = new List<ExternalUser>(),
            };
            fixture.Get<IPMSRepository>().Save(meeting);

            fixture.NewRequest();
            var saved = fixture.Get<IPMSRepository>().GetByOutlookUniqueId(meeting.OutlookUniqueId);
            Assert.Equal("New", saved.Title);
            Assert.Equal(new[] { saved.Id }, OwnedMeetingIds(owner));
            Assert.Equal(new[] { owner.Id, guest.Id }.OrderBy(x => x), UserIds(saved));
        }

        [Fact]
        public void Save_of_an_imported_meeting_updates_the_row_of_its_OutlookUniqueId()
        {
            var domain = LibraryData.NewDomain();
            var first = Register(domain, "first");
            // Saved with no owner and with first as its only user; its OutlookUniqueId is reused
            // below.
            var imported = LibraryData.Meeting(fixture, DateTime.Now, DateTime.Now.AddHours(1), first);
            var outlookId = imported.OutlookUniqueId;

            fixture.NewRequest();
            var owner = Register(domain, "owner");
            var second = Register(domain, "second");
            var start = DateTime.Now.AddDays(1);
            // A new PMS object with the same OutlookUniqueId, but a new title, place, time, owner
            // and user list.
            fixture.Get<IPMSRepository>().Save(new PMS
            {
                Title = "Moved", Location = "Room 9", StartDate = start, EndDate = start.AddHours(2), Owner = owner,
                OutlookUniqueId = outlookId, Users = new List<User> { second }, ExternalUsers = new List<ExternalUser>(),
            });

            fixture.NewRequest();
            // Single requires exactly one row with that id, so the save must have updated the row
            // rather than inserted one.
            var row = Assert.Single(fixture.Get<IPMSRepository>().GetAll(), x => x.OutlookUniqueId == outlookId);
            Assert.Equal(imported.Id, row.Id);
            Assert.Equal("Moved", row.Title);
            Assert.Equal("Room 9", row.Location);
            // The end time only has to match to within a second.
            Assert.Equal(start.AddHours(2), row.EndDate, TimeSpan.FromSeconds(1));
            Assert.Equal(new[] { row.Id }, OwnedMeetingIds(owner));
            // first is gone: the user list is replaced rather than merged, and it again includes
            // the owner.
            Assert.Equal(new[] { owner.Id, second.Id }.OrderBy(x => x), UserIds(row));
        }

        [Fact]
        public void IsInternal_when_more_than_PercentForInternal_of_the_users_are_colleagues()
        {
            // At 70, a meeting is expected to be internal only when more than 70% of its users
            // share the viewer's whole-enterprise group.
            LibraryData.Settings(fixture, s => s.PercentForInternal = 70);
            var domain = LibraryData.NewDomain();
            var user = Register(domain, "me");
            var colleague = Register(domain, "colleague");
            var stranger = Register(LibraryData.NewDomain(), "stranger");
            var pms = fixture.Get<IPMSRepository>();

            // Two of 2 users share the group, which is 100%; with the stranger it is 1 of 2, which
            // is 50% and not enough.
            Assert.True(pms.IsInternal(new PMS { Users = new List<User> { user, colleague } }, user));
            Assert.False(pms.IsInternal(new PMS { Users = new List<User> { user, stranger } }, user));
            // a user without a whole-enterprise group (the column is nullable) is nobody's colleague
            var loner = new User { Email = "loner@" + domain };
            // Three of the 4 users share the user's group, which is 75%, over 70; this holds only
            // when the user counts among both the colleagues and the total. Seen from loner, no
            // one is a colleague.
            Assert.True(pms.IsInternal(new PMS { Users = new List<User> { user, colleague, Register(domain, "third"), loner } }, user));
            Assert.False(pms.IsInternal(new PMS { Users = new List<User> { user, colleague } }, loner));
        }

        [Fact]
        public void GetAvalibleMeeting_gives_the_ended_unanswered_internal_meetings_within_the_deadline()
        {
            // A meeting that ended 49 hours ago is expected to be left out, so the deadline of 48
            // runs in hours from the end time.
            LibraryData.Settings(fixture, s => { s.PercentForInternal = 70; s.DeadlineForTakingSurvey = 48; });
            var domain = LibraryData.NewDomain();
            var user = Register(domain, "me");
            var colleague = Register(domain, "colleague");
            var stranger = Register(LibraryData.NewDomain(), "stranger");
            var now = DateTime.Now;
            var available = LibraryData.Meeting(fixture, now.AddHours(-2), now.AddHours(-1), user, colleague);
            // Ended 49 hours ago, past the deadline.
            LibraryData.Meeting(fixture, now.AddHours(-50), now.AddHours(-49), user, colleague);
            // Still running; it ends in an hour.
            LibraryData.Meeting(fixture, now.AddHours(-1), now.AddHours(1), user, colleague);
            // Half the users are strangers, 50%, so the meeting is not internal.
            LibraryData.Meeting(fixture, now.AddHours(-2), now.AddHours(-1), user, stranger);
            var answered = LibraryData.Meeting(fixture, now.AddHours(-3), now.AddHours(-1), user, colleague);
            // The user already answered this meeting, so it must not be offered again.
            LibraryData.Feedback(fixture, answered, user, LibraryData.Question(fixture, QuestionType.OME), 5);

            fixture.NewRequest();
            // The user is reloaded in the new request before being passed in.
            var meetings = fixture.Get<IPMSRepository>().GetAvalibleMeeting(fixture.Get<IUserRepository>().GetById(user.Id));
            Assert.Equal(new[] { available.Id }, meetings.Select(x => x.Id));
        }

        [Fact]
        public void IsDominantUserGroup_when_a_group_of_the_user_has_more_than_PercentForDominant_of_the_users()
        {
            // At 60, one of the user's groups must hold more than 60% of the meeting's users.
            LibraryData.Settings(fixture, s => { s.UseDominantGroup = true; s.PercentForDominant = 60; });
            var domain = LibraryData.NewDomain();
            var user = Register(domain, "me");
            var partner = Register(LibraryData.NewDomain(), "partner");
            var others = LibraryData.NewDomain();
            var other1 = Register(others, "other1");
            var other2 = Register(others, "other2");
            // A Common group holding the user and the partner from another domain, so the two
            // share a group though not a company.
            fixture.Get<IUserGroupRepository>().Save(new UserGroup
            {
                Name = "Project " + domain, Type = UserGroupType.Common, Users = new List<User> { user, partner },
            });
            var pms = fixture.Get<IPMSRepository>();

            // The project group holds 2 of 2 users, 100%. Against other1 and other2, each of the
            // user's groups holds 1 of 3, about 33%.
            Assert.True(pms.IsDominantUserGroup(new PMS { Users = new List<User> { user, partner } }, user.Id));
            Assert.False(pms.IsDominantUserGroup(new PMS { Users = new List<User> { user, other1, other2 } }, user.Id));
        }

        [Fact]
        public void IsDominantUserGroup_is_always_true_without_UseDominantGroup()
        {
            LibraryData.Settings(fixture, s => { s.UseDominantGroup = false; s.PercentForDominant = 60; });
            var user = Register(LibraryData.NewDomain(), "me");
            var others = LibraryData.NewDomain();
            var meeting = new PMS { Users = new List<User> { user, Register(others, "other1"), Register(others, "other2") } };

            // With UseDominantGroup off, the same kind of 1-of-3 meeting that fails above is
            // expected to pass.
            Assert.True(fixture.Get<IPMSRepository>().IsDominantUserGroup(meeting, user.Id));
        }

        [Fact]
        public void GetExpiredMeeting_gives_the_open_meetings_ended_more_than_DayToExpiredMeeting_days_ago()
        {
            // With 2 days, a meeting that ended three days ago counts as expired, and one that
            // ended a day ago does not.
            LibraryData.Settings(fixture, s => s.DayToExpiredMeeting = 2);
            var user = Register(LibraryData.NewDomain(), "me");
            var now = DateTime.Now;
            var expired = LibraryData.Meeting(fixture, now.AddDays(-3).AddHours(-1), now.AddDays(-3), user);
            var closed = LibraryData.Meeting(fixture, now.AddDays(-3).AddHours(-1), now.AddDays(-3), user);
            var recent = LibraryData.Meeting(fixture, now.AddDays(-1).AddHours(-1), now.AddDays(-1), user);
            // The same age as expired but closed, so it must be left out.
            closed.IsClosed = true;
            fixture.Get<IPMSRepository>().Save(closed);

            fixture.NewRequest();
            var ids = fixture.Get<IPMSRepository>().GetExpiredMeeting().Select(x => x.Id).ToList();
            // Checked by membership rather than as the whole list, since meetings left by other
            // tests sharing the fixture may also have expired.
            Assert.Contains(expired.Id, ids);
            Assert.DoesNotContain(closed.Id, ids);
            Assert.DoesNotContain(recent.Id, ids);
        }
    }
}

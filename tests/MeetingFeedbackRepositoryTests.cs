/*
 * Checks three queries of the meeting-feedback repository against data built with LibraryData:
 * whether a user answered a meeting, the average OME answer of meetings ending in a time window,
 * and the meetings a user answered. Each test starts a new request in the constructor and builds
 * users in a fresh domain. It starts another request before querying, so the reads go through new
 * repositories rather than the ones that saved the rows.
 */
using System;
using System.Linq;
using SYBEVAN.Domain.Models.Enums;
using SYBEVAN.Domain.Repositories.Interfaces;
using Xunit;

namespace SYBEVAN.Tests
{
    /// <summary>
    /// The "Domain" collection shares one DomainFixture across the classes in it, and xUnit runs
    /// tests of one collection one at a time.
    /// </summary>
    [Collection("Domain")]
    public class MeetingFeedbackRepositoryTests
    {
        private readonly DomainFixture fixture;

        public MeetingFeedbackRepositoryTests(DomainFixture fixture)
        {
            this.fixture = fixture;
            fixture.NewRequest();
        }

        [Fact]
        public void IsUserLeftAFeedback_only_for_the_users_own_feedback_on_that_meeting()
        {
            var domain = LibraryData.NewDomain();
            var user = LibraryData.Register(fixture, "me@" + domain);
            var colleague = LibraryData.Register(fixture, "colleague@" + domain);
            var now = DateTime.Now;
            var answered = LibraryData.Meeting(fixture, now.AddHours(-2), now.AddHours(-1), user, colleague);
            var other = LibraryData.Meeting(fixture, now.AddHours(-2), now.AddHours(-1), user, colleague);
            // Only the user answers, and only on the first meeting; the other meeting and the
            // colleague give the negative cases checked below.
            LibraryData.Feedback(fixture, answered, user, LibraryData.Question(fixture, QuestionType.OME), 7);

            fixture.NewRequest();
            var feedbacks = fixture.Get<IMeetingFeedbackRepository>();
            Assert.True(feedbacks.IsUserLeftAFeedback(user.Id, answered.Id));
            Assert.False(feedbacks.IsUserLeftAFeedback(user.Id, other.Id));
            Assert.False(feedbacks.IsUserLeftAFeedback(colleague.Id, answered.Id));
        }

        [Fact]
        public void GetBenchmarkForDay_averages_the_OME_answers_of_the_meetings_ending_in_the_window()
        {
            var domain = LibraryData.NewDomain();
            var user = LibraryData.Register(fixture, "me@" + domain);
            var colleague = LibraryData.Register(fixture, "colleague@" + domain);
            var ome = LibraryData.Question(fixture, QuestionType.OME);
            var day = new DateTime(2001, 3, 1);
            var first = LibraryData.Meeting(fixture, day.AddHours(9), day.AddHours(10), user, colleague);
            var second = LibraryData.Meeting(fixture, day.AddHours(14), day.AddHours(15), user, colleague);
            // Ends 34 hours after the start of the day, outside the one-day window, so its answer
            // of 1 must not count.
            var nextDay = LibraryData.Meeting(fixture, day.AddHours(33), day.AddHours(34), user, colleague);
            LibraryData.Feedback(fixture, first, user, ome, 6);
            LibraryData.Feedback(fixture, first, colleague, ome, 9);
            LibraryData.Feedback(fixture, second, user, ome, 9);
            // An answer to a BaseQuestion on a meeting inside the window, which must be left out
            // because only OME answers count.
            LibraryData.Feedback(fixture, second, user, LibraryData.Question(fixture, QuestionType.BaseQuestion), 1);
            LibraryData.Feedback(fixture, nextDay, user, ome, 1);

            fixture.NewRequest();
            // Expected (6 + 9 + 9) / 3 = 8, compared to six decimal places: the two OME answers on
            // the first meeting and the one on the second.
            Assert.Equal(8, fixture.Get<IMeetingFeedbackRepository>().GetBenchmarkForDay(day, day.AddDays(1)), 6);
        }

        [Fact]
        public void GetBenchmarkForDay_is_0_without_feedback_in_the_window()
        {
            // A day no other test here writes feedback for, and no data is built, so the average
            // over nothing is expected to be 0 rather than an error.
            var day = new DateTime(2001, 6, 1);
            Assert.Equal(0, fixture.Get<IMeetingFeedbackRepository>().GetBenchmarkForDay(day, day.AddDays(1)));
        }

        [Fact]
        public void GetMeetingsByUserId_gives_the_meetings_the_user_answered_once_each_newest_first()
        {
            var domain = LibraryData.NewDomain();
            var user = LibraryData.Register(fixture, "me@" + domain);
            var colleague = LibraryData.Register(fixture, "colleague@" + domain);
            var ome = LibraryData.Question(fixture, QuestionType.OME);
            var baseQuestion = LibraryData.Question(fixture, QuestionType.BaseQuestion);
            var now = DateTime.Now;
            var older = LibraryData.Meeting(fixture, now.AddHours(-5), now.AddHours(-4), user, colleague);
            var newer = LibraryData.Meeting(fixture, now.AddHours(-2), now.AddHours(-1), user, colleague);
            var notAnswered = LibraryData.Meeting(fixture, now.AddHours(-3), now.AddHours(-2), user, colleague);
            LibraryData.Feedback(fixture, older, user, ome, 5);
            // A second answer on the same meeting, so that meeting must still appear only once.
            LibraryData.Feedback(fixture, older, user, baseQuestion, 2);
            LibraryData.Feedback(fixture, newer, user, ome, 8);
            // Only the colleague answers this one, so it is left out for the user.
            LibraryData.Feedback(fixture, notAnswered, colleague, ome, 3);

            fixture.NewRequest();
            var meetings = fixture.Get<IMeetingFeedbackRepository>().GetMeetingsByUserId(user.Id);
            // newer ended an hour ago and older four hours ago, so newest first gives newer, then
            // older.
            Assert.Equal(new[] { newer.Id, older.Id }, meetings.Select(x => x.Id));
        }
    }
}

/*
 * Exercises meetings, surveys and questions through the site's HTTP endpoints; setup and checks go
 * straight to the SQLite database and the mailbox folders. Import writes an appointment XML into
 * the general mailbox's Calendar folder, triggers /Account/UpdateMeeting so that it becomes a PMS
 * row, and then deletes the file. Users registers clients and promotes the first one to admin, and
 * Question and Rate drive the question admin pages and the survey form. Each test uses its own
 * email domain and Guid-based ids, so its rows and mails can be told apart from those of other
 * tests. End times are set relative to now and moved with MoveEnd to cross the survey and closing
 * deadlines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

namespace SYBEVAN.Tests.Http
{
    /// <summary>Home/Test, UpdateMeeting, surveys, DidntVisitMeeting, questions.</summary>
    public class MeetingSurveyTests
    {
        /// <summary>
        /// The survey list page; it is also where refused or already answered survey links redirect
        /// to.
        /// </summary>
        private const string List = "/Meeting/AvailableMeetingSurveyList";
        /// <summary>
        /// The anti-forgery field that DidntVisitMeeting and the question edit and delete actions
        /// need in the form body.
        /// </summary>
        private const string Token = "__RequestVerificationToken";

        // n registered users of the domain, the first an admin
        private static SiteClient[] Users(string domain, int n, out string[] emails)
        {
            // The out array and the returned clients share one order, so emails[i] belongs to
            // clients[i].
            emails = Enumerable.Range(0, n).Select(x => SiteClient.NewEmail(domain)).ToArray();
            var clients = emails.Select(x => new SiteClient()).ToArray();
            for (var i = 0; i < n; i++)
            {
                clients[i].Register(emails[i]);
            }
            // Sets the first user's AccountType to 3, the admin value used throughout these tests;
            // a later test demotes a user again with 1.
            SiteClient.Sql("UPDATE User SET AccountType = 3 WHERE Email = @p0", emails[0]);
            return clients;
        }

        private static long Id(string sql, params object[] values)
        {
            // ExecuteScalar returns null when no row matches, and Convert.ToInt64 turns that null
            // into 0.
            return Convert.ToInt64(SiteClient.Sql(sql, values));
        }

        private static long UserId(string email)
        {
            return Id("SELECT Id FROM User WHERE Email = @p0", email);
        }

        private static long Owner(long pms)
        {
            return Id("SELECT Owner_Id FROM PMS WHERE Id = @p0", pms);
        }

        private static long Attendees(long pms)
        {
            // Counts registered attendees only; external attendees are kept in ExternalUserPMS.
            return Id("SELECT COUNT(*) FROM UserPMS WHERE PMS_Id = @p0", pms);
        }

        private static string Location(System.Net.Http.HttpResponseMessage response)
        {
            return response.Headers.Location.OriginalString;
        }

        // an appointment of the general mailbox's calendar ending endHoursAgo, imported by UpdateMeeting, then removed
        private static long Import(string uid, double endHoursAgo, string organizer, params string[] attendees)
        {
            // end is local time, and the appointment starts one hour before it; a negative value
            // gives a future meeting, so -24 ends a day from now.
            var end = DateTime.Now.AddHours(-endHoursAgo);
            var file = Path.Combine(SiteClient.MailRoot, "mailer@mail.example", "Calendar", uid + ".xml");
            // ToString("s") writes local time without a time zone; each attendee becomes an
            // Attendee element with its Address.
            File.WriteAllText(file, "<Appointment><Subject>S " + uid + "</Subject><Start>" + end.AddHours(-1).ToString("s") + "</Start><End>"
                + end.ToString("s") + "</End><Organizer Address=\"" + organizer + "\" /><RequiredAttendees>"
                + string.Concat(attendees.Select(x => "<Attendee Address=\"" + x + "\" Name=\"N\" />")) + "</RequiredAttendees></Appointment>");
            // A new anonymous client triggers the import, which must redirect to the dashboard;
            // the file is deleted afterwards so that later UpdateMeeting calls do not import it
            // again.
            Assert.EndsWith("/Account/Dashboard", Location(new SiteClient().Get("/Account/UpdateMeeting")));
            File.Delete(file);
            // MAX(Id) takes the newest row for this uid; a reimport of the same uid is expected to
            // update that row, so the id stays the same.
            return Id("SELECT MAX(Id) FROM PMS WHERE OutlookUniqueId = @p0", uid);
        }

        // a new question of the type (AddQuestion, then AddAnswer "Yes" for a base question)
        private static long Question(SiteClient admin, string type)
        {
            // The Guid suffix makes the text unique, because the new id is looked up by the text.
            var text = type + Guid.NewGuid();
            var next = Location(admin.Post("/Questions/AddQuestion", "QuestionText", text, "Type", type));
            var id = Id("SELECT Id FROM Question WHERE QuestionText = @p0", text);
            // An OME question goes back to the list, since the site creates its answers 1 to 10
            // itself; any other type goes on to AddAnswer for the new id.
            Assert.EndsWith(type == "OME" ? "/Questions/QuestionList" : "/Questions/AddAnswer?questionId=" + id, next);
            if (type != "OME")
            {
                // A base question gets the single answer Yes, styled Negative, which Rate and
                // Answer later look up by its text.
                admin.Post("/Questions/AddAnswer", "Question.Id", id.ToString(), "Question.QuestionText", text, "AnswerText", "Yes", "AnswerStyleType", "Negative");
            }
            return id;
        }

        private static string Answer(long question, string text)
        {
            // Returns the answer id as text, ready for a form value; when no answer matches, the
            // null scalar makes ToString throw.
            return SiteClient.Sql("SELECT Id FROM Answer WHERE Question_Id = @p0 AND AnswerText = @p1", question, text).ToString();
        }

        private static void Rate(SiteClient user, long meeting, long question, params string[] answers)
        {
            // Uses the indexed names the MVC model binder reads: one question at index 0, and each
            // chosen answer as Answers[i] with Selected true; FaceToFace is stored as 2, as the
            // survey test checks.
            var form = new List<string> { "Meeting.Id", meeting.ToString(), "Meeting.MeetingType", "FaceToFace", "Questions[0].Id", question.ToString() };
            for (var i = 0; i < answers.Length; i++)
            {
                form.AddRange(new[] { "Questions[0].Answers[" + i + "].Id", Answer(question, answers[i]), "Questions[0].Answers[" + i + "].Selected", "true" });
            }
            Assert.EndsWith("/Account/Dashboard", Location(user.Post("/Meeting/MeetingSurvey", form.ToArray())));
        }

        private static void MoveEnd(long pms, double hoursAgo)
        {
            // Writes EndDate as text in local time, moving a meeting past the deadlines that
            // UpdateMeeting and the survey list apply.
            SiteClient.Sql("UPDATE PMS SET EndDate = @p0 WHERE Id = @p1", DateTime.Now.AddHours(-hoursAgo).ToString("yyyy-MM-dd HH:mm:ss"), pms);
        }

        [Fact]
        public void Questions_AdminAddsOmeAndBaseQuestionsAndAnswers_EditsAndDeletes()
        {
            string[] e;
            var admin = Users("mq-questions.example", 1, out e)[0];
            Assert.Contains(">Base Question</option>", admin.Page("/Questions/AddQuestion"));
            var omeId = Question(admin, "OME");
            // group_concat over a subquery ordered by Id shows that the ten answers of an OME
            // question are 1 to 10 in creation order.
            Assert.Equal("1,2,3,4,5,6,7,8,9,10", SiteClient.Sql("SELECT group_concat(AnswerText) FROM (SELECT AnswerText FROM Answer WHERE Question_Id = @p0 ORDER BY Id)", omeId));
            var baseId = Question(admin, "BaseQuestion");
            Assert.Contains("<li>Yes (Negative)</li>", admin.Page("/Questions/AddAnswer?questionId=" + baseId));
            var answer = Answer(baseId, "Yes");
            // Each action gets a token from a fresh QuestionList page of the same client, and the
            // redirect is followed; a JSON "+" means done and "-" means refused.
            Func<string, string> post = action => admin.Page(admin.Post("/Questions/" + action, Token, SiteClient.FormToken(admin.Page("/Questions/QuestionList"))));
            Assert.Equal("\"+\"", post("EditQuestion?id=" + omeId + "&newText=Q" + omeId));
            Assert.Equal("\"+\"", post("EditAnswer?id=" + answer + "&newText=Goals&answerType=Indifferent"));
            Assert.Contains(">Q" + omeId + " (OME)<", admin.Page("/Questions/QuestionList"));
            // Text and style are joined, so "Goals2" means the new text with Indifferent stored as
            // 2.
            Assert.Equal("Goals2", SiteClient.Sql("SELECT AnswerText || AnswerStyleType FROM Answer WHERE Id = @p0", answer));
            Assert.Equal("\"+\"", post("DeleteAnswer?id=" + answer));
            Assert.Equal("\"+\"", post("DeleteQuestion?id=" + omeId));
            // Null means no answer is left for either question: deleting the OME question removed
            // its ten answers, and the only base answer was deleted directly.
            Assert.Null(SiteClient.Sql("SELECT Id FROM Answer WHERE Question_Id IN (@p0, @p1)", omeId, baseId));
        }

        [Fact]
        public void Questions_Refusals_NonAdminAndUnknownIds()
        {
            string[] e;
            var c = Users("mq-refuse.example", 2, out e);
            // A non-admin is redirected to AccessDenied instead of seeing the list.
            Assert.EndsWith("/Error/AccessDenied", Location(c[1].Get("/Questions/QuestionList")));
            var question = Question(c[0], "BaseQuestion");
            var answer = Answer(question, "Yes");
            // c[1] with a token of its own, from the list page while it was an admin
            SiteClient.Sql("UPDATE User SET AccountType = 3 WHERE Email = @p0", e[1]);
            // Because the token is taken while c[1] is admin, the later refusals come from the
            // role check and not from a missing token.
            var token = SiteClient.FormToken(c[1].Page("/Questions/QuestionList"));
            SiteClient.Sql("UPDATE User SET AccountType = 1 WHERE Email = @p0", e[1]);
            // Each action is refused in four ways: an admin with the unknown id 0, the demoted
            // user with a real id and a valid token, a GET, and a POST with no token.
            foreach (var action in new[] { "DeleteQuestion", "DeleteAnswer", "EditQuestion", "EditAnswer" })
            {
                var id = action.EndsWith("Question") ? question.ToString() : answer;
                var query = "/Questions/" + action + "?newText=x&answerType=Positive&id=";
                Assert.Equal("\"-\"", c[0].Page(c[0].Post(query + "0", Token, SiteClient.FormToken(c[0].Page("/Questions/QuestionList")))));
                Assert.Equal("\"-\"", c[1].Page(c[1].Post(query + id, Token, token)));
                // a plain request (a link or another site's form) is refused: no GET, no POST without the token
                Assert.Equal(HttpStatusCode.NotFound, c[0].Get(query + id).StatusCode);
                Assert.Equal(HttpStatusCode.InternalServerError, c[0].Post(query + id).StatusCode);
            }
            // Nothing that the refused calls touched has changed.
            Assert.Equal("Yes", SiteClient.Sql("SELECT AnswerText FROM Answer WHERE Id = @p0", answer));
            Assert.StartsWith("BaseQuestion", (string)SiteClient.Sql("SELECT QuestionText FROM Question WHERE Id = @p0", question));
            Assert.EndsWith("/Error/AccessDenied", Location(c[1].Post("/Questions/AddQuestion", "QuestionText", "NotAdmin" + e[1], "Type", "OME")));
            Assert.EndsWith("/Error/AccessDenied", Location(c[1].Post("/Questions/AddAnswer", "Question.Id", question.ToString(), "AnswerText", "No", "AnswerStyleType", "Negative")));
            // The refused AddQuestion and AddAnswer created no rows, so the question still has
            // only its Yes answer.
            Assert.Equal(0L, SiteClient.Sql("SELECT COUNT(*) FROM Question WHERE QuestionText = @p0", "NotAdmin" + e[1]));
            Assert.Equal(1L, SiteClient.Sql("SELECT COUNT(*) FROM Answer WHERE Question_Id = @p0", question));
        }

        [Fact]
        public void UpdateMeeting_ImportsUsersOwnerAndExternals_MailsCompletedOnce_UpdatesOnReimport()
        {
            string[] e;
            Users("mq-import.example", 3, out e);
            // ReceivePMS 0 opts e[2] out of survey mails while keeping them an attendee.
            SiteClient.Sql("UPDATE User SET ReceivePMS = 0 WHERE Email = @p0", e[2]);
            var external = SiteClient.NewEmail("mq-partner.example");
            var uid = Guid.NewGuid().ToString("N");
            // The organizer e[0] becomes the owner, e[1] and e[2] become attendees, and the
            // partner address is stored as an external user; the meeting ended an hour ago.
            var id = Import(uid, 1, e[0], e[1], e[2], external);
            // This meeting ends a day from now, so no invite has been sent for it yet, as the
            // IsSendInvite check below shows.
            var future = Import(uid + "f", -24, e[1], e[0]);
            Assert.Equal(UserId(e[0]), Owner(id));
            // The owner counts as an attendee, so e[0], e[1] and e[2] make 3.
            Assert.Equal(3, Attendees(id));
            Assert.Equal(1, Id("SELECT COUNT(*) FROM ExternalUserPMS p JOIN ExternalUser x ON x.Id = p.ExternalUser_Id WHERE PMS_Id = @p0 AND Email = @p1", id, external));
            foreach (var email in e.Take(2))
            {
                // Single: the owner and e[1] each got exactly one survey mail, linking both to
                // this meeting's survey and to the survey list.
                var mail = SiteClient.Mails(email).Single(x => x.Contains("MeetingSurvey"));
                Assert.Contains(SiteClient.BaseUrl + "/Meeting/MeetingSurvey?meetingId=" + id + "\"", mail);
                Assert.Contains(SiteClient.BaseUrl + List + "\"", mail);
            }
            Assert.DoesNotContain(SiteClient.Mails(e[2]), x => x.Contains("MeetingSurvey"));
            // Adding 0 makes SQLite return the flag as a number.
            Assert.Equal(0L, SiteClient.Sql("SELECT IsSendInvite + 0 FROM PMS WHERE Id = @p0", future));
            // Reimporting the uid without e[2] keeps the same PMS row and drops e[2], and e[1]
            // gets no second survey mail.
            Assert.Equal(id, Import(uid, 1, e[0], e[1], external));
            Assert.Equal(2, Attendees(id));
            Assert.Single(SiteClient.Mails(e[1]), x => x.Contains("MeetingSurvey"));
        }

        [Fact]
        public void MeetingSurvey_AttendeeRatesOnce_FeedbackAndTypeSaved_ThenHomeTestRuns()
        {
            string[] e;
            var c = Users("mq-survey.example", 2, out e);
            var question = Question(c[0], "OME");
            var uid = Guid.NewGuid().ToString("N");
            var id = Import(uid, 1, e[0], e[1]);
            Assert.Contains("MeetingSurvey?meetingId=" + id + "\"", c[1].Page(List));
            var survey = c[1].Page("/Meeting/MeetingSurvey?meetingId=" + id);
            Assert.Contains("S " + uid, survey);
            Assert.Contains(SiteClient.Sql("SELECT QuestionText FROM Question WHERE Id = @p0", question) + "</legend>", survey);
            Assert.Contains("name=\"Meeting.MeetingType\"", survey);
            Assert.Contains(">10</label>", survey);
            // Answers 6 and 8 are both selected, so two feedback rows are stored for the one
            // question.
            Rate(c[1], id, question, "6", "8");
            Assert.Equal(2, Id("SELECT COUNT(*) FROM MeetingFeedback WHERE PMS_Id = @p0 AND Question_Id = @p1", id, question));
            Assert.Equal(2, Id("SELECT MeetingType FROM PMS WHERE Id = @p0", id));
            // A second visit to a rated survey redirects to the list, which still shows the
            // meeting but no longer links its survey.
            Assert.EndsWith(List, Location(c[1].Get("/Meeting/MeetingSurvey?meetingId=" + id)));
            var list = c[1].Page(List);
            Assert.DoesNotContain("meetingId=" + id + "\"", list);
            Assert.Contains("S " + uid, list);
            Assert.Contains("Test() ran without an error", c[1].Page("/Home/Test"));
        }

        [Fact]
        public void MeetingSurvey_Refusals_NotAttendeeNotInternalPastDeadline()
        {
            string[] e, other;
            var c = Users("mq-surveyno.example", 2, out e);
            Users("mq-other.example", 1, out other);
            var uid = Guid.NewGuid().ToString("N");
            // mixed has an attendee from another domain; late has only colleagues of the owner.
            var mixed = Import(uid, 1, e[0], other[0]);
            var late = Import(uid + "l", 1, e[0], e[1]);
            Assert.DoesNotContain(SiteClient.Mails(other[0]), x => x.Contains("MeetingSurvey"));
            var list = c[0].Page(List);
            // The trailing "<" keeps "S " + uid from also matching the subject of late, which
            // begins with the same text.
            Assert.DoesNotContain("S " + uid + "<", list);
            Assert.Contains("S " + uid + "l<", list);
            // c[1] is not an attendee of mixed, so the survey redirects to the list.
            Assert.EndsWith(List, Location(c[1].Get("/Meeting/MeetingSurvey?meetingId=" + mixed)));
            // a survey link of a meeting deleted since (expired without feedback)
            Assert.EndsWith(List, Location(c[1].Get("/Meeting/MeetingSurvey?meetingId=-1")));
            // Moving the end 49 hours back takes late past the deadline that the list applies.
            MoveEnd(late, 49);
            Assert.DoesNotContain("S " + uid + "l<", c[0].Page(List));
        }

        [Fact]
        public void DidntVisitMeeting_RemovesAttendee_HandsOverOwnership_DeletesWhenEmpty()
        {
            string[] e;
            var c = Users("mq-absent.example", 3, out e);
            var uid = Guid.NewGuid().ToString("N");
            var id = Import(uid, 1, e[0], e[1], e[2]);
            // The organizer of ownerless is an unregistered address, so only e[1] and e[2] are
            // registered attendees.
            var ownerless = Import(uid + "o", 1, SiteClient.NewEmail("mq-partner.example"), e[1], e[2]);
            // Posts the form with a token from the caller's own list page and returns the redirect
            // target.
            Func<int, long, string> absent = (i, pms) => Location(c[i].Post("/Meeting/DidntVisitMeeting?pmsId=" + pms, Token, SiteClient.FormToken(c[i].Page(List))));
            // a plain request (a link or another site's form) changes nothing: no GET, no POST without the token
            Assert.Equal(HttpStatusCode.NotFound, c[1].Get("/Meeting/DidntVisitMeeting?pmsId=" + id).StatusCode);
            Assert.Equal(HttpStatusCode.InternalServerError, c[1].Post("/Meeting/DidntVisitMeeting?pmsId=" + id).StatusCode);
            Assert.Equal(3, Attendees(id));
            Assert.Contains("action=\"/Meeting/DidntVisitMeeting?pmsId=" + id + "\"", c[1].Page(List));
            // A non-owner who leaves is removed, and the owner stays.
            Assert.EndsWith(List, absent(1, id));
            Assert.Equal(2, Attendees(id));
            Assert.Equal(UserId(e[0]), Owner(id));
            // When the owner leaves, ownership passes to the remaining attendee e[2].
            absent(0, id);
            Assert.Equal(UserId(e[2]), Owner(id));
            absent(2, id);
            // When the last attendee leaves, the meeting row is deleted.
            Assert.Null(SiteClient.Sql("SELECT Id FROM PMS WHERE Id = @p0", id));
            // Leaving a meeting without an owner still works and leaves one attendee.
            Assert.EndsWith(List, absent(1, ownerless));
            Assert.Equal(1, Attendees(ownerless));
        }

        [Fact]
        public void UpdateMeeting_ClosesExpiredWithOme_DeletesUnanswered()
        {
            string[] e;
            var c = Users("mq-close.example", 2, out e);
            var ome = Question(c[0], "OME");
            var uid = Guid.NewGuid().ToString("N");
            var rated = Import(uid, 1, e[0], e[1]);
            var unanswered = Import(uid + "u", 1, e[0], e[1]);
            var noOme = Import(uid + "n", 1, e[0], e[1]);
            Rate(c[1], rated, ome, "6", "8");
            Rate(c[1], noOme, Question(c[0], "BaseQuestion"), "Yes");
            // 72 hours back puts all three meetings past the closing point of the next
            // UpdateMeeting.
            new[] { rated, unanswered, noOme }.ToList().ForEach(x => MoveEnd(x, 72));
            Assert.EndsWith("/Account/Dashboard", Location(c[1].Get("/Account/UpdateMeeting")));
            // The OME score of rated is the mean of 6 and 8, 7.0, and the meeting is closed; noOme
            // has only base answers, so it closes with 0.0; unanswered, with no feedback, is
            // deleted.
            Assert.Equal("7.0/1", SiteClient.Sql("SELECT printf('%.1f/%d', OME, IsClosed) FROM PMS WHERE Id = @p0", rated));
            Assert.Equal("0.0/1", SiteClient.Sql("SELECT printf('%.1f/%d', OME, IsClosed) FROM PMS WHERE Id = @p0", noOme));
            Assert.Null(SiteClient.Sql("SELECT Id FROM PMS WHERE Id = @p0", unanswered));
        }
    }
}

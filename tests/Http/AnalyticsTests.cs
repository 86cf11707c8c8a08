/*
 * Builds one fixed set of users, groups, meetings and feedback straight in the database, once, in
 * the static constructor, then asks the signed-in user's analytics actions for JSON and HTML and
 * compares the answers with strings built from that data. The static fields keep the ids the
 * assertions need: user ids, groups A and B, question Q and its answer ids. Points, Counts and Pie
 * rebuild the expected JSON fragments. Meeting dates are counted back from today, so each
 * time-line window picks a known subset of the meetings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SYBEVAN.Tests.Http
{
    /// <summary>
    /// Dashboard and analytics on data made here: users U (signed in), X, Y of one domain; group A = U, X; group B = U, Y; base question Q
    /// (a1..a4). Closed: M1 U+X FaceToFace OME 8, M2 U+Y ConferenceCallOrOnline 6 (3 days ago), M3 U+X FaceToFace 4 (20 days),
    /// M4 U+X FaceToFace 7 (400-700 days). Open: M5 U+Y (50 hours ago), M6 U+X (an hour ago). Q answered: M1 X a1, U a1;
    /// M2 U a4, Y a2; M3 X a2, U a3; M4 X a4. OME answered on M4: U 9, X 5.
    /// </summary>
    public class AnalyticsTests
    {
        /// <summary>
        /// U registers in the static constructor and keeps its session; every Get goes through it.
        /// </summary>
        private static readonly SiteClient U = new SiteClient();
        /// <summary>
        /// A fresh domain keeps these users and groups apart from other tests' rows.
        /// </summary>
        private static readonly string Domain = "an7" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".example";
        private static readonly Dictionary<string, long> Ids = new Dictionary<string, long>();
        /// <summary>
        /// Old lies 400 to 699 days back: outside a one-month or one-year window, inside two years.
        /// </summary>
        private static readonly string Day3 = Day(3), Day20 = Day(20), Old = Day(new Random().Next(400, 700));
        private static readonly long A, B, Q;
        private static readonly long[] Answers;

        static AnalyticsTests()
        {
            foreach (var name in new[] { "u", "x", "y" })
            {
                (name == "u" ? U : new SiteClient()).Register(name + "@" + Domain);
                Ids[name] = Convert.ToInt64(SiteClient.Sql("SELECT Id FROM User WHERE Email = @p0", name + "@" + Domain));
            }
            A = Group("A", "u", "x");
            B = Group("B", "u", "y");
            // Q and the OME question differ only in Type, 0 and 1.
            Q = Insert("Question", "QuestionText,Type", "Q " + Domain, 0);
            Answers = new[] { "a1", "a2", "a3", "a4" }.Select(x => Insert("Answer", "AnswerText,Question_Id", x, Q)).ToArray();
            var ome = Insert("Question", "QuestionText,Type", "O " + Domain, 1);
            var m1 = Meeting(Day3, 2, 8, true, "u", "x");
            var m2 = Meeting(Day3, 1, 6, true, "u", "y");
            var m3 = Meeting(Day20, 2, 4, true, "u", "x");
            var m4 = Meeting(Old, 2, 7, true, "u", "x");
            // Open, 50 hours before midnight today.
            Meeting(Day(0, -50), 1, 1, false, "u", "y");
            // Open, with no meeting type, and titled so the dashboard's list can be checked.
            Meeting(Day(0, -1), null, 0, false, "u", "x", "M6 " + Domain);
            Feedback(Q, m1, "x", Answers[0], "u", Answers[0]);
            Feedback(Q, m2, "u", Answers[3], "y", Answers[1]);
            Feedback(Q, m3, "x", Answers[1], "u", Answers[2]);
            Feedback(Q, m4, "x", Answers[3]);
            Feedback(ome, m4, "u", Insert("Answer", "AnswerText,Question_Id", "9", ome), "x", Insert("Answer", "AnswerText,Question_Id", "5", ome));
        }

        private static string Day(int days, int hours = 12)
        {
            // Noon by default: Day(3) is three days before today at 12:00, while Day(0, -1) is
            // 23:00 yesterday.
            return DateTime.Today.AddDays(-days).AddHours(hours).ToString("yyyy-MM-dd HH:mm:ss");
        }

        private static long Insert(string table, string columns, params object[] values)
        {
            var names = string.Join(",", values.Select((x, i) => "@p" + i));
            // Values bind as @p0, @p1 and so on, in column order; last_insert_rowid gives the new
            // row's id.
            return Convert.ToInt64(SiteClient.Sql("INSERT INTO " + table + "(" + columns + ") VALUES(" + names + "); SELECT last_insert_rowid()", values));
        }

        private static long Group(string name, params string[] users)
        {
            var id = Insert("UserGroup", "Name,Type", name + Domain, 0);
            foreach (var user in users)
            {
                Insert("UserGroupUser", "UserGroup_Id,User_Id", id, Ids[user]);
            }
            return id;
        }

        private static long Meeting(string end, int? type, double ome, bool closed, string user1, string user2, string title = "M")
        {
            // A null meeting type is stored as NULL.
            var id = Insert("PMS", "Title,StartDate,EndDate,MeetingType,OME,IsClosed", title, end, end, (object)type ?? DBNull.Value, ome, closed);
            Insert("UserPMS", "User_Id,PMS_Id", Ids[user1], id);
            Insert("UserPMS", "User_Id,PMS_Id", Ids[user2], id);
            return id;
        }

        // pairs of user and answer id
        private static void Feedback(long question, long meeting, params object[] userAndAnswer)
        {
            // Arguments come as user name, answer id pairs.
            for (var i = 0; i < userAndAnswer.Length; i += 2)
            {
                Insert("MeetingFeedback", "Question_Id,Answer_Id,PMS_Id,User_Id", question, userAndAnswer[i + 1], meeting, Ids[(string)userAndAnswer[i]]);
            }
        }

        private static string Get(string path)
        {
            return U.Page("/Account/" + path);
        }

        private static string Points(params object[] d)
        {
            // Takes triples of date, OME and meeting count; Points(Day3, 7, 2) gives
            // {"Date":"yyyy-MM-dd","Ome":7,"Meetings":2} with Day3's date.
            return "\"Points\":[" + string.Join(",", Enumerable.Range(0, d.Length / 3).Select(i => "{\"Date\":\"" + d[3 * i].ToString().Substring(0, 10)
                + "\",\"Ome\":" + d[3 * i + 1] + ",\"Meetings\":" + d[3 * i + 2] + "}")) + "]";
        }

        private static string Counts(params int[] counts)
        {
            // Counts are given in the order of a1 to a4, matched to their answer ids.
            return "[" + string.Join(",", counts.Select((x, i) => "{\"AnswerId\":" + Answers[i] + ",\"AnswerText\":\"a" + (i + 1) + "\",\"Count\":" + x + "}")) + "]";
        }

        private static string Pie(string timeLine, long group)
        {
            var json = Get("GetPeiCharts?timeLine=" + timeLine + "&groupId=" + group);
            // Cuts Q's object out of the answer, from its QuestionId to the closing "]}".
            var start = json.IndexOf("{\"QuestionId\":" + Q + ",");
            return json.Substring(start, json.IndexOf("]}", start) - start + 2);
        }

        [Fact]
        public void Dashboard_shows_the_surveys_to_take_the_groups_and_the_charts_with_the_saved_settings()
        {
            // The settings are stored directly; the dashboard must show them selected.
            SiteClient.Sql("UPDATE User SET TimeLine = 4, UseTargetLine = 1, TargetLine = 7.5, DivideByTypeOfMeeting = 1, MeetingTypePreference = 2 WHERE Id = @p0", Ids["u"]);
            var page = Get("Dashboard");
            Assert.Contains("Surveys to take (1)", page);
            Assert.Contains("M6 " + Domain, page);
            Assert.Contains("<td>A" + Domain + "</td>", page);
            Assert.Contains("class=\"ome-group\" value=\"" + B + "\"", page);
            foreach (var start in new[] { "\"Month6\" selected", "ome-useTargetLine\" checked", "value=\"7.5\"", "ome-divideByMeetingType\" checked", "\"FaceToFace\" selected" })
            {
                Assert.Contains(start, page);
            }
        }

        [Fact]
        public void GetDateRange_goes_back_from_today_by_the_time_line()
        {
            var today = DateTime.Today;
            var starts = new[] { today.AddDays(-7), today.AddDays(-14), today.AddMonths(-1), today.AddMonths(-3), today.AddMonths(-6), today.AddYears(-1), today.AddYears(-2) };
            for (var i = 0; i < starts.Length; i++)
            {
                // The time line is passed by its number; each index goes back by starts[i] to
                // today.
                Assert.Equal("{\"Start\":\"" + starts[i].ToString("yyyy-MM-dd") + "\",\"End\":\"" + today.ToString("yyyy-MM-dd") + "\"}", Get("GetDateRange?timeLine=" + i));
            }
        }

        [Fact]
        public void GetOme_averages_the_closed_meetings_per_day_by_groups_and_types_with_benchmark_and_target()
        {
            var ome = "GetOme?useTargetLine={0}&targetLine=7.5&useBenchmark={0}&divideByMeetingType={1}&meetingType={2}&groupIds={3}&timeLine={4}";
            var all = Get(string.Format(ome, true, false, "FaceToFace", "", "Month24"));
            // Open meetings are left out; on Day3, M1 (8) and M2 (6) average 7 over two meetings.
            Assert.Contains("[{\"Name\":\"All meetings\"," + Points(Old, 7, 1, Day20, 4, 1, Day3, 7, 2) + "}]", all);
            Assert.Contains("{\"Date\":\"" + Old.Substring(0, 10) + "\",\"Ome\":7}", all);
            Assert.EndsWith(",\"TargetLine\":7.5}", all);
            // group A: the meetings with X; the benchmark and target line only when asked for
            Assert.Contains(Points(Day20, 4, 1, Day3, 8, 1) + "}],\"Benchmark\":[],\"TargetLine\":null}", Get(string.Format(ome, false, false, "", A + ",x", "Month")));
            // Split by type: M2 alone is ConferenceCallOrOnline, M1 and M3 FaceToFace, Combination
            // has none.
            Assert.Contains("\"Series\":[{\"Name\":\"ConferenceCallOrOnline\"," + Points(Day3, 6, 1) + "},{\"Name\":\"FaceToFace\"," + Points(Day20, 4, 1, Day3, 8, 1)
                + "},{\"Name\":\"Combination\"," + Points() + "}]", Get(string.Format(ome, false, true, "", "", "Month")));
            // Group B's only closed meeting in the month is ConferenceCallOrOnline, so FaceToFace
            // is empty.
            Assert.Contains("\"Series\":[{\"Name\":\"FaceToFace\"," + Points() + "}]", Get(string.Format(ome, false, true, "FaceToFace", B, "Month")));
            // An unknown group id gives an empty series.
            Assert.Contains("[{\"Name\":\"All meetings\"," + Points() + "}]", Get(string.Format(ome, false, false, "", "999999999", "Month24")));
            Assert.Contains("ome-result", Get("Ome"));
        }

        [Fact]
        public void GetPeiCharts_gives_the_first_and_second_answers_and_the_rest_of_the_groups_feedback()
        {
            var slice = "{{\"AnswerText\":\"{0}\",\"Count\":{1},\"Percent\":{2},\"Priority\":\"{3}\"}}";
            // Group A's members U and X gave five answers in the month: a1 twice, then a2, a3, a4
            // once each, so 2/5 is 40 percent.
            Assert.EndsWith("\"Total\":5,\"Slices\":[" + string.Format(slice, "a1", 2, 40, "First") + "," + string.Format(slice, "a2", 1, 20, "Second") + ","
                + string.Format(slice, "a3, a4", 2, 40, "Next") + "]}", Pie("Month", A));
            // Over two years X's a4 on M4 is added: total 6, a1 and a4 twice each, 2/6 shown as
            // 33.3.
            Assert.EndsWith("\"Total\":6,\"Slices\":[" + string.Format(slice, "a1", 2, 33.3, "First") + "," + string.Format(slice, "a4", 2, 33.3, "Second") + ","
                + string.Format(slice, "a2, a3", 2, 33.3, "Next") + "]}", Pie("Month24", A));
            Assert.EndsWith("\"Total\":0,\"Slices\":[]}", Pie("Month24", 999999999));
            Assert.Contains("<option value=\"" + A + "\">", Get("PieChart"));
        }

        [Fact]
        public void DetailedAnalysis_counts_the_answers_of_the_chosen_question_and_groups()
        {
            Assert.Contains("<option value=\"" + Q + "\" selected=\"selected\">", Get("DetailedAnalysis?questionId=" + Q));
            // An unknown question still lists Q, without selecting it.
            Assert.Contains("<option value=\"" + Q + "\">", Get("DetailedAnalysis?questionId=999999999"));
            Assert.Contains("da-result", Get("DetailedAnalysisChart"));
            var chart = "GetDetailedAnalysisChart?questionId=" + Q + "&timeLine={0}&groupIds={1}";
            Assert.Equal(Counts(2, 1, 1, 1), Get(string.Format(chart, "Month", A)));
            // With no group, only U's own answers count: a1 on M1, a3 on M3, a4 on M2.
            Assert.Equal(Counts(1, 0, 1, 1), Get(string.Format(chart, "Month", "")));
            // Groups A and B together cover U, X and Y: a1 2, a2 2 (Y on M2, X on M3), a3 1, a4 2.
            Assert.Equal(Counts(2, 2, 1, 2), Get(string.Format(chart, "Month24", A + "," + B)));
            Assert.Equal(Counts(0, 0, 0, 0), Get(string.Format(chart, "Month24", "999999999")));
            // An unknown question gives an empty array.
            Assert.Equal("[]", Get("GetDetailedAnalysisChart?questionId=999999999&timeLine=Week&groupIds="));
        }
    }
}

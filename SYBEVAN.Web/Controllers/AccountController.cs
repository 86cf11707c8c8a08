/*
 * Handles sign-in, registration, password recovery and profile edits, and serves the dashboard
 * with its analytics charts. Pages and partials get chart settings built from the signed-in user's
 * saved preferences. The browser then calls the JSON actions with a time line and group ids; these
 * turn the time line into a date range, gather the users of the chosen groups, and aggregate
 * closed meetings or feedback into series, slices and counts. Ninject injects the repositories and
 * the authentication helper as properties, so they are set only after construction.
 */
namespace SYBEVAN.Web.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Web.Mvc;
    using Ninject;
    using SYBEVAN.Common;
    using SYBEVAN.Common.Email;
    using SYBEVAN.Common.Extensions;
    using SYBEVAN.Common.GoogleIntegration.Helpers;
    using SYBEVAN.Common.Web;
    using SYBEVAN.Common.Web.Messages;
    using SYBEVAN.Domain.Authentification;
    using SYBEVAN.Domain.Authentification.Extensions;
    using SYBEVAN.Domain.Helpers.Utility;
    using SYBEVAN.Domain.Models.Entities;
    using SYBEVAN.Domain.Models.Enums;
    using SYBEVAN.Domain.Repositories.Interfaces;
    using SYBEVAN.Web.Constants;
    using SYBEVAN.Web.Models.Account;
    using SYBEVAN.Web.Models.Account.Charts;

    public partial class AccountController : Controller
    {
        /// <summary>
        /// Caps the meetings listed on the dashboard; AvailableMeetingCount still reports the full
        /// number.
        /// </summary>
        private const int DashboardMeetingCount = 5;
        /// <summary>
        /// Used with the invariant culture so the browser receives the same date text whatever the
        /// server's culture.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd";

        [Inject]
        public IUserRepository UserRepository { get; set; }

        [Inject]
        public IUserGroupRepository UserGroupRepository { get; set; }

        [Inject]
        public IPMSRepository PMSRepository { get; set; }

        [Inject]
        public IMeetingFeedbackRepository MeetingFeedbackRepository { get; set; }

        [Inject]
        public IQuestionRepository QuestionRepository { get; set; }

        [Inject]
        public IAuthenticationHelper AuthenticationHelper { get; set; }

        [HttpGet]
        public virtual ActionResult Login(string returnUrl)
        {
            return View(new LoginModel { ReturnUrl = returnUrl });
        }

        [HttpPost]
        public virtual JsonResult Login(LoginModel model)
        {
            // The response starts as a failure and only a matching email and password replace it,
            // so an unknown email and a wrong password return the same message.
            var response = new ActionResponse(MessageType.Error, Messages.LoginFailedErrorMessage);
            if (!ModelState.IsValid)
            {
                // All validation messages are joined into one space-separated line for the JSON
                // reply.
                response.Message = string.Join(" ", ModelState.Values.SelectMany(x => x.Errors).Select(x => x.ErrorMessage));
                return Json(response);
            }

            var user = UserRepository.GetUser(model.Email);
            // The stored password is Base64 text, so it is decoded and compared with the typed
            // password by ordinal, case-sensitive string equality.
            if (user != null && user.Password.Base64Decoding() == model.Password)
            {
                AuthenticationHelper.Login(user.Email, model.RememberMe);
                // The browser redirects itself to this URL: the local return URL when one was
                // given, otherwise the dashboard.
                response = new ActionResponse(MessageType.Success, string.Empty, GetReturnUrl(model.ReturnUrl));
            }
            return Json(response);
        }

        public virtual ActionResult Logout()
        {
            AuthenticationHelper.Logout();
            return RedirectToAction(MVC.Home.Index());
        }

        [HttpGet]
        public virtual ActionResult Register(string returnUrl)
        {
            return View(new RegistrationModel { ReturnUrl = returnUrl });
        }

        [HttpPost]
        public virtual ActionResult Register(RegistrationModel model)
        {
            if (!ModelState.IsValid)
            {
                // An invalid form is shown again with the values the user entered.
                return View(model);
            }

            // The same company value becomes the user's Company and selects the whole-enterprise
            // group passed to the user below.
            var company = StringExtensions.GetCompany(model.Email);
            var user = new User
            {
                Email = model.Email,
                FirstName = model.FirstName,
                LastName = model.LastName,
                Password = Base64Decoder.Base64Encoding(model.Password),
                AccountType = AccountType.Freemium,
                RegistrationDate = DateTime.Now,
                Company = company
            };
            // SetDefault runs before Save, so the first stored row already holds whatever defaults
            // it sets.
            UserRepository.SetDefault(user);
            user.WholeEnterpriseUserGroup = UserGroupRepository.GetWholeEnterpriseGroup(company);
            UserRepository.Save(user);

            // The new user is signed in at once, with a non-persistent cookie.
            AuthenticationHelper.Login(user.Email, false);
            EmailHelper.SendSignUpFree(user);

            // Only a non-empty local return URL is followed; any other value sends the user to the
            // dashboard.
            if (IsLocalReturnUrl(model.ReturnUrl))
            {
                return Redirect(model.ReturnUrl);
            }
            return RedirectToAction(MVC.Account.Dashboard());
        }

        public virtual ActionResult AcceptTerms()
        {
            return View();
        }

        [HttpGet]
        public virtual ActionResult ForgotPassword(string email, string token)
        {
            // Without a token the page only shows the request form; with one, the token is checked
            // against the user's email and current stored password.
            if (token != null)
            {
                var user = UserRepository.GetUser(email);
                if (user != null && SecurityTokenHelper.VerifyTokenToResetPassword(user.Email, user.Password, token))
                {
                    // The generated password is stored Base64-encoded and is emailed to the user
                    // as plain text.
                    var newPassword = WordGenerator.GeneratePassword();
                    user.Password = Base64Decoder.Base64Encoding(newPassword);
                    UserRepository.Save(user);
                    EmailHelper.SendNewPassword(user, newPassword);
                    ViewBag.Message = "A new password has been sent to " + user.Email + ".";
                }
                else
                {
                    // An unknown email and a failed token check give the same error.
                    ModelState.AddModelError(string.Empty, "Sorry, this link is not valid any more.");
                }
            }
            return View(new ForgotPasswordModel());
        }

        [HttpPost]
        public virtual ActionResult ForgotPassword(ForgotPasswordModel model)
        {
            if (ModelState.IsValid)
            {
                var user = UserRepository.GetUser(model.Email);
                if (user != null)
                {
                    EmailHelper.SendResetPassword(user);
                }
                // The message is the same whether or not the address is registered.
                ViewBag.Message = "If " + model.Email + " is registered, a link to get a new password has been sent to it.";
            }
            return View(model);
        }

        [Authorize]
        [HttpGet]
        public virtual ActionResult EditProfile()
        {
            var user = FormsAuthenticationHelper.CurrentUser;
            var model = new EditProfileModel
            {
                Email = user.Email,
                FirstName = user.FirstName,
                LastName = user.LastName
            };
            return View(model);
        }

        [Authorize]
        [HttpPost]
        public virtual ActionResult EditProfile(EditProfileModel model)
        {
            var user = FormsAuthenticationHelper.CurrentUser;
            // the password fields are not part of this form: their attributes would fail on empty values
            var isValid = EditProfileModel.NameFields.All(ModelState.IsValidField);
            // Removed after the name fields were checked, so the redisplayed form shows no errors
            // for the empty password fields.
            RemoveFromModelState(EditProfileModel.PasswordFields);

            if (isValid)
            {
                user.FirstName = model.FirstName;
                user.LastName = model.LastName;
                UserRepository.Save(user);
                ViewBag.Message = Messages.SuccessMessage;
            }
            // Email is always taken from the stored user, so any posted Email value is ignored.
            model.Email = user.Email;
            return View(Views.EditProfile, model);
        }

        [Authorize]
        [HttpPost]
        public virtual ActionResult ChangePassword(EditProfileModel model)
        {
            var user = FormsAuthenticationHelper.CurrentUser;
            // the names are not part of this form: they are shown as they are stored
            var isValid = EditProfileModel.PasswordFields.All(ModelState.IsValidField);
            RemoveFromModelState(EditProfileModel.NameFields);

            if (isValid)
            {
                // NewPassword is stored Base64-encoded, the same way as at registration.
                user.Password = Base64Decoder.Base64Encoding(model.NewPassword);
                UserRepository.Save(user);
                ViewBag.Message = Messages.PasswordChangeSuccess;
            }
            // The names were not posted with this form, so they are refilled from the stored user
            // before the shared view is shown.
            model.Email = user.Email;
            model.FirstName = user.FirstName;
            model.LastName = user.LastName;
            return View(Views.EditProfile, model);
        }

        [Authorize]
        public virtual ActionResult Dashboard()
        {
            var user = FormsAuthenticationHelper.CurrentUser;
            var model = new DashboardModel
            {
                FirstName = user.FirstName,
                LastName = user.LastName,
                AvatarSrc = user.AvatarSrc,
                AvailableMeetings = PMSRepository.GetAvalibleMeeting(user, DashboardMeetingCount),
                AvailableMeetingCount = PMSRepository.GetCountAvalibleMeeting(user),
                UserGroups = user.UserGroups != null ? user.UserGroups.ToList() : new List<UserGroup>(),
                WholeEnterpriseUserGroup = user.WholeEnterpriseUserGroup,
                Charts = GetChartSettings(user),
                GoogleAuthLink = GoogleHelper.GetGoogleAuthLink()
            };
            return View(model);
        }

        public virtual JsonResult GetDateRange(TimeLine timeLine)
        {
            var endDate = DateTime.Now;
            // Both ends are formatted as days, so the time of day is dropped from the reply.
            return Json(new { Start = Day(TimeLineHelper.GetStartDate(timeLine, endDate)), End = Day(endDate) }, JsonRequestBehavior.AllowGet);
        }

        [Authorize]
        public virtual JsonResult GetOme(bool useTargetLine, double targetLine, bool useBenchmark, bool divideByMeetingType, MeetingType? meetingType, string groupIds, TimeLine timeLine)
        {
            var user = FormsAuthenticationHelper.CurrentUser;
            var endDate = DateTime.Now;
            var startDate = TimeLineHelper.GetStartDate(timeLine, endDate);
            // Without division there is one null entry, which means a single series of all
            // meetings; with division it is the chosen type, or every MeetingType value when none
            // is chosen, each giving its own series.
            var types = !divideByMeetingType ? new MeetingType?[] { null }
                : meetingType.HasValue ? new[] { meetingType }
                : Enum.GetValues(typeof(MeetingType)).Cast<MeetingType?>().ToArray();
            var ids = ParseIds(groupIds);
            // Members of the groups with the parsed ids, looked up by id through
            // UserGroupRepository.
            var groupUserIds = GetUserIds(UserGroupRepository.Get(ids));
            // the user's closed meetings in the time line that pass the dominant-group rule, of the shown types and, when
            // groups are chosen, with another member of them (the user is a member of each of his groups)
            var meetings = PMSRepository.GetMeetingsFromDominantUserGroup(user.Id, startDate, endDate)
                .Where(x => x.IsClosed && (!divideByMeetingType || types.Contains(x.MeetingType))
                    && (ids.Length == 0 || x.Users.Any(u => u.Id != user.Id && groupUserIds.Contains(u.Id))))
                .ToList();
            // Each series point is one day of meeting end dates holding the average OME, rounded
            // to two decimals, and the meeting count: meetings with OME 3 and 4.5 on one day give
            // Ome 3.75 with Meetings 2.
            return Json(new
            {
                Start = Day(startDate),
                End = Day(endDate),
                Series = types.Select(type => new
                {
                    Name = type.HasValue ? type.ToString() : "All meetings",
                    Points = meetings.Where(x => type == null || x.MeetingType == type)
                        .GroupBy(x => x.EndDate.Date)
                        .OrderBy(g => g.Key)
                        .Select(g => new { Date = Day(g.Key), Ome = Math.Round(g.Average(x => x.OME), 2), Meetings = g.Count() })
                }),
                Benchmark = meetings.Where(x => useBenchmark).Select(x => x.EndDate.Date).Distinct().OrderBy(x => x)
                    .Select(x => new { Date = Day(x), Ome = Math.Round(MeetingFeedbackRepository.GetBenchmarkForDay(x, x.AddDays(1)), 2) }),
                TargetLine = useTargetLine ? (double?)targetLine : null
            }, JsonRequestBehavior.AllowGet);
        }

        [Authorize]
        public virtual JsonResult GetPeiCharts(long groupId, TimeLine timeLine)
        {
            var endDate = DateTime.Now;
            // The user's groups, including the whole-enterprise group, filtered to groupId; an id
            // outside them leaves no users, so every question then reports a total of zero and no
            // slices.
            var userIds = GetUserIds(GetUserGroups(FormsAuthenticationHelper.CurrentUser).Where(x => x.Id == groupId));
            var feedbacks = GetFeedbacks(userIds, TimeLineHelper.GetStartDate(timeLine, endDate), endDate);
            return Json(QuestionRepository.GetAllBaseQuestion().Select(question =>
            {
                // Feedback with no question is skipped.
                var answers = feedbacks.Where(x => x.Question != null && x.Question.Id == question.Id).ToList();
                return new
                {
                    QuestionId = question.Id,
                    QuestionText = question.QuestionText,
                    Total = answers.Count,
                    // PieChartPriority: the answer given most, the second, then the rest together
                    Slices = answers.GroupBy(x => x.Answer.Id)
                        .OrderByDescending(g => g.Count())
                        .ThenBy(g => g.Key)
                        .Select((g, i) => new { Priority = (PieChartPriority)Math.Min(i, 2), g.First().Answer.AnswerText, Count = g.Count() })
                        .GroupBy(x => x.Priority)
                        .Select(g => new
                        {
                            AnswerText = string.Join(", ", g.Select(x => x.AnswerText)),
                            Count = g.Sum(x => x.Count),
                            Percent = Math.Round(100.0 * g.Sum(x => x.Count) / answers.Count, 1),
                            Priority = g.Key.ToString()
                        })
                };
            }), JsonRequestBehavior.AllowGet);
        }

        [Authorize]
        public virtual ActionResult Ome()
        {
            return PartialView(GetChartSettings(FormsAuthenticationHelper.CurrentUser));
        }

        [Authorize]
        public virtual ActionResult PieChart()
        {
            return PartialView(GetChartSettings(FormsAuthenticationHelper.CurrentUser));
        }

        [Authorize]
        public virtual ActionResult DetailedAnalysisChart()
        {
            // No question is selected here, so the browser shows the first one.
            return PartialView(GetDetailedAnalysisModel(null));
        }

        [Authorize]
        public virtual ActionResult DetailedAnalysis(long? questionId)
        {
            return View(GetDetailedAnalysisModel(questionId));
        }

        [Authorize]
        public virtual JsonResult GetDetailedAnalysisChart(long questionId, string groupIds, TimeLine timeLine)
        {
            var user = FormsAuthenticationHelper.CurrentUser;
            var ids = ParseIds(groupIds);
            // no group chosen: the user's own feedback; otherwise that of the members of the chosen groups (of the user's groups)
            var userIds = ids.Length > 0 ? GetUserIds(GetUserGroups(user).Where(x => ids.Contains(x.Id))) : new HashSet<long> { user.Id };
            var endDate = DateTime.Now;
            var feedbacks = GetFeedbacks(userIds, TimeLineHelper.GetStartDate(timeLine, endDate), endDate);
            // An unknown id yields no question, and the reply is an empty list.
            var question = QuestionRepository.GetById(questionId);
            // Every answer of the question appears in id order, including answers with a count of
            // zero.
            return Json((question != null ? question.Answers : new List<Answer>())
                .OrderBy(x => x.Id)
                .Select(x => new { AnswerId = x.Id, x.AnswerText, Count = feedbacks.Count(f => f.Answer.Id == x.Id) }), JsonRequestBehavior.AllowGet);
        }

        public virtual ActionResult GoogleGetToken()
        {
            return View();
        }

        [Authorize]
        public virtual ActionResult GoogleAuthComplete(string token)
        {
            // When no avatar comes back, nothing is saved and the calendar is not fetched.
            var model = new GoogleAuthCompleteModel { AvatarSrc = GoogleHelper.GetAvatarSrc(token) };
            if (model.AvatarSrc != null)
            {
                var user = FormsAuthenticationHelper.CurrentUser;
                user.AvatarSrc = model.AvatarSrc;
                UserRepository.Save(user);
                model.Calendar = GoogleHelper.GetCalendarEvents(token);
            }
            return View(model);
        }

        public virtual ActionResult UpdateMeeting()
        {
            UpdateHelper.UpdateMeeting();
            return RedirectToAction(MVC.Account.Dashboard());
        }

        private bool IsLocalReturnUrl(string returnUrl)
        {
            // Url.IsLocalUrl accepts only paths on this site, so an absolute URL to another host
            // is never followed.
            return !string.IsNullOrEmpty(returnUrl) && Url.IsLocalUrl(returnUrl);
        }

        private string GetReturnUrl(string returnUrl)
        {
            // Falls back to the Dashboard action URL.
            return IsLocalReturnUrl(returnUrl) ? returnUrl : Url.Action(ActionNames.Dashboard, Name);
        }

        private void RemoveFromModelState(IEnumerable<string> keys)
        {
            foreach (var key in keys)
            {
                ModelState.Remove(key);
            }
        }

        /// <summary>
        /// Copies the user's groups and adds the whole-enterprise group once if it is not already
        /// present; the copy is a new list, so user.UserGroups itself is never changed.
        /// </summary>
        private static List<UserGroup> GetUserGroups(User user)
        {
            var userGroups = user.UserGroups.ToList();
            if (user.WholeEnterpriseUserGroup != null && userGroups.All(x => x.Id != user.WholeEnterpriseUserGroup.Id))
            {
                userGroups.Add(user.WholeEnterpriseUserGroup);
            }
            return userGroups;
        }

        private static HashSet<long> GetUserIds(IEnumerable<UserGroup> userGroups)
        {
            // Takes both the plain members and the whole-enterprise members of each group; the set
            // keeps one id for a user found in several groups.
            return new HashSet<long>(userGroups.SelectMany(x => x.Users.Concat(x.UsersInWholeEnterpriseUserGroup)).Select(x => x.Id));
        }

        private static long[] ParseIds(string ids)
        {
            long id;
            // A null input is treated as empty, and tokens that are not numbers are dropped:
            // "3,x,3, 5" gives [3, 5], since TryParse accepts the leading space and Distinct
            // removes the repeated 3.
            return (ids ?? string.Empty).Split(',').Where(x => long.TryParse(x, out id)).Select(long.Parse).Distinct().ToArray();
        }

        /// <summary>
        /// The feedback of the users on their meetings in the range that pass the dominant-group rule.
        /// </summary>
        private List<MeetingFeedback> GetFeedbacks(IEnumerable<long> userIds, DateTime startDate, DateTime endDate)
        {
            // Makes one repository call per user id and concatenates the results, so the number of
            // queries grows with the number of users.
            return userIds.SelectMany(x => MeetingFeedbackRepository.GetDominantMeetingFeedbacks(x, startDate, endDate)).ToList();
        }

        private static string Day(DateTime date)
        {
            return date.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        private static ChartSettingsModel GetChartSettings(User user)
        {
            // The drop-downs preselect the user's saved TimeLine and MeetingTypePreference, and
            // the whole-enterprise group is marked in its label.
            return new ChartSettingsModel
            {
                TimeLines = EnumExtensions.GetDropDown(typeof(TimeLine), user.TimeLine),
                UseTargetLine = user.UseTargetLine,
                TargetLine = user.TargetLine,
                UseBenchmark = user.UseBenchmark,
                DivideByTypeOfMeeting = user.DivideByTypeOfMeeting,
                MeetingTypes = EnumExtensions.GetDropDown(typeof(MeetingType), user.MeetingTypePreference),
                Groups = GetUserGroups(user)
                    .Select(x => new SelectListItem
                    {
                        Value = x.Id.ToString(),
                        Text = x.Type == UserGroupType.WholeEnterprise ? x.Name + " (whole enterprise)" : x.Name
                    })
                    .ToList()
            };
        }

        /// <summary>
        /// The chart settings with the base questions, questionId selected (none selected: the browser shows the first).
        /// </summary>
        private ChartSettingsModel GetDetailedAnalysisModel(long? questionId)
        {
            var model = GetChartSettings(FormsAuthenticationHelper.CurrentUser);
            // Selected is true only for the base question whose id equals questionId; a null id
            // selects none.
            model.Questions = QuestionRepository.GetAllBaseQuestion()
                .Select(x => new SelectListItem { Value = x.Id.ToString(), Text = x.QuestionText, Selected = x.Id == questionId })
                .ToList();
            return model;
        }
    }
}

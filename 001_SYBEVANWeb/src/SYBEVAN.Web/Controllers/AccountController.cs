namespace SYBEVAN.Web.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Web.Mvc;
    using Core.Logging;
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
    using CalendarEvent = SYBEVAN.Common.GoogleIntegration.DTO.CalendarEvent;

    public partial class AccountController : Controller
    {
        private const int DashboardMeetingCount = 5;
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

        [Inject]
        public ILogger Logger { get; set; }

        [HttpGet]
        public virtual ActionResult Login(string returnUrl)
        {
            return View(new LoginModel { ReturnUrl = returnUrl });
        }

        [HttpPost]
        public virtual JsonResult Login(LoginModel model)
        {
            var response = new ActionResponse(MessageType.Error, Messages.LoginFailedErrorMessage);
            if (!ModelState.IsValid)
            {
                response.Message = string.Join(" ", ModelState.Values.SelectMany(x => x.Errors).Select(x => x.ErrorMessage));
                return Json(response);
            }

            var user = UserRepository.GetUser(model.Email);
            if (user != null && IsPasswordCorrect(user, model.Password))
            {
                AuthenticationHelper.Login(user.Email, model.RememberMe);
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
                return View(model);
            }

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
            UserRepository.SetDefault(user);
            user.WholeEnterpriseUserGroup = UserGroupRepository.GetWholeEnterpriseGroup(company);
            UserRepository.Save(user);

            AuthenticationHelper.Login(user.Email, false);
            try
            {
                EmailHelper.SendSignUpFree(user);
            }
            catch (Exception exception)
            {
                // the account exists and the user is signed in: a failed welcome mail must not undo that
                Logger.Error(exception, "SignUpFree mail to " + user.Email + " failed");
            }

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
        public virtual ActionResult ForgotPassword()
        {
            return View(new ForgotPasswordModel());
        }

        [HttpPost]
        public virtual ActionResult ForgotPassword(ForgotPasswordModel model)
        {
            if (ModelState.IsValid)
            {
                var user = UserRepository.GetUser(model.Email);
                if (user == null)
                {
                    ModelState.AddModelError("Email", Messages.EmailNotExistsErrorMessage);
                    return View(model);
                }

                var newPassword = WordGenerator.GeneratePassword();
                user.Password = Base64Decoder.Base64Encoding(newPassword);
                UserRepository.Save(user);
                try
                {
                    EmailHelper.SendNewPassword(user, newPassword);
                }
                catch (Exception exception)
                {
                    Logger.Error(exception, "NewPassword mail to " + user.Email + " failed");
                    ModelState.AddModelError(string.Empty, Messages.ErrorMessage);
                    return View(model);
                }
                ViewBag.Message = "A new password has been sent to " + user.Email + ".";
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
            RemoveFromModelState(EditProfileModel.PasswordFields);

            if (isValid)
            {
                user.FirstName = model.FirstName;
                user.LastName = model.LastName;
                UserRepository.Save(user);
                ViewBag.Message = Messages.SuccessMessage;
            }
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
                user.Password = Base64Decoder.Base64Encoding(model.NewPassword);
                UserRepository.Save(user);
                ViewBag.Message = Messages.PasswordChangeSuccess;
            }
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
            var startDate = TimeLineHelper.GetStartDate(timeLine, endDate);
            return Json(new
            {
                Start = startDate.ToString(DateFormat, CultureInfo.InvariantCulture),
                End = endDate.ToString(DateFormat, CultureInfo.InvariantCulture)
            }, JsonRequestBehavior.AllowGet);
        }

        [Authorize]
        public virtual JsonResult GetOme(bool useTargetLine, double targetLine, bool useBenchmark, bool divideByMeetingType, MeetingType? meetingType, string groupIds, TimeLine timeLine)
        {
            var user = FormsAuthenticationHelper.CurrentUser;
            var endDate = DateTime.Now;
            var startDate = TimeLineHelper.GetStartDate(timeLine, endDate);

            // the user's meetings in the time line that pass the dominant-group rule
            var meetings = PMSRepository.GetMeetingsFromDominantUserGroup(user.Id, startDate, endDate)
                .Where(x => x.IsClosed)
                .ToList();

            var ids = ParseIds(groupIds);
            if (ids.Length > 0)
            {
                var groupUserIds = GetUserIds(UserGroupRepository.Get(ids));
                meetings = meetings.Where(x => x.Users != null && x.Users.Any(u => groupUserIds.Contains(u.Id))).ToList();
            }

            var series = new List<KeyValuePair<MeetingType?, List<PMS>>>();
            if (divideByMeetingType)
            {
                var meetingTypes = meetingType.HasValue
                    ? new[] { meetingType.Value }
                    : Enum.GetValues(typeof(MeetingType)).Cast<MeetingType>().ToArray();
                foreach (var type in meetingTypes)
                {
                    var typeOfMeeting = type;
                    series.Add(new KeyValuePair<MeetingType?, List<PMS>>(typeOfMeeting, meetings.Where(x => x.MeetingType == typeOfMeeting).ToList()));
                }
            }
            else
            {
                series.Add(new KeyValuePair<MeetingType?, List<PMS>>(null, meetings));
            }

            var benchmark = new List<object>();
            if (useBenchmark)
            {
                var days = series.SelectMany(x => x.Value).Select(x => x.EndDate.Date).Distinct().OrderBy(x => x);
                foreach (var day in days)
                {
                    benchmark.Add(new
                    {
                        Date = day.ToString(DateFormat, CultureInfo.InvariantCulture),
                        Ome = Math.Round(MeetingFeedbackRepository.GetBenchmarkForDay(day, day.AddDays(1)), 2)
                    });
                }
            }

            return Json(new
            {
                Start = startDate.ToString(DateFormat, CultureInfo.InvariantCulture),
                End = endDate.ToString(DateFormat, CultureInfo.InvariantCulture),
                Series = series.Select(x => new
                {
                    Name = x.Key.HasValue ? GetMeetingTypeName(x.Key.Value) : "All meetings",
                    MeetingType = x.Key.HasValue ? x.Key.Value.ToString() : null,
                    Points = x.Value
                        .GroupBy(m => m.EndDate.Date)
                        .OrderBy(g => g.Key)
                        .Select(g => new
                        {
                            Date = g.Key.ToString(DateFormat, CultureInfo.InvariantCulture),
                            Ome = Math.Round(g.Average(m => m.OME), 2),
                            Meetings = g.Count()
                        })
                        .ToList()
                }).ToList(),
                Benchmark = benchmark,
                UseTargetLine = useTargetLine,
                TargetLine = useTargetLine ? (double?)targetLine : null
            }, JsonRequestBehavior.AllowGet);
        }

        [Authorize]
        public virtual JsonResult GetPeiCharts(long groupId, TimeLine timeLine)
        {
            var user = FormsAuthenticationHelper.CurrentUser;
            var userGroup = GetUserGroups(user).FirstOrDefault(x => x.Id == groupId);
            if (userGroup == null)
            {
                return Json(new object[0], JsonRequestBehavior.AllowGet);
            }

            var endDate = DateTime.Now;
            var startDate = TimeLineHelper.GetStartDate(timeLine, endDate);
            var feedbacks = GetFeedbacks(GetUserIds(new[] { userGroup }), startDate, endDate);

            var charts = QuestionRepository.GetAllBaseQuestion().Select(question =>
            {
                var questionFeedbacks = feedbacks.Where(x => x.Question != null && x.Question.Id == question.Id).ToList();
                var total = questionFeedbacks.Count;
                var answers = questionFeedbacks
                    .GroupBy(x => x.Answer.Id)
                    .Select(g => new { Answer = g.First().Answer, Count = g.Count() })
                    .OrderByDescending(x => x.Count)
                    .ThenBy(x => x.Answer.Id)
                    .ToList();

                var slices = new List<object>();
                for (var i = 0; i < answers.Count && i < 2; i++)
                {
                    var priority = i == 0 ? PieChartPriority.First : PieChartPriority.Second;
                    slices.Add(GetPieSlice(answers[i].Answer.AnswerText, answers[i].Count, total, priority));
                }
                var rest = answers.Skip(2).ToList();
                if (rest.Any())
                {
                    slices.Add(GetPieSlice(string.Join(", ", rest.Select(x => x.Answer.AnswerText)), rest.Sum(x => x.Count), total, PieChartPriority.Next));
                }

                return new
                {
                    QuestionId = question.Id,
                    QuestionText = question.QuestionText,
                    Total = total,
                    Slices = slices
                };
            }).ToList();

            return Json(charts, JsonRequestBehavior.AllowGet);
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
            var model = GetChartSettings(FormsAuthenticationHelper.CurrentUser);
            model.Questions = GetBaseQuestions(null);
            return PartialView(model);
        }

        [Authorize]
        public virtual ActionResult DetailedAnalysis(long? questionId)
        {
            var model = GetChartSettings(FormsAuthenticationHelper.CurrentUser);
            model.Questions = GetBaseQuestions(questionId);
            return View(model);
        }

        [Authorize]
        public virtual JsonResult GetDetailedAnalysisChart(long questionId, string groupIds, TimeLine timeLine)
        {
            var question = QuestionRepository.GetById(questionId);
            if (question == null)
            {
                return Json(new object[0], JsonRequestBehavior.AllowGet);
            }

            var user = FormsAuthenticationHelper.CurrentUser;
            var ids = ParseIds(groupIds);
            // no group chosen: the user's own feedback; otherwise the users of the chosen groups (of the user's groups)
            var userIds = ids.Length > 0
                ? GetUserIds(GetUserGroups(user).Where(x => ids.Contains(x.Id)))
                : new HashSet<long> { user.Id };

            var endDate = DateTime.Now;
            var startDate = TimeLineHelper.GetStartDate(timeLine, endDate);
            var feedbacks = GetFeedbacks(userIds, startDate, endDate)
                .Where(x => x.Question != null && x.Question.Id == question.Id)
                .ToList();

            var answers = (question.Answers ?? new List<Answer>())
                .OrderBy(x => x.Id)
                .Select(x => new
                {
                    AnswerId = x.Id,
                    AnswerText = x.AnswerText,
                    Count = feedbacks.Count(f => f.Answer != null && f.Answer.Id == x.Id)
                })
                .ToList();

            return Json(answers, JsonRequestBehavior.AllowGet);
        }

        public virtual ActionResult GoogleGetToken()
        {
            return View();
        }

        [Authorize]
        public virtual ActionResult GoogleAuthComplete(string token)
        {
            var model = new GoogleAuthCompleteModel { Events = new List<GoogleEventModel>() };
            var avatarSrc = string.IsNullOrEmpty(token) ? null : GoogleHelper.GetAvatarSrc(token);
            if (avatarSrc == null)
            {
                return View(model);
            }

            var user = FormsAuthenticationHelper.CurrentUser;
            user.AvatarSrc = avatarSrc;
            UserRepository.Save(user);

            model.IsTokenAccepted = true;
            model.AvatarSrc = avatarSrc;
            model.Events = GetGoogleEvents(token);
            return View(model);
        }

        public virtual ActionResult UpdateMeeting()
        {
            UpdateHelper.UpdateMeeting();
            return RedirectToAction(MVC.Account.Dashboard());
        }

        private bool IsLocalReturnUrl(string returnUrl)
        {
            return !string.IsNullOrEmpty(returnUrl) && Url.IsLocalUrl(returnUrl);
        }

        private string GetReturnUrl(string returnUrl)
        {
            return IsLocalReturnUrl(returnUrl) ? returnUrl : Url.Action(ActionNames.Dashboard, Name);
        }

        private static bool IsPasswordCorrect(User user, string password)
        {
            if (string.IsNullOrEmpty(user.Password))
            {
                return false;
            }
            try
            {
                return Base64Decoder.Base64Decoding(user.Password) == password;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private void RemoveFromModelState(IEnumerable<string> keys)
        {
            foreach (var key in keys)
            {
                ModelState.Remove(key);
            }
        }

        private static List<UserGroup> GetUserGroups(User user)
        {
            var userGroups = user.UserGroups != null ? user.UserGroups.ToList() : new List<UserGroup>();
            if (user.WholeEnterpriseUserGroup != null && userGroups.All(x => x.Id != user.WholeEnterpriseUserGroup.Id))
            {
                userGroups.Add(user.WholeEnterpriseUserGroup);
            }
            return userGroups;
        }

        private static HashSet<long> GetUserIds(IEnumerable<UserGroup> userGroups)
        {
            var userIds = new HashSet<long>();
            foreach (var userGroup in userGroups)
            {
                if (userGroup.Users != null)
                {
                    userIds.UnionWith(userGroup.Users.Select(x => x.Id));
                }
                if (userGroup.UsersInWholeEnterpriseUserGroup != null)
                {
                    userIds.UnionWith(userGroup.UsersInWholeEnterpriseUserGroup.Select(x => x.Id));
                }
            }
            return userIds;
        }

        private static long[] ParseIds(string ids)
        {
            if (string.IsNullOrWhiteSpace(ids))
            {
                return new long[0];
            }
            var result = new List<long>();
            foreach (var part in ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                long id;
                if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id) && !result.Contains(id))
                {
                    result.Add(id);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// The feedback of the users on their meetings in the range that pass the dominant-group rule.
        /// </summary>
        private List<MeetingFeedback> GetFeedbacks(IEnumerable<long> userIds, DateTime startDate, DateTime endDate)
        {
            var feedbacks = new List<MeetingFeedback>();
            foreach (var userId in userIds)
            {
                feedbacks.AddRange(MeetingFeedbackRepository.GetDominantMeetingFeedbacks(userId, startDate, endDate));
            }
            return feedbacks;
        }

        private static object GetPieSlice(string answerText, int count, int total, PieChartPriority priority)
        {
            return new
            {
                AnswerText = answerText,
                Count = count,
                Percent = total > 0 ? Math.Round(100.0 * count / total, 1) : 0,
                Priority = priority.ToString()
            };
        }

        private static string GetMeetingTypeName(MeetingType meetingType)
        {
            var item = EnumExtensions.GetDropDown(typeof(MeetingType), meetingType).FirstOrDefault(x => x.Selected);
            return item != null ? item.Text : meetingType.ToString();
        }

        private static ChartSettingsModel GetChartSettings(User user)
        {
            return new ChartSettingsModel
            {
                TimeLine = user.TimeLine,
                TimeLines = EnumExtensions.GetDropDown(typeof(TimeLine), user.TimeLine),
                UseTargetLine = user.UseTargetLine,
                TargetLine = user.TargetLine,
                UseBenchmark = user.UseBenchmark,
                DivideByTypeOfMeeting = user.DivideByTypeOfMeeting,
                MeetingTypePreference = user.MeetingTypePreference,
                MeetingTypes = EnumExtensions.GetDropDown(typeof(MeetingType), user.MeetingTypePreference),
                Groups = GetUserGroups(user)
                    .Select(x => new SelectListItem
                    {
                        Value = x.Id.ToString(CultureInfo.InvariantCulture),
                        Text = x.Type == UserGroupType.WholeEnterprise ? x.Name + " (whole enterprise)" : x.Name
                    })
                    .ToList()
            };
        }

        private List<SelectListItem> GetBaseQuestions(long? questionId)
        {
            var questions = QuestionRepository.GetAllBaseQuestion();
            var selectedId = questionId.HasValue && questions.Any(x => x.Id == questionId.Value)
                ? questionId.Value
                : questions.Select(x => x.Id).FirstOrDefault();
            return questions
                .Select(x => new SelectListItem
                {
                    Value = x.Id.ToString(CultureInfo.InvariantCulture),
                    Text = x.QuestionText,
                    Selected = x.Id == selectedId
                })
                .ToList();
        }

        private List<GoogleEventModel> GetGoogleEvents(string token)
        {
            var result = new List<GoogleEventModel>();
            CalendarEvent[] events;
            try
            {
                var calendar = GoogleHelper.GetCalendarEvents(token);
                events = calendar != null ? calendar.Events : new CalendarEvent[0];
            }
            catch (Exception exception)
            {
                // CalendarEvents.Events fails on a calendar without items
                Logger.Error(exception, "Google calendar events could not be read");
                return result;
            }

            foreach (var calendarEvent in events)
            {
                try
                {
                    result.Add(new GoogleEventModel
                    {
                        Summary = calendarEvent.Summary,
                        Start = calendarEvent.Start,
                        End = calendarEvent.End,
                        Organizer = calendarEvent.Organizer == null
                            ? null
                            : (string.IsNullOrEmpty(calendarEvent.Organizer.DisplayName) ? calendarEvent.Organizer.Email : calendarEvent.Organizer.DisplayName)
                    });
                }
                catch (NullReferenceException)
                {
                    // an event without start or end (e.g. an all-day event has "date", not "dateTime")
                    result.Add(new GoogleEventModel { Summary = calendarEvent.Summary });
                }
            }
            return result;
        }

    }
}

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using Ninject;
using SYBEVAN.Domain.Authentification;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Models.Enums;
using SYBEVAN.Domain.Repositories.Interfaces;
using SYBEVAN.Web.Models.Meeting;

namespace SYBEVAN.Web.Controllers
{
    [Authorize]
    public class MeetingController
        : Controller
    {
        [GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "Meeting";

        [Inject]
        public IPMSRepository PMSRepository { get; set; }
        [Inject]
        public IQuestionRepository QuestionRepository { get; set; }
        [Inject]
        public IAnswerRepository AnswerRepository { get; set; }
        [Inject]
        public IMeetingFeedbackRepository MeetingFeedbackRepository { get; set; }
        [Inject]
        public ISiteSettingsRepository SiteSettingsRepository { get; set; }

        public virtual ActionResult AvailableMeetingSurveyList()
        {
            var currentUser = FormsAuthenticationHelper.CurrentUser;

            var previousMeetings = MeetingFeedbackRepository.GetMeetingsByUserId(currentUser.Id).ToList();
            var availableMeetings = PMSRepository.GetAvalibleMeeting(currentUser);
            var model = new AvailableMeetingSurveyListModel { AvailableMeeting = availableMeetings, PreviousMeetings = previousMeetings };
            return View(model);
        }

        public virtual ActionResult MeetingSurvey(long meetingId)
        {
            var currentUser = FormsAuthenticationHelper.CurrentUser;
            var meeting = PMSRepository.GetById(meetingId);
            var isSurveyCompleted = MeetingFeedbackRepository.IsUserLeftAFeedback(currentUser.Id, meetingId);
            var isUserAttended = meeting != null && meeting.Users.Contains(currentUser);

            if (isSurveyCompleted || isUserAttended == false)
            {
                return RedirectToAction(MVC.Meeting.AvailableMeetingSurveyList());
            }

            var questions = QuestionRepository.GetAll();
            var questionsModel = questions.Select(x => new QuestionModel(x)).ToList();

            var model = new MeetingSurveyModel
            {
                Meeting = meeting,
                Questions = questionsModel
            };

            return View(model);
        }

        [HttpPost]
        public virtual ActionResult MeetingSurvey(MeetingSurveyModel model)
        {
            var currentUser = FormsAuthenticationHelper.CurrentUser;
            var meeting = PMSRepository.GetById(model.Meeting.Id);
            var isSurveyCompleted = MeetingFeedbackRepository.IsUserLeftAFeedback(currentUser.Id, model.Meeting.Id);
            var isUserAttended = meeting != null && meeting.Users.Contains(currentUser);

            if (isSurveyCompleted || isUserAttended == false)
            {
                return RedirectToAction(MVC.Meeting.AvailableMeetingSurveyList());
            }
            meeting.MeetingType = model.Meeting.MeetingType;
            PMSRepository.Save(meeting);
            foreach (var questionModel in model.Questions)
            {
                var question = QuestionRepository.GetById(questionModel.Id);
                var selectedAnswers = questionModel.Answers.Where(x => x.Selected);
                foreach (var answerModel in selectedAnswers)
                {
                    var answer = AnswerRepository.GetById(answerModel.Id);
                    var feedback = new MeetingFeedback()
                    {
                        User = currentUser,
                        PMS = meeting,
                        Question = question,
                        Answer = answer
                    };
                    MeetingFeedbackRepository.Save(feedback);
                }
            }


            return RedirectToAction(MVC.Account.Dashboard());
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public virtual ActionResult DidntVisitMeeting(long pmsId)
        {
            var currentUser = FormsAuthenticationHelper.CurrentUser;
            var meeting = PMSRepository.GetById(pmsId);
            meeting.Users.Remove(currentUser);
            if (meeting.Users.Any())
            {
                if (meeting.Owner != null && meeting.Owner.Id == currentUser.Id)
                {
                    meeting.Owner = meeting.Users.FirstOrDefault();
                }
                PMSRepository.Save(meeting);
            }
            else
            {
                PMSRepository.Delete(meeting);
            }
            return RedirectToAction(MVC.Meeting.AvailableMeetingSurveyList());
        }

        [GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";
        [GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "Meeting";

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public MeetingController()
        {
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        protected MeetingController(T4MVC.Dummy d)
        {
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        protected RedirectToRouteResult RedirectToAction(ActionResult result)
        {
            var callInfo = result.GetT4MVCResult();
            return RedirectToRoute(callInfo.RouteValueDictionary);
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        protected RedirectToRouteResult RedirectToAction(Task<ActionResult> taskResult)
        {
            return RedirectToAction(taskResult.Result);
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        protected RedirectToRouteResult RedirectToActionPermanent(ActionResult result)
        {
            var callInfo = result.GetT4MVCResult();
            return RedirectToRoutePermanent(callInfo.RouteValueDictionary);
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        protected RedirectToRouteResult RedirectToActionPermanent(Task<ActionResult> taskResult)
        {
            return RedirectToActionPermanent(taskResult.Result);
        }

        [NonAction]
        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public virtual ActionResult MeetingSurvey()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.MeetingSurvey, null);
        }

        [NonAction]
        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public virtual ActionResult DidntVisitMeeting()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.DidntVisitMeeting, null);
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public MeetingController Actions { get { return MVC.Meeting; } }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public ActionNamesClass ActionNames { get { return s_actions; } }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public ActionParamsClass_MeetingSurvey MeetingSurveyParams { get { return s_params_MeetingSurvey; } }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public ActionParamsClass_DidntVisitMeeting DidntVisitMeetingParams { get { return s_params_DidntVisitMeeting; } }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public ViewsClass Views { get { return s_views; } }

        private static readonly ActionNamesClass s_actions = new ActionNamesClass();
        private static readonly ActionParamsClass_MeetingSurvey s_params_MeetingSurvey = new ActionParamsClass_MeetingSurvey();
        private static readonly ActionParamsClass_DidntVisitMeeting s_params_DidntVisitMeeting = new ActionParamsClass_DidntVisitMeeting();
        private static readonly ViewsClass s_views = new ViewsClass();

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public class ActionNamesClass
        {
            public readonly string AvailableMeetingSurveyList = "AvailableMeetingSurveyList";
            public readonly string MeetingSurvey = "MeetingSurvey";
            public readonly string DidntVisitMeeting = "DidntVisitMeeting";
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public class ActionNameConstants
        {
            public const string AvailableMeetingSurveyList = "AvailableMeetingSurveyList";
            public const string MeetingSurvey = "MeetingSurvey";
            public const string DidntVisitMeeting = "DidntVisitMeeting";
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public class ActionParamsClass_MeetingSurvey
        {
            public readonly string meetingId = "meetingId";
            public readonly string model = "model";
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public class ActionParamsClass_DidntVisitMeeting
        {
            public readonly string pmsId = "pmsId";
        }

        [GeneratedCode("T4MVC", "2.0"), DebuggerNonUserCode]
        public class ViewsClass
        {
            private static readonly _ViewNamesClass s_ViewNames = new _ViewNamesClass();
            public _ViewNamesClass ViewNames { get { return s_ViewNames; } }
            public class _ViewNamesClass
            {
                public readonly string AvailableMeetingSurveyList = "AvailableMeetingSurveyList";
                public readonly string MeetingSurvey = "MeetingSurvey";
            }
            public readonly string AvailableMeetingSurveyList = "~/Views/Meeting/AvailableMeetingSurveyList.cshtml";
            public readonly string MeetingSurvey = "~/Views/Meeting/MeetingSurvey.cshtml";
        }
    }
}

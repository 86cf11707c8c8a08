using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace SYBEVAN.Web.Controllers
{
    public partial class QuestionsController
    {
        [GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "Questions";

        [GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";

        [GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "Questions";

        private static readonly ActionNamesClass s_actions = new ActionNamesClass();
        private static readonly ActionParamsClass_DeleteQuestion s_params_DeleteQuestion = new ActionParamsClass_DeleteQuestion();
        private static readonly ActionParamsClass_DeleteAnswer s_params_DeleteAnswer = new ActionParamsClass_DeleteAnswer();
        private static readonly ActionParamsClass_EditQuestion s_params_EditQuestion = new ActionParamsClass_EditQuestion();
        private static readonly ActionParamsClass_EditAnswer s_params_EditAnswer = new ActionParamsClass_EditAnswer();
        private static readonly ActionParamsClass_AddQuestion s_params_AddQuestion = new ActionParamsClass_AddQuestion();
        private static readonly ActionParamsClass_AddAnswer s_params_AddAnswer = new ActionParamsClass_AddAnswer();
        private static readonly ViewsClass s_views = new ViewsClass();

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public QuestionsController()
        {
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        protected QuestionsController(T4MVC.Dummy d)
        {
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        protected RedirectToRouteResult RedirectToAction(ActionResult result)
        {
            var callInfo = result.GetT4MVCResult();
            return RedirectToRoute(callInfo.RouteValueDictionary);
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        protected RedirectToRouteResult RedirectToAction(Task<ActionResult> taskResult)
        {
            return RedirectToAction(taskResult.Result);
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        protected RedirectToRouteResult RedirectToActionPermanent(ActionResult result)
        {
            var callInfo = result.GetT4MVCResult();
            return RedirectToRoutePermanent(callInfo.RouteValueDictionary);
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        protected RedirectToRouteResult RedirectToActionPermanent(Task<ActionResult> taskResult)
        {
            return RedirectToActionPermanent(taskResult.Result);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual JsonResult DeleteQuestion()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.DeleteQuestion, null);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual JsonResult DeleteAnswer()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.DeleteAnswer, null);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual JsonResult EditQuestion()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.EditQuestion, null);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual JsonResult EditAnswer()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.EditAnswer, null);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual ActionResult AddAnswer()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.AddAnswer, null);
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public QuestionsController Actions
        {
            get { return MVC.Questions; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionNamesClass ActionNames
        {
            get { return s_actions; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_DeleteQuestion DeleteQuestionParams
        {
            get { return s_params_DeleteQuestion; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_DeleteAnswer DeleteAnswerParams
        {
            get { return s_params_DeleteAnswer; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_EditQuestion EditQuestionParams
        {
            get { return s_params_EditQuestion; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_EditAnswer EditAnswerParams
        {
            get { return s_params_EditAnswer; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_AddQuestion AddQuestionParams
        {
            get { return s_params_AddQuestion; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_AddAnswer AddAnswerParams
        {
            get { return s_params_AddAnswer; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ViewsClass Views
        {
            get { return s_views; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionNamesClass
        {
            public readonly string QuestionList = "QuestionList";
            public readonly string DeleteQuestion = "DeleteQuestion";
            public readonly string DeleteAnswer = "DeleteAnswer";
            public readonly string EditQuestion = "EditQuestion";
            public readonly string EditAnswer = "EditAnswer";
            public readonly string AddQuestion = "AddQuestion";
            public readonly string AddAnswer = "AddAnswer";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionNameConstants
        {
            public const string QuestionList = "QuestionList";
            public const string DeleteQuestion = "DeleteQuestion";
            public const string DeleteAnswer = "DeleteAnswer";
            public const string EditQuestion = "EditQuestion";
            public const string EditAnswer = "EditAnswer";
            public const string AddQuestion = "AddQuestion";
            public const string AddAnswer = "AddAnswer";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_DeleteQuestion
        {
            public readonly string id = "id";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_DeleteAnswer
        {
            public readonly string id = "id";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_EditQuestion
        {
            public readonly string id = "id";
            public readonly string newText = "newText";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_EditAnswer
        {
            public readonly string id = "id";
            public readonly string newText = "newText";
            public readonly string answerType = "answerType";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_AddQuestion
        {
            public readonly string question = "question";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_AddAnswer
        {
            public readonly string questionId = "questionId";
            public readonly string answer = "answer";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ViewsClass
        {
            private static readonly _ViewNamesClass s_ViewNames = new _ViewNamesClass();

            public _ViewNamesClass ViewNames
            {
                get { return s_ViewNames; }
            }

            public readonly string AddAnswer = "~/Views/Questions/AddAnswer.cshtml";
            public readonly string AddQuestion = "~/Views/Questions/AddQuestion.cshtml";
            public readonly string QuestionList = "~/Views/Questions/QuestionList.cshtml";

            public class _ViewNamesClass
            {
                public readonly string AddAnswer = "AddAnswer";
                public readonly string AddQuestion = "AddQuestion";
                public readonly string QuestionList = "QuestionList";
            }
        }
    }
}

using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace SYBEVAN.Web.Controllers
{
    public partial class AccountController
    {
        [GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "Account";

        [GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";

        [GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "Account";

        private static readonly ActionNamesClass s_actions = new ActionNamesClass();
        private static readonly ActionParamsClass_Login s_params_Login = new ActionParamsClass_Login();
        private static readonly ActionParamsClass_Register s_params_Register = new ActionParamsClass_Register();
        private static readonly ActionParamsClass_GoogleAuthComplete s_params_GoogleAuthComplete = new ActionParamsClass_GoogleAuthComplete();
        private static readonly ActionParamsClass_ForgotPassword s_params_ForgotPassword = new ActionParamsClass_ForgotPassword();
        private static readonly ActionParamsClass_EditProfile s_params_EditProfile = new ActionParamsClass_EditProfile();
        private static readonly ActionParamsClass_ChangePassword s_params_ChangePassword = new ActionParamsClass_ChangePassword();
        private static readonly ActionParamsClass_GetDateRange s_params_GetDateRange = new ActionParamsClass_GetDateRange();
        private static readonly ActionParamsClass_GetOme s_params_GetOme = new ActionParamsClass_GetOme();
        private static readonly ActionParamsClass_GetPeiCharts s_params_GetPeiCharts = new ActionParamsClass_GetPeiCharts();
        private static readonly ActionParamsClass_DetailedAnalysis s_params_DetailedAnalysis = new ActionParamsClass_DetailedAnalysis();
        private static readonly ActionParamsClass_GetDetailedAnalysisChart s_params_GetDetailedAnalysisChart = new ActionParamsClass_GetDetailedAnalysisChart();
        private static readonly ViewsClass s_views = new ViewsClass();

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public AccountController()
        {
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        protected AccountController(T4MVC.Dummy d)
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
        public virtual ActionResult Login()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Login, null);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual ActionResult Register()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Register, null);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual ActionResult GoogleAuthComplete()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.GoogleAuthComplete, null);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual ActionResult ChangePassword()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.ChangePassword, null);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual JsonResult GetDateRange()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetDateRange, null);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual JsonResult GetOme()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetOme, null);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual JsonResult GetPeiCharts()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetPeiCharts, null);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual ActionResult DetailedAnalysis()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.DetailedAnalysis, null);
        }

        [NonAction, DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public virtual JsonResult GetDetailedAnalysisChart()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetDetailedAnalysisChart, null);
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public AccountController Actions
        {
            get { return MVC.Account; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionNamesClass ActionNames
        {
            get { return s_actions; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_Login LoginParams
        {
            get { return s_params_Login; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_Register RegisterParams
        {
            get { return s_params_Register; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_GoogleAuthComplete GoogleAuthCompleteParams
        {
            get { return s_params_GoogleAuthComplete; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_ForgotPassword ForgotPasswordParams
        {
            get { return s_params_ForgotPassword; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_EditProfile EditProfileParams
        {
            get { return s_params_EditProfile; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_ChangePassword ChangePasswordParams
        {
            get { return s_params_ChangePassword; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_GetDateRange GetDateRangeParams
        {
            get { return s_params_GetDateRange; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_GetOme GetOmeParams
        {
            get { return s_params_GetOme; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_GetPeiCharts GetPeiChartsParams
        {
            get { return s_params_GetPeiCharts; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_DetailedAnalysis DetailedAnalysisParams
        {
            get { return s_params_DetailedAnalysis; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_GetDetailedAnalysisChart GetDetailedAnalysisChartParams
        {
            get { return s_params_GetDetailedAnalysisChart; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ViewsClass Views
        {
            get { return s_views; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionNamesClass
        {
            public readonly string Login = "Login";
            public readonly string Logout = "Logout";
            public readonly string Register = "Register";
            public readonly string GoogleGetToken = "GoogleGetToken";
            public readonly string UpdateMeeting = "UpdateMeeting";
            public readonly string GoogleAuthComplete = "GoogleAuthComplete";
            public readonly string AcceptTerms = "AcceptTerms";
            public readonly string ForgotPassword = "ForgotPassword";
            public readonly string EditProfile = "EditProfile";
            public readonly string ChangePassword = "ChangePassword";
            public readonly string Dashboard = "Dashboard";
            public readonly string GetDateRange = "GetDateRange";
            public readonly string GetOme = "GetOme";
            public readonly string GetPeiCharts = "GetPeiCharts";
            public readonly string Ome = "Ome";
            public readonly string PieChart = "PieChart";
            public readonly string DetailedAnalysisChart = "DetailedAnalysisChart";
            public readonly string DetailedAnalysis = "DetailedAnalysis";
            public readonly string GetDetailedAnalysisChart = "GetDetailedAnalysisChart";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionNameConstants
        {
            public const string Login = "Login";
            public const string Logout = "Logout";
            public const string Register = "Register";
            public const string GoogleGetToken = "GoogleGetToken";
            public const string UpdateMeeting = "UpdateMeeting";
            public const string GoogleAuthComplete = "GoogleAuthComplete";
            public const string AcceptTerms = "AcceptTerms";
            public const string ForgotPassword = "ForgotPassword";
            public const string EditProfile = "EditProfile";
            public const string ChangePassword = "ChangePassword";
            public const string Dashboard = "Dashboard";
            public const string GetDateRange = "GetDateRange";
            public const string GetOme = "GetOme";
            public const string GetPeiCharts = "GetPeiCharts";
            public const string Ome = "Ome";
            public const string PieChart = "PieChart";
            public const string DetailedAnalysisChart = "DetailedAnalysisChart";
            public const string DetailedAnalysis = "DetailedAnalysis";
            public const string GetDetailedAnalysisChart = "GetDetailedAnalysisChart";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_Login
        {
            public readonly string returnUrl = "returnUrl";
            public readonly string model = "model";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_Register
        {
            public readonly string returnUrl = "returnUrl";
            public readonly string model = "model";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_GoogleAuthComplete
        {
            public readonly string token = "token";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_ForgotPassword
        {
            public readonly string model = "model";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_EditProfile
        {
            public readonly string model = "model";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_ChangePassword
        {
            public readonly string model = "model";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_GetDateRange
        {
            public readonly string timeLine = "timeLine";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_GetOme
        {
            public readonly string useTargetLine = "useTargetLine";
            public readonly string targetLine = "targetLine";
            public readonly string useBenchmark = "useBenchmark";
            public readonly string divideByMeetingType = "divideByMeetingType";
            public readonly string meetingType = "meetingType";
            public readonly string groupIds = "groupIds";
            public readonly string timeLine = "timeLine";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_GetPeiCharts
        {
            public readonly string groupId = "groupId";
            public readonly string timeLine = "timeLine";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_DetailedAnalysis
        {
            public readonly string questionId = "questionId";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_GetDetailedAnalysisChart
        {
            public readonly string questionId = "questionId";
            public readonly string groupIds = "groupIds";
            public readonly string timeLine = "timeLine";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ViewsClass
        {
            private static readonly _ViewNamesClass s_ViewNames = new _ViewNamesClass();

            public _ViewNamesClass ViewNames
            {
                get { return s_ViewNames; }
            }

            public readonly string AcceptTerms = "~/Views/Account/AcceptTerms.cshtml";
            public readonly string Dashboard = "~/Views/Account/Dashboard.cshtml";
            public readonly string DetailedAnalysis = "~/Views/Account/DetailedAnalysis.cshtml";
            public readonly string DetailedAnalysisChart = "~/Views/Account/DetailedAnalysisChart.cshtml";
            public readonly string EditProfile = "~/Views/Account/EditProfile.cshtml";
            public readonly string ForgotPassword = "~/Views/Account/ForgotPassword.cshtml";
            public readonly string GoogleAuthComplete = "~/Views/Account/GoogleAuthComplete.cshtml";
            public readonly string GoogleGetToken = "~/Views/Account/GoogleGetToken.cshtml";
            public readonly string Login = "~/Views/Account/Login.cshtml";
            public readonly string Ome = "~/Views/Account/Ome.cshtml";
            public readonly string PieChart = "~/Views/Account/PieChart.cshtml";
            public readonly string Register = "~/Views/Account/Register.cshtml";

            public class _ViewNamesClass
            {
                public readonly string AcceptTerms = "AcceptTerms";
                public readonly string Dashboard = "Dashboard";
                public readonly string DetailedAnalysis = "DetailedAnalysis";
                public readonly string DetailedAnalysisChart = "DetailedAnalysisChart";
                public readonly string EditProfile = "EditProfile";
                public readonly string ForgotPassword = "ForgotPassword";
                public readonly string GoogleAuthComplete = "GoogleAuthComplete";
                public readonly string GoogleGetToken = "GoogleGetToken";
                public readonly string Login = "Login";
                public readonly string Ome = "Ome";
                public readonly string PieChart = "PieChart";
                public readonly string Register = "Register";
            }
        }
    }
}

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

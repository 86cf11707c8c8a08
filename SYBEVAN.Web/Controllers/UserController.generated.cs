using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace SYBEVAN.Web.Controllers
{
    public partial class UserController
    {
        [GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "User";

        [GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";

        [GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "User";

        private static readonly ActionNamesClass s_actions = new ActionNamesClass();
        private static readonly ActionParamsClass_UserSettings s_params_UserSettings = new ActionParamsClass_UserSettings();
        private static readonly ActionParamsClass_ResetToDefault s_params_ResetToDefault = new ActionParamsClass_ResetToDefault();
        private static readonly ActionParamsClass_ChooseUserGroup s_params_ChooseUserGroup = new ActionParamsClass_ChooseUserGroup();
        private static readonly ViewsClass s_views = new ViewsClass();

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public UserController()
        {
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        protected UserController(T4MVC.Dummy d)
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
        public virtual ActionResult ResetToDefault()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.ResetToDefault, null);
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public UserController Actions
        {
            get { return MVC.User; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionNamesClass ActionNames
        {
            get { return s_actions; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_UserSettings UserSettingsParams
        {
            get { return s_params_UserSettings; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_ResetToDefault ResetToDefaultParams
        {
            get { return s_params_ResetToDefault; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_ChooseUserGroup ChooseUserGroupParams
        {
            get { return s_params_ChooseUserGroup; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public ViewsClass Views
        {
            get { return s_views; }
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionNamesClass
        {
            public readonly string UserSettings = "UserSettings";
            public readonly string ResetToDefault = "ResetToDefault";
            public readonly string ChooseUserGroup = "ChooseUserGroup";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionNameConstants
        {
            public const string UserSettings = "UserSettings";
            public const string ResetToDefault = "ResetToDefault";
            public const string ChooseUserGroup = "ChooseUserGroup";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_UserSettings
        {
            public readonly string model = "model";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_ResetToDefault
        {
            public readonly string returnUrl = "returnUrl";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ActionParamsClass_ChooseUserGroup
        {
            public readonly string model = "model";
        }

        [DebuggerNonUserCode, GeneratedCode("T4MVC", "2.0")]
        public class ViewsClass
        {
            private static readonly _ViewNamesClass s_ViewNames = new _ViewNamesClass();

            public _ViewNamesClass ViewNames
            {
                get { return s_ViewNames; }
            }

            public readonly string ChooseUserGroup = "~/Views/User/ChooseUserGroup.cshtml";
            public readonly string UserSettings = "~/Views/User/UserSettings.cshtml";

            public class _ViewNamesClass
            {
                public readonly string ChooseUserGroup = "ChooseUserGroup";
                public readonly string UserSettings = "UserSettings";
            }
        }
    }
}

namespace SYBEVAN.Web.Controllers
{
    using System.Web.Mvc;
    using T4MVC;
    
    public partial class UserGroupController
    {
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Area = "";
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public readonly string Name = "UserGroup";
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public const string NameConst = "UserGroup";
        
        static readonly ActionNamesClass s_actions = new ActionNamesClass();
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public UserGroupController Actions { get { return MVC.UserGroup; } }
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public ActionNamesClass ActionNames { get { return s_actions; } }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionNamesClass
        {
            public readonly string MyUserGroups = "MyUserGroups";
            public readonly string Create = "Create";
            public readonly string InviteColleague = "InviteColleague";
            public readonly string InviteColleagueConfirm = "InviteColleagueConfirm";
            public readonly string Delete = "Delete";
            public readonly string DeletePost = "DeletePost";
            public readonly string GetUserGroupByUserEmail = "GetUserGroupByUserEmail";
            public readonly string RequestInvite = "RequestInvite";
            public readonly string AcceptRequest = "AcceptRequest";
        }

        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionNameConstants
        {
            public const string MyUserGroups = "MyUserGroups";
            public const string Create = "Create";
            public const string InviteColleague = "InviteColleague";
            public const string InviteColleagueConfirm = "InviteColleagueConfirm";
            public const string Delete = "Delete";
            public const string DeletePost = "DeletePost";
            public const string GetUserGroupByUserEmail = "GetUserGroupByUserEmail";
            public const string RequestInvite = "RequestInvite";
            public const string AcceptRequest = "AcceptRequest";
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public UserGroupController() { }
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        protected UserGroupController(Dummy d) { }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        protected RedirectToRouteResult RedirectToAction(ActionResult result)
        {
            var callInfo = result.GetT4MVCResult();
            return RedirectToRoute(callInfo.RouteValueDictionary);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        protected RedirectToRouteResult RedirectToAction(System.Threading.Tasks.Task<ActionResult> taskResult)
        {
            return RedirectToAction(taskResult.Result);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        protected RedirectToRouteResult RedirectToActionPermanent(ActionResult result)
        {
            var callInfo = result.GetT4MVCResult();
            return RedirectToRoutePermanent(callInfo.RouteValueDictionary);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        protected RedirectToRouteResult RedirectToActionPermanent(System.Threading.Tasks.Task<ActionResult> taskResult)
        {
            return RedirectToActionPermanent(taskResult.Result);
        }

        static readonly ActionParamsClass_Create s_params_Create = new ActionParamsClass_Create();
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_Create CreateParams { get { return s_params_Create; } }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionParamsClass_Create
        {
            public readonly string model = "model";
        }
        static readonly ActionParamsClass_InviteColleague s_params_InviteColleague = new ActionParamsClass_InviteColleague();
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_InviteColleague InviteColleagueParams { get { return s_params_InviteColleague; } }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionParamsClass_InviteColleague
        {
            public readonly string userGroupId = "userGroupId";
            public readonly string model = "model";
        }
        static readonly ActionParamsClass_InviteColleagueConfirm s_params_InviteColleagueConfirm = new ActionParamsClass_InviteColleagueConfirm();
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_InviteColleagueConfirm InviteColleagueConfirmParams { get { return s_params_InviteColleagueConfirm; } }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionParamsClass_InviteColleagueConfirm
        {
            public readonly string token = "token";
            public readonly string userGroupId = "userGroupId";
            public readonly string email = "email";
        }
        static readonly ActionParamsClass_Delete s_params_Delete = new ActionParamsClass_Delete();
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_Delete DeleteParams { get { return s_params_Delete; } }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionParamsClass_Delete
        {
            public readonly string id = "id";
        }
        static readonly ActionParamsClass_DeletePost s_params_DeletePost = new ActionParamsClass_DeletePost();
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_DeletePost DeletePostParams { get { return s_params_DeletePost; } }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionParamsClass_DeletePost
        {
            public readonly string id = "id";
        }
        static readonly ActionParamsClass_GetUserGroupByUserEmail s_params_GetUserGroupByUserEmail = new ActionParamsClass_GetUserGroupByUserEmail();
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_GetUserGroupByUserEmail GetUserGroupByUserEmailParams { get { return s_params_GetUserGroupByUserEmail; } }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionParamsClass_GetUserGroupByUserEmail
        {
            public readonly string model = "model";
        }
        static readonly ActionParamsClass_RequestInvite s_params_RequestInvite = new ActionParamsClass_RequestInvite();
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_RequestInvite RequestInviteParams { get { return s_params_RequestInvite; } }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionParamsClass_RequestInvite
        {
            public readonly string id = "id";
            public readonly string emailTo = "emailTo";
        }
        static readonly ActionParamsClass_AcceptRequest s_params_AcceptRequest = new ActionParamsClass_AcceptRequest();
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public ActionParamsClass_AcceptRequest AcceptRequestParams { get { return s_params_AcceptRequest; } }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ActionParamsClass_AcceptRequest
        {
            public readonly string token = "token";
            public readonly string userGroupId = "userGroupId";
            public readonly string email = "email";
            public readonly string userId = "userId";
        }
        static readonly ViewsClass s_views = new ViewsClass();
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public ViewsClass Views { get { return s_views; } }
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public class ViewsClass
        {
            static readonly _ViewNamesClass s_ViewNames = new _ViewNamesClass();
            public _ViewNamesClass ViewNames { get { return s_ViewNames; } }
            public class _ViewNamesClass
            {
                public readonly string _AccessForbiddenPartial = "_AccessForbiddenPartial";
                public readonly string AcceptRequestResponse = "AcceptRequestResponse";
                public readonly string AccessForbidden = "AccessForbidden";
                public readonly string Create = "Create";
                public readonly string Delete = "Delete";
                public readonly string InviteColleague = "InviteColleague";
                public readonly string InviteColleagueConfirm = "InviteColleagueConfirm";
                public readonly string MyUserGroups = "MyUserGroups";
                public readonly string UserGroupsRestriction = "UserGroupsRestriction";
                public readonly string YourRequestHasBeenSent = "YourRequestHasBeenSent";
            }
            public readonly string _AccessForbiddenPartial = "~/Views/UserGroup/_AccessForbiddenPartial.cshtml";
            public readonly string AcceptRequestResponse = "~/Views/UserGroup/AcceptRequestResponse.cshtml";
            public readonly string AccessForbidden = "~/Views/UserGroup/AccessForbidden.cshtml";
            public readonly string Create = "~/Views/UserGroup/Create.cshtml";
            public readonly string Delete = "~/Views/UserGroup/Delete.cshtml";
            public readonly string InviteColleague = "~/Views/UserGroup/InviteColleague.cshtml";
            public readonly string InviteColleagueConfirm = "~/Views/UserGroup/InviteColleagueConfirm.cshtml";
            public readonly string MyUserGroups = "~/Views/UserGroup/MyUserGroups.cshtml";
            public readonly string UserGroupsRestriction = "~/Views/UserGroup/UserGroupsRestriction.cshtml";
            public readonly string YourRequestHasBeenSent = "~/Views/UserGroup/YourRequestHasBeenSent.cshtml";
        }
    }
}

namespace SYBEVAN.Web.Controllers
{
    using System.Web.Mvc;
    using T4MVC;
    
    public partial class UserGroupController
    {
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Web.Mvc.NonActionAttribute]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public virtual System.Web.Mvc.ActionResult InviteColleague()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.InviteColleague);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Web.Mvc.NonActionAttribute]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public virtual System.Web.Mvc.ActionResult InviteColleagueConfirm()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.InviteColleagueConfirm);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Web.Mvc.NonActionAttribute]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public virtual System.Web.Mvc.ActionResult Delete()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Delete);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Web.Mvc.NonActionAttribute]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public virtual System.Web.Mvc.JsonResult DeletePost()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.DeletePost);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Web.Mvc.NonActionAttribute]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public virtual System.Web.Mvc.JsonResult GetUserGroupByUserEmail()
        {
            return new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetUserGroupByUserEmail);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Web.Mvc.NonActionAttribute]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public virtual System.Web.Mvc.ActionResult RequestInvite()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.RequestInvite);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Web.Mvc.NonActionAttribute]
        [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
        public virtual System.Web.Mvc.ActionResult AcceptRequest()
        {
            return new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.AcceptRequest);
        }
    }
}

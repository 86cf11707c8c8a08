#pragma warning disable 1591

using System.Web.Mvc;

namespace SYBEVAN.Web.Controllers
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("T4MVC", "2.0")]
    public class T4MVC_UserGroupController : UserGroupController
    {
        public T4MVC_UserGroupController() : base(T4MVC.Dummy.Instance) { }

        [NonAction]
        public override System.Web.Mvc.ActionResult MyUserGroups()
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.MyUserGroups);
            return callInfo;
        }

        [NonAction]
        public override System.Web.Mvc.ActionResult Create()
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Create);
            return callInfo;
        }

        [NonAction]
        public override System.Web.Mvc.ActionResult Create(SYBEVAN.Web.Models.UserGroup.CreateUserGroupModel model)
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Create);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "model", model);
            return callInfo;
        }

        [NonAction]
        public override System.Web.Mvc.ActionResult InviteColleague(long? userGroupId)
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.InviteColleague);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "userGroupId", userGroupId);
            return callInfo;
        }

        [NonAction]
        public override System.Web.Mvc.ActionResult InviteColleague(SYBEVAN.Web.Models.UserGroup.InviteColleagueModel model)
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.InviteColleague);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "model", model);
            return callInfo;
        }

        [NonAction]
        public override System.Web.Mvc.ActionResult InviteColleagueConfirm(string token, long userGroupId, string email)
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.InviteColleagueConfirm);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "token", token);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "userGroupId", userGroupId);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "email", email);
            return callInfo;
        }

        [NonAction]
        public override System.Web.Mvc.JsonResult InviteColleagueConfirm(long userGroupId, string token, string email)
        {
            var callInfo = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.InviteColleagueConfirm);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "userGroupId", userGroupId);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "token", token);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "email", email);
            return callInfo;
        }

        [NonAction]
        public override System.Web.Mvc.ActionResult Delete(long id)
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Delete);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "id", id);
            return callInfo;
        }

        [NonAction]
        public override System.Web.Mvc.JsonResult DeletePost(long id)
        {
            var callInfo = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.DeletePost);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "id", id);
            return callInfo;
        }

        [NonAction]
        public override System.Web.Mvc.JsonResult GetUserGroupByUserEmail(SYBEVAN.Web.Models.UserGroup.MyUserGroupModel model)
        {
            var callInfo = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetUserGroupByUserEmail);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "model", model);
            return callInfo;
        }

        [NonAction]
        public override System.Web.Mvc.ActionResult RequestInvite(long id, string emailTo)
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.RequestInvite);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "id", id);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "emailTo", emailTo);
            return callInfo;
        }

        [NonAction]
        public override System.Web.Mvc.ActionResult AcceptRequest(string token, long userGroupId, string email, long userId)
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.AcceptRequest);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "token", token);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "userGroupId", userGroupId);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "email", email);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "userId", userId);
            return callInfo;
        }
    }
}

#pragma warning restore 1591

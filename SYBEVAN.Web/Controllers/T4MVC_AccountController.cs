#pragma warning disable 1591
using System.Web.Mvc;

namespace SYBEVAN.Web.Controllers {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4MVC", "2.0")]
    public class T4MVC_AccountController: SYBEVAN.Web.Controllers.AccountController {
        public T4MVC_AccountController() : base(T4MVC.Dummy.Instance) {
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult Login(string returnUrl) {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Login);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "returnUrl", returnUrl);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.JsonResult Login(SYBEVAN.Web.Models.Account.LoginModel model) {
            T4MVC_System_Web_Mvc_JsonResult callInfo = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.Login);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "model", model);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult Logout() {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Logout);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult Register(string returnUrl) {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Register);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "returnUrl", returnUrl);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult Register(SYBEVAN.Web.Models.Account.RegistrationModel model) {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Register);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "model", model);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult GoogleGetToken() {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.GoogleGetToken);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult UpdateMeeting() {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.UpdateMeeting);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult GoogleAuthComplete(string token) {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.GoogleAuthComplete);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "token", token);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult AcceptTerms() {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.AcceptTerms);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult ForgotPassword(string email, string token) {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.ForgotPassword);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "email", email);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "token", token);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult ForgotPassword(SYBEVAN.Web.Models.Account.ForgotPasswordModel model) {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.ForgotPassword);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "model", model);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult EditProfile() {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.EditProfile);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult EditProfile(SYBEVAN.Web.Models.Account.EditProfileModel model) {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.EditProfile);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "model", model);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult ChangePassword(SYBEVAN.Web.Models.Account.EditProfileModel model) {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.ChangePassword);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "model", model);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult Dashboard() {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Dashboard);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.JsonResult GetDateRange(SYBEVAN.Domain.Models.Enums.TimeLine timeLine) {
            T4MVC_System_Web_Mvc_JsonResult callInfo = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetDateRange);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "timeLine", timeLine);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.JsonResult GetOme(bool useTargetLine, double targetLine, bool useBenchmark, bool divideByMeetingType, SYBEVAN.Domain.Models.Enums.MeetingType? meetingType, string groupIds, SYBEVAN.Domain.Models.Enums.TimeLine timeLine) {
            T4MVC_System_Web_Mvc_JsonResult callInfo = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetOme);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "useTargetLine", useTargetLine);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "targetLine", targetLine);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "useBenchmark", useBenchmark);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "divideByMeetingType", divideByMeetingType);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "meetingType", meetingType);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "groupIds", groupIds);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "timeLine", timeLine);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.JsonResult GetPeiCharts(long groupId, SYBEVAN.Domain.Models.Enums.TimeLine timeLine) {
            T4MVC_System_Web_Mvc_JsonResult callInfo = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetPeiCharts);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "groupId", groupId);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "timeLine", timeLine);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult Ome() {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.Ome);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult PieChart() {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.PieChart);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult DetailedAnalysisChart() {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.DetailedAnalysisChart);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.ActionResult DetailedAnalysis(long? questionId) {
            T4MVC_System_Web_Mvc_ActionResult callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.DetailedAnalysis);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "questionId", questionId);
            return callInfo;
        }

        [System.Web.Mvc.NonActionAttribute]
        public override System.Web.Mvc.JsonResult GetDetailedAnalysisChart(long questionId, string groupIds, SYBEVAN.Domain.Models.Enums.TimeLine timeLine) {
            T4MVC_System_Web_Mvc_JsonResult callInfo = new T4MVC_System_Web_Mvc_JsonResult(Area, Name, ActionNames.GetDetailedAnalysisChart);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "questionId", questionId);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "groupIds", groupIds);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "timeLine", timeLine);
            return callInfo;
        }
    }
}

#pragma warning restore 1591

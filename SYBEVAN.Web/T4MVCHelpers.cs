#pragma warning disable 1591

using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;
using System.Web.UI;

[DebuggerNonUserCode]
[GeneratedCodeAttribute("T4MVC", "2.0")]
internal static class T4MVCHelpers
{
    static string ProcessVirtualPathDefault(string virtualPath)
    {
        // The path that comes in starts with either "~/" or "/", depending whether it was generated
        // by T4MVC or the T4 code in the view. VirtualPathUtility.ToAbsolute will take care of this
        string absoluteVirtualPath = VirtualPathUtility.ToAbsolute(virtualPath);
        return absoluteVirtualPath;
    }

    public static bool IsProduction()
    {
        return HttpContext.Current != null && !HttpContext.Current.IsDebuggingEnabled;
    }
        
    // Calling ToAbsolute on every path is not free. For a page with 100 links, it takes around 1.5ms
    // You might want to disable the processing in production and/or move the processing to Render()/Write() method if this is 
    // too slow for you.
    public static Func<string, string> ProcessVirtualPath = ProcessVirtualPathDefault;

    // This will append the timestamp of the file to our generated links.
    // If the files change on disk, this will ensure the browser and/or server cache gets cleared
    // Again, this is not free, so might want to deactivate in production and/or moved to Write()/Render()
    public static Func<string, string> TimestampString = T4Extensions.TimestampString;
}

namespace SYBEVAN.Web.Controllers
{
    [GeneratedCodeAttribute("T4MVC", "2.0")]
    [DebuggerNonUserCode]
    public class T4MVC_UserController : SYBEVAN.Web.Controllers.UserController
    {
        public T4MVC_UserController() : base(T4MVC.Dummy.Instance) { }
        
        [NonAction]
        public override System.Web.Mvc.ActionResult UserSettings()
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.UserSettings);
            return callInfo;
        }
        [NonAction]
        public override System.Web.Mvc.ActionResult UserSettings(SYBEVAN.Web.Models.User.UserSettingsModel model)
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.UserSettings);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "model", model);
            return callInfo;
        }
        [NonAction]
        public override System.Web.Mvc.ActionResult ResetToDefault(string returnUrl)
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.ResetToDefault);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "returnUrl", returnUrl);
            return callInfo;
        }
        [NonAction]
        public override System.Web.Mvc.ActionResult ChooseUserGroup()
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.ChooseUserGroup);
            return callInfo;
        }
        [NonAction]
        public override System.Web.Mvc.ActionResult ChooseUserGroup(SYBEVAN.Web.Models.User.UserSettingsModel model)
        {
            var callInfo = new T4MVC_System_Web_Mvc_ActionResult(Area, Name, ActionNames.ChooseUserGroup);
            ModelUnbinderHelpers.AddRouteValues(callInfo.RouteValueDictionary, "model", model);
            return callInfo;
        }
    }
}

#pragma warning restore 1591

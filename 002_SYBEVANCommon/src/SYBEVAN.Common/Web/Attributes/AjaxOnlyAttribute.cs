using System.Web;
using System.Web.Mvc;

namespace SYBEVAN.Common.Web.Attributes
{
    public class AjaxOnlyAttribute : ActionFilterAttribute
    {
        public static string AppUrl = "http://" + HttpContext.Current.Request.Url.Authority + HttpContext.Current.Request.ApplicationPath;

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (!filterContext.HttpContext.Request.IsAjaxRequest())
            {
                filterContext.HttpContext.Response.Redirect(AppUrl + "/Error/NotFound");
            }
        }

        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
        }
    }
}

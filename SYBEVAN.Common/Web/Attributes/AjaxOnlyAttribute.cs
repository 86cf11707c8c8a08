/*
 * Action filter that redirects any request IsAjaxRequest does not recognise, judged by the
 * X-Requested-With value, to the application's Error/NotFound path.
 */
using System.Web;
using System.Web.Mvc;

namespace SYBEVAN.Common.Web.Attributes
{
    public class AjaxOnlyAttribute : ActionFilterAttribute
    {
        /// <summary>
        /// The trailing '/' is trimmed, so the root application '/' gives '' and the redirect goes
        /// to '/Error/NotFound'. An application at '/app/' goes to '/app/Error/NotFound'.
        /// </summary>
        public static string AppUrl { get { return HttpContext.Current.Request.ApplicationPath.TrimEnd('/'); } }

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

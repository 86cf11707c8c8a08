/*
 * Adds HandleErrorAttribute to the global MVC filter collection, applying it to every controller
 * action.
 */
using System.Web;
using System.Web.Mvc;

namespace SYBEVAN.Web.App_Start
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}

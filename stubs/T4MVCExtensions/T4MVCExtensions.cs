// Stand-in for the T4MVCExtensions package: only the members SYBEVAN's generated T4MVC code calls are present.
// Like the real package, it lives in namespace System.Web.Mvc so the generated files need no extra using.
using System.IO;
using System.Linq;
using System.Web.Hosting;
using System.Web.Routing;

namespace System.Web.Mvc
{
    /// Implemented by the generated T4MVC_* action results: where an action call points to.
    public interface IT4MVCActionResult
    {
        string Action { get; set; }

        string Controller { get; set; }

        string Area { get; set; }

        string Protocol { get; set; }

        RouteValueDictionary RouteValueDictionary { get; set; }
    }

    public static class T4Extensions
    {
        public static IT4MVCActionResult GetT4MVCResult(this ActionResult result)
        {
            var t4MvcResult = result as IT4MVCActionResult;
            if (t4MvcResult == null)
            {
                throw new InvalidOperationException("T4MVC was called incorrectly: the ActionResult does not come from a T4MVC_* controller");
            }
            return t4MvcResult;
        }

        /// Called by the constructors of the generated T4MVC_* action results.
        public static void InitMVCT4Result(this IT4MVCActionResult result, string area, string controller, string action, string protocol = null)
        {
            result.Area = area;
            result.Controller = controller;
            result.Action = action;
            result.Protocol = protocol;
            result.RouteValueDictionary = new RouteValueDictionary
            {
                { "Area", area ?? string.Empty },
                { "Controller", controller },
                { "Action", action },
            };
        }

        /// "?" + the last write time (ticks) of the file the virtual path maps to; empty when it is unknown.
        public static string TimestampString(string virtualPath)
        {
            try
            {
                var physicalPath = HostingEnvironment.MapPath(virtualPath);
                if (physicalPath == null && HttpContext.Current != null)
                {
                    physicalPath = HttpContext.Current.Server.MapPath(virtualPath);
                }
                return physicalPath != null && File.Exists(physicalPath)
                    ? "?" + File.GetLastWriteTimeUtc(physicalPath).Ticks
                    : string.Empty;
            }
            catch (Exception e) when (e is ArgumentException || e is HttpException || e is IOException || e is InvalidOperationException)
            {
                return string.Empty;
            }
        }
    }

    public static class ModelUnbinderHelpers
    {
        /// Adds a simple value as routeName; a complex object adds its public simple-typed properties
        /// as "routeName.Property"; null values are skipped.
        public static void AddRouteValues(RouteValueDictionary routeValues, string routeName, object routeValue)
        {
            if (routeValue == null)
            {
                return;
            }
            if (IsSimpleType(routeValue.GetType()))
            {
                routeValues[routeName] = routeValue;
                return;
            }
            var properties = routeValue.GetType().GetProperties()
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && IsSimpleType(p.PropertyType));
            foreach (var property in properties)
            {
                var value = property.GetValue(routeValue);
                if (value != null)
                {
                    routeValues[routeName + "." + property.Name] = value;
                }
            }
        }

        private static bool IsSimpleType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid);
        }
    }
}

// Stand-in for the T4MVCExtensions package: only the members SYBEVAN's generated T4MVC code calls are present.
// Like the real package, it lives in namespace System.Web.Mvc so the generated files need no extra using.
using System.IO;
using System.Linq;
using System.Web.Hosting;
using System.Web.Routing;

namespace System.Web.Mvc
{
    /// Implemented by the generated T4MVC_* action results: the route values of an action call.
    public interface IT4MVCActionResult
    {
        RouteValueDictionary RouteValueDictionary { get; set; }
    }

    public static class T4Extensions
    {
        public static IT4MVCActionResult GetT4MVCResult(this ActionResult result)
        {
            return (IT4MVCActionResult)result;
        }

        /// Called by the constructors of the generated T4MVC_* action results.
        public static void InitMVCT4Result(this IT4MVCActionResult result, string area, string controller, string action, string protocol)
        {
            result.RouteValueDictionary = new RouteValueDictionary
            {
                { "Area", area ?? string.Empty },
                { "Controller", controller },
                { "Action", action },
            };
        }

        /// "?" + the last write time (ticks) of the file the virtual path maps to.
        public static string TimestampString(string virtualPath)
        {
            return "?" + File.GetLastWriteTimeUtc(HostingEnvironment.MapPath(virtualPath)).Ticks;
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

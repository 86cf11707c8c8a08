/*
 * String helpers for email addresses, number formatting, truncation, absolute URLs and rendering a
 * Razor partial view to a string. The email helpers split on '@' and then '.', so they assume a
 * well-formed address. GetCompany and both domain checks build on GetDomain.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.Mvc;

namespace SYBEVAN.Common.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Always gives one decimal place with a '.' separator, regardless of server culture:
        /// 3.14159 gives '3.1' and 2 gives '2.0'.
        /// </summary>
        public static string DoubleToString(double number)
        {
            return string.Format(CultureInfo.GetCultureInfo("en-us"), "{0:0.0}", number);
        }

        public static string GetDomain(this string email)
        {
            var entireDomain = email.Split('@')[1];
            var domainParts = entireDomain.Split('.');
            return domainParts[0];
        }

        public static string GetName(this string email)
        {
            return email.Split('@')[0];
        }

        /// <summary>
        /// Sets model on the caller's own viewData, renders the partial view into a StringWriter,
        /// then releases the view. viewName must resolve, because an unresolved view leaves View
        /// null.
        /// </summary>
        public static string RenderRazorViewToString(string viewName, object model, ViewDataDictionary viewData, ControllerContext controllerContext, TempDataDictionary tempData)
        {
            viewData.Model = model;
            using (var sw = new StringWriter())
            {
                var viewResult = ViewEngines.Engines.FindPartialView(controllerContext, viewName);
                var viewContext = new ViewContext(controllerContext, viewResult.View, viewData, tempData, sw);
                viewResult.View.Render(viewContext, sw);
                viewResult.ViewEngine.ReleaseView(controllerContext, viewResult.View);

                return sw.GetStringBuilder().ToString();
            }
        }

        public static string GetCompany(string email)
        {
            var domain = GetDomain(email);
            var firstLetter = char.ToUpper(domain[0]);
            domain = firstLetter + domain.Remove(0, 1);
            return domain;
        }

        /// <summary>
        /// Compares each address's first domain label with the sample's, ignoring case, and stops
        /// at the first mismatch. An empty collection gives true, and any element that is not a
        /// string makes the foreach cast throw.
        /// </summary>
        public static bool CheckIfAllEmailAreInDomain(this IEnumerable emails, string sampleEmail)
        {
            var mainDomain = GetDomain(sampleEmail);
            var result = true;
            foreach (string email in emails)
            {
                if (!string.Equals(mainDomain, GetDomain(email), StringComparison.OrdinalIgnoreCase))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        public static bool CheckIfAllEmailAreInDomain(this string email, string sampleEmail)
        {
            var mainDomain = GetDomain(sampleEmail);
            return string.Equals(mainDomain, GetDomain(email), StringComparison.OrdinalIgnoreCase);
        }

        public static string ToAbsoluteUrl(string relativeUrl)
        {
            if (string.IsNullOrEmpty(relativeUrl))
                return relativeUrl;

            if (HttpContext.Current == null)
                return relativeUrl;

            if (relativeUrl.StartsWith("/"))
                relativeUrl = relativeUrl.Insert(0, "~");
            if (!relativeUrl.StartsWith("~/"))
                relativeUrl = relativeUrl.Insert(0, "~/");

            var url = HttpContext.Current.Request.Url;
            var port = url.Port != 80 ? (":" + url.Port) : String.Empty;

            return String.Format("{0}://{1}{2}{3}",
                url.Scheme, url.Host, port, VirtualPathUtility.ToAbsolute(relativeUrl));
        }

        /// <summary>
        /// The ellipsis counts towards maxLength, so 'abcdefghij' with 6 gives 'abc...'. When
        /// truncation is needed, a maxLength below 3 makes Substring throw.
        /// </summary>
        public static string Truncate(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Length <= maxLength ? value : value.Substring(0, maxLength - 3) + "...";
        }
    }
}

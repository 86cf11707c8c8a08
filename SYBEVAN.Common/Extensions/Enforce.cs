/*
 * Guard helpers that throw argument exceptions for null values, empty strings or strings that are
 * not application-relative virtual paths.
 */
using System;

namespace SYBEVAN.Common.Extensions
{
    public static class Enforce
    {
        /// <summary>
        /// A null name becomes an empty parameter name rather than being passed on.
        /// </summary>
        public static void ArgumentNotNull<T>(T value, string name) where T : class
        {
            if (value == null)
            {
                throw new ArgumentNullException(name ?? String.Empty);
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for an empty string too, not only for null.
        /// </summary>
        public static void ArgumentNotEmpty(string value, string name)
        {
            if (String.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(name ?? String.Empty);
            }
        }

        /// <summary>
        /// Null or empty passes. Otherwise the value must begin with '~/': '~/Content/a.png' passes
        /// and '/Content/a.png' throws.
        /// </summary>
        public static void ArgumentIsVirtualPath(string value, string name)
        {
            if (String.IsNullOrEmpty(value))
            {
                return;
            }

            if (!value.StartsWith("~/"))
            {
                throw new ArgumentException("Specified value is not a valid virtual path", name);
            }
        }
    }
}

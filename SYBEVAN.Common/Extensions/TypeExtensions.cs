/*
 * Compares two types after unwrapping Nullable<T>, so int and int? count as similar while int and
 * long do not. Null arguments throw ArgumentNullException through Enforce.
 */
using System;

namespace SYBEVAN.Common.Extensions
{
    public static class TypeExtensions
    {
        public static bool IsSimilarType(this Type type, Type typeToCompare)
        {
            Enforce.ArgumentNotNull(type, "type");
            Enforce.ArgumentNotNull(typeToCompare, "typeToCompare");

            type = Nullable.GetUnderlyingType(type) ?? type;
            typeToCompare = Nullable.GetUnderlyingType(typeToCompare) ?? typeToCompare;
            return type == typeToCompare;
        }
    }
}

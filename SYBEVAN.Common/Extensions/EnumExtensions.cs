/*
 * Builds MVC drop-down items from an enum type. Each item's text is the member's DisplayAttribute
 * name when one is present, and the member name otherwise. Both GetDropDown overloads fetch the
 * values and a parallel array of display names and pair them by index. Each item's Value is the
 * member name that ToString gives, not its number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;

namespace SYBEVAN.Common.Extensions
{
    public static class EnumExtensions
    {
        public static List<SelectListItem> GetDropDown(Type enumType)
        {
            Array itemValues = Enum.GetValues(enumType);
            string[] itemNames = GetEnumDisplayNameStrings(enumType, ref itemValues);

            var returnValue = new List<SelectListItem>();
            for (int i = 0; i <= itemNames.Length - 1; i++)
            {
                var item = new SelectListItem
                {
                    Text = itemNames.GetValue(i).ToString(),
                    Value = itemValues.GetValue(i).ToString()
                };

                returnValue.Add(item);
            }
            return returnValue;
        }

        /// <summary>
        /// Marks as selected each item whose boxed enum value equals selectedValue. A selectedValue
        /// of the underlying integer type, such as 1 instead of the enum member, matches nothing,
        /// and a null selectedValue throws.
        /// </summary>
        public static List<SelectListItem> GetDropDown(Type enumType, Object selectedValue)
        {
            Array itemValues = Enum.GetValues(enumType);
            string[] itemNames = GetEnumDisplayNameStrings(enumType, ref itemValues);

            var returnValue = new List<SelectListItem>();
            for (int i = 0; i < itemNames.Length; i++)
            {
                var item = new SelectListItem
                {
                    Text = itemNames.GetValue(i).ToString(),
                    Value = itemValues.GetValue(i).ToString(),
                    Selected = selectedValue.Equals(itemValues.GetValue(i))
                };

                returnValue.Add(item);
            }
            return returnValue;
        }

        /// <summary>
        /// Enum.GetValues and Enum.GetNames both order members by value, so basicNames[i] names the
        /// member at itemValues[i]. The field is looked up by the member name that ToString gives.
        /// </summary>
        private static string[] GetEnumDisplayNameStrings(Type enumType, ref Array itemValues)
        {
            var itemNames = new string[itemValues.Length];
            var basicNames = Enum.GetNames(enumType);
            for (var i = 0; i < itemValues.Length; i++)
            {
                var fieldInfo = enumType.GetField(itemValues.GetValue(i).ToString());
                var displayAttribute =
                    fieldInfo.GetCustomAttributes(typeof(DisplayAttribute), false).OfType<DisplayAttribute>()
                        .SingleOrDefault();
                itemNames[i] = displayAttribute != null ? displayAttribute.Name : basicNames[i];
            }
            return itemNames;
        }

        /// <summary>
        /// i is a position in the value-ordered member list, not the enum's numeric value. For an
        /// enum with A = 5 and B = 10, passing 1 returns B's name. An index beyond the member count
        /// throws.
        /// </summary>
        public static string GetEnumDisplayName(Type enumType, int i)
        {
            var basicNames = Enum.GetNames(enumType);
            var fieldInfo = enumType.GetField(Enum.GetValues(enumType).GetValue(i).ToString());
            var displayAttribute =
                fieldInfo.GetCustomAttributes(typeof(DisplayAttribute), false).OfType<DisplayAttribute>()
                    .SingleOrDefault();
            return displayAttribute == null ? basicNames[i] : displayAttribute.Name;
        }
    }
}

/*
 * Turns a TimeLine choice into the start of a range that ends at the given date, counting back in
 * days for the week choices and in calendar months or years for the others.
 */
using System;
using SYBEVAN.Domain.Models.Enums;

namespace SYBEVAN.Domain.Helpers.Utility
{
    public static class TimeLineHelper
    {
        public static DateTime GetStartDate(TimeLine timeLine, DateTime endDate)
        {
            switch (timeLine)
            {
                case TimeLine.Week:
                    return endDate.AddDays(-7);
                case TimeLine.Week2:
                    return endDate.AddDays(-14);
                case TimeLine.Month:
                    return endDate.AddMonths(-1);
                case TimeLine.Month3:
                    return endDate.AddMonths(-3);
                case TimeLine.Month6:
                    return endDate.AddMonths(-6);
                case TimeLine.Month12:
                    return endDate.AddYears(-1);
                // Any value not named above, including an integer outside the enum, gives a
                // two-year range.
                default:
                    return endDate.AddYears(-2);
            }
        }
    }
}

/*
 * Defines three pie chart priority levels with fixed integer values.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SYBEVAN.Web.Models.Account.Charts
{
    public enum PieChartPriority
    {
        /// <summary>
        /// Explicit values 0 to 2 let integer comparisons order the levels.
        /// </summary>
        First = 0x0,
        Second = 0x1,
        Next = 0x2
    }
}

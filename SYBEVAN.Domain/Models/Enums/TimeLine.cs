/*
 * Periods a user can pick, from a week to two years; each Display attribute holds the label shown,
 * such as "3 Months" for Month3.
 */
using System.ComponentModel.DataAnnotations;

namespace SYBEVAN.Domain.Models.Enums
{
  public enum TimeLine
  {
    [Display(Name = "A Week")]
    Week,
    [Display(Name = "2 Weeks")]
    Week2,
    [Display(Name = "A Month")]
    Month,
    [Display(Name = "3 Months")]
    Month3,
    [Display(Name = "6 Months")]
    Month6,
    [Display(Name = "1 Year")]
    Month12,
    [Display(Name = "2 Years")]
    Month24
  }
}

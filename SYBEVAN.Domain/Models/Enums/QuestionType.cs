/*
 * Question categories; Display attributes give each one its label in the interface.
 */
using System.ComponentModel.DataAnnotations;

namespace SYBEVAN.Domain.Models.Enums
{
  public enum QuestionType
  {
    [Display(Name = "Base Question")]
    BaseQuestion,

    [Display(Name = "OME")]
    OME,
  }
}

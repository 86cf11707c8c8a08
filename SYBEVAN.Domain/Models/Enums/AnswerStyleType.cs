/*
 * Three response styles: positive, negative or indifferent, declared without explicit values.
 */
namespace SYBEVAN.Domain.Models.Enums
{
  public enum AnswerStyleType
  {
    Positive,
    Negative,
    Indifferent
  }
}

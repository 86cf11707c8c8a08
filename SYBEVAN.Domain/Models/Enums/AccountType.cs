/*
 * Account levels, with explicit numeric values for each stored level.
 */
namespace SYBEVAN.Domain.Models.Enums
{
  public enum AccountType
  {
    Freemium = 0,
    ControlUser = 1,
    Premium = 2,
    Admin = 3
  }
}

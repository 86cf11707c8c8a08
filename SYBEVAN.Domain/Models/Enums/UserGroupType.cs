/*
 * Distinguishes ordinary user groups from the single group covering an entire company.
 */
namespace SYBEVAN.Domain.Models.Enums
{
  public enum UserGroupType
  {
    Common,
    WholeEnterprise
  }
}

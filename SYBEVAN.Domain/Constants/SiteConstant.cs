/*
 * Holds the fixed limit on user groups.
 */
namespace SYBEVAN.Domain.Constants
{
    public class SiteConstant
    {
        public const int AllowableAmountOfUserGroup = 3;
    }
}

/*
 * Shared constants for the Outlook integration: a login-failure message format that takes the
 * email as {0}, and an integer range value.
 */
namespace SYBEVAN.Common.Constants
{
    public class OutlookApiConstant
    {
        public const string ServiceLoginFailMessageTemplate = "Service login fail. Email: {0}.";
        public const int MonthRange = 1;
    }
}

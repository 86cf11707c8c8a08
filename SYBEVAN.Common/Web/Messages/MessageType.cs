/*
 * Two message kinds with fixed numeric values, success 0 and error 1.
 */
namespace SYBEVAN.Common.Web.Messages
{
    public enum MessageType
    {
        Success = 0,

        Error = 1
    }
}

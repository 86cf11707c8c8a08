/*
 * Result of an action, carrying a success flag, a message and a return URL.
 */
using SYBEVAN.Common.Web.Messages;

namespace SYBEVAN.Common.Web
{
    public class ActionResponse
    {
        public ActionResponse()
        {
        }

        /// <summary>
        /// IsSuccess is true only for MessageType.Success. This overload sets both strings to
        /// empty; the two-argument one leaves ReturnUrl null, and the parameterless one leaves
        /// every value at its default.
        /// </summary>
        public ActionResponse(MessageType type)
        {
            IsSuccess = type == MessageType.Success;
            ReturnUrl = string.Empty;
            Message = string.Empty;
        }

        public ActionResponse(MessageType type, string text)
        {
            IsSuccess = type == MessageType.Success;
            Message = text;
        }

        public ActionResponse(MessageType type, string text, string returnUrl)
        {
            IsSuccess = type == MessageType.Success;
            Message = text;
            ReturnUrl = returnUrl;
        }

        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public string ReturnUrl { get; set; }
    }
}

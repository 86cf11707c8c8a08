/*
 * A message text paired with its display type.
 */
namespace SYBEVAN.Common.Web.Messages
{
    public class Message
    {
        public string Text { get; set; }
        public MessageType MessageType { get; set; }
    }
}

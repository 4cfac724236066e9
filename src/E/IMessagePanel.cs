/*
 * Message panel identifiers 0 to 3, with None as 0.
 */
namespace E
{
    public enum IMessagePanel
    {
        None = 0,
        UserMessage = 1,
        MessageSetInfo = 2,
        MessageDetail = 3
    }
}

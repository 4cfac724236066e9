/*
 * Chat panel identifiers numbered 0 to 3, with None as 0.
 */
namespace E
{
    public enum ChatPanel
    {
        None = 0,
        MyMeetingPanel = 1,
        AddMeetingPanel = 2,
        ChatRoomPanel = 3
    }
}

using ProtoBuf;

namespace Chat
{
    /// <summary>
    /// Body of a "chat" packet: the sender's user name and the message text.
    /// </summary>
    [ProtoContract]
    public class ChatProto
    {
        [ProtoMember(1)]
        public string userName;
        [ProtoMember(2)]
        public string chatMsg;
    }
}

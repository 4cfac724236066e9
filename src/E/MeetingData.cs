/*
 * Caches meeting, contact and chat room data from server replies and raises Messenger broadcasts
 * so panels can redraw. Each Update method takes a reply packet and merges its list entries into a
 * stored list by id: a match is refreshed through Copy and anything else is appended. It then
 * broadcasts an event name. The Send methods only ask HttpNetworkManager for data, and the replies
 * are handled by the matching Update method. The meeting list is paged, and the next page is keyed
 * by the id of the last stored meeting, so SendGetMoreMeetingList depends on earlier
 * UpdateMyMeetingList calls; Clear resets every cached value.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace E
{
    [Serializable]
    public class MeetingData : DataBase
    {
        /// <summary>
        /// Filled only by UpdateMyMeetingList. A first page replaces the whole list.
        /// </summary>
        private List<IMyMeetingInfo> _myMeetingItemListInfo = new List<IMyMeetingInfo>();

        /// <summary>
        /// Contact list rebuilt by UpdateContactPeople and read through MyContactPeopleInfo.
        /// </summary>
        private List<IContactPeopleInfo> _myContactPeopleInfo = new List<IContactPeopleInfo>();

        /// <summary>
        /// hasMore flag from the last meeting list reply; it stays false until the first non-empty
        /// reply arrives.
        /// </summary>
        private bool _hasMore = false;

        /// <summary>
        /// Returns the stored list object itself, so callers see later merges and clears.
        /// </summary>
        public List<IMyMeetingInfo> MyMeetingItemListInfo
        {
            get { return _myMeetingItemListInfo; }

        }

        public List<IContactPeopleInfo> MyContactPeopleInfo
        {
            get { return _myContactPeopleInfo; }
        }

        public bool HasMore
        {
            get { return _hasMore; }
        }

        private string _userNames;
        private string _setRoomTime;
        private string _setRoomPerson;
        /// <summary>
        /// Public contact text buffer and count; in this class only Clear touches them, emptying
        /// the buffer in place and setting the count to 0.
        /// </summary>
        public StringBuilder contactStr = new StringBuilder();
        public int contactNum = 0;

        /// <summary>
        /// Names and accounts are passed unchanged to the chat room request by
        /// SendGetChatRoomPeople, and Clear empties them, so both must be assigned before either is
        /// called.
        /// </summary>
        public List<string> roomPeopleName;
        public List<string> roomPeoplenAccount;

        public string UserNames
        {
            get { return _userNames; }
        }

        public string SetRoomTime
        {
            get { return _setRoomTime; }
        }

        public string SetRoomPerson
        {
            get { return _setRoomPerson; }
        }
        

        /// <summary>
        /// 更新会议列表
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateMyMeetingList(PK_SC_GetMyMeetingList msg)
        {
            // A missing or empty list returns early, leaving the list, HasMore and listeners
            // untouched.
            if (msg.list == null || msg.list.Count == 0)
            {
                return;
            }

            List<IMyMeetingInfo> milist = _myMeetingItemListInfo;
            if (msg.list.Count > 0)
            {
                // A first page (upordown) wipes the list; a later page is merged into it by id.
                if (msg.upOrDown)
                {
                    milist.Clear();
                }
            }
            for (int i = 0; i < msg.list.Count; i++)
            {
                IMyMeetingInfo info = msg.list[i];
                bool hasGot = false;
                // Linear search by id; on a match the stored object is updated through Copy, so
                // its position in the list does not change.
                for (int j = 0; j < milist.Count; j++)
                {
                    if (milist[j].id == info.id)
                    {
                        hasGot = true;
                        milist[j].Copy(info);
                        break;
                    }
                }

                if (!hasGot)
                {
                    milist.Add(info);
                }
                // These two lines run once per entry, so a reply of n meetings raises
                // UpdateMeetingItem n times.
                _hasMore = msg.hasMore;
                Messenger.Broadcast("UpdateMeetingItem");
            }
        }

        /// <summary>
        /// 更新聊天联系人列表
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateContactPeople(PK_SC_GetContactPeople msg)
        {
            if (msg.list == null || msg.list.Count == 0)
            {
                return;
            }

            List<IContactPeopleInfo> milist = _myContactPeopleInfo;
            if (msg.list.Count > 0)
            {
                // Any non-empty reply whose first entry is not null clears the list, so the list
                // ends up holding only this reply, with duplicate ids inside it merged.
                if (msg.list[0] != null)
                {
                    milist.Clear();
                }
            }
            for (int i = 0; i < msg.list.Count; i++)
            {
                IContactPeopleInfo info = msg.list[i];
                bool hasGot = false;
                for (int j = 0; j < milist.Count; j++)
                {
                    if (milist[j].id == info.id)
                    {
                        hasGot = true;
                        milist[j].Copy(info);
                        break;
                    }
                }

                if (!hasGot)
                {
                    milist.Add(info);
                }
            }
            // Raised once, after the whole reply has been merged.
            Messenger.Broadcast("UpdateContactPeople");
        }

        /// <summary>
        /// 更新聊天室
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateChatRoom(PK_SC_GetChatRoom msg)
        {
            // Stores the reply's room fields as given, then tells the chat room panel to redraw.
            _userNames = msg.userName;
            _setRoomTime = msg.setChatTime;
            _setRoomPerson = msg.setChatPerson;
            Messenger.Broadcast("UpdateChatRoomPanel");
        }

        /// <summary>
        /// 发送获取会议列表
        /// </summary>
        public void SendGetMeetingList(Action action = null)
        {
            // A first page starts from id 0 with a page size of 20.
            HttpNetworkManager.Instance.SendGetMeetingList(0, 20, action);
        }

        /// <summary>
        /// 发送获取更多会议列表
        /// </summary>
        public void SendGetMoreMeetingList(Action action = null)
        {
            // Continues from the id of the last stored meeting; on an empty list the index is -1
            // and throws, so call this only after a first page has arrived.
            int id = _myMeetingItemListInfo[_myMeetingItemListInfo.Count - 1].id;
            HttpNetworkManager.Instance.SendGetMeetingList(id, 20, action);
        }

        /// <summary>
        /// 发送获取联系人列表
        /// </summary>
        public void SendGetContactPeople()
        {
            HttpNetworkManager.Instance.SendGetContactPeople();
        }

        /// <summary>
        ///  发送获取聊天室
        /// </summary>
        public void SendGetChatRoomPeople()
        {
            // Sends both lists as they currently stand.
            HttpNetworkManager.Instance.SendGetChatRoomPeople(roomPeopleName, roomPeoplenAccount);
        }

        public override void Clear()
        {
            _myMeetingItemListInfo.Clear();
            _myContactPeopleInfo.Clear();
            _hasMore = false;
            _userNames = string.Empty ;
            _setRoomTime = string.Empty;
            _setRoomPerson = string.Empty;
            // Empties the builder in place rather than replacing it, so every holder of contactStr
            // keeps the same instance.
            contactStr.Remove(0, contactStr.Length);
            contactNum = 0;
            roomPeopleName.Clear();
            roomPeoplenAccount.Clear();
        }
    }
}

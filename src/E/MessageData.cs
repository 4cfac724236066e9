/*
 * Caches the user's notice list and the notice being read, and turns server replies into Messenger
 * events. The Send methods clear or extend the list and call HttpNetworkManager with a direction
 * code, a page size of 20 and a starting id: 1 means received and 2 means sent, and the id is 0
 * for a first page or the last stored id for more. UpdateMyMessage merges a reply by id only if
 * its direction matches the tab the message panel is showing, then broadcasts UpdateMyMessageItem.
 * SendGetMessageDetail remembers the chosen entry so UpdateMessagePanelMsg can fill it in.
 */
using System;
using System.Collections.Generic;

namespace E
{
    [Serializable]
    public class MessageData:DataBase
    {
        /// <summary>
        /// Shared by both tabs; each first-page request clears it before sending, so it holds one
        /// tab's notices at a time.
        /// </summary>
        private List<IMessageInfo> _myMessagelist = new List<IMessageInfo>();
        private IMessageInfo _curMessageInfo;

        private bool _myMessageMore;

        public List<IMessageInfo> MyMessageList
        {
            get { return _myMessagelist; }
        }

        public IMessageInfo CurMessageInfo
        {
            get { return _curMessageInfo; }
        }

        public bool MyMessageMore
        {
            get { return _myMessageMore; }
        }

        /// <summary>
        /// 发送获取我发送通知请求
        /// </summary>
        public void SendGetMyHaveSendMessageList(Action action = null)
        {
            // Cleared before the request, so the list stays empty until the reply is merged.
            MyMessageList.Clear();
            HttpNetworkManager.Instance.SendGetMyMessageList(2, 20, 0, action);
        }

        /// <summary>
        /// 发送获取我收到的通知请求
        /// </summary>
        public void SendGetMyHaveGetMessageList(Action action = null)
        {
            MyMessageList.Clear();
            HttpNetworkManager.Instance.SendGetMyMessageList(1, 20, 0, action);
        }

        /// <summary>
        /// 发送获取更多我发送的通知
        /// </summary>
        /// <param name="action"></param>
        public void SendGetMoreMyhaveSendMessageList(Action action = null)
        {
            // Continues from the last stored id; on an empty list the index is -1 and throws.
            int id = MyMessageList[MyMessageList.Count - 1].id;

            HttpNetworkManager.Instance.SendGetMyMessageList(2, 20, id, action);
        }

        /// <summary>
        /// 发送获取更多我收到的通知
        /// </summary>
        /// <param name="action"></param>
        public void SendGetMoreMyHaveGetMessageList(Action action = null)
        {
            int id = MyMessageList[MyMessageList.Count - 1].id;

            HttpNetworkManager.Instance.SendGetMyMessageList(1, 20, id, action);
        } 

        /// <summary>
        /// 发送获取通知具体内容
        /// </summary>
        /// <param name="data"></param>
        public void SendGetMessageDetail(IMessageInfo data)
        {
            // Stored before sending because UpdateMessagePanelMsg writes the reply into this same
            // entry.
            _curMessageInfo = data;
            HttpNetworkManager.Instance.SendGetMessageDetail(data.id);
        }


        /// <summary>
        /// 更新通知详细
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateMessagePanelMsg(PK_SC_GetMessageDetail msg)
        {
            // Writes into the entry kept by SendGetMessageDetail, so that method must have been
            // called first.
            _curMessageInfo.title = msg.title;
            _curMessageInfo.typeName = msg.typeName;
            _curMessageInfo.time = msg.time;
            _curMessageInfo.writer = msg.writer;
            _curMessageInfo.content = msg.content;
            Messenger.Broadcast("UpdateMessageDetail");
        }


        /// <summary>
        /// 更新通知List
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateMyMessage(PK_SC_GetMyMessageList msg)
        {
            if (msg.list == null || msg.list.Count == 0)
            {
                return;
            }

            // Reads the panel's tab flags to drop late replies: a received reply (sendOrGet 1)
            // while the sent tab is shown, or a sent reply (2) while the received tab is shown,
            // returns with no change.
            bool isGet = GUIManager.Instance.GetUI<UICtrlMyMessagePanel>().isGet;
            bool isSend = GUIManager.Instance.GetUI<UICtrlMyMessagePanel>().isSend;

            if ((msg.sendOrGet == 1 && isSend) || (msg.sendOrGet == 2 && isGet))          
            {
                return;
            }

            List<IMessageInfo> milist = _myMessagelist;
            // Only a first-page reply whose first entry is not null clears the list; later pages
            // are merged by id and appended.
            if (msg.upOrDown)
            {
                if (msg.list.Count > 0)
                {
                    if (msg.list[0] != null)
                    {
                        milist.Clear();
                    }
                }
            }
            for (int i = 0; i < msg.list.Count; i++)
            {
                IMessageInfo info = msg.list[i];
                bool isAdd = true;
                for (int j = 0; j < milist.Count; j++)
                {
                    if (milist[j].id == info.id)
                    {
                        isAdd = false;
                        milist[j].Copy(info);
                        break;
                    }                  
                }

                if (isAdd)
                {
                    milist.Add(info);
                }
            }
            _myMessageMore = msg.hasmore;
            Messenger.Broadcast("UpdateMyMessageItem");
        }

        
        public override void Clear()
        {
            _myMessagelist.Clear();
            // Replaces the current entry with a new instance rather than null.
            _curMessageInfo = new IMessageInfo();
            _myMessageMore = false;
        }
    }
}

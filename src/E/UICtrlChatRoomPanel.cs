/*
 * Keeps a chat connection for as long as the panel is open and pumps it from Update every frame.
 * SendChat serialises typed text into a "chat" packet. OnChat turns incoming packets into
 * IChatMsgInfo records and lays them out top to bottom as pooled bubble rows, with index and yPos
 * tracking the next free slot. The header labels refresh from MeetingData when the
 * "UpdateChatRoomPanel" message arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;
using UnityNetwork;

namespace E
{
	/// <summary>
	/// Chat room: creates a ChatManager connection on each open and stops it on close, sends typed
	/// text and appends every received "chat" packet as a bubble.
	/// </summary>
	[UICtrlBaseAttribute]
    public class UICtrlChatRoomPanel:UICtrlViewRelateBase<UIViewChatRoomPanel>
    {
        ChatManager clientPeer;
        //chatContent
        List<IChatMsgInfo> msgList = new List<IChatMsgInfo>();
        UIItemPool<UICrlItemMineSendMsg> _itemMsg = new UIItemPool<UICrlItemMineSendMsg>();
        /// <summary>
        /// Centre line for the next bubble. It starts 176 below the item root and moves down after
        /// each bubble by that bubble's height plus 20.
        /// </summary>
        Vector3 yPos = Vector3.down * 176;
        /// <summary>
        /// Number of bubbles placed so far. It is used both as the pool slot and as the index into
        /// msgList.
        /// </summary>
        int index = 0;
		public override void Awake()
		{
			base.Awake();
			// Registered once in Awake rather than on each open.
			AddListener("UpdateChatRoomPanel",UpdateChatRoomPanel);
		}
		public override bool Init()
		{
			if(!base.Init())
				return false;
            // Parenting under the manager's transform keeps this panel inside the meeting screen.
            _uiTrans.parent = MeetingManager.Instance.UITrans;
			_cachedView.uictrl = this;
			return true;
		}

		public override bool Open(object value,bool ignoreAnim = false)
		{
			if(!base.Open(value,ignoreAnim))
				return false;
            // The scroll view returns to its start on every open.
            _cachedView.ScrollView.transform.localPosition = Vector3.zero;
            _cachedView.ScrollView.ResetPosition();
            
            // A new connection is made on every open (Close stops the last one), and the messages
            // and pool state stay from earlier opens.
            clientPeer = new ChatManager();
            clientPeer.AddHandler("chat", OnChat);
            clientPeer.Start();
			return true;
		}
		public override bool Close(bool ignoreAnim = false)
		{
			if(!base.Close(ignoreAnim))
				return false;
            clientPeer.Stop();
			return true;
		}

		public override void Update()
		{
            // Skipped until initialised and while closed.
            if (_isInit == false || _isOpen == false) 
                return;
            // The input collider follows the label's current height so multi-line input stays
            // tappable. Its centre sits at half the height minus 15.
            _cachedView.inputBox.GetComponent<BoxCollider>().size = new Vector3(460,_cachedView.inputLable.height,1);
            _cachedView.inputBox.GetComponent<BoxCollider>().center = new Vector3(0,_cachedView.inputLable.height*0.5f-15,0);
            // Sending is only possible while the input holds text.
            if (string.IsNullOrEmpty(_cachedView.inputBox.value))
            {
                _cachedView.sendButton.isEnabled = false;
            }
            else
            {
                _cachedView.sendButton.isEnabled = true;
            }
            if (clientPeer != null)
                clientPeer.Update();
		}
		#region 界面事件处理
        public void UpdateChatRoomPanel()
        {
            _cachedView.userName.text = AppManager.Instance.MeetingData.UserNames;
            _cachedView.setRoomTime.text = AppManager.Instance.MeetingData.SetRoomTime;
            _cachedView.setRoomPerson.text = AppManager.Instance.MeetingData.SetRoomPerson;
        }
		public void OnClickReturnHandler()
		{
            MeetingManager.Instance.OpenAddMeetingPanel();
		}
        public void OnClickSendChatHandler()
        {
            SendChat();
        }
        /// <summary>
        /// 发送聊天信息
        /// </summary>
        void SendChat()
        {
            // SendChat adds no bubble itself; bubbles appear only from packets handled by OnChat.
            // The input is cleared right after the packet is sent.
            Chat.ChatProto chatProto = new Chat.ChatProto();
            chatProto.userName = AppManager.Instance.UserData.UserName;
            chatProto.chatMsg = _cachedView.inputBox.value;

            NetPacket packet = new NetPacket();
            packet.BeginWrite("chat");
            packet.WriteObject(chatProto);
            packet.EncodeHeader();

            clientPeer.Send(packet);
            _cachedView.inputBox.value = string.Empty;
        }
        /// <summary>
        /// 处理聊天事件
        /// </summary>
        /// <param name="packet"></param>
        void OnChat(NetPacket packet)
        {
            Debug.Log("接收到服务器的消息");
            // The packet is read back as the same ChatProto type that SendChat writes.
            Chat.ChatProto chatProto = packet.ReadObject<Chat.ChatProto>();
            IChatMsgInfo info = new IChatMsgInfo();
            info.userName = chatProto.userName;
            info.chatConten = chatProto.chatMsg;
            msgList.Add(info);

            //添加item

            UICrlItemMineSendMsg msg = _itemMsg.GetItem(index, _cachedView.ItemRoot, yPos);
            // Assigning Msg lays out the bubble, so the Height read below reflects this message.
            // For example, a 70-high bubble placed at -176 moves yPos to -266.
            msg.Msg = msgList[index];
            msg.UITrans.localPosition = new Vector3(msg.UITrans.localPosition.x, yPos.y, 0);
            index++;
            yPos += (msg.Height+20)*Vector3.down;
            // While the user is dragging, the new row is placed but the scroll position is left
            // alone.
            if (_cachedView.ScrollView.isDragging)
            {
                Debug.LogError("Press");
                return;
            }
            // Once content reaches 1140 below the root, the view is pinned to the bottom so the
            // newest bubble shows; before that it stays aligned to the top.
            if (yPos.y <= -1140)
            {
                //设置滚动位置到最底端
                _cachedView.ScrollView.contentPivot = UIWidget.Pivot.Bottom;
                _cachedView.ScrollView.ResetPosition();
            }
            else
            {
                //设置滚动位置到顶端
                _cachedView.ScrollView.contentPivot = UIWidget.Pivot.Top;
                _cachedView.ScrollView.ResetPosition();
            }

        }
		#endregion
		#region Event处理
		/// <summary>
		/// 打开后安卓界面的返回事件.
		/// </summary>
		public override void AndroidReturnEvent()
		{
			// Android back behaves like a swipe, and both return to the setup panel.
			SwipeLeftEvent();
		}
		/// <summary>
		/// 滑滑滑一边.
		/// </summary>
		public override void SwipeLeftEvent() 
		{
			OnClickReturnHandler();
		}
        #endregion
    }
}

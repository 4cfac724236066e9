/*
 * Hosts the meeting screens and switches between three sub-panels: the meeting list, the
 * new-meeting setup and the chat room. Sub-panels navigate by calling the public Open...Panel
 * methods on Instance. These all go through ChangePanel, which closes the current sub-panel
 * through GUIManager, opens the requested one, and records both its enum value and its controller.
 * Swipe and Android back events received while the manager is open are forwarded to that recorded
 * controller, so each sub-panel decides what "back" means.
 */
using Game;
using UnityEngine;

namespace E
{
	[UICtrlBaseAttribute]
    public class MeetingManager:UICtrlViewRelateBase<UIViewMeetingManager>
    {
		//当前最上层弹出界面的控制器
		public UICtrlBase _curOpenPanel;
        #region 属性字段区
        /// <summary>
        /// Filled the first time the Instance getter resolves the manager through GUIManager.
        /// </summary>
        private static MeetingManager _instance;
		/// <summary>
		/// 当前打开的界面状态
		/// </summary>
		private ChatPanel _curPanel;
		#endregion
		/// <summary>
		/// 主界面建造类
		/// </summary>
		public MeetingManager()
        {
            
        }
        /// <summary>
        /// 当前通知的单例， 所有的参数初始化都在Init中完成
        /// </summary>
        public static MeetingManager Instance
        {
            get
            {
                // GUIManager is asked only while the cache is null; later reads reuse the stored
                // reference.
                return _instance =_instance ?? GUIManager.Instance.GetUI<MeetingManager>();
            }
        }
		/// <summary>
		/// 获取当前打开的面板状态.
		/// </summary>
		public ChatPanel CurPanel
		{
			get{return _curPanel;}
		}
        public override void Awake()
        {
            base.Awake();
        }
        public override bool  Init()
        {
            if (!base.Init())
                return false;
            
            return true;
        }

        public override bool Open(object value, bool ignoreAnim = false)
        {
            // The swipe and Android back listeners are added only after the base open succeeds and
            // are removed in Close, so forwarding runs only while this manager is open. The
            // SwipeRightEvent message is routed to SwipeLeftEvent.
            if (!base.Open(value, ignoreAnim))
                return false;
            //界面特有的注册装备数据监听在这个地方，通用的注册放在界面基类
			AddListener("SwipeRightEvent",SwipeLeftEvent);
			AddListener("AndroidReturnEvent",AndroidReturnEvent);
			// The first open, and the first after a session end closed every screen, lands on the
			// meeting list; otherwise reopening keeps whichever sub-panel was current.
			if(_curOpenPanel != null && !_curOpenPanel.IsOpen)
				_curPanel = ChatPanel.None;
			if(_curPanel == ChatPanel.None)
				OpenMyMeetingPanel();
            return true;
        }
        public override bool Close(bool ignoreAnim = false)
        {
			RemoveListener("SwipeRightEvent",SwipeLeftEvent);
			RemoveListener("AndroidReturnEvent",AndroidReturnEvent);
            return base.Close(ignoreAnim);
        }
        public override void Destroy()
        {
            base.Destroy();
        }
		/// <summary>
		/// 改变当前打开面板.
		/// </summary>
		/// <param name="panel">Panel.</param>
		void ChangePanel(ChatPanel panel)
		{
			// Switching to the panel that is already current does nothing, so the same sub-panel
			// is neither closed nor reopened.
			if(panel == _curPanel)
				return;
			
			// While the manager is closed the request is dropped and _curPanel is left unchanged.
			// With _curPanel still None, CloseSubPanel matches no case and only the open happens.
			if(_isOpen)
			{
				CloseSubPanel(_curPanel);
				OpenSubPanel(panel);
				_curPanel = panel;
			}
		}
		/// <summary>
		/// 打开当前子面板.
		/// </summary>
		void OpenSubPanel(ChatPanel panel)
		{
			// _curOpenPanel keeps pointing at the last opened controller even after that panel
			// closes; Open relies on its IsOpen to decide whether to reset. None matches no case
			// here, so _curOpenPanel stays as it was.
			switch (panel) 
			{
			case ChatPanel.MyMeetingPanel:
				_curOpenPanel = GUIManager.Instance.OpenUI<UICtrlMyMeetingPanel>();
				break;
			case ChatPanel.AddMeetingPanel:
				_curOpenPanel = GUIManager.Instance.OpenUI<UICtrlSetChatPanel>();
				break;
			case ChatPanel.ChatRoomPanel:
				_curOpenPanel = GUIManager.Instance.OpenUI<UICtrlChatRoomPanel>();
				break;

			}
		}
		/// <summary>
		/// 关闭当前子面板.
		/// </summary>
		void CloseSubPanel(ChatPanel panel)
		{
			switch (panel) 
			{
			case ChatPanel.MyMeetingPanel:
				GUIManager.Instance.CloseUI<UICtrlMyMeetingPanel>();
				break;
			case ChatPanel.AddMeetingPanel:
				GUIManager.Instance.CloseUI<UICtrlSetChatPanel>();
				break;
			case ChatPanel.ChatRoomPanel:
				GUIManager.Instance.CloseUI<UICtrlChatRoomPanel>();
				break;
			}
		}
		/// <summary>
		/// 打开MyMeeting子面板.
		/// </summary>
		public void OpenMyMeetingPanel()
		{
			ChangePanel(ChatPanel.MyMeetingPanel);
		}
		/// <summary>
		/// 打开发起会议设置子面板.
		/// </summary>
		public void OpenAddMeetingPanel()
		{
			ChangePanel(ChatPanel.AddMeetingPanel);
		}
		/// <summary>
		/// 打开聊天室子面板.
		/// </summary>
		public void OpenChatRoomPanel()
		{
			ChangePanel(ChatPanel.ChatRoomPanel);
		}
		#region Event处理
		/// <summary>
		/// 滑滑滑一边.
		/// </summary>
		public override void SwipeLeftEvent()
		{
			// Input arrives before any sub-panel has opened is ignored.
			if(_curOpenPanel != null)
			{
				_curOpenPanel.SwipeLeftEvent();
			}
		}
		/// <summary>
		/// 处理安卓返回按钮事件.
		/// </summary>
		public override void AndroidReturnEvent()
		{
			if(_curOpenPanel != null)
			{
				_curOpenPanel.AndroidReturnEvent();
			}
		}
		#endregion
    }
}

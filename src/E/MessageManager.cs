/*
 * Hosts the notice screens and switches among three sub panels: the notice list, the notice editor
 * and the notice detail. ChangePanel closes the sub panel recorded in _curPanel and opens the
 * requested one through GUIManager. It acts only while this manager is open and only when the
 * target differs from the current panel. The public Open methods are the entry points for other
 * panels, and swipe and Android back events go to whichever sub panel was opened last.
 */
using UnityEngine;

namespace E
{
    [UICtrlBase]
    public class MessageManager : UICtrlViewRelateBase<UIViewMessageManager>
    {
        /// <summary>
        /// Looked up from GUIManager on the first use of Instance and kept afterwards.
        /// </summary>
        private static MessageManager _instance;

        /// <summary>
        /// 是否是发送通知进来的
        /// </summary>
        public bool IsSendMessage;

        /// <summary>
        /// Controller returned by the last OpenUI call; input events are forwarded to it, and Close
        /// does not reset it.
        /// </summary>
        public UICtrlBase _curOpenPanel;


        public static MessageManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = GUIManager.Instance.GetUI<MessageManager>();
                }
                return _instance;
            }
        }

        private IMessagePanel _curPanel;

        public MessageManager()
        {
        }

        public override void Awake()
        {
			base.Awake ();
        }

        public override bool Init()
        {
            if (!base.Init()) return false;
            // Parents this view under the information manager's view, so InformationManager must
            // already exist.
            _uiTrans.parent = InformationManager.Instance.UITrans;
            _cachedView.uictrl = this;
            return true;

        }

        public IMessagePanel CurPanel
        {
            get { return _curPanel; }
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim)) return false;
            // Resetting to None first makes ChangePanel see a change, so it opens the list panel
            // even if that was the last panel shown; the check that follows always passes.
            _curPanel = IMessagePanel.None;
            if (_curPanel == IMessagePanel.None) OpenMessagePanel();

            // Refreshes the list panel again after it has been opened.
            GUIManager.Instance.GetUI<UICtrlMyMessagePanel>().OnRefreshHandler();

            return true;
        }

        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close(ignoreAnim)) return false;          
            // Closes the current sub panel; _curPanel keeps that value until the next Open resets
            // it.
            CloseSubPanel(_curPanel);
            return true;
        }

        private void ChangePanel(IMessagePanel panel)
        {
            if (panel == _curPanel) return;

            // While closed, a request is ignored entirely and _curPanel is unchanged.
            if (_isOpen)
            {
                CloseSubPanel(_curPanel);
                OpenSubPanel(panel);
                // Recorded after the switch, so asking again for the same panel does nothing.
                _curPanel = panel;
            }
        }

        

        private void OpenSubPanel(IMessagePanel panel)
        {
            switch (panel)
            {
                case IMessagePanel.UserMessage:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlMyMessagePanel>(null,false);
                    break;
                case IMessagePanel.MessageSetInfo:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlMyMessageSetInfoPanel>(null, false);
                    break;
                case IMessagePanel.MessageDetail:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlMessageDetailPanel>(null, false);
                    break;
                default:
                    break;
            }
        }

        private void CloseSubPanel(IMessagePanel panel)
        {
            switch (panel)
            {
                case IMessagePanel.UserMessage:
                    GUIManager.Instance.CloseUI<UICtrlMyMessagePanel>(false);
                    break;
                case IMessagePanel.MessageSetInfo:
                    GUIManager.Instance.CloseUI<UICtrlMyMessageSetInfoPanel>(false);
                    break;
                case IMessagePanel.MessageDetail:
                    GUIManager.Instance.CloseUI<UICtrlMessageDetailPanel>(false);
                    break;
                default:
                    break;
            }
        }

        public void OpenMessagePanel()
        {
            ChangePanel(IMessagePanel.UserMessage);
           
        }

        public void OpenSetInfoPanel()
        {
            ChangePanel(IMessagePanel.MessageSetInfo);
            // Clears the editor form after switching, so each visit starts with empty fields and
            // default choices.
            GUIManager.Instance.GetUI<UICtrlMyMessageSetInfoPanel>().Clear();
        }

        public void OpenMessageDetailPanel()
        {
             ChangePanel(IMessagePanel.MessageDetail);
        }


        public override void SwipeLeftEvent()
        {
            // Does nothing until a sub panel has been opened.
            if (_curOpenPanel != null)
            {
                _curOpenPanel.SwipeLeftEvent();
            }
        }

        public override void SwipeRightEvent()
        {
            if (_curOpenPanel != null)
            {
                _curOpenPanel.SwipeRightEvent();
            }
        }

        public override void AndroidReturnEvent()
        {
            if (_curOpenPanel != null)
            {
                _curOpenPanel.AndroidReturnEvent();
            }

        }


    }
}

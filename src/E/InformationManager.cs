/*
 * Hosts a set of account sub-screens and keeps one of them open at a time. It tracks that screen
 * as an InformationPanel value in _curPanel and as the opened controller in _curOpenPanel. Most
 * public Open methods go through ChangePanel, which closes the current sub-screen through
 * GUIManager and opens the requested one. The integral screens go through GUIFrontUIManager
 * instead and leave both tracked fields untouched. Opening the manager resets it to the user-info
 * screen and subscribes to swipe and Android back events, which are forwarded to the last opened
 * controller; Close tears the sub-screen and those subscriptions down again.
 */
namespace E
{
    using UnityEngine;

    [UICtrlBase]
    public class InformationManager : UICtrlViewRelateBase<UIViewInformationManager>
    {
        /// <summary>
        /// Controller returned by the last OpenSubPanel call; swipe and back events are forwarded
        /// to it, and it keeps its value after Close.
        /// </summary>
        public UICtrlBase _curOpenPanel;
        /// <summary>
        /// Sub-screen that ChangePanel last switched to; a request for this same value is ignored.
        /// </summary>
        private InformationPanel _curPanel;
        private static InformationManager _instance;

        public InformationManager()
        {
        }

        /// <summary>
        /// Looks up the manager registered with GUIManager on first use and caches it in the static
        /// field; sub-screens use it in their Init to parent themselves under this manager's
        /// transform.
        /// </summary>
        public static InformationManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = GUIManager.Instance.GetUI<InformationManager>();
                }
                return _instance;
            }
        }


        public override void Awake()
        {
            base.Awake();
        }

        /// <summary>
        /// Still reports the last sub-screen after the manager closes, because Close does not reset
        /// _curPanel.
        /// </summary>
        public InformationPanel CurPanel
        {
            get { return _curPanel; }
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }
            // Resetting to None makes ChangePanel see a change, so each successful Open shows the
            // user-info screen even if another sub-screen was current when the manager last
            // closed.
            _curPanel = InformationPanel.None;
            if (InformationPanel.None == _curPanel)
            {
                ChangePanel(InformationPanel.userInfo);
            }
            // The left-swipe event is bound to SwipeRightEvent and the right-swipe event to
            // SwipeLeftEvent. Close removes the same pairings, and delegates built from the same
            // instance method compare equal, so the removal finds them.
            AddListener("SwipeLeftEvent", new Callback(SwipeRightEvent));
            AddListener("SwipeRightEvent", new Callback(SwipeLeftEvent));
            AddListener("AndroidReturnEvent", new Callback(AndroidReturnEvent));
            return true;
        }

        /// <summary>
        /// If base.Close refuses, nothing is torn down and the event listeners stay registered.
        /// </summary>
        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close(ignoreAnim))
            {
                return false;
            }
            // Closes whichever sub-panel is current.
            CloseSubPanel(_curPanel);
            // Must mirror the pairings added in Open exactly, or the old handlers stay subscribed
            // after Close.
            RemoveListener("SwipeLeftEvent", new Callback(SwipeRightEvent));
            RemoveListener("SwipeRightEvent", new Callback(SwipeLeftEvent));
            RemoveListener("AndroidReturnEvent", new Callback(AndroidReturnEvent));
            return true;
        }

        public void OpenUserInfo()
        {
            ChangePanel(InformationPanel.userInfo);
        }

        public void OpenSetPanel()
        {
            ChangePanel(InformationPanel.Set);
        }

        public void OpenUserInformationPanel()
        {
            ChangePanel(InformationPanel.UserInformation);
        }

        public void OpenMessagePanel()
        {
            ChangePanel(InformationPanel.MyMessage);
        }

        public void OpenAboutPanel()
        {
            ChangePanel(InformationPanel.About);
        }
        public void OpenProposal()
        {
            ChangePanel(InformationPanel.Proposal);
        }
        /// <summary>
        /// Integral screens open on the front UI layer, so _curPanel and _curOpenPanel keep
        /// pointing at the sub-screen underneath.
        /// </summary>
        public void OpenIntegralPanel()
        {
            GUIFrontUIManager.Instance.OpenUI<UICtrlIntegralPanel>(null, false);
        }
        public void OpenIntegralDetails()
        {
            GUIFrontUIManager.Instance.OpenUI<UICtrlUserIntegralDetailsPanel>(null, false);
        }
        public void OpenUpdatePass()
        {
            ChangePanel(InformationPanel.UpdatePass);
        }
        public void OpenTuiGuang()
        {
            ChangePanel(InformationPanel.TuiGuang);
        }
        public void OpenIntegralRule()
        {
            GUIFrontUIManager.Instance.OpenUI<UICtrlIntegralRulePanel>(null, false);
        }
        public void OpenActivityPanel()
        {
        }
        /// <summary>
        /// While the manager is closed the request is dropped and _curPanel keeps its old value.
        /// Otherwise the old screen is closed before the new one opens, and only then is the new
        /// value recorded. For example, going from userInfo to Set closes UICtrlUserInfo, opens
        /// UICtrlSetPanel and stores Set.
        /// </summary>
        private void ChangePanel(InformationPanel panel)
        {
            if (panel == _curPanel)
            {
                return;
            }
            if (_isOpen)
            {
                CloseSubPanel(_curPanel);
                OpenSubPanel(panel);
                _curPanel = panel;
            }
        }

        private void OpenSubPanel(InformationPanel panel)
        {
            // Sub-screens skip their open animation unless this manager is in the Normal state;
            // the message screen is always opened with animation.
            bool ignoreAnim = _currentUIState != EUIState.Normal;
            switch (panel)
            {
                case InformationPanel.userInfo:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlUserInfo>(null, ignoreAnim);
                    break;
                case InformationPanel.UserInformation:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlUserInformationPanel>(null, ignoreAnim);
                    break;
                case InformationPanel.Set:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlSetPanel>(null, ignoreAnim);
                    break;
                case InformationPanel.About:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlAboutPanel>(null, ignoreAnim);
                    break;
                case InformationPanel.Proposal:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlProposalPanel>(null, ignoreAnim);
                    break;
                case InformationPanel.UpdatePass:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlUpdatePasswordPanel>(null, ignoreAnim);
                    break;
                case InformationPanel.TuiGuang:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlTuiGuangPanel>(null, ignoreAnim);
                    break;
                case InformationPanel.MyMessage:
                    _curOpenPanel = GUIManager.Instance.OpenUI<MessageManager>(null, false);
                    break;
            }
        }

        /// <summary>
        /// Closes are always animated; None matches no case and closes nothing, which is what
        /// happens during the reset in Open.
        /// </summary>
        private void CloseSubPanel(InformationPanel panel)
        {
            switch (panel)
            {
                case InformationPanel.userInfo:
                    GUIManager.Instance.CloseUI<UICtrlUserInfo>(false);
                    break;
                case InformationPanel.UserInformation:
                    GUIManager.Instance.CloseUI<UICtrlUserInformationPanel>(false);
                    break;
                case InformationPanel.Set:
                    GUIManager.Instance.CloseUI<UICtrlSetPanel>(false);
                    break;
                case InformationPanel.About:
                    GUIManager.Instance.CloseUI<UICtrlAboutPanel>(false);
                    break;
                case InformationPanel.Proposal:
                    GUIManager.Instance.CloseUI<UICtrlProposalPanel>(false);
                    break;
                case InformationPanel.UpdatePass:
                    GUIManager.Instance.CloseUI<UICtrlUpdatePasswordPanel>(false);
                    break;
                case InformationPanel.TuiGuang:
                    GUIManager.Instance.CloseUI<UICtrlTuiGuangPanel>(false);
                    break;
                case InformationPanel.MyMessage:
                    GUIManager.Instance.CloseUI<MessageManager>(false);
                    break;
            }
        }

        /// <summary>
        /// _curOpenPanel is null until a sub-screen has been opened; until then the gesture is
        /// ignored.
        /// </summary>
        public override void SwipeLeftEvent()
        {
            if (_curOpenPanel != null)
                _curOpenPanel.SwipeLeftEvent();
        }

        public override void SwipeRightEvent()
        {
            if (_curOpenPanel != null)
                _curOpenPanel.SwipeRightEvent();
        }

        public override void AndroidReturnEvent()
        {
            if (_curOpenPanel != null)
                _curOpenPanel.AndroidReturnEvent();
        }
    }
}

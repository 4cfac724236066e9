/*
 * Hosts the commission sub-screens. Opening it shows the commission list, ChangePanel closes the
 * current sub-panel before opening the requested one, and Close shuts the current sub-panel. While
 * open, it lifts the main tag bar above itself and forwards swipe and Android return messages to
 * the last sub-panel it opened.
 */
using UnityEngine;

namespace E
{
    [UICtrlBase]
    public class CommissionManager : UICtrlViewRelateBase<UIViewCommissionManager>
    {
        public UICtrlBase _curOpenPanel;
        private static CommissionManager _instance;
        private CommissionPanel _curPanel;

        public CommissionManager()
        {
        }

        public static CommissionManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The controller is looked up from GUIManager on first use and cached, so
                    // later reads skip the lookup.
                    _instance = GUIManager.Instance.GetUI<CommissionManager>();
                }

                return _instance;
            }
        }

        public override void Awake()
        {
            base.Awake();
        }
        public CommissionPanel CurPanel
        { get { return _curPanel; } }

        public override bool Open(object value, bool ignoreAnim = false)
        {
            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }

            // Resetting to None first gets past ChangePanel's same-panel check. Each Open
            // therefore closes nothing and opens the commission list.
            _curPanel = CommissionPanel.None;
            if (_curPanel == CommissionPanel.None)
            {
                ChangePanel( CommissionPanel.Commission);
            }

            // The main tag bar's UIPanel depth is set 6 above this screen's depth, and Close puts
            // it back to 2.
            UICtrlMainTag.Instance.UITrans.GetComponent<UIPanel>().depth = _uiTrans.GetComponent<UIPanel>().depth + 6;
            // The SwipeRightEvent message goes to SwipeLeftEvent, which passes it on to the open
            // sub-panel. Close removes both listeners.
            AddListener("SwipeRightEvent", SwipeLeftEvent);
            AddListener("AndroidReturnEvent", AndroidReturnEvent);
            return true;
        }

        public override bool Close(bool ignoreAnim = false)
        {
            if (!base.Close(ignoreAnim))
            {
                return false;
            }
            CloseChild();
            UICtrlMainTag.Instance.UITrans.GetComponent<UIPanel>().depth = 2;
            RemoveListener("SwipeRightEvent", SwipeLeftEvent);
            RemoveListener("AndroidReturnEvent", AndroidReturnEvent);
            return true;
        }

        public void CloseChild()
        {
            // Closing None matches no case and does nothing, so this call is fine when no
            // sub-panel is open.
            CloseSubPanel(_curPanel);
            _curPanel = CommissionPanel.None;
        }

        public void OpenSearchCommissionDetail()
        {
            ChangePanel(CommissionPanel.SearchCommissionDetails);
        }

        public void OpenCommissionPanel()
        {
            ChangePanel(CommissionPanel.Commission);
        }

        public void OpenSearchCommissionResultDetail()
        {
            ChangePanel(CommissionPanel.SearchCommissionResultDetails);
        }

        private void ChangePanel( CommissionPanel panel)
        {
            // Asking for the current panel does nothing. While this screen is closed, the request
            // is dropped and _curPanel keeps its old value.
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

        private void OpenSubPanel(CommissionPanel panel)
        {
            // _curOpenPanel keeps the controller that GUIManager returns, so swipe and return
            // events reach it. None opens nothing and leaves the field unchanged.
            switch (panel)
            {
                case CommissionPanel.Commission:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlCommissionPanel>(null, false);
                    break;
                case CommissionPanel.SearchCommissionDetails:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlSearchCommissionDetail>(null, false);
                    break;
                case CommissionPanel.SearchCommissionResultDetails:
                    _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlSearchCommissionResultDetail>(null, false);
                    break;
            }
        }

        private void CloseSubPanel(CommissionPanel panel)
        {
            switch (panel)
            {
                case CommissionPanel.Commission:
                    GUIManager.Instance.CloseUI<UICtrlCommissionPanel>(false);
                    break;
                case CommissionPanel.SearchCommissionDetails:
                    GUIManager.Instance.CloseUI<UICtrlSearchCommissionDetail>(false);
                    break;
                case CommissionPanel.SearchCommissionResultDetails:
                    GUIManager.Instance.CloseUI<UICtrlSearchCommissionResultDetail>(false);
                    break;
            }
        }

        public override void SwipeLeftEvent()
        {
            if (_curOpenPanel != null)
            {
                _curOpenPanel.SwipeLeftEvent();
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

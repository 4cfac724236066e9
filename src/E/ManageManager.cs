/*
 * Acts as the user-management screen and hosts one sub-panel at a time; the only case so far is
 * the downline user panel. Open selects that sub-panel, raises the main tab bar's depth above this
 * screen and subscribes to gesture messages. Close undoes those three steps. Instance is looked up
 * from GUIManager on first use. The search filter fields are read by
 * ManageData.SendMoreSearchResults so that later pages use the same filters, and gestures are
 * forwarded to the sub-panel opened last.
 */
namespace E
{
    /// <summary>
    /// 用户管理功能界面控制器
    /// </summary>
    [UICtrlBase]
    public class ManageManager : UICtrlViewRelateBase<UIViewManageManager>
    {
        /// <summary>
        /// If the lookup yields null, nothing is cached and the next access looks the controller up
        /// again.
        /// </summary>
        private static ManageManager _instance;
        /// <summary>
        /// 静态实例
        /// </summary>
        public static ManageManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = GUIManager.Instance.GetUI<ManageManager>();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 用户账户
        /// </summary>
        public string UserAccount;
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName;
        /// <summary>
        /// 手机号码
        /// </summary>
        public string UserPhone;
        /// <summary>
        /// 开始时间
        /// </summary>
        public string startTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public string endTime;
        /// <summary>
        /// 用户人数
        /// </summary>
        public int otherUserNum = 0;
        /// <summary>
        /// 审核
        /// </summary>
        public int Reviewed = 0;
        /// <summary>
        /// 禁用
        /// </summary>
        public int Signed;
        /// <summary>
        /// 用户等级
        /// </summary>
        public int UserGrade;

        public override void Awake()
        {
            base.Awake();
        }

        /// <summary>
        /// The sub-panel opened last, which receives forwarded gestures. Close does not clear it.
        /// </summary>
        public UICtrlBase _curOpenPanel;
        private IManagerPanel _curPanel = IManagerPanel.None;
        public IManagerPanel CurPanel
        {
            get { return _curPanel; }
        }


        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }
            // ChangePanel ignores a request for the panel already current. Resetting to None here
            // makes it reopen the sub-panel on every Open.
            _curPanel = IManagerPanel.None;

            if (_curPanel == IManagerPanel.None)
            {
                ChangePanel(IManagerPanel.OtherMyUser);
            }
            // While this screen is open, the main tab bar's depth is set to 6 above it. Close sets
            // the tab bar back to depth 2.
            UICtrlMainTag.Instance.UITrans.GetComponent<UIPanel>().depth = _uiTrans.GetComponent<UIPanel>().depth + 6;
            // Close removes both listeners with the same message and handler pairs.
            AddListener("SwipeRightEvent", SwipeLeftEvent);
            AddListener("AndroidReturnEvent", AndroidReturnEvent);

            return true;
        }

        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close(ignoreAnim))
            {
                return false;
            }
            // Closes the sub-panel directly and leaves _curPanel unchanged. The next Open resets
            // _curPanel.
            GUIManager.Instance.CloseUI<UICtrlOtherUserPanel>(false);
            UICtrlMainTag.Instance.UITrans.GetComponent<UIPanel>().depth = 2;
            RemoveListener("SwipeRightEvent", SwipeLeftEvent);
            RemoveListener("AndroidReturnEvent", AndroidReturnEvent);

            return true;
        }
        /// <summary>
        /// 打开下级用户页面
        /// </summary>
        public void OpenOtherUserPanel()
        {
            ChangePanel(IManagerPanel.OtherMyUser);
        }
        /// <summary>
        /// 改变当前打开页面
        /// </summary>
        private void ChangePanel(IManagerPanel panel)
        {
            if (panel == _curPanel)
            {
                return;
            }
            // Switching only happens while this screen is open. Otherwise the request is dropped
            // and _curPanel keeps its old value.
            if (_isOpen)
            {
                CloseSubPanel(_curPanel);
                OpenSubPanel(panel);
                _curPanel = panel;
            }
        }

        /// <summary>
        /// 打开子面板
        /// </summary>
        private void OpenSubPanel(IManagerPanel panel)
        {
            // The sub-panel skips its animation whenever this screen is in any state other than
            // Normal.
            bool ignoreAnim = _currentUIState != EUIState.Normal;
            switch (panel)
            {
                case IManagerPanel.OtherMyUser:
                    {
                        _curOpenPanel = GUIManager.Instance.OpenUI<UICtrlOtherUserPanel>(null, ignoreAnim);
                        break;
                    }
            }
        }

        /// <summary>
        /// 关闭子面板
        /// </summary>
        private void CloseSubPanel(IManagerPanel panel)
        {
            // Values without a case, None among them, close nothing, so the first switch after
            // Open only opens.
            switch (panel)
            {
                case IManagerPanel.OtherMyUser:
                    {
                        GUIManager.Instance.CloseUI<UICtrlOtherUserPanel>(false);
                        break;
                    }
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

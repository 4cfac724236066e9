/*
 * Controller for the activity window, reached through a lazily cached instance from GUIManager.
 * Opening the window shows the list panel. The two UI actions switch between the list and detail
 * panels through GUIFrontUIManager, closing the current one before opening the next, and closing
 * the window closes both. _curPanel tracks which panel is shown, and _curOpenPanel holds the panel
 * controller opened last.
 */
namespace E
{
    /// <summary>
    /// 活动管理
    /// </summary>
    [UICtrlBaseAttribute]
    public class ActivityManager : UICtrlViewRelateBase<UIViewActivityManager>
    {
        private static ActivityManager _instance;
        public static ActivityManager Instance
        {
            get
            {
                // The instance is looked up on first use and cached. While GUIManager returns
                // null, every access looks it up again.
                if (_instance == null)
                {
                    _instance = GUIManager.Instance.GetUI<ActivityManager>();
                }
                return _instance;
            }
        }

        public override void Awake()
        {
            base.Awake();
        }

        public override bool Open(object value, bool ignoreAnim = false)
        {
            if (!base.Open(value, ignoreAnim))
                return false;
            // Every open starts on the list panel, whichever panel was showing when the window
            // last closed.
            _curPanel = ActivityPanel.ActivityListPanel;
            _curOpenPanel = GUIFrontUIManager.Instance.OpenUI<UICtrlActivityPanel>();
            return true;
        }

        public override bool Close(bool ignoreAnim = false)
        {
            if (!base.Close(ignoreAnim))
                return false;
            // Both panels are closed because either may be the one showing.
            GUIFrontUIManager.Instance.CloseUI<UICtrlActivityPanel>();
            GUIFrontUIManager.Instance.CloseUI<UICtrlActivityDetailPanel>();
            return true;
        }
        ActivityPanel _curPanel;
        public ActivityPanel CurPanel { get { return _curPanel; } }

        //面板切换
        private void ChangePanel(ActivityPanel panel)
        {
            // Switching to the panel already shown does nothing. While the window is closed
            // nothing changes either, not even _curPanel.
            if (panel == _curPanel)
                return;

            //面板切换
            if (_isOpen)
            {
                //关掉之前的副面板
                CloseSubPanel(_curPanel);
                //打开新的副面板
                OpenSubPanel(panel);

                // Assigned only after CloseSubPanel has been given the old value, so the previous
                // panel is the one closed.
                _curPanel = panel;
            }
        }

        #region 活动界面打开与关闭

        /// <summary>
        /// Overwritten by each OpenSubPanel call and by Open, so it refers to the panel opened most
        /// recently.
        /// </summary>
        public UICtrlBase _curOpenPanel;
        //打开界面
        private void OpenSubPanel(ActivityPanel panel)
        {
            switch (panel)
            {
                case ActivityPanel.ActivityListPanel:
                    _curOpenPanel = GUIFrontUIManager.Instance.OpenUI<UICtrlActivityPanel>();
                    break;
                case ActivityPanel.ActivityDetailPanel:
                    _curOpenPanel = GUIFrontUIManager.Instance.OpenUI<UICtrlActivityDetailPanel>();
                    break;
            }

        }

        //关闭界面
        private void CloseSubPanel(ActivityPanel panel)
        {
            switch (panel)
            {
                case ActivityPanel.ActivityListPanel:
                    GUIFrontUIManager.Instance.CloseUI<UICtrlActivityPanel>();
                    break;
                case ActivityPanel.ActivityDetailPanel:
                    GUIFrontUIManager.Instance.CloseUI<UICtrlActivityDetailPanel>();
                    break;

            }
        }
        #endregion
        #region UI按钮交互
        public void OpenActivityPanel()
        {
            ChangePanel(ActivityPanel.ActivityListPanel);
        }
        public void OpenActivityDetailPanel()
        {
            ChangePanel(ActivityPanel.ActivityDetailPanel);
        }
        #endregion
    }
}

/*
 * IUserPanel names the sub-panels of the user area, and UserManager is the controller that hosts
 * them. Open resets the current sub-panel, opens Index, raises the main tab panel above itself and
 * subscribes to swipe and Android return events. Those events go to whichever sub-panel controller
 * is open. Close restores the tab depth and unsubscribes; only Index has open and close handling.
 */
using System;
using UnityEngine;

namespace E
{
    public enum IUserPanel : int
    {
        None = 0,
        Index = 1,               //首页
        Integral = 2,                //我的积分
        MyActivity = 3,                //我的活动
        CreateAccount = 4,                  //新建账户
        EDownLoad = 5,                         //下载
        Return = 6,                        //返回
        Shared = 7,              //分享
        IndexMessage = 8,                   //消息界面
        Week = 9,        //7天
        Month = 10,        //30天
        TipTitle = 11,        //该计划尚未开通       
    }

    /// <summary>
    /// 访客管理器
    /// </summary>
    [UICtrlBaseAttribute]
    public class UserManager : UICtrlViewRelateBase<UIViewUserManager>
    {
        /// <summary>
        /// Filled on first access to Instance from GUIManager and then cached.
        /// </summary>
        private static UserManager _instance;
        /// <summary>
        /// 打开的子面板
        /// </summary>
        public UICtrlBase _curOpenPanel;
        private IUserPanel _curPanel;


        public UserManager()
        {

        }

        public static UserManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = GUIManager.Instance.GetUI<UserManager>();
                }
                return _instance;
            }
        }

        public override void Awake()
        {
            base.Awake();
        }
        /// <summary>
        /// 当前打开面板
        /// </summary>
        public IUserPanel CurPanel
        {
            get { return _curPanel; }
        }
        /// <summary>
        /// 打开系统界面
        /// </summary>
        /// <param name="ignoreAnim"></param>
        /// <returns></returns>
        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim)) return false;
            // Reset to None so the same-panel check in ChangePanel cannot skip opening Index when
            // the user area is reopened.
            _curPanel = IUserPanel.None;
            ChangePanel(IUserPanel.Index);
            //深度改变为本界面深度加6
            UICtrlMainTag.Instance.UITrans.GetComponent <UIPanel>().depth = this._uiTrans.GetComponent<UIPanel>().depth + 6;
            // Subscribed on Open and removed on Close, so these events only arrive while the user
            // area is open.
            AddListener("SwipeRightEvent", SwipeLeftEvent);
            AddListener("AndroidReturnEvent", AndroidReturnEvent);
            return true;
        }
        /// <summary>
        /// 关闭系统界面
        /// </summary>
        /// <param name="ignoreAnim"></param>
        /// <returns></returns>
        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close(ignoreAnim)) return false;
            //深度改变为2
            UICtrlMainTag.Instance.UITrans.GetComponent<UIPanel>().depth = 2;
            RemoveListener("SwipeRightEvent", SwipeLeftEvent);
            RemoveListener("AndroidReturnEvent", AndroidReturnEvent);
            return true;
        }
        /// <summary>
        /// 改变系统界面的子界面
        /// </summary>
        /// <param name="panel"></param>
        private void ChangePanel(IUserPanel panel)
        {
            // Asking for the current panel does nothing.
            if (panel == _curPanel)
            {
                return;
            }
            // While the controller is not open, the request is ignored and _curPanel is left
            // unchanged.
            if(_isOpen)
            {
                // Closes the old panel before opening the new one; closing None or another
                // unhandled value does nothing.
                CloseSubPanel(_curPanel);
                OpenSubPanel(panel);
                this._curPanel = panel;
            }
        }
        /// <summary>
        /// 打开子界面
        /// </summary>
        /// <param name="panel"></param>
        private void OpenSubPanel(IUserPanel panel)
        {


            // The sub-panel opens without animation unless this controller is in the Normal state.
            bool ignorAnim = (_currentUIState != EUIState.Normal);
            switch (panel)
            {

                case IUserPanel.Index:
                    this._curOpenPanel = GUIManager.Instance.OpenUI<UICtrlIndexPanel>(null, ignorAnim);         //打开首页被打开
                    break;

            }
        }

        /// <summary>
        /// 关闭子界面
        /// </summary>
        /// <param name="panel"></param>
        private void CloseSubPanel(IUserPanel panel)
        {
            switch (panel)
            {

                case IUserPanel.Index:
                    GUIManager.Instance.CloseUI<UICtrlIndexPanel>(false);
                    break;
            }
        }
        /// <summary>
        /// 左滑事件（图片右滑）
        /// </summary>
        public override void SwipeLeftEvent()
        {
            // Ignored when no sub-panel controller has been opened.
            if(_curOpenPanel != null)
            {
                _curOpenPanel.SwipeLeftEvent();
            }
        }
        /// <summary>
        /// 返回事件
        /// </summary>
        public override void AndroidReturnEvent()
        {
            if (_curOpenPanel != null)
            {
                _curOpenPanel.AndroidReturnEvent();
            }
        }
    }
}

/*
 * Lazily created single shared object that turns server results and app events into on-screen
 * tips. Message text, update info and the OK callback are stored in fields before a panel opens,
 * so the opened panel can read them back through Msg, AppMsg, AppUrl and ClickOkCallBack. AddTips
 * and AddMsgTips close an already open panel of their type and open it again. Result handlers pick
 * the Chinese text for each code and may also change the login state or open other screens.
 */
using UnityEngine;
using System;


namespace E
{
    public class UITipsManager
    {
        private static UITipsManager _instance;
        public UICtrlCommonTips uictrl;
        /// <summary>
        /// Assigned after a notice is created successfully, and this class only sets it.
        /// </summary>
        public System.Action OnSureClick;

        /// <summary>
        /// Set to true after a password change or a duplicate login, and only the IsResit setter
        /// can set it back.
        /// </summary>
        private bool _isResit;        
        private string _msg;      //提示
        private string _appMsg;   //游戏更新内容
        private string _appUrl;   //更新地址

        #region 属性
        public static UITipsManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UITipsManager();
                }
                return _instance;
            }
        }

        public bool IsResit
        {
            get { return _isResit; }
            set { _isResit = value; }
        }

        public string Msg
        {
            get { return _msg; }
        }


        public string AppMsg
        {
            get { return _appMsg; }
        }

        public string AppUrl
        {
            get { return _appUrl; }
        }

        /// <summary>
        /// Replaced on every AddMsgTips call, so a call without an action clears an earlier
        /// callback.
        /// </summary>
        public System.Action ClickOkCallBack;
        #endregion

        #region 方法

        private void AddTips(string msg)
        {
            // Stored before opening so the tips panel can read it through Msg.
            _msg = msg;
            UICtrlCommonTips controller = GUIManager.Instance.GetUI<UICtrlCommonTips>();
            if (controller != null && controller.IsOpen)
            {
                GUIFrontUIManager.Instance.CloseUI<UICtrlCommonTips>();
            }
            GUIFrontUIManager.Instance.OpenUI<UICtrlCommonTips>();

        }

        public void AddMsgTips(string msg,Action action = null)
        {
            _msg = msg;
	   ClickOkCallBack = action;
            var ui_controller = GUIManager.Instance.GetUI<UICtrlCommonMsgTips>();
            if (ui_controller != null && ui_controller.IsOpen)
            {
                GUIFrontUIManager.Instance.CloseUI<UICtrlCommonMsgTips>();
            }
            GUIFrontUIManager.Instance.OpenUI<UICtrlCommonMsgTips>();
        }
	/// <summary>
	/// Closes only the plain tips panel, so a message-tip panel opened by AddMsgTips stays open.
	/// </summary>
	public void ClearTips()
        {
            GUIFrontUIManager.Instance.CloseUI<UICtrlCommonTips>();
        }

        #region  公共用户的消息监听，确保页面正常打开后再接收消息
        public void HandlerCommonMsg(IResult results)
        {
            // Any result not listed here shows no tip.
            switch (results)
            {
                case IResult.Forbidden:
                    AddTips("账号冻结");
                    break;
                case IResult.Success:
                    // On login success the chart request is sent, the user is marked as logged in,
                    // and the login panel gives way to the main tag screen.
                    HttpNetworkManager.Instance.SendGetIndexChartInfo();
                    AppManager.Instance.UserData.IsLogin = true;
                    GUIFrontUIManager.Instance.CloseUI<UICtrlLogin>();
                    GUIManager.Instance.OpenUI<UICtrlMainTag>();              
		      break;
                case IResult.Error:
                    AddTips("账号或密码错误");
                    break;
                case IResult.Admin:
                    AddTips("管理员账号禁止登陆");
                    break;

                case IResult.SetInfoFailed:
                    AddTips("创建通知失败");
                    break;
                case IResult.SetInfoSuccessed:
                    AddTips("创建通知成功");
                    // These are set after the tip opens: they flag a sent message and point
                    // OnSureClick at the message panel.
                    MessageManager.Instance.IsSendMessage = true;
                    Instance.OnSureClick = MessageManager.Instance.OpenMessagePanel;
                    break;
                case IResult.Pass_Equal_Old:
                    AddTips("新密码不能与旧密码相同");
                    break;
                case IResult.Pass_notEqual_New1New2:
                    AddTips("新密码两次输入不一致");
                    break;
                case IResult.Pass_Length_NotEnough:
                    AddTips("密码长度要求大于六位");
                    break;
                case IResult.Pass_Success:
                    // The flag is set before the tip, so anything reading IsResit sees it while
                    // the tip is shown.
                    _isResit = true;
                    AddTips("修改密码成功");
                    break;
                case IResult.Pass_Fail:
                    AddTips("修改密码失败");
                    break;
                case IResult.Pass_Wrong_Old:
                    AddTips("旧密码输入错误");
                    break;

                case IResult.ActiveJoin_Yes:
                    AddTips("参加活动成功");
                    break;
                case IResult.ActiveJoin_No:
                    AddTips("参加活动失败");
                    break;
                case IResult.ActiveJoin_ScoreNotEnough:
                    AddTips("积分不足");
                    break;
            }

        }

        public void CommonMsg(CommonType msg, string tips = null)
        {
            // OtherLogin also sets the reset flag, UnUser only broadcasts UpdateUnUserTips with no
            // tip, and Repeat shows tips as given. Every other type shows tips, or 系统错误 when tips
            // is null or empty.
            switch (msg)
            {
                case CommonType.OtherLogin:
                    _isResit = true;
                    AddTips("账号被重复登陆，请重新登陆");
                    break;
                case CommonType.UnUser:
                    Messenger.Broadcast("UpdateUnUserTips");
                    break;
                case CommonType.Repeat:
                    AddTips(tips);
                    break;
                default :
                    if (tips == null || tips == string.Empty)
                    {
                        AddTips("系统错误");
                    }else
                        AddTips(tips);
                    break;
            }
        }

        #endregion

        #region 我的资料的监听

        public void TencentMsg(TencentType msg,string qq,string weixin,string email)
        {
            // GetUI must return a controller here, and when the user information panel is closed
            // the method returns and nothing is broadcast.
            var ui_controller = GUIManager.Instance.GetUI<UICtrlUserInformationPanel>();
            if (!ui_controller.IsOpen)
                return;

            switch (msg)
            {
                case TencentType.Success:
                    AddTips("保存信息成功");
                    break;
                case TencentType.QQFailed:
                    AddTips("保存qq失败");
                    break;
                case TencentType.WeiXinFailed:
                    AddTips("保存微信失败");
                    break;
                case TencentType.EmailFailed:
                    AddTips("保存邮箱失败");
                    break;
            }

            // Broadcast after any tip, including for types that show no tip, so the panel receives
            // the three saved values.
            Messenger<string, string, string>.Broadcast("OnUpdateUserTencent", qq, weixin, email);
        }
        #endregion

        #region 自定义信息

        public void ShowMsg(string msg)
        {
            // A null or empty msg shows nothing.
            if (!string.IsNullOrEmpty(msg))
            {
                AddTips(msg);
            }
            
        }
        #endregion

        #region 游戏更新消息
        public void UpdateApp(string content,string url)
        {
            // Stored before the update panel opens so that panel can read them through AppMsg and
            // AppUrl.
            _appMsg = content;
            _appUrl = url;
            GUIFrontUIManager.Instance.OpenUI<UICtrlUpdateAppTips>();
        }
        #endregion
        #endregion


    }
}

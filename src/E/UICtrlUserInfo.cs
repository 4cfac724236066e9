/*
 * Controls the user-info header panel, showing the logged-in user's name and grade from
 * AppManager's UserData. Each menu button routes to the InformationManager, or to
 * GUIFrontUIManager for activities. The header refreshes on Open and again whenever the
 * ApplicationLogin event fires. UpdateUserInfo ignores calls until the panel is both initialised
 * and open.
 */
using UnityEngine;
using E;

namespace E
{
    [UICtrlBase]
    public class UICtrlUserInfo : UICtrlViewRelateBase<UIViewUserInfo>
    {
        public UICtrlUserInfo()
            : base()
        { }

        private IUserInfo _data;
        private static UICtrlUserInfo _instance;
        public static UICtrlUserInfo Instance
        {
            get
            {

                // While _instance is null, the getter returns the controller registered with
                // GUIManager instead.
                if (_instance == null)
                { return GUIManager.Instance.GetUI<UICtrlUserInfo>(); }
                return _instance;

            }
        }



        public override void Awake()
        {
            base.Awake();

            // Listening for ApplicationLogin lets a login that finishes while the panel is already
            // up refresh the labels without reopening it.
            AddListener("ApplicationLogin", UpdateUserInfo);
        }

        public override bool Init()
        {
            if (!base.Init()) { return false; }
            _uiTrans.parent = InformationManager.Instance.UITrans;
            _cachedView.uictrl = this;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim)) { return false; }
            

            UpdateUserInfo();
            return true;
        }

        public override bool Close(bool ignoreAnim = false)
        {
            if (!base.Close(ignoreAnim)) { return false; }
            return true;
        }


        private void UpdateUserInfo()
        {
            // Events that arrive before Init or while the panel is closed are dropped; Open calls
            // this again, so the labels still catch up.
            if (!(_isOpen && _isInit)) { return; }

            // With no user name, both the name and grade labels keep whatever they showed before.
            if (AppManager.Instance.UserData.UserName == null
                || AppManager.Instance.UserData.UserName == string.Empty)
            { return; }
            // Names over 10 characters keep only their first 6 plus "...". A 12-character name
            // becomes 9 characters, while a 10-character name is shown whole.
            if (AppManager.Instance.UserData.UserName.Length > 10)
            {
                _cachedView.userName.text = AppManager.Instance.UserData.UserName.Substring(0, 6) + "...";
            }
            else
            { _cachedView.userName.text = AppManager.Instance.UserData.UserName; }
            _cachedView.userGrade.text = AppManager.Instance.UserData.UserGrade;
            // The grade string doubles as the sprite name, so each grade value needs a sprite with
            // exactly that name.
            _cachedView.userGradeSprite.spriteName = AppManager.Instance.UserData.UserGrade;
        }

        /// <summary>
        /// 点击设置
        /// </summary>
        public void OnSetClickHandler()
        { InformationManager.Instance.OpenSetPanel(); }
        /// <summary>
        /// 点击个人信息
        /// </summary>
        public void OnUserInformationClickHandler()
        { InformationManager.Instance.OpenUserInformationPanel(); }
        /// <summary>
        /// 点击个人积分
        /// </summary>
        public void OnUserIntegralClickHandler()
        {
            InformationManager.Instance.OpenIntegralPanel();
        
        }
        /// <summary>
        /// 点击活动
        /// </summary>
        public void OnActivityClickHandler()
        {
          
            GUIFrontUIManager.Instance.OpenUI<ActivityManager>();
        }
        /// <summary>
        /// 点击消息
        /// </summary>
        public void OnMessageClickHandler()
        { InformationManager.Instance.OpenMessagePanel(); }
        /// <summary>
        /// 点击开户申请
        /// </summary>
        public void OnKaiHuClickHandler()
        {
            InformationManager.Instance.OpenTuiGuang();
        }
        /// <summary>
        /// 点击修改密码
        /// </summary>
        public void OnUpdatePasswordClickHandler()
        {
            InformationManager.Instance.OpenUpdatePass();
        }

    }
}

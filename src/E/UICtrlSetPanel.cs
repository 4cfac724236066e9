/*
 * Settings sub-screen inside the information manager. It opens the About and feedback screens,
 * starts a phone call through ShareManager and handles logout. Return, Android back and a left
 * swipe lead to the user-info screen.
 */
namespace E
{
    using UnityEngine;

    /// <summary>
    /// 设置界面
    /// </summary>

    [UICtrlBase]
    public partial class UICtrlSetPanel : UICtrlViewRelateBase<UIViewSetPanel>
    {
        private IUserInfo _data;

        public UICtrlSetPanel()
        {
        }

        public override void Awake()
        {
            base.Awake();
        }

        public override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }
            // Parented under the information manager so it appears inside that host.
            _uiTrans.parent = InformationManager.Instance.UITrans;
            _cachedView.uictrl = this;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }
            return true;
        }

        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close(ignoreAnim)) { return false; }

            return true;

        }

        public override void Update()
        {
            base.Update();
            if (!_uiPanel || !_isOpen)
            {
                return;
            }
        }

        /// <summary>
        /// 点击返回按钮
        /// </summary>
        public void OnReturnClickHandler()
        {
            // Return leads to the user-info screen, while the About and feedback screens return
            // here.
            InformationManager.Instance.OpenUserInfo();
        }

        /// <summary>
        /// 点击关于
        /// </summary>
        public void OnAboutClickHandler()
        {
            // Switching through InformationManager closes this screen before the About screen
            // opens.
            InformationManager.Instance.OpenAboutPanel();
        }

        /// <summary>
        /// 点击意见反馈
        /// </summary>
        public void OnProposalPanel()
        {
            InformationManager.Instance.OpenProposal();
        }

        /// <summary>
        /// 退出登录
        /// Sends the logout request first, then clears local app state.
        /// </summary>
        public void OnOutLoginClickHandler()
        {
            AppManager.Instance.InformationData.SendOutLogin();
            AppManager.Instance.Clear();
        }

        public void OnClickCallPhone()
        {
            ShareManager.Instance.CallPhone();
        }

        public override void AndroidReturnEvent()
        {
            SwipeLeftEvent();
        }
        /// <summary>
        /// Acts only while the panel is open.
        /// </summary>
        public override void SwipeLeftEvent()
        {
            if (_isOpen)
            {
                OnReturnClickHandler();
            }
        }
    }
}

using UnityEngine;
using E;

namespace E
{
    /// <summary>
    /// 设置界面
    /// </summary>

    [UICtrlBase]
    public class UICtrlSetPanel : UICtrlViewRelateBase<UIViewSetPanel>
    {
        public UICtrlSetPanel()
            : base()
        {

        }

        public override bool Init()
        {
            if (!base.Init()) { return false; }

            _cachedView.uictrl = this;

            return true;
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim)) { return false; }

            return true;
        }

        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close(ignoreAnim)) { return false; }

            return true;

        }

        /// <summary>
        /// 点击返回按钮
        /// </summary>
        public void OnReturnClickHandler()
        {
            InformationManager.Instance.OpenUserInfo();
        }

        /// <summary>
        /// 点击关于
        /// </summary>
        public void OnAboutClickHandler()
        {
            InformationManager.Instance.OpenAbout();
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
        /// </summary>
        public void OnOutLoginClickHandler()
        {
            // The 1 is passed through to the login opener.
            InformationManager.Instance.OpenLogin(1);
        }
        public void OnClickCallPhone()
        {
            // Shows the system call prompt for this fixed number.
            AndroidExternalToolHelper.CallPhonePrompt("4000000000");
        }


        public override void AndroidReturnEvent()
        {
            SwipeLeftEvent();
        }

        public override void SwipeLeftEvent()
        {
            if (_isOpen)
            {
                OnReturnClickHandler();
            }
        }
    }
}

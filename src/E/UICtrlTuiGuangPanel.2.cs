using UnityEngine;
using E;

namespace E
{
    /// <summary>
    /// 推广开户界面
    /// </summary>

    [UICtrlBase]
    public class UICtrlTuiGuangPanel : UICtrlViewRelateBase<UIViewTuiGuangPanel>
    {
        /// <summary>
        /// Referral page; sharing fetches an address from the server.
        /// </summary>
        public UICtrlTuiGuangPanel()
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

        /// <summary>
        /// 点击返回按钮
        /// </summary>
        public void OnReturnClickHandler()
        {
            // Back goes to the personal-center home.
            InformationManager.Instance.OpenUserInfo();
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

        public void OnShareClickHandler()
        {
            HttpNetworkManager.Instance.SendGetRecommendAccountsAddress();
        }
    }
}

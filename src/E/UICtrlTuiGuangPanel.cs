/*
 * Promotion sub-screen inside the information manager. On each Open it loads the image named by
 * UserData.TuiGuangImage into the view, and sharing goes through ShareManager. Return, Android
 * back and a left swipe switch back to the user-info screen.
 */
namespace E
{
    using UnityEngine;

    /// <summary>
    /// 推广开户界面
    /// </summary>

    [UICtrlBase]
    public partial class UICtrlTuiGuangPanel : UICtrlViewRelateBase<UIViewTuiGuangPanel>
    {
        public UICtrlTuiGuangPanel()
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
            // Requested on every Open, so a changed TuiGuangImage value is used the next time the
            // screen opens.
            ResourceManager.Instance.RetrieveUIMaterial(AppManager.Instance.UserData.TuiGuangImage, _cachedView.Image, LoadTextureComplete,null,false);
            return true;
        }

        public void UpdateShareInfo(string url)
        {
        }

        public void LoadTextureComplete()
        {
        }

        public void OnShareClickHandler()
        {
            ShareManager.Instance.TuiGuang();
        }

        /// <summary>
        /// 点击返回按钮
        /// </summary>
        public void OnReturnClickHandler()
        {
            InformationManager.Instance.OpenUserInfo();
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

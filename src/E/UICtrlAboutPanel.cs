/*
 * Shows the About sub-screen inside the information manager. Return, Android back and a left swipe
 * all lead back to the settings screen.
 */
namespace E
{
    using UnityEngine;

    /// <summary>
    /// 关于界面
    /// </summary>
    [UICtrlBase]
    public partial class UICtrlAboutPanel : UICtrlViewRelateBase<UIViewAboutPanel>
    {
        private IUserInfo _data;

        public UICtrlAboutPanel()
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
            // Parents the view under the information manager's transform so it is shown inside
            // that host.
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

        /// <summary>
        /// 点击返回按钮
        /// </summary>
        public void OnReturnClickHandler()
        {
            InformationManager.Instance.OpenSetPanel();
        }
        public override void AndroidReturnEvent()
        {
            // Back is routed through the left swipe, so it only acts while the panel is open.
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

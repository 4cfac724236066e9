namespace E
{
    using UnityEngine;

    [UICtrlBase]
    public class UICtrlAboutPanel : UICtrlViewRelateBase<UIViewAboutPanel>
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
            // Reparented under the manager so it shows inside the profile area.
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

        public void OnReturnClickHandler()
        {
            InformationManager.Instance.OpenSetPanel();
        }
        /// <summary>
        /// Back and left swipe both return to the settings screen, and only while open.
        /// </summary>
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

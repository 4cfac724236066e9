using UnityEngine;
using E;

namespace E
{
    /// <summary>
    /// 关于界面
    /// </summary>
    [UICtrlBase]
    public class UICtrlAboutPanel : UICtrlViewRelateBase<UIViewAboutPanel>
    {
        /// <summary>
        /// Static page; the only behaviour is going back.
        /// </summary>
        public UICtrlAboutPanel()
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
            // Back goes to settings, the page that opens About.
            InformationManager.Instance.OpenSetPanel();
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

using UnityEngine;
using E;

namespace E
{
    [UICtrlBase]
    public class UICtrlIntegralRulePanel : UICtrlViewRelateBase<UIViewIntegralRulePanel>
    {

        public UICtrlIntegralRulePanel()
            : base()
        { }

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


        public override void Update()
        {
            base.Update();
        }

     


        /// <summary>
        /// 点击返回
        /// </summary>
        public void OnReturnClickHandler() 
        {
            // Back returns to the points page.
            InformationManager.Instance.OpenIntegralPanel(); 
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

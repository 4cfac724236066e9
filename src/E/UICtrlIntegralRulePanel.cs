/*
 * Shows the point-rule screen on the front UI layer, where InformationManager.OpenIntegralRule
 * opens it. Return, Android back and a left swipe close it from that same layer. Unlike the
 * information sub-screens, it is not parented under the information manager.
 */
namespace E
{
    using UnityEngine;

    [UICtrlBase]
    public partial class UICtrlIntegralRulePanel : UICtrlViewRelateBase<UIViewIntegralRulePanel>
    {

        public UICtrlIntegralRulePanel()
        {
        }


        public override void Awake()
        {
            base.Awake();
            SetAnimInfoMsgDialog();
        }

        public override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }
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
            if (!base.Close(ignoreAnim))
            {
                return false;
            }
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
            GUIFrontUIManager.Instance.CloseUI(this, false);
        }
        public override void AndroidReturnEvent()
        {
            // Back goes through SwipeLeftEvent, so it only closes the screen while the panel is
            // open.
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

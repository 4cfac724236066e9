using UnityEngine;
using E;

namespace E
{
    /// <summary>
    ///  意见反馈
    /// </summary>
    [UICtrlBase]
    public class UICtrlProposalPanel : UICtrlViewRelateBase<UIViewProposalPanel>
    {
        public UICtrlProposalPanel()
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

            // Clears the draft on each open.
            _cachedView.submit.value = string.Empty;
            return true;
        }

        /// <summary>
        /// 点击返回按钮
        /// </summary>
        public void OnReturnClickHandler()
        {
            InformationManager.Instance.OpenSetPanel();
        }

        /// <summary>
        /// 点击提交
        /// </summary>
        public void OnSubmitClickHandler()
        {
            string advice = _cachedView.submit.value;
            // Empty or null input only shows a tip, and nothing is sent.
            if (advice == string.Empty || advice == null)
            {
                UITipsManager.Instance.ShowMsg("请输入您的宝贵意见");
                return;
            }
            else
            { AppManager.Instance.InformationData.SendProposal(advice); }

            // Cleared only after a send, so a rejected empty entry stays as it was.
            _cachedView.submit.value = string.Empty;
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

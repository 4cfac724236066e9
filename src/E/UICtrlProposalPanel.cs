/*
 * Collects feedback text inside the information manager and sends it through InformationData. Open
 * and return both clear the input. Return also resets MessageManager's IsSendMessage flag and
 * switches back to the settings screen, and the success tip's confirm button is wired to that same
 * return.
 */
namespace E
{
    using UnityEngine;

    /// <summary>
    ///  意见反馈
    /// </summary>
    [UICtrlBase]
    public partial class UICtrlProposalPanel : UICtrlViewRelateBase<UIViewProposalPanel>
    {
        private IUserInfo _data;

        public UICtrlProposalPanel()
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
            // Each visit starts with an empty field.
            _cachedView.submit.value = string.Empty;
            return true;
        }

        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close(ignoreAnim))
            {
                return false;
            }
            UITipsManager.Instance.OnSureClick = null;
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
            _cachedView.submit.value = string.Empty;
            // IsSendMessage is reset every time this screen is left through return, including
            // through the success tip's confirm button.
            MessageManager.Instance.IsSendMessage = false;
            InformationManager.Instance.OpenSetPanel();
        }

        /// <summary>
        /// 点击提交
        /// </summary>
        public void OnSubmitClickHandler()
        {
            // Empty input asks for a text. Non-empty input is sent, shows a success tip and clears the
            // field.
            if (!string.IsNullOrEmpty(_cachedView.submit.value))
            {
                AppManager.Instance.InformationData.SendProposal(_cachedView.submit.value);
                // The tip's confirm button leads back to settings; Close clears it so other screens
                // do not inherit it.
                UITipsManager.Instance.OnSureClick = OnReturnClickHandler;
                UITipsManager.Instance.ShowMsg("发送成功");
                _cachedView.submit.value = string.Empty;
            }
            else
            {
                UITipsManager.Instance.ShowMsg("请输入您的宝贵意见");
            }
        }
        /// <summary>
        /// Android back takes the same path as a left swipe, which only acts while the panel is
        /// open.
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

/*
 * Controller for a message dialog with OK and escape buttons. Open copies UITipsManager.Msg into
 * the label. OK runs the pending ClickOkCallBack once and then clears it, while escape clears the
 * callback without running it; both blank the text and close the dialog.
 */
namespace E
{
    [UICtrlBaseAttribute]
    public class UICtrlCommonMsgTips : UICtrlViewRelateBase<UIViewCommonMsgTips>
    {
        public UICtrlCommonMsgTips()
        {

        }
        public override bool Open(object value, bool ignoreAnim = false)
        {
            if (!base.Open(value, ignoreAnim)) return false;
            _cachedView.TipContent.text = UITipsManager.Instance.Msg;
            return true;
        }

        public override bool Init()
        {
            if (!base.Init()) return false;
            _cachedView.uictrl = this;
            return true;
        }

        public void OnClickESCHandler()
        {
            _cachedView.TipContent.text = string.Empty;
            // Dropping the callback here keeps it from running on a later OK.
            UITipsManager.Instance.ClickOkCallBack = null;
            GUIFrontUIManager.Instance.CloseUI(this, false);
        }
        public void OnClickOKHandler()
        {
            _cachedView.TipContent.text = string.Empty;
            // The callback runs before it is cleared and before the dialog closes, so a callback
            // that throws leaves both in place.
            if (UITipsManager.Instance.ClickOkCallBack != null)
            {
                UITipsManager.Instance.ClickOkCallBack();
            }
            UITipsManager.Instance.ClickOkCallBack = null;
            GUIFrontUIManager.Instance.CloseUI(this, false);
        }
    }
}

/*
 * View of the message tip, which holds the text label and forwards OK and ESC clicks to uictrl.
 */
using E;

public class UIViewCommonMsgTips : UIViewBase
{
    public UILabel TipContent;


    public UICtrlCommonMsgTips uictrl;


    public void OnClickESC()
    {
        uictrl.OnClickESCHandler();
    }


    public void OnClickOK()
    {
        uictrl.OnClickOKHandler();
    }
}

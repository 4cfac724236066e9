/*
 * View of the update prompt, forwarding OK and ESC clicks to uictrl.
 */
using UnityEngine;
using E;


public class UIViewUpdateAppTips : UIViewBase
{
    public UISprite Bg;
    public UILabel TipContent;
    public Transform Bottom;

    public UICtrlUpdateAppTips uictrl;


    public void OnClickESC()
    {
        uictrl.OnClickESCHandler();
    }


    public void OnClickOK()
    {
        uictrl.OnClickOKHandler();
    }
}

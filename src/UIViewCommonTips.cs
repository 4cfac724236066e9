/*
 * View of the plain tip, with its label and a click forwarded to uictrl.
 */
using UnityEngine;
using E;

public class UIViewCommonTips : UIViewBase 
{
    public UILabel TipsLabel;


    public UICtrlCommonTips uictrl;
   

    public void OnClickHandler()
    {
        uictrl.OnClickHandler();
    }
}

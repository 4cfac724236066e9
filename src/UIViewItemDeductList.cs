/*
 * List-item view for a deduction entry: column labels plus a line sprite, with item clicks
 * forwarded to uictrl.
 */
using UnityEngine;
using E;

public class UIViewItemDeductList : UIItemBase
{
    public UICtrlItemDeductList uictrl;

    public UISprite Line;
    public UILabel UserId;
    public UILabel huodong;
    public UILabel fabuzhe;
    public UILabel jifen;
    public UILabel deductTime;

    public void OnClickItemHandler() { uictrl.OnClickItemHandler(); }
}

/*
 * List-item view for an integral entry: user labels, a points label and a grade sprite, with
 * clicks forwarded to uictrl.
 */
using UnityEngine;
using E;

public class UIViewItemIntegralList : UIItemBase
{
    public UICtrlItemIntegralList uictrl;

    public UISprite Line;
    public UILabel UserName;
    public UILabel UserId;
    public UILabel UserAccount;
    public UILabel jifen;
    public UISprite UserGradeSprite;


    public void OnClickItemHandler() { uictrl.OnClickItemHandler(); }
}

/*
 * View for one row of the user list, holding its labels, grade sprite and separator line; row
 * clicks are forwarded to the controller.
 */
using UnityEngine;

public class UIViewItemOtherUserList : UIItemBase
{
    public E.UICtrlItemOtherUserList uictrl;
    public UISprite Line;
    public UILabel UserId;
    public UILabel UserAccount;
    public UILabel UserName;
    public UISprite UserGrade;

    public void OnClickItemHandler()
    {
        uictrl.OnClickItemHandler();
    }

}

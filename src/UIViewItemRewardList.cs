/*
 * List-item view for a reward entry that exposes its labels and line sprite and forwards clicks to
 * uictrl.
 */
using UnityEngine;
using E;

public class UIViewItemRewardList : UIItemBase
{
    public UICtrlItemRewardList uictrl;

    public UISprite Line;
    public UILabel UserId;
    public UILabel jifen;
    public UILabel reward;
    public UILabel rewardTime;


    public void OnClickItemHandler() { uictrl.OnClickItemHandler(); }
}

using UnityEngine;

/// <summary>
/// View for one commission row; a click forwards to uictrl.
/// </summary>
public class UIViewItemCommission : UIItemBase {

    public E.UICtrlItemCommission uictrl;

    public UISprite Line;

    public UILabel UserName;
    public UILabel UserId;
    public UILabel UserAccount;
    public UILabel Money;
    public UISprite UserGrade;
	
	public UIViewItemCommission()
	{
	}

    public void OnClickItem()
    { 
        uictrl.OnClickItemHandler();
    }
}

using E;

/// <summary>
/// Row bindings. Line is the divider that is hidden on the final row.
/// View for one commission row; a click forwards to uictrl.
/// </summary>
public partial class UIViewItemCommission : UIItemBase
{
    public UICtrlItemCommission uictrl;
    public UILabel UserId;
    public UILabel UserName;
    public UILabel UserAccount;
    public UILabel Money;
    public UISprite UserGrade;
    public UISprite Line;

    public UIViewItemCommission()
    {
    }

    public void OnClickItem()
    {
        uictrl.OnClickItemHandler();
    }
}

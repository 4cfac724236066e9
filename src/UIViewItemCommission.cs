using E;

/// <summary>
/// Row bindings. Line is the divider that is hidden on the final row.
/// </summary>
public class UIViewItemCommission : UIItemBase
{
    public UICtrlItemCommission uictrl;
    public UILabel UserId;
    public UILabel UserName;
    public UILabel UserAccount;
    public UILabel Money;
    public UISprite UserGrade;
    public UISprite Line;

    public void OnClickItem()
    {
        uictrl.OnClickItemHandler();
    }
}

/// <summary>
/// View of one pop list row, whose label is filled by UICtrlItemPopList.UpdateItem.
/// </summary>
public class UIViewItemPopList : UIItemBase
{
    public UILabel content;
}

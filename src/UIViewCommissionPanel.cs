using E;

/// <summary>
/// Bindings for the commission list. label1 and label3 hold the amount and count; label2 and label4
/// follow their widths.
/// </summary>
public class UIViewCommissionPanel : UIViewBase
{
    public UICtrlCommissionPanel uictrl;
    public UIScrollView ScrollView;
    public UILabel DateTips;
    public UITable ItemRoot;
    public UILabel label1;
    public UILabel label2;
    public UILabel label3;
    public UILabel label4;

    public void OnClickSearch()
    {
        uictrl.OnSearchClickHandler();
    }
}

using E;
using UnityEngine;

/// <summary>
/// Bindings for the commission list. label1 and label3 hold the amount and count; label2 and label4
/// follow their widths.
/// View for the commission list page. Button handlers forward to uictrl, which must be set before a
/// click arrives.
/// </summary>
public partial class UIViewCommissionPanel : UIViewBase
{
    public UICtrlCommissionPanel uictrl;
    //滚动的ScrollView
    public UIScrollView ScrollView;
    public UILabel DateTips;
    public Transform ItemRoot;
    //标签
    public UILabel label1;
    public UILabel label2;
    public UILabel label3;
    public UILabel label4;

    public UIViewCommissionPanel()
    {

    }

    public void OnClickSearch()
    {
        uictrl.OnSearchClickHandler();
    }

    #region 事件处理
    public void OnsearchClick()
    {
        uictrl.OnSearchClickHandler();
    }

    #endregion
}

using UnityEngine;

/// <summary>
/// View for the commission list page. Button handlers forward to uictrl, which must be set before a
/// click arrives.
/// </summary>
public class UIViewCommissionPanel : UIViewBase {

    public E.UICtrlCommissionPanel uictrl;
    
    //滚动的ScrollView
    public UIScrollView ScrollView;
    public Transform ItemRoot;

	//标签
    public UILabel label1;
    public UILabel label2;
    public UILabel label3;
    public UILabel label4;
    public UILabel DateTips;
	
	public UIViewCommissionPanel()
	{
	
	}


	
	#region 事件处理
    public void OnsearchClick()
    {
        uictrl.OnSearchClickHandler();
    }

	#endregion
}

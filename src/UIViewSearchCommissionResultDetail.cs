/*
 * Holds the result list's scroll view, row parent and total labels; at run time the controller
 * places label2 and label4 after label1 and label3.
 */
using UnityEngine;

public class UIViewSearchCommissionResultDetail : UIViewBase {
    //对控件的操作
    public E.UICtrlSearchCommissionResultDetail uictrl;
    //滚动的ScrollView
    public UIScrollView ScrollView;
    public Transform ItemRoot;

	//标签
    public UILabel label1;  //费用
    public UILabel label2;  //费用后的文字
    public UILabel label3;  //条数
    public UILabel label4;  //条数后的文字
	
	public UIViewSearchCommissionResultDetail()
	{

	}

    #region 绑定事件

    public void OnReturnClick() {
        uictrl.OnReturnClickHandler();
    }

	#endregion

}

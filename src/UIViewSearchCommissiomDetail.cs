/*
 * Holds the search form's input fields and labels and forwards each bound button event to the
 * matching handler on its UICtrlSearchCommissionDetail, which sets uictrl in its Init.
 */
using UnityEngine;

public class UIViewSearchCommissiomDetail : UIViewBase {
    //对控件的控制方法
    public E.UICtrlSearchCommissionDetail uictrl;

    //查询人输入框
    public UIInput userAccount;

    //查询人昵称输入账
    public UIInput userName;

    //查询手机号码输入框
    public UIInput userPhone;

    //开始时间
    public UILabel startTimeLabel;

    //结束时间
    public UILabel endTimeLabel;

    //查询用户等级的标签
	public UILabel userGrade;

    //查询类型标签
	public UILabel showType;

	public UIViewSearchCommissiomDetail()
	{

	}

    #region 绑定方法

    //返回
    public void OnReturnClick() {
        // Every handler here needs uictrl to be set, so a click before the controller's Init has
        // no controller to call.
        uictrl.OnReturnClickHandler();
    }

    //开始日期
    public void OnStartCalenderClick()
    {
        uictrl.OnStartCalenderClickHandler();
    }

    //结束日期
    public void OnEndCalendlerClick()
    {
        uictrl.OnEndCalenderClickHandler();
    }

    //用户等级列表
    public void OnClickUserGrade()
    {
        uictrl.OnClickUserGradeHandler();
    }

    //显示类型列表
    public void OnClickType()
    {
        uictrl.OnClickShowTypeHandler();
    }

    //清除内容
    public void OnClearClick()
    {
        uictrl.OnClearClickHandler();
    }

    //查询内容
    public void OnSearchClick()
    {
        uictrl.OnSearchClickHandler();
    }
	#endregion
}

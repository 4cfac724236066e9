/*
 * Holds the labels and grade sprite for one commission record; the controller fills them on open,
 * and the return button calls back through uictrl.
 */
using UnityEngine;

public class UIViewUserCommissionDetailsPanel : UIViewBase {
    //对控件的控制方法
	public E.UICtrlUserCommissionDetailsPanel uictrl;

    //用户名
    public UILabel userName;
    //用户等级
    public UILabel userGrade;
    //用户等级的背景图
    public UISprite userGradeSprite;
    //用户账号
    public UILabel userAccount;
    //手机号码
    public UILabel userphone;
    //时间
    public UILabel time;
    //充值人
    public UILabel chargePeople;
    //充值金额
    public UILabel chargeMoney;
	
	public UIViewUserCommissionDetailsPanel()
	{

	}

    //返回
    public void OnReturnClick() {
        uictrl.OnReturnClickHandler();
    }
}

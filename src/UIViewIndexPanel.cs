/*
 * Main index view. Its inspector-assigned fields hold the widgets of two charts, account and
 * money, plus the notice, badge and week/month controls, and each click method forwards to the
 * matching method of uictrl.
 */
using UnityEngine;
using E;

/// <summary>
///  主界面
/// </summary>
public class UIViewIndexPanel : UIViewBase
{
    /// <summary>
    /// Every click method uses this reference, so it must be assigned before the view gets input.
    /// </summary>
    public UICtrlIndexPanel uictrl;

    /// <summary>
    /// Widgets for the account chart; the money-prefixed fields below hold the matching widgets for
    /// the money chart.
    /// </summary>
    public Transform[] pionts;
    public UISprite[] lines;
    public UILabel[] times;
    public UILabel[] averageVale;
    public UILabel[] showValue;

    public Transform[] moneypionts;
    public UISprite[] moneylines;
    public UILabel[] moneytimes;
    public UILabel[] moneyaverageVale;
    public UILabel[] moneyshowValue;


    public UITexture texture;
    public UILabel notice;

    /// <summary>
    /// Badge for the My Activity count; see UITipNum for how it shows and hides.
    /// </summary>
    public UITipNum activityTips;       //我的活动红点

    public AccountShadowManager accountShadow;
    public MoneyShadowManager moneyShadow;

    public UILabel[] dateLabels;
    public UISprite[] dateSprites;

    /// <summary>
    /// Objects for the 7-day and 30-day range selectors, whose clicks arrive through OnClickWeek
    /// and OnClickMonth.
    /// </summary>
    public GameObject week;
    public GameObject month;
    public Transform countItemRoot;
    public Transform moneyItemRoot;

    public UILabel tipTitle1;
    public UILabel tipTitle2;
    /// <summary>
    /// 我的活动界面
    /// </summary>
    public void OnClickMyActivity()
    {
        uictrl.OnClickMyActivity();
    }
    /// <summary>
    /// 我的积分
    /// </summary>
    public void OnClickIntegral()
    {
        uictrl.OnClickIntegral();
    }
    /// <summary>
    /// 新建账户界面
    /// </summary>
    public void OnClickCreateAccount()
    {
        uictrl.OnClickCreateAccount();
    }
    /// <summary>
    /// 下载界面
    /// </summary>
    public void OnClickEFenvitor()
    {
        uictrl.OnClickEFenvitor();
    }
    /// <summary>
    /// 消息界面
    /// </summary>
    public void OnclickMessageInfo()
    {
        // The view method is spelled OnclickMessageInfo but calls the controller's
        // OnClickMessageInfo; the view name is the one bound to the button.
        uictrl.OnClickMessageInfo();
    }
    /// <summary>
    /// 账户资金柱状图
    /// </summary>
    public void OnClickWeek()
    {
        // Week and month both forward to the controller, which picks the range.
        uictrl.OnClickWeek();
    }
    /// <summary>
    /// 账户资金柱状图
    /// </summary>
    public void OnClickMonth()
    {
        uictrl.OnClickMonth();
    }
}

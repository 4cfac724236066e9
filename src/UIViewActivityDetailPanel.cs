using E;

/// <summary>
/// Inspector bindings for the detail screen. The join button's enabled state comes from IsJoin.
/// </summary>
public class UIViewActivityDetailPanel : UIViewBase
{
    public UICtrlActivityDetailPanel uictrl;

    public UILabel activityname;//活动面板名称

    public UILabel activityType;//活动类型

    public UILabel needIntegral;//活动所需积分

    public UILabel activityPeopel;//活动人数

    public UILabel haveJoinPeopel;//已参与人数

    public UILabel userGrade;//参与者等级限制

    public UILabel startTime;//赛制开始时间

    public UILabel endTime;//赛制结束时间

    public UILabel publishTime;//冠名时间

    public UILabel myIntegral;//我的积分

    public UILabel activityRule;//活动规则

    public UIButton isJoinButton;//点击参赛按钮

    public UILabel isJoinlabel; //参赛button文字


    public void OnClickReturn()
    {
        uictrl.OnClickReturnHandler();
    }

    public void OnClickJoin()
    {
        uictrl.OnClickJoinHandler();
    }
}

/*
 * Holds the integral panel's widget references: a list root inside a scroll view, a total label
 * for each category, and a label-and-line pair for each category tab. Every button click is
 * forwarded to uictrl, which must be assigned before any button is pressed.
 */
using UnityEngine;
using E;

public class UIViewIntegralPanel : UIViewBase
{
    public UICtrlIntegralPanel uictrl;

    public Transform ItemRoot;
    public UIScrollView ScrollView;
    public UILabel AllIntegral;
    public UILabel TuijianIntegral;
    public UILabel DeductIntegral;
    public UILabel RewardIntegral;
    public UILabel TuijianLabel;
    public Transform TuijianLine;
    public UILabel DeductLabel;
    public Transform DeductLine;
    public UILabel RewardLabel;
    public Transform RewardLine;
   
    public UILabel DateTips;

    /// <summary>
    /// 点击推荐奖励
    /// </summary>
    public void OnIntegralClickHandler() { uictrl.OnIntegralClickHandler(); }
    /// <summary>
    /// 扣分明细
    /// </summary>
    public void OnDeductClickHandler() { uictrl.OnDeductClickHandler(); }
    /// <summary>
    /// 奖励明细
    /// </summary>
    public void OnRewardClickHandler() { uictrl.OnRewardClickHandler(); }
    /// <summary>
    /// 点击返回
    /// </summary>
    public void OnReturnClickHandler() { uictrl.OnReturnClickHandler(); }
    /// <summary>
    /// 点击积分规则
    /// </summary>
    public void OnIntegralRuleClickHandler() { uictrl.OnIntegralRuleClickHandler(); }

}

/*
 * Labels and a grade sprite that UICtrlUserIntegralDetailsPanel fills from an IntegralInfo record;
 * the return button forwards through uictrl to close the panel.
 */
using UnityEngine;
using E;

public class UIViewUserIntegralDetailsPanel : UIViewBase
{
    public UICtrlUserIntegralDetailsPanel uictrl;

    public UILabel UserAccount;
    public UILabel UserName;
    public UILabel UserPhone;
    public UILabel UserGrade;
    public UILabel timeInfo;
    public UILabel Reviewed;
    public UILabel Signed;
    public UILabel AccJifen;
    public UISprite gradeSprite;

    /// <summary>
    /// 点击返回
    /// </summary>
    public void OnReturnClickHandler() { uictrl.OnReturnClickHandler(); }
}

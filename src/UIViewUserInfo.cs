using UnityEngine;
using E;

/// <summary>
/// View for the personal-center home card; buttons forward to the controller set in its Init.
/// </summary>
public class UIViewUserInfo : UIViewBase
{
    public UICtrlUserInfo uictrl;

    public UILabel userName;
    public UISprite userGradeSprite;
    /// <summary>
    /// Holds the grade text, which is also used as the sprite name for the grade icon.
    /// </summary>
    public UILabel userGrade;

    /// <summary>
    /// 点击设置
    /// </summary>
    public void OnSetClickHandler() { uictrl.OnSetClickHandler(); }
    /// <summary>
    /// 点击个人信息
    /// </summary>
    public void OnUserInformationClickHandler() { uictrl.OnUserInformationClickHandler(); }
    /// <summary>
    /// 点击个人积分
    /// </summary>
    public void OnUserIntegralClickHandler() { uictrl.OnUserIntegralClickHandler(); }
    /// <summary>
    /// 点击活动
    /// </summary>
    public void OnActivityClickHandler() { uictrl.OnActivityClickHandler(); }
    /// <summary>
    /// 点击消息
    /// </summary>
    public void OnMessageClickHandler() { uictrl.OnMessageClickHandler(); }
    /// <summary>
    /// 点击开户申请
    /// </summary>
    public void OnKaiHuClickHandler() { uictrl.OnKaiHuClickHandler(); }
    /// <summary>
    /// 点击修改密码
    /// </summary>
    public void OnUpdatePasswordClickHandler() { uictrl.OnUpdatePasswordClickHandler(); }
}

/*
 * Settings view that holds no widgets. It forwards each button (return, about, proposal, log out
 * and call phone) straight to the UICtrlSetPanel referenced by uictrl.
 */
using UnityEngine;

/// <summary>
/// 设置界面
/// </summary>
public class UIViewSetPanel : UIViewBase
{
    public E.UICtrlSetPanel uictrl;
    /// <summary>
    /// 点击返回按钮
    /// </summary>
    public void OnReturnClickHandler()
    {
        uictrl.OnReturnClickHandler();
    }

    public void OnAboutClickHandler()
    {
        uictrl.OnAboutClickHandler();
    }

    public void OnProposalPanel()
    { uictrl.OnProposalPanel(); }

    public void OnOutLoginClickHandler()
    {uictrl.OnOutLoginClickHandler();}
    /// <summary>
    /// 点击拨打电话
    /// </summary>
    public void OnClickCallPhone()
    { uictrl.OnClickCallPhone(); }
}

/*
 * View that holds one UITexture image and forwards return and share clicks to uictrl.
 */
using UnityEngine;

/// <summary>
/// 推广开户界面
/// </summary>
public class UIViewTuiGuangPanel : UIViewBase
{
    public E.UICtrlTuiGuangPanel uictrl;
    public UITexture Image;
    /// <summary>
    /// 点击返回
    /// </summary>
    public void OnReturnClickHandler() { uictrl.OnReturnClickHandler(); }
    public void OnShareClickHandler() { uictrl.OnShareClickHandler(); }
}

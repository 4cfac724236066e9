using UnityEngine;
/// <summary>
/// 关于界面
/// </summary>
public class UIViewAboutPanel :UIViewBase
{
    /// <summary>
    /// Set by UICtrlAboutPanel.Init.
    /// </summary>
    public E.UICtrlAboutPanel uictrl;

    /// <summary>
    /// 点击返回按钮
    /// </summary>
    public void OnReturnClickHandler() { uictrl.OnReturnClickHandler(); }
}

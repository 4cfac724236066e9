using UnityEngine;
/// <summary>
/// 意见反馈
/// </summary>
public class UIViewProposalPanel : UIViewBase
{
    public E.UICtrlProposalPanel uictrl;
    /// <summary>
    /// Feedback text; the controller clears it on open and after a successful send.
    /// </summary>
    public UIInput submit;
    public UIViewProposalPanel()
    { }

    /// <summary>
    /// 点击返回按钮
    /// </summary>
    public void OnReturnClickHandler() { uictrl.OnReturnClickHandler(); }
    /// <summary>
    /// 点击提交
    /// </summary>
    public void OnSubmitClickHandler() { uictrl.OnSubmitClickHandler(); }

}

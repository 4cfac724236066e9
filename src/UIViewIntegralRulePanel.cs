/*
 * Rule-panel view whose single button forwards the return click to uictrl.
 */
using UnityEngine;
using E;

public class UIViewIntegralRulePanel : UIViewBase
{
    public UICtrlIntegralRulePanel uictrl;

    public void OnReturnClickHandler() { uictrl.OnReturnClickHandler(); }
}

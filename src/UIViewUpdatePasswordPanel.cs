/*
 * Widget holder for the change-password panel. UICtrlUpdatePasswordPanel writes the account label
 * and reads or clears the three inputs. Every button forwards to it through uictrl, which that
 * controller's Init assigns.
 */
using UnityEngine;
using E;
public class UIViewUpdatePasswordPanel : UIViewBase
{
    public UICtrlUpdatePasswordPanel uictrl;

    public UILabel UserAccount;
    public UIInput OldPassword;
    public UIInput NewPass1;
    public UIInput NewPass2;

    /// <summary>
    /// 点击返回事件
    /// </summary>
    public void OnReturnClickHandler() { uictrl.OnReturnClickHandler(); }
    /// <summary>
    /// There is one clear button per input, and each empties only its own field.
    /// </summary>
    public void OnDeleteOldClickHandler() { uictrl.OnDeleteOldClickHandler(); }
    public void OnDeleteNew1ClickHandler() { uictrl.OnDeleteNew1ClickHandler(); }
    public void OnDeleteNew2ClickHandler() { uictrl.OnDeleteNew2ClickHandler(); }
    public void OnSubmitClickHandler() { uictrl.OnSubmitClickHandler(); }

    public void OnResettingClickHandler() { uictrl.OnResettingClickHandler(); }



}

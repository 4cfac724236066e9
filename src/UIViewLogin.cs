/*
 * Login view holding the team account, user and password inputs; its login button calls the
 * controller's OnLoginHandler.
 */
using UnityEngine;
using E;
/// <summary>
/// 登录界面（OK）
/// </summary>
public class UIViewLogin : UIViewBase
{
    public UICtrlLogin uictrl;
    public UIInput teamAccount;
    public UIInput userInput;
    public UIInput passwordInput;
 
    public void OnLogin()
    {
         uictrl.OnLoginHandler();
    }


}

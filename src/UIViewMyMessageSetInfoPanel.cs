/*
 * Message form view with title and content inputs, user and type labels and a send button. Its
 * three clicks call the matching uictrl handlers.
 */
using UnityEngine;
using E;

public class UIViewMyMessageSetInfoPanel : UIViewBase 
{
	public UICtrlMyMessageSetInfoPanel uictrl;
	public	UIInput title;
	public	UILabel user;
	public	UILabel type;
	public	UIInput content;
	public	UIButton send;
	
	public void OnClickReturn()
	{
		uictrl.OnClickReturnHandler();
	}
	
	public void OnClickUserType()
	{
		uictrl.OnClickUserTypeHandler();
	}
	
	public void OnClickSendMessageInfo()
	{
		uictrl.OnClickSendMessageInfoHandler();
	}
	
	
}

/*
 * List item view whose click goes straight to uictrl's OnClickItemHandler.
 */
using UnityEngine;
using E;

public class UIViewMyMessageList : UIItemBase 
{
	
	public  UICtrlMyMessageList uictrl;
	public	UILabel	MessageId;
	public	UISprite Line;
	public	UILabel	MessageTitle;
	
	public void OnClickItemHandler()
	{
		uictrl.OnClickItemHandler();
	}
}

/*
 * Row view for one contact that passes check clicks and reset calls through to its controller.
 */
using UnityEngine;

public class UIViewItemContact : UIItemBase 
{
	public E.UICtrlItemContact uictrl ;

	public UILabel namelabel ;
	public UIButton check ;
	public UISprite bg ;
	public UISprite Line ;

	public void OnClickCheck()
	{
		uictrl.OnClickItemHandler () ;
	} 

	public void RecoverIsCheck()
	{
		uictrl.RecoverIsCheck () ;
	}
}

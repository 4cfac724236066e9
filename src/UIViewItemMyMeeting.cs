/*
 * Row view for one meeting that forwards item clicks to its controller.
 */
using UnityEngine;

public class UIViewItemMyMeeting : UIItemBase 
{
	public E.UICtrlItemMyMeeting uictrl ;

	public UILabel title ;
	public UILabel time ;
	public UILabel content ;
	public void OnClickItem()
	{
		uictrl.OnClickItemHandler () ;
	}
}

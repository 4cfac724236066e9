/*
 * View for one tag item; clicks on the tag and on its delete sprite go to the UICtrlItemTag
 * controller.
 */
using UnityEngine;

public class UIViewItemTag : UIItemBase
{
	public E.UICtrlItemTag uictrl;
	public UILabel tagText;
	public UISprite tagBg;
	public UISprite delete;

	public void OnClickTagItem()
	{
		uictrl.OnClickTagItemHandler ();
	}

	public void OnClickDelete()
	{
		uictrl.OnClickDeleteHandler ();
	}
}

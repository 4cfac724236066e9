/*
 * Holds the add-tags panel's scene references and forwards its return, save, add-tag and
 * delete-tags button events to the controller in uictrl.
 */
using UnityEngine;

public class UIViewAddTipsPanel : UIViewBase
{
	public E.UICtrlAddTipsPanel uictrl;
	public Transform ItemRoot;
	public UISprite topBg;
	public UILabel deleteLabel;
	public UIButton addTagButton;

	public void OnClickReturn()
	{
		uictrl.OnClickReturnHandler ();
	}
	
	public void OnClickSave()
	{
		uictrl.OnClickSaveHandler ();
	}

	public void OnClickAddTag()
	{
		uictrl.OnClickAddTagHandler ();
	}

	public void OnClickDeleteTags()
	{
		uictrl.OnClickDeleteTagsHandler ();
	}
}

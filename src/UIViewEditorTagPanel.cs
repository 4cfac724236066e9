/*
 * Scene references for the tag editor panel; its return and save buttons forward to the controller
 * in uictrl.
 */
using UnityEngine;

public class UIViewEditorTagPanel : UIViewBase
{
	public E.UICtrlEditorTagPanel uictrl;
	public UIInput tagInput;
	public UIButton saveButton;

	public void OnClickReturn()
	{
		uictrl.OnClickReturnHandler ();
	}
	
	public void OnClickSave()
	{
		uictrl.OnClickSaveHandler ();
	}
}

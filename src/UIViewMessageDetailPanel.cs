using UnityEngine;
using E;


/// <summary>
/// View for a single message; its click forwards to the controller set in uictrl.
/// </summary>
public class UIViewMessageDetailPanel : UIViewBase
{
	public UICtrlMessageDetailPanel uictrl;
	public	UILabel	title;
	public	UILabel	time;
	public	UILabel	content;
	public UILabel editor;
	
	public void OnClickReturn()
	{
		uictrl.OnClickReturnHandler();
	}
}

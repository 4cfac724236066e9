/*
 * Chat setup view that holds its list widgets and labels and forwards the return and confirm
 * clicks to its controller.
 */
using UnityEngine;

public class UIViewSetChatPanel : UIViewBase 
{
	public E.UICtrlSetChatPanel uictrl ;
	public UIScrollView ScrollView ;
	public Transform ItemRoot ;
	public UIButton ensure ;
	public UILabel checkedNum ;
	public UILabel addMeetingPeople ;

	public void OnClickReturn()
	{
		uictrl.OnClickReturnHandler () ;
	}

	public void OnClickEnsure()
	{
		uictrl.OnClickEnsureHandler () ;
	}

}

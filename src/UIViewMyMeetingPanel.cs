/*
 * Meeting list view that holds its scroll widgets and forwards the add-meeting click to its
 * controller.
 */
using UnityEngine;

public class UIViewMyMeetingPanel : UIViewBase
{
	public E.UICtrlMyMeetingPanel uictrl ;
	public UIButton addMeeting ;
	public UIScrollView ScrollView ;
	public Transform ItemRoot ;

	public void OnClickAddMeeting()
	{
		uictrl.OnClickAddMeetingHandler () ;
	}
}

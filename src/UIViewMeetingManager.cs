/*
 * Gives the meeting manager's view a link to its controller.
 */
using UnityEngine;

public class UIViewMeetingManager : UIViewBase {

	public E.MeetingManager uictrl;
}

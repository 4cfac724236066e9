/*
 * View that forwards its click to the calendar controller set in uictrl.
 */
using E;
using UnityEngine;

public class UIViewCalendarPanel : UIViewBase 
{
    public UICtrlCalendarPanel uictrl;

    public void OnClickHandler()
    {
        uictrl.OnClickHandler();
    }

}

/*
 * Inspector binding that lets the activity manager's view reach its controller.
 */
using E;

public class UIViewActivityManager : UIViewBase
{
    public ActivityManager uictrl;
}

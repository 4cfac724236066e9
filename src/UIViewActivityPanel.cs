/*
 * Binds the activity list's scroll view, row root and count label, and forwards the return button
 * to uictrl.
 */
using UnityEngine;
using E;

public class UIViewActivityPanel : UIViewBase
{
    public UICtrlActivityPanel uictrl;
    public UIScrollView ScrollView;
    public Transform itemRoot;
    public UILabel activityCount;

    public void OnClickReturn()
    {
        uictrl.OnClickReturnHandler();
    }
}

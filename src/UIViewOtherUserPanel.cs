/*
 * View references for the user-list panel (scroll view, item root, three count labels and a date
 * tip), with the search button forwarded to uictrl.
 */
using UnityEngine;

public class UIViewOtherUserPanel : UIViewBase 
{
    public E.UICtrlOtherUserPanel uictrl;
    public UIScrollView ScrollView;
    public UnityEngine.Transform ItemRoot;
    public UILabel MyUserNum;
    public UILabel oneGradeNum;
    public UILabel twoGradeNum;

    public UILabel DateTips;

    public void OnSearchClickHandler()
    {
        uictrl.OnSearchClickHandler();
    }
}

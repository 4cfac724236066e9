/*
 * Scene references for the search-result panel; UICtrlSearchDetailsResultPanel fills the count
 * labels and item root, and the return button forwards to it.
 */
using UnityEngine;

public class UIViewSearchDetailsResultPanel : UIViewBase
{
    public E.UICtrlSearchDetailsResultPanel uictrl;
    public UIScrollView ScrollView;
    public UnityEngine.Transform ItemRoot;
    public UILabel MyUserNum;
    public UILabel oneGradeNum;
    public UILabel twoGradeNum;


    public void OnReturnClickHandler()
    {
        uictrl.OnReturnClickHandler();
    }
}

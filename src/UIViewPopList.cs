/*
 * View of the pop list: UICtrlPopList sets uictrl in Init, lays rows under ItemRoot, resets
 * ScrollView and reads the chosen row from itemCenter.
 */
using UnityEngine;
using E;

public class UIViewPopList : UIViewBase 
{
    public UICtrlPopList uictrl;
    public Transform ItemRoot;
    public UISprite popListBg;
    public UIScrollView ScrollView;
    public UICenterOnChild itemCenter;



    public void OnClickEnsure()
    {
        uictrl.OnClickEnsureHandler();
    }

    public void OnClickBg()
    {
        uictrl.OnClickBgHandler();
    }
}

/*
 * Binds one activity row's labels and sprites. A click forwards to uictrl, which
 * UICtrlItemActivity sets in Init.
 */
using E;

public class UIViewItemActivity : UIItemBase
{
    public UICtrlItemActivity uictrl;
    public UILabel id;
    public UILabel activityName;
    public UILabel NeedIntegral;
    public UILabel peopleCount;
    public UILabel activityTime;
    public UISprite Bg;
    public UILabel activityIsOver;
    public void OnClickItem()
    {
        uictrl.OnClickItemHandler();
    }
}

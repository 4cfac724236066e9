/*
 * Main tab bar view. Each tab's button and sprite are assigned in the inspector, and each click
 * method forwards to the matching handler on uictrl. Swipes from the gesture recognizer go to
 * InputManager instead of the controller.
 */
using UnityEngine;
using E;

/// <summary>
/// 主窗口标签
/// </summary>
public class UIViewMainTag : UIViewBase
{

    /// <summary>
    /// Each button has a matching sprite below, in the same tab order.
    /// </summary>
    public UIButton ManageButton;
    public UIButton CommisionButton;
    public UIButton UserButton;
    public UIButton MeetingButton;
    public UIButton InformationButton;

    public UISprite ManageSprite;
    public UISprite CommsionSprite;
    public UISprite UserSprite;
    public UISprite MeetingSprite;
    public UISprite InformationSprite;
    public UICtrlMainTag uictrl;

    /// <summary>
    /// 首页点击事件
    /// </summary>
    public void OnManageClickHandler()
    {
        // Every click method goes through uictrl, which must be assigned first.
        uictrl.OnManageClickHandler();
    }

    public void OnCommisionClickHandler()
    {
        uictrl.OnCommisionClickHandler();
    }

    /// <summary>
    /// 打开玩家资料界面
    /// </summary>
    public void OnUserClickHandler()
    {
        uictrl.OnUserClickHandler();
    }
    /// <summary>
    /// 打开会议记录界面
    /// </summary>
    public void OnMeetingClickHandler()
    {
        uictrl.OnMeetingClickHandler();
    }
    /// <summary>
    /// 打开消息界面
    /// </summary>
    public void OnInformationClickHandler()
    {
        uictrl.OnInformationClickHandler();
    }
    /// <summary>
    /// 滑动事件（手势识别器发来）
    /// </summary>
    public void OnSwipe(SwipeGesture gesture)
    {
        // Only right and left swipes are forwarded, each to its own InputManager event; other
        // directions are ignored.
        if (gesture.Direction == FingerGestures.SwipeDirection.Right)
            InputManager.Instance.SwipeRightEvent();
        else if (gesture.Direction == FingerGestures.SwipeDirection.Left)
            InputManager.Instance.SwipeLeftEvent();
    }

}

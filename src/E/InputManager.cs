/*
 * Routes input events. The Android back key and left/right swipes go first to GUIFrontUIManager,
 * and are broadcast through Messenger only if it does not consume them. Pinch, long-press and tap
 * gestures are rebroadcast directly. This is not a MonoBehaviour, so some caller must drive Update
 * once per frame for GetKeyDown to see each press.
 */
using UnityEngine;

namespace E
{
public class InputManager
{
    private static InputManager _instance;

    private InputManager()
    {
    }

    public static InputManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new InputManager();
            }
            return _instance;
        }
    }

    public void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(GUIFrontUIManager.Instance.AndroidReturnEvent())
            {
                return;
            }

            if(CheckIsTriggerSwipe())
            {
                Messenger.Broadcast("AndroidReturnEvent");
            }
            return;
        }
        
    }

    public void SwipeRightEvent()
    {
        if(GUIFrontUIManager.Instance.SwipeRightEvent())
        {
            return;
        }
        if(CheckIsTriggerSwipe())
        {
            Messenger.Broadcast("SwipeRightEvent");
        }
    }

    public void SwipeLeftEvent()
    {
        if(GUIFrontUIManager.Instance.SwipeLeftEvent())
        {
            return;
        }
        if(CheckIsTriggerSwipe())
        {
            Messenger.Broadcast("SwipeLeftEvent");
        }
    }

    /// <summary>
    /// 是否触发左右滑动(各种操作 只要触发了界面就不触发滑动事件)
    /// </summary>
    private bool CheckIsTriggerSwipe()
    {
        // Returns true unconditionally, so every back or swipe event the front UI does not consume
        // is broadcast.
        return true;
    }  

    public void PinchEvent(PinchGesture gesture)
    {
        Messenger<PinchGesture>.Broadcast("PinchEvent", gesture);
    }

    public void LongPressEvent(LongPressGesture gesture)
    {
        Messenger<LongPressGesture>.Broadcast("LongPressEvent", gesture);
    }

    public void TapPressEvent(TapGesture gesture)
    {
        Messenger<TapGesture>.Broadcast("TapPressEvent", gesture);
    }
}
}

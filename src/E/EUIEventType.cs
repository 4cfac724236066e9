/*
 * UI event kinds with explicit values 0 to 18. IUIMessage.HandleMessage takes one of them as its
 * first argument. Click is 0, so an unset value reads as Click.
 */
namespace E
{
    /// <summary>
    /// UI枚举
    /// </summary>

    public enum EUIEventType
    {
        Click = 0,
        ChangeTag = 1,
        CheckBoxSelect = 2,
        PopListChanged = 3,
        NextPage = 4,
        LastPage = 5,
        SelectItem = 6,
        TweenComplete = 7,
        Return = 8,
        Drag = 9,
        Hover = 10,
        AddItem = 11,
        ReduceItem = 12,
        TipShow = 13,
        TipHide = 14,
        Submit = 15,
        LostFocus = 16,
        BuyBlueVip = 17,
        RotateTank = 18,
    }
}

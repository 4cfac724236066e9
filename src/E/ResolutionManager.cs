/*
 * Caches the screen size and the ratio between screen pixels and UI pixels, and converts screen
 * positions to UI coordinates centred on the screen. The static accessors read _instance directly,
 * so Instance must have been accessed and Init called before they are used. The values are
 * computed only when Init runs.
 */
using UnityEngine;

namespace E
{
[System.Serializable]
public class ResolutionManager
{
    private static ResolutionManager _instance;

    [SerializeField]
    private int _curHeight;
    [SerializeField]
    private int _curHalfHeight;
    [SerializeField]
    private int _curViewHeight;
    [SerializeField]
    private int _curWidth;
    [SerializeField]
    private int _curHalfWidth;

    private int _uiScreenWidth;

    private int _uiScreenHeight;

    private int _halfUIScreenWidth;

    private int _halfUIScreenHeight;

    private Vector2 _screenToUIFactor;

    public ResolutionManager()
    {

    }

    public static ResolutionManager Instance
    {
        get
        {
            return _instance ?? (_instance = new ResolutionManager());
        }
    }

    public static int Width
    {
        get
        {
            return _instance._curWidth;
        }
    }

    public static int Height
    {
        get
        {
            return _instance._curHeight;
        }
    }

    public static int HalfWidth
    {
        get
        {
            return _instance._curHalfWidth;
        }
    }

    public static int HalfHeight
    {
        get
        {
            return _instance._curHalfHeight;
        }
    }

    public static int ViewHeight
    {
        get
        {
            return _instance._curViewHeight;
        }
    }

    public static int UIScreenHeight
    {
        get
        {
            return _instance._uiScreenHeight;
        }
    }

    public static int UIScreenWidth
    {
        get
        {
            return _instance._uiScreenWidth;
        }
    }

    public static int HalfUIScreenHeight
    {
        get
        {
            return _instance._halfUIScreenHeight;
        }
    }

    public static int HalfUIScreenWidth
    {
        get
        {
            return _instance._halfUIScreenWidth;
        }
    }

    public static Vector2 ScreenToUIFactor
    {
        get
        {
            return _instance._screenToUIFactor;
        }
    }

    public bool Init()
    {
        Recalc();
        return true;
    }

    /// <summary>
    /// ViewHeight is four sevenths of the height in integer maths: a height of 1920 gives 7680/7 =
    /// 1097. The factor is UI pixels per screen pixel on each axis; for example, a UI width of 720
    /// on a 1080-pixel screen gives 0.667.
    /// </summary>
    private void Recalc()
    {
        _curHeight = Screen.height;
        _curHalfHeight = _curHeight/2;
        _curViewHeight = _curHeight*4/7;
        _curWidth = Screen.width;
        _curHalfWidth = _curWidth/2;
        _uiScreenWidth = GUITools.GetUIPixelWidthRelativeToScreen();
        _uiScreenHeight = GUITools.GetUIPixelHeightRelativeToScreen();
        _halfUIScreenWidth = _uiScreenWidth/2;
        _halfUIScreenHeight = _uiScreenHeight/2;
        _screenToUIFactor = new Vector2(_uiScreenWidth*1.0f/_curWidth,_uiScreenHeight*1.0f/_curHeight);            
    }

    /// <summary>
    /// Moves the origin to the screen centre, then scales to UI pixels. With width 1080 and factor
    /// 0.667, x = 810 becomes (810 - 540) * 0.667 = 180. The input's z is kept unscaled, and
    /// forceInt passes x and y through GUITools.MakePixelPerfect.
    /// </summary>
    public static Vector3 ScreenToUIScreen(Vector3 ori, bool forceInt = true)
    {
        Vector3 pos = new Vector3((ori.x - _instance._curHalfWidth) * _instance._screenToUIFactor.x, (ori.y - _instance._curHalfHeight) * _instance._screenToUIFactor.y, 0);
        if(forceInt)
        {
            pos = GUITools.MakePixelPerfect(pos, false);
        }
        pos.z = ori.z;
        
        return pos;
    }

    /// <summary>
    /// Scales only, with no centring, so it suits sizes and deltas rather than positions.
    /// </summary>
    public static Vector2 ScreenToUIScreen(Vector2 ori)
    {
        return new Vector2(ori.x * _instance._screenToUIFactor.x, ori.y * _instance._screenToUIFactor.y);
    }

}
}

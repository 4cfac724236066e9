// Stand-in for NGUI's controls (UIPanel, UIInput, UIButtonColor, UIButton, UIPopupList, UICenterOnChild, UIEventListener, UITable, UIAtlas): state only, taps come from the player.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public int depth { get; set; }
}

public class UIInput : MonoBehaviour
{
    string mValue = "";

    // A text field holds no null: clearing it leaves "".
    public string value { get { return mValue; } set { mValue = value ?? ""; } }
}

public class UIButtonColor : MonoBehaviour
{
    Color mDefaultColor = Color.white;

    // The button's widget shows its default colour.
    public Color defaultColor
    {
        get { return mDefaultColor; }
        set
        {
            mDefaultColor = value;
            UIWidget w = GetComponent<UIWidget>();
            if (w != null) w.color = value;
        }
    }
}

public class UIButton : UIButtonColor
{
    string mNormalSprite;

    public bool isEnabled { get; set; } = true;

    // The button's sprite shows its normal sprite.
    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            UISprite s = GetComponent<UISprite>();
            if (s != null) s.spriteName = value;
        }
    }
}

public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
}

/// <summary>
/// Centres one child of its object: the one CenterOn was given (a player's drag), else the first
/// active child, where a freshly reset list rests.
/// </summary>
public class UICenterOnChild : MonoBehaviour
{
    GameObject mCentered;

    public GameObject centeredObject
    {
        get
        {
            if (mCentered != null && mCentered.activeInHierarchy && mCentered.transform.parent == transform) return mCentered;
            foreach (Transform child in transform) if (child.gameObject.activeInHierarchy) return child.gameObject;
            return null;
        }
    }

    public void CenterOn(Transform target) { mCentered = target.gameObject; }
}

/// <summary>
/// A tap on the object sends it "OnClick" (the player does so), which runs onClick.
/// </summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    void OnClick() { if (onClick != null) onClick(gameObject); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}

public class UITable : MonoBehaviour
{
}

public class UIAtlas : MonoBehaviour
{
}

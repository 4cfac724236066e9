/*
 * View holding the sprite that UICtrlGroupColliderBg sizes, fades and takes its collider from.
 */
using UnityEngine;

public class UIViewGroupColliderBg : UIViewBase
{
    public UISprite ColliderBg;
}

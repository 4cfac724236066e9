/*
 * Controls a 2048-square background sprite with a trigger collider, closed by destroying it. A
 * static counter tracks how many are alive. Each successful Init increments it and broadcasts
 * OnGroupColliderBgStateChange with true; each Destroy decrements it and broadcasts false. The
 * count stays right only if every successful Init is paired with one Destroy.
 */
using UnityEngine;

namespace E
{
[UICtrlBase]
public class UICtrlGroupColliderBg : UICtrlViewRelateBase<UIViewGroupColliderBg>
{
    private BoxCollider _collider;

    static private int _activeCount = 0;
    static public bool HasActiveInstance
    {
        get
        {
            return _activeCount > 0;
        }
    }

    public override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }
        _isOpen = true;
        _uiCloseType = EUICloseType.Destroy;
        _collider = _cachedView.ColliderBg.GetComponent<Collider>() as BoxCollider;
        _collider.isTrigger = true;

        SetBgOnce();
        _activeCount++;
        Messenger<bool>.Broadcast("OnGroupColliderBgStateChange", true);
        return true;
    }

    private void SetBgOnce()
    {
        int width = 2048;
        int height = 2048;
        if(_cachedView.ColliderBg != null)
        {
            _cachedView.ColliderBg.width = width;
            _cachedView.ColliderBg.height = height;
        }

        if(_collider != null)
        {
            _collider.size = new Vector3(width, height);
        }
    }

    public void SetAlpha(float value)
    {
        if(!IsInit)
        {
            return;
        }
        // Alpha is clamped to 0.1–1, so the background never becomes fully transparent.
        this._cachedView.ColliderBg.alpha=Mathf.Clamp(value,0.1f,1f);
    }

    public override void Destroy()
    {
        _activeCount--;
        Messenger<bool>.Broadcast("OnGroupColliderBgStateChange", false);
        base.Destroy();
    }
}
}

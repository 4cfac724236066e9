using UnityEngine;

namespace E
{
    /// <summary>
    /// Base of a list row controller with its view: Init loads the row prefab named after TView
    /// under parent at pos.
    /// </summary>
    public class UICtrlViewItemBase<TView> : BaseUICtrlItem where TView : UIItemBase
    {
        protected TView _cachedView;

        public override bool Init(Transform parent, Vector3 pos)
        {
            if (!base.Init(parent, pos)) return false;
            GameObject go = UICtrlBase.LoadView(typeof(TView), parent);
            _uiTrans = go.transform;
            _uiTrans.localPosition = pos;
            _cachedView = go.GetComponent<TView>();
            return true;
        }
    }
}

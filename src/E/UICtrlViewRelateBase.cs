using UnityEngine;

namespace E
{
    /// <summary>
    /// Base of a screen controller with its view: Init loads the view prefab named after TView
    /// under the UI root of the manager that inits it.
    /// </summary>
    public class UICtrlViewRelateBase<TView> : UICtrlBase where TView : UIViewBase
    {
        protected TView _cachedView;

        public override bool Init()
        {
            if (!base.Init()) return false;
            GameObject go = LoadView(typeof(TView), _root);
            _uiTrans = go.transform;
            _uiPanel = go.GetComponent<UIPanel>();
            _cachedView = go.GetComponent<TView>();
            _isInit = true;
            return true;
        }

        /// <summary>
        /// The open/close animation the screen asks for; screens show without animating.
        /// </summary>
        protected void SetAnimInfoMsgDialog()
        {
        }

        protected void SetAnimInfoHomePageChildPageNew()
        {
        }
    }
}

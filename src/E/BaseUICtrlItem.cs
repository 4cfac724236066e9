using UnityEngine;

namespace E
{
    /// <summary>
    /// Base of a list row controller, made by UIItemPool with new() and placed by Init.
    /// </summary>
    public class BaseUICtrlItem
    {
        protected Transform _uiTrans;

        public Transform UITrans
        {
            get { return _uiTrans; }
        }

        public bool Visible
        {
            set { _uiTrans.gameObject.SetActive(value); }
        }

        public virtual bool Init(Transform parent, Vector3 pos)
        {
            return _uiTrans == null;
        }

        public virtual void Update()
        {
        }
    }
}

using System;
using System.Reflection;
using UnityEngine;

namespace E
{
    /// <summary>
    /// Base of every screen controller. GUIManager creates it (Awake), inits it on its first open
    /// (its view is loaded under the manager's UI root), then Open shows and Close hides the view;
    /// Update runs each frame while it is open.
    /// </summary>
    public class UICtrlBase
    {
        protected Transform _uiTrans;
        protected UIPanel _uiPanel;
        protected bool _isOpen;
        protected bool _isInit;
        protected EUIState _currentUIState;
        protected EUICloseType _uiCloseType;
        /// <summary>
        /// UI root of the manager that inits this controller; the view is loaded under it.
        /// </summary>
        internal Transform _root;

        public Transform UITrans
        {
            get { return _uiTrans; }
        }

        public bool IsOpen
        {
            get { return _isOpen; }
        }

        public bool IsInit
        {
            get { return _isInit; }
        }

        public virtual void Awake()
        {
        }

        public virtual bool Init()
        {
            return !_isInit;
        }

        /// <summary>
        /// Returns false when the screen is already open, so an open screen is not opened twice.
        /// </summary>
        public virtual bool Open(object value, bool ignoreAnim = false)
        {
            if (_isOpen) return false;
            _uiTrans.gameObject.SetActive(true);
            _isOpen = true;
            _currentUIState = EUIState.Normal;
            return true;
        }

        public virtual bool Close(bool ignoreAnim = false)
        {
            if (!_isOpen) return false;
            _uiTrans.gameObject.SetActive(false);
            _isOpen = false;
            _currentUIState = EUIState.Close;
            if (_uiCloseType == EUICloseType.Destroy) Destroy();
            return true;
        }

        public virtual void Update()
        {
        }

        /// <summary>
        /// Destroys the view; the next open inits the controller again.
        /// </summary>
        public virtual void Destroy()
        {
            GameObject.Destroy(_uiTrans.gameObject);
            _isInit = false;
            _isOpen = false;
        }

        public virtual void AndroidReturnEvent()
        {
        }

        public virtual void SwipeLeftEvent()
        {
        }

        public virtual void SwipeRightEvent()
        {
        }

        protected void AddListener(string eventType, Callback handler)
        {
            Messenger.AddListener(eventType, handler);
        }

        protected void AddListener<T>(string eventType, Callback<T> handler)
        {
            Messenger<T>.AddListener(eventType, handler);
        }

        protected void AddListener<T, U>(string eventType, Callback<T, U> handler)
        {
            Messenger<T, U>.AddListener(eventType, handler);
        }

        protected void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler)
        {
            Messenger<T, U, V>.AddListener(eventType, handler);
        }

        protected void RemoveListener(string eventType, Callback handler)
        {
            Messenger.RemoveListener(eventType, handler);
        }

        /// <summary>
        /// Drops a controller of a scene that is gone: the static fields of its class that cache a
        /// controller are cleared, so the next scene's controllers take their place.
        /// </summary>
        internal void Discard()
        {
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (typeof(UICtrlBase).IsAssignableFrom(field.FieldType)) field.SetValue(null, null);
            }
        }

        /// <summary>
        /// Loads the prefab named after the view class and places a copy of it under parent.
        /// </summary>
        internal static GameObject LoadView(Type viewType, Transform parent)
        {
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/" + viewType.Name), parent);
            go.name = viewType.Name;
            return go;
        }
    }
}

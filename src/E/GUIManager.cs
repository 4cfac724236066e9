using System;
using System.Collections.Generic;
using UnityEngine;

namespace E
{
    /// <summary>
    /// Back layer of the UI (the tabs and their screens). On start it creates one instance of every
    /// [UICtrlBase] controller, shared with GUIFrontUIManager; OpenUI inits a controller under this
    /// layer's root on its first open, then opens it. Instance renews the manager and the controllers
    /// when its root is gone (a new scene).
    /// </summary>
    public class GUIManager
    {
        private static GUIManager _instance;
        /// <summary>
        /// One controller per class, shared by both layers.
        /// </summary>
        protected static Dictionary<Type, UICtrlBase> _ctrls = new Dictionary<Type, UICtrlBase>();
        protected GameObject _root;

        protected GUIManager(string rootName)
        {
            _root = new GameObject(rootName);
        }

        public static GUIManager Instance
        {
            get
            {
                if (_instance == null || !_instance._root)
                {
                    _instance = new GUIManager("UI Root");
                    _instance._root.AddComponent<Ticker>();
                    foreach (UICtrlBase ctrl in _ctrls.Values) ctrl.Discard();
                    _ctrls.Clear();
                    foreach (Type type in typeof(GUIManager).Assembly.GetTypes())
                    {
                        if (type.IsDefined(typeof(UICtrlBaseAttribute), false)) GetCtrl(type);
                    }
                }
                return _instance;
            }
        }

        public Transform CachedUIRoot
        {
            get { return _root.transform; }
        }

        public T GetUI<T>() where T : UICtrlBase
        {
            UICtrlBase ctrl;
            _ctrls.TryGetValue(typeof(T), out ctrl);
            return ctrl as T;
        }

        public T OpenUI<T>(object value = null, bool ignoreAnim = false) where T : UICtrlBase
        {
            T ctrl = (T)GetCtrl(typeof(T));
            if (!ctrl.IsInit)
            {
                ctrl._root = _root.transform;
                ctrl.Init();
            }
            Opened(ctrl);
            ctrl.Open(value, ignoreAnim);
            return ctrl;
        }

        public void CloseUI<T>(bool ignoreAnim = false) where T : UICtrlBase
        {
            UICtrlBase ctrl;
            if (_ctrls.TryGetValue(typeof(T), out ctrl)) ctrl.Close(ignoreAnim);
        }

        public void CloseUI(UICtrlBase ctrl, bool ignoreAnim = false)
        {
            ctrl.Close(ignoreAnim);
        }

        /// <summary>
        /// Closes every open screen of both layers: a session ends.
        /// </summary>
        public void CloseAll()
        {
            foreach (UICtrlBase ctrl in new List<UICtrlBase>(_ctrls.Values))
            {
                if (ctrl.IsOpen) ctrl.Close(false);
            }
        }

        protected virtual void Opened(UICtrlBase ctrl)
        {
        }

        /// <summary>
        /// The controller of that class; one not made at start (no attribute) is made here.
        /// </summary>
        private static UICtrlBase GetCtrl(Type type)
        {
            UICtrlBase ctrl;
            if (!_ctrls.TryGetValue(type, out ctrl))
            {
                ctrl = (UICtrlBase)Activator.CreateInstance(type);
                _ctrls[type] = ctrl;
                ctrl.Awake();
            }
            return ctrl;
        }

        /// <summary>
        /// Sits on the UI root and gives every open controller its Update each frame.
        /// </summary>
        public class Ticker : MonoBehaviour
        {
            void Update()
            {
                foreach (UICtrlBase ctrl in new List<UICtrlBase>(_ctrls.Values))
                {
                    if (ctrl.IsOpen) ctrl.Update();
                }
            }
        }
    }
}

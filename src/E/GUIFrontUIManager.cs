using System;
using System.Collections.Generic;

namespace E
{
    /// <summary>
    /// Front layer of the UI (popups and screens above the tabs): opens the same controllers as
    /// GUIManager under its own root and keeps the open ones in the order they were opened, so that
    /// back and swipes reach the top one first.
    /// </summary>
    public class GUIFrontUIManager : GUIManager
    {
        private static GUIFrontUIManager _front;
        private List<UICtrlBase> _opened = new List<UICtrlBase>();

        private GUIFrontUIManager() : base("UI Root Front")
        {
        }

        public static new GUIFrontUIManager Instance
        {
            get
            {
                if (_front == null || !_front._root)
                {
                    // The back layer renews the controllers of a new scene first.
                    GUIManager back = GUIManager.Instance;
                    _front = new GUIFrontUIManager();
                }
                return _front;
            }
        }

        protected override void Opened(UICtrlBase ctrl)
        {
            _opened.Remove(ctrl);
            _opened.Add(ctrl);
        }

        public bool AndroidReturnEvent()
        {
            return HandToTop(ctrl => ctrl.AndroidReturnEvent());
        }

        /// <summary>
        /// The names are crossed as the tab managers route them: a right swipe goes back.
        /// </summary>
        public bool SwipeLeftEvent()
        {
            return HandToTop(ctrl => ctrl.SwipeRightEvent());
        }

        public bool SwipeRightEvent()
        {
            return HandToTop(ctrl => ctrl.SwipeLeftEvent());
        }

        /// <summary>
        /// Gives the event to the last opened front screen that is shown (not hidden with its tab);
        /// false when none is.
        /// </summary>
        private bool HandToTop(Action<UICtrlBase> handle)
        {
            _opened.RemoveAll(ctrl => !ctrl.IsOpen);
            UICtrlBase top = _opened.FindLast(ctrl => ctrl.UITrans.gameObject.activeInHierarchy);
            if (top == null) return false;
            handle(top);
            return true;
        }
    }
}

/*
 * Controller for the calendar panel view. Init links the view back to this controller so the
 * view's buttons can call it, and OnClickHandler closes the panel through the front UI manager.
 */
using UnityEngine;

namespace E
{
    [UICtrlBaseAttribute]
    public class UICtrlCalendarPanel : UICtrlViewRelateBase<UIViewCalendarPanel>
    {
        public int id;
        public UICtrlCalendarPanel()
        {

        }
        /// <summary>
        /// 打开界面
        /// </summary>
        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim)) return false;
            return true;
        }
        /// <summary>
        /// 初始化UICtrlCalendarPanel
        /// </summary>
        public override bool Init()
        {
            if (!base.Init()) return false;
            // The view forwards its clicks through this reference, so it has to be set before any
            // click.
            _cachedView.uictrl = this;
            return true;
        }
        /// <summary>
        /// 关闭界面
        /// </summary>
        public override bool Close(bool ignoreAnim = false)
        {
            if (!base.Close(ignoreAnim)) return false;
            return true;
        }
        public void OnClickHandler()
        {
            // Closes this panel without animation.
            GUIFrontUIManager.Instance.CloseUI(this, false);
        }

        
    }
}

/*
 * Controller for a one-button tip dialog showing UITipsManager.Msg. Its button closes the dialog,
 * may log the user out to the login screen, and then runs the OnSureClick callback once.
 */
using UnityEngine;

namespace E
{
    [UICtrlBaseAttribute]
    public class UICtrlCommonTips : UICtrlViewRelateBase<UIViewCommonTips>
    {
        public int id;
        public UICtrlCommonTips()
        {

        }
        /// <summary>
        /// 打开界面
        /// </summary>
        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim)) return false;

            // The text is read when the dialog opens, so Msg must be set before OpenUI is called.
            _cachedView.TipsLabel.text = UITipsManager.Instance.Msg;
            return true;
        }
        /// <summary>
        /// 初始化UICtrlCommonTips
        /// </summary>
        public override bool Init()
        {
            if (!base.Init()) return false;
            _cachedView.uictrl = this; 

            return true;
        }
        /// <summary>
        /// 按钮关闭事件
        /// </summary>
        public void OnClickHandler()
        {
            _cachedView.TipsLabel.text = string.Empty;

            GUIFrontUIManager.Instance.CloseUI(this, false);

            // Runs after this dialog has closed, so the logout only acts on the other screens.
            OnOpenLogin();

            // The callback is cleared before it runs, so one it sets for a reopened dialog stays.
            System.Action sure = UITipsManager.Instance.OnSureClick;
            UITipsManager.Instance.OnSureClick = null;
            if (sure != null)
            {
                sure();
            }
        }
        /// <summary>
        /// 点击是否打开登录界面
        /// </summary>
        public void OnOpenLogin()
        {
            // IsResit works as a one-shot request: it is reset before the logout steps, so each
            // setting causes one return to login.
            if (UITipsManager.Instance.IsResit == false) return;
            UITipsManager.Instance.IsResit = false;
            // Order matters: app data is cleared first, then the main tab UI and all other
            // GUIManager screens are closed, and only then is login opened on the front layer.
            AppManager.Instance.Clear();        //清空数据
            GUIManager.Instance.CloseUI<UICtrlMainTag>(false);     //关闭主界面
            GUIManager.Instance.CloseAll();
            GUIFrontUIManager.Instance.OpenUI<UICtrlLogin>(null, false); //打开登录界面
        }

    }
}

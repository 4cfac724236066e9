/*
 * Controller for the update prompt. Open lifts its panel above the main tab panel and lays it out
 * from UITipsManager.AppMsg; OK opens UITipsManager.AppUrl in the system browser, and escape
 * closes the prompt.
 */
using UnityEngine;
namespace E
{
    [UICtrlBaseAttribute]
    public class UICtrlUpdateAppTips : UICtrlViewRelateBase<UIViewUpdateAppTips>
    {
        public UICtrlUpdateAppTips()
        {

        }
        /// <summary>
        /// 界面打开
        /// </summary>
        public override bool Open(object value, bool ignoreAnim = false)
        {
            if (!base.Open(value, ignoreAnim)) return false;

            // Puts this panel 10 depth levels above the main tab panel so it draws on top.
            this._uiTrans.GetComponent<UIPanel>().depth = UICtrlMainTag.Instance.UITrans.GetComponent<UIPanel>().depth + 10;
            UpdateItem();
            return true;
        }

        public override bool Init()
        {
            if (!base.Init()) return false;
            _cachedView.uictrl = this;
            return true;
        }

        //刷新面板
        public void UpdateItem()
        {
            // The bottom part sits below the text by the text's height, and the background grows
            // by that same height; 100 units of text give a background of 208 + 100 = 308.
            _cachedView.TipContent.transform.localPosition = new Vector3(17, -128, 0);
            _cachedView.TipContent.text = UITipsManager.Instance.AppMsg;
            _cachedView.Bottom.localPosition = _cachedView.TipContent.transform.localPosition + Vector3.down * _cachedView.TipContent.height;
            _cachedView.Bg.height = 208 + _cachedView.TipContent.height;
        }


        //关闭界面按钮
        public void OnClickESCHandler()
        {
            GUIFrontUIManager.Instance.CloseUI(this, false);
        }
        //确定按钮
        public void OnClickOKHandler()
        {
            Application.OpenURL("http://" + UITipsManager.Instance.AppUrl);
        }


    }
}

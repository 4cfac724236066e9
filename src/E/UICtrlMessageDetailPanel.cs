/*
 * Shows one notice in full. It listens for the UpdateMessageDetail event raised by
 * MessageData.UpdateMessagePanelMsg and copies CurMessageInfo's title, type, time, writer and
 * content into its labels. The return button, swipe left and Android back all go back to the
 * notice list.
 */
using UnityEngine;

namespace E
{
    [UICtrlBase]
    public class UICtrlMessageDetailPanel : UICtrlViewRelateBase<UIViewMessageDetailPanel>
    {
        public UICtrlMessageDetailPanel()
        { }

        public override void Awake()
        {
			base.Awake ();
            // Registered in Awake, so the listener exists before the panel is first opened.
            AddListener("UpdateMessageDetail", UpdateMessagePanelMsg);
        }

        public override bool Init()
        {
            if (!base.Init()) return false;
            _uiTrans.parent = MessageManager.Instance.UITrans;
            _cachedView.uictrl = this;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim = false)
        {
            if (!base.Open(value, ignoreAnim)) return false;
            return true;
        }

        public override bool Close(bool ignoreAnim = false)
        {
            return base.Close(ignoreAnim);
        }

        public void UpdateMessagePanelMsg()
        {
            // The title label joins the title and the type name, with inline color tags around
            // each part.
            _cachedView.title.text = "[222222ff]" + AppManager.Instance.MessageData.CurMessageInfo.title +

                                      "[398dee00]空[398deeff]【[398deeff]" + AppManager.Instance.MessageData.CurMessageInfo.typeName + "[398deeff]】";

            _cachedView.time.text = AppManager.Instance.MessageData.CurMessageInfo.time;

            // Writers longer than 7 characters are cut, so a 10-character name shows its first 7
            // characters followed by "...".
            if (AppManager.Instance.MessageData.CurMessageInfo.writer.Length > 7)
            {
                _cachedView.editor.text = "发布者：" + AppManager.Instance.MessageData.CurMessageInfo.writer.Substring(0,7) + "...";
            }
            else {
                _cachedView.editor.text = "发布者：" + AppManager.Instance.MessageData.CurMessageInfo.writer;
            }
            
            _cachedView.content.text = AppManager.Instance.MessageData.CurMessageInfo.content;
        }

        public void OnClickReturnHandler()
        {
            MessageManager.Instance.OpenMessagePanel();
        }

        public override void AndroidReturnEvent()
        {
            SwipeLeftEvent();
        }

        public override void SwipeLeftEvent()
        {
            // Ignored while the panel is closed.
            if (_isOpen)
            {
                OnClickReturnHandler();
            }

        }
    }
}

/*
 * Form for writing and sending a notice. The user picks a recipient group from a pop list filled
 * here, and the choice comes back through the UpdatePopListCotent event. Update enables the send
 * button only while both title and content are non-empty, and sending turns the group label into a
 * number with Grade. Leaving with text entered asks for confirmation first, and MessageManager
 * calls Clear after switching to this form.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace E
{
    [UICtrlBase]
    public class UICtrlMyMessageSetInfoPanel : UICtrlViewRelateBase<UIViewMyMessageSetInfoPanel>
    {
        public UICtrlMyMessageSetInfoPanel()
        { }

        public override void Awake()
        {
			base.Awake ();
            // Receives the text picked in the pop list; the event name must match the one the pop
            // list broadcasts, character for character.
            this.AddListener<string>("UpdatePopListCotent",UpdatePopListContents);
        }

        public override bool Init()
        {
            if (!base.Init()) return false;
            _uiTrans.parent = MessageManager.Instance.UITrans;
            _cachedView.uictrl = this;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim)) return false;
            return true;
        }

        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close(ignoreAnim)) return false;
            UITipsManager.Instance.OnSureClick = null;  // 解决 上一次的编辑无法填写   内容 bug
            return true;
        }

        public override void Update()
        {
            base.Update();

            if (_uiPanel == null || !_isOpen)
            {
                return;
            }

            // Checked every frame while open, so the button follows the fields as the user types.
            if (!string.IsNullOrEmpty(_cachedView.title.value) && !string.IsNullOrEmpty(_cachedView.content.value))
            {
                _cachedView.send.isEnabled = true;
            }
            else
            {
                _cachedView.send.isEnabled = false;
            }
        }

        #region 选择用户类型

       
        public void OnClickUserTypeHandler()
        {
            if (_uiPanel == null || !_isOpen)
            {
                return;
            }
            OtherData data = AppManager.Instance.CommonData;
            List<string> list = new List<string>();
            // Grade later matches the picked string against these labels, so the labels here and
            // the cases in Grade must stay identical.
            list.Add("全部用户");
            list.Add("名下直系");
            list.Add("一级代理");
            list.Add("二级代理");
            list.Add("金牌代理");
            data.popListItemContens = list;

            GUIFrontUIManager.Instance.OpenUI<UICtrlPopList>();
        }

        public void UpdatePopListContents(string str)
        {
            if (!_isInit || !_isOpen)
            {
                return;
            }

            // Shows the chosen group; the event is ignored unless the panel is initialized and
            // open.
            _cachedView.user.text = str;
        }  

        #endregion

        public void OnClickSendMessageInfoHandler()
        {
            string title = _cachedView.title.value;

            // Grade works on the label's visible text.
            int grade = Grade(_cachedView.user.text);

            string content = _cachedView.content.value;
            
            HttpNetworkManager.Instance.SendSetMessageInfo(title, grade, content);
        }

        /// <summary>
        ///   0 全部  1  二级代理 2 一级代理  3  金牌代理 4 名下直系
        /// </summary>
        private int Grade(string str)
        {
            // Any unlisted text, including the first pop list entry, maps to 0.
            switch (str)
            {
                case "二级代理":
                    return 1;
                case "一级代理":
                    return 2;
                case "金牌代理":
                    return 3;
                case "名下直系":
                    return 4;
                default:
                    return 0;
            }
        }

        private int Type(string str)
        {
            switch (str)
            {
                case "系统通知":
                    return 3;
                default:
                    return 2;
            }
        }

        public void OnClickReturnHandler()
        {
            // The form closes at once only when both fields are empty; otherwise a tip asks first,
            // and OpenMessagePanel runs only if the user confirms.
            if (string.IsNullOrEmpty(_cachedView.title.value) && string.IsNullOrEmpty(_cachedView.content.value))
            {
                MessageManager.Instance.OpenMessagePanel();
            }
            else
            {
                UITipsManager.Instance.AddMsgTips("您所编辑的通知还未完成，您确定要离开？", MessageManager.Instance.OpenMessagePanel);
            }  
        }

        public void Clear()
        {
            _cachedView.title.value = string.Empty;
            // Resets the group and type labels to their defaults; the group default is the first
            // pop list entry, which Grade maps to 0.
            _cachedView.user.text = "全部用户";
            _cachedView.type.text = "普通通知";
            _cachedView.content.value = string.Empty;
        }

        public override void AndroidReturnEvent()
        {
            SwipeLeftEvent();
        }

        public override void SwipeLeftEvent()
        {
            if (_isOpen)
            {
                OnClickReturnHandler(); ;
            }

        }
    }
}

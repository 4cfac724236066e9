/*
 * Lets the user choose which of the owner's custom tags apply to the viewed user, and switch into
 * a mode for deleting custom tags. Open requests the tag list and draws what is cached, and the
 * "UpdateTagsPanel" and "UpdateDeleteMyTags" events from ManageData redraw the panel when replies
 * arrive. Tags are laid out left to right and wrap before 720 units, and the background grows by
 * one row for each wrap. The text of deleteLabel serves as the mode: "编辑标签" in choosing mode and
 * "完成编辑" in delete mode. Saving and adding are refused in delete mode.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace E
{
    /// <summary>
    /// 绑定标签
    /// </summary>
    [UICtrlBase]
    public class UICtrlAddTipsPanel : UICtrlViewRelateBase<UIViewAddTipsPanel>
    {
        /// <summary>
        /// Holds the same list object as ManageData.MyTags after each redraw, not a copy.
        /// </summary>
        private List<string> myTags = new List<string>();

        private UIItemPool<UICtrlItemTag> itemTagsPool = new UIItemPool<UICtrlItemTag>();

        /// <summary>
        /// Holds the same list object as the viewed user's tags after each redraw.
        /// </summary>
        private List<string> userTags = new List<string>();

        public override void Awake()
        {
            base.Awake();
            Messenger.AddListener("UpdateTagsPanel", UpdateTagsPanel);
            AddListener("UpdateDeleteMyTags", UpdateMyDeleteTags);
        }

        public override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }
            _uiTrans.parent = ManageManager.Instance.UITrans;
            _cachedView.uictrl = this;

            return true;
        }

        public override bool Open(object value, bool ignoreAnim = false)
        {
            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }
            // The panel draws at once from the cached tags, and the reply to this request redraws
            // it again through "UpdateTagsPanel".
            AppManager.Instance.ManageData.IsAddTagsPanel = true;
            _cachedView.deleteLabel.text = "编辑标签";
            AppManager.Instance.ManageData.SendGetMyTags();
            UpdateTagsPanel();
            return true;
        }

        public override bool Close(bool ignoreAnim = false)
        {
            if (!base.Close(ignoreAnim))
            {
                return false;
            }
            AppManager.Instance.ManageData.IsAddTagsPanel = false;
            RecoverAllItem();

            return true;
        }

        public void UpdateTagsPanel()
        {
            userTags = AppManager.Instance.ManageData.OtherUser.tags;
            myTags = AppManager.Instance.ManageData.MyTags;
            _cachedView.topBg.height = 216;
            int i = 0;
            Vector3 pos = Vector3.right * 20;
            // Hides every pooled item first, so items left over from a longer earlier list stay
            // hidden. GetItem(i, ...) reuses the i-th item or creates it.
            itemTagsPool.SetActive(false);
            for (; i < myTags.Count; i++)
            {
                UICtrlItemTag item = itemTagsPool.GetItem(i, _cachedView.ItemRoot, pos);
                item.Tag = myTags[i];
                // Choosing mode: the buttons are active, the delete marks are hidden, and every
                // item starts unselected before the user's tags are matched.
                item.EnableButton();
                item.HideDelete();
                item.IsChoice = false;
                item.ChangeBg();
                // Positions are item centres, hence the half-width terms. An item that would come
                // within 40 of x 720 starts a new row at x 20, placed 40 plus its height below the
                // last row. With a height of 60, the first wrap gives y -100 and grows the
                // background from 216 to 316; the next wrap gives y -200.
                if (pos.x + item.Width + 40f > 720f)
                {
                    item.UITrans.localPosition = new Vector3(20f + item.Width * 0.5f, -(Mathf.Abs(pos.y) + 40f + item.Height), 0f);
                    _cachedView.topBg.height += item.Height + 40;
                }
                else
                {
                    item.UITrans.localPosition = new Vector3(pos.x + item.Width * 0.5f, pos.y, 0f);
                }
                // Every item is first drawn unselected; then only items whose text matches a user
                // tag are highlighted.
                if (userTags.Count != 0)
                {
                    for (int j = 0; j < userTags.Count; j++)
                    {
                        if (item.Tag == userTags[j])
                        {
                            item.IsChoice = true;
                            item.ChangeBg();
                        }
                    }
                }
                else
                {
                    item.IsChoice = false;
                    item.ChangeBg();
                }
                // The next item starts 40 past this item's right edge. For example, pos.x 20 and
                // width 100 give a centre of 70 and a next pos.x of 160.
                pos = item.UITrans.localPosition + Vector3.right * (item.Width * 0.5f + 40f);
            }
            UpdateAddTagButtonState();
        }

        public void OnClickReturnHandler()
        {
            GUIFrontUIManager.Instance.CloseUI(this);
        }

        /// <summary>
        /// 保存修改标签
        /// </summary>
        public void OnClickSaveHandler()
        {
            if (_cachedView.deleteLabel.text == "完成编辑")
            {
                UITipsManager.Instance.ShowMsg("标签编辑未完成");
                return;
            }
            int count = 0;
            StringBuilder sb = new StringBuilder();
            // Counts only active pool items, because hidden items are left over from earlier
            // lists. For example, choosing "a" and "b" builds "a;b".
            for (int i = 0; i < itemTagsPool.Count; i++)
            {
                if (itemTagsPool.GetItemActiveSelf(i))
                {
                    if (itemTagsPool.GetItem(i).IsChoice)
                    {
                        if (count == 0)
                        {
                            sb.Append(itemTagsPool.GetItem(i).Tag);
                        }
                        else
                        {
                            sb.Append(";");
                            sb.Append(itemTagsPool.GetItem(i).Tag);
                        }
                        count++;
                    }
                }
            }
            // The limit is checked after the string is built. With more than 8 chosen tags a tip
            // is shown and nothing is sent; choosing none sends an empty string.
            if (count > 8)
            {
                UITipsManager.Instance.ShowMsg("用户标签不能超过8个");
                return;
            }
            AppManager.Instance.ManageData.SaveUserTags(sb.ToString());
        }

        /// <summary>
        /// 修改标签
        /// </summary>
        public void OnClickDeleteTagsHandler()
        {
            // Entering delete mode deselects every visible tag, shows the delete marks (except on
            // the fixed names in UICtrlItemTag.ShowDelete) and disables choosing. Leaving it
            // redraws from the data, which restores the user's selections.
            if (_cachedView.deleteLabel.text == "编辑标签")
            {
                _cachedView.deleteLabel.text = "完成编辑";
                for (int i = 0; i < itemTagsPool.Count; i++)
                {
                    if (itemTagsPool.GetItemActiveSelf(i))
                    {
                        itemTagsPool.GetItem(i).ShowDelete();
                        itemTagsPool.GetItem(i).IsChoice = false;
                        itemTagsPool.GetItem(i).ChangeBg();
                        itemTagsPool.GetItem(i).DisableButton();
                    }
                }
            }
            else
            {
                _cachedView.deleteLabel.text = "编辑标签";
                UpdateTagsPanel();
            }
        }

        /// <summary>
        /// 更新删除我的标签
        /// </summary>
        private void UpdateMyDeleteTags()
        {
            // Uses the same layout as UpdateTagsPanel, but in delete mode with no highlighting. It
            // runs after a successful delete and does not touch deleteLabel, so the panel stays in
            // delete mode.
            myTags = AppManager.Instance.ManageData.MyTags;
            _cachedView.topBg.height = 216;
            int i = 0;
            Vector3 pos = Vector3.right * 20;
            itemTagsPool.SetActive(false);
            for (; i < myTags.Count; i++)
            {
                UICtrlItemTag item = itemTagsPool.GetItem(i, _cachedView.ItemRoot, pos);
                item.Tag = myTags[i];
                item.ShowDelete();
                item.IsChoice = false;
                item.DisableButton();
                if (pos.x + item.Width + 40f > 720f)
                {
                    item.UITrans.localPosition = new Vector3(20f + item.Width * 0.5f, -(Mathf.Abs(pos.y) + 40f + item.Height), 0f);
                    _cachedView.topBg.height += item.Height + 40;
                }
                else
                {
                    item.UITrans.localPosition = new Vector3(pos.x + item.Width * 0.5f, pos.y, 0f);
                }
                pos = item.UITrans.localPosition + Vector3.right * (item.Width * 0.5f + 40f);
            }
            UpdateAddTagButtonState();
        }

        /// <summary>
        /// 添加标签按键
        /// </summary>
        public void OnClickAddTagHandler()
        {
            if (_cachedView.deleteLabel.text == "完成编辑")
            {
                UITipsManager.Instance.ShowMsg("标签编辑未完成");
                return;
            }
            // The limit of 10 matches the count at which UpdateAddTagButtonState greys the add
            // button.
            if (myTags.Count >= 10)
            {
                UITipsManager.Instance.ShowMsg("自定义标签不能超过10个");
                return;
            }
            GUIFrontUIManager.Instance.OpenUI<UICtrlEditorTagPanel>(null, false);
        }


        public override void AndroidReturnEvent()
        {
            SwipeLeftEvent();
        }

        public override void SwipeLeftEvent()
        {
            if (_isOpen)
            {
                OnClickReturnHandler();
            }
        }

        private void UpdateAddTagButtonState()
        {
            if (AppManager.Instance.ManageData.MyTags.Count >= 10)
            {
                _cachedView.addTagButton.defaultColor = new Color(128f / 255f, 128f / 255f, 128f / 255f);
            }
            else
            {
                _cachedView.addTagButton.defaultColor = new Color(57f / 255f, 141f / 255f, 238f / 255f);
            }
        }

        private void RecoverAllItem()
        {
            // Clears the choice on every pooled item, hidden ones included, so the next open
            // starts unselected until the redraw.
            for (int i = 0; i < itemTagsPool.Count; i++)
            {
                itemTagsPool.GetItem(i).IsChoice = false;
                itemTagsPool.GetItem(i).ChangeBg();
            }
        }
    }
}

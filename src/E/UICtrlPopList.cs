/*
 * Runs a scrolling pick list whose rows come from CommonData.popListItemContens. Open builds one
 * pooled row per string and resets the scroll view. Pressing ensure reads the label of the row
 * centred by the view's UICenterOnChild, stores it in CommonData, broadcasts it and closes the
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;
using PK;


namespace E
{
    [UICtrlBase]
    public class UICtrlPopList : UICtrlViewRelateBase<UIViewPopList>
    {
        public Transform itemRoot;
        private List<string> itemContent;       //物品的内容
        private string popListContent;       //选中的内容
        UIItemPool<UICtrlItemPopList> itemPool = new UIItemPool<UICtrlItemPopList>();


        #region 帧循环
        public override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }
            // Links the view back to this controller so its button handlers can call
            // OnClickEnsureHandler and OnClickBgHandler.
            _cachedView.uictrl = this;


            return true;
        }

        public override bool Open(object value, bool ignoreAnim = false)
        {
            // The value argument is not used, because the rows always come from CommonData.
            if (!base.Open(null))
            {
                return false;
            }
                      
            InitItems();

            // Reset after the rows are built so the scroll view measures the new content.
            _cachedView.ScrollView.ResetPosition();
            return true;
        }

        public override bool Close(bool ignoreAnim = false)
        {
            if (!base.Close())
            {
                return false;
            }
            
            return true;
        }

        #endregion

        #region 事件


        private void InitItems()
        {
            //物品
            itemContent = AppManager.Instance.CommonData.popListItemContens;

            Vector3 pos = Vector3.zero;
            itemPool.SetActive(false);
            for (int i = 0; i < itemContent.Count; i++)
            {
                UICtrlItemPopList itemUI = itemPool.GetItem(i, _cachedView.ItemRoot, pos);
                itemUI.Content = itemContent[i];
                // Each row sits below the last by that row's height, so heights of 70, 0 and 70
                // put the rows at y 0, -70 and -70.
                pos += new Vector3(0, -1, 0) * itemUI.Height;
            }
        }

        public void OnClickEnsureHandler()
        {
            popListContent = _cachedView.itemCenter.centeredObject.GetComponentInChildren<UILabel>().text; //获取选中的
            // Stored before the broadcast so that listeners reading CommonData see the new choice.
            AppManager.Instance.CommonData.choicedPopListContent = popListContent;
            Messenger<string>.Broadcast("UpdatePopListCotent", popListContent);     //广播给选中物品哪里，显示选中物品的内容
            GUIFrontUIManager.Instance.CloseUI(this);
        }

        public void OnClickBgHandler()
        {
            GUIFrontUIManager.Instance.CloseUI(this);
        }
        #endregion

    }
}

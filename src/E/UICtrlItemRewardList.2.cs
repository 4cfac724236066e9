using UnityEngine;
using E;

namespace E
{
    [UICtrlBase]
    public class UICtrlItemRewardList : UIItemUICtrlBase <UIViewItemRewardList>
    {

        /// <summary>
        /// The row index sets its position in the list.
        /// </summary>
        public UICtrlItemRewardList(UIDynamicUIControl dynamicControl, int itemID)
            : base(dynamicControl, "Item_Reward", itemID)
        { }


        private ScoreDetailRecordModels _data;

        public override bool Init()
        {
            if (!base.Init()) { return false; }


            _cachedView.uictrl = this;
            _uiTrans.parent = InformationManager.Instance.ContainerTrans;
            // Rows are stacked 90 units apart going down, so row 2 sits at y -180.
            _uiTrans.localPosition = new Vector3(0, -90f * _itemID, 1f);

            return true;
        }

        /// <summary>
        /// Null hides the row; real data shows it again and fills the labels.
        /// </summary>
        public void SetInfo(ScoreDetailRecordModels info)
        {
            
            if (info == null)
            {
                _cachedView.mainHolder.SetActive(false);
                return;
            }
            if (!_cachedView.mainHolder.activeSelf) { _cachedView.mainHolder.SetActive(true); }
            _data = info;
            _cachedView.UserId.text = _data.winAccount;
            _cachedView.jifen.text = _data.scoreValue.ToString();
            _cachedView.reward.text = _data.detailRecrodStr;
            _cachedView.rewardTime.text = _data.recrodTime;
        }

        public void OnClickItemHandler() 
        {
            UITipsManager.Instance.ShowMsg("查看详情请到PC端平台");
        }
    }
}

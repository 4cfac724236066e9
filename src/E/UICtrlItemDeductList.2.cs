using UnityEngine;
using E;

namespace E
{
    [UICtrlBase]
    public class UICtrlItemDeductList : UIItemUICtrlBase<UIViewItemDeductList>
    {

        /// <summary>
        /// The row index sets its position in the list.
        /// </summary>
        public UICtrlItemDeductList(UIDynamicUIControl dynamicControl, int itemID)
            : base(dynamicControl, "Item_Deduct", itemID)
        { }

        private ScoreDetailRecordModels _data;


        public override bool Init()
        {
            if (!base.Init()) { return false; }

            _cachedView.uictrl = this;
            _uiTrans.parent = InformationManager.Instance.ContainerTrans;
            // Rows are placed 90 units apart, at y = -90 × index.
            _uiTrans.localPosition = new Vector3(0, 0 - 90f * _itemID,1f);
            return true;
        }

        /// <summary>
        /// Null hides the row; otherwise it is shown and filled.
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
            _cachedView.huodong.text = _data.detailRecrodStr;
            _cachedView.fabuzhe.text = _data.publisherName;
            _cachedView.jifen.text = _data.scoreValue.ToString();
            _cachedView.deductTime.text = _data.recrodTime;
           
        }

        public void OnClickItemHandler()
        {
            UITipsManager.Instance.ShowMsg("查看详情请到PC端平台");
        }
    }
}

using UnityEngine;
using E;

namespace E
{
    [UICtrlBase]
    public class UICtrlItemIntegralList : UIItemUICtrlBase<UIViewItemIntegralList>
    {

        /// <summary>
        /// The row index sets its position in the list.
        /// </summary>
        public UICtrlItemIntegralList(UIDynamicUIControl dynamicControl, int itemID)
            : base(dynamicControl, "Item_Integral", itemID)
        { }


        private ScoreDetailRecordModels _data;


        public override bool Init()
        {
            if (!base.Init()) { return false; }

            _cachedView.uictrl = this;
            _uiTrans.parent = InformationManager.Instance.ContainerTrans;
            // Rows are placed 90 units apart, at y = -90 × index.
            _uiTrans.localPosition = new Vector3(0, -90f * _itemID, 1f);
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

            _cachedView.UserName.text = _data.userName;
            _cachedView.UserId.text = _data.recommendAccount;
            _cachedView.UserAccount.text = _data.appAccount;
            _cachedView.jifen.text = _data.scoreValue.ToString();
            // Sets the object name, not the sprite.
            _cachedView.UserGradeSprite.name = _data.userGrade;
        }

        public void OnClickItemHandler()
        {
            UITipsManager.Instance.ShowMsg("查看详情请到PC端平台");
        }

    }
}

/*
 * Fills one pooled commission row from its ICommissionInfo whenever Data is set. A click stores
 * the row in CommissiomData and opens its detail screen.
 */
using UnityEngine;

namespace E
{
    public class UICtrlItemCommission:UICtrlViewItemBase<UIViewItemCommission>
    {
        private ICommissionInfo _data;
        public UICtrlItemCommission()
        {

        }

        public ICommissionInfo Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                UpdateItem();
            }
        }

        public int Height
        {
            get
            {
                // Both branches return 130, which is the step UICtrlCommissionPanel uses between
                // rows.
                if(_data == null)
                {
                    return 130;
                }

                return 130;
            }
        }

        public override bool Init(Transform parent, Vector3 pos)
        {
            if (!base.Init(parent, pos))
            {
                return false;
            }

            _cachedView.uictrl = this;
            return true;
        }

        public void UpdateItem()
        { 
            if(_data != null)
            {
                _cachedView.UserId.text = _data.myId.ToString();
                _cachedView.UserName.text = _data.userName;
                _cachedView.UserAccount.text = "ID:" + _data.userAccount;
                _cachedView.Money.text = "¥ " +_data.money;
               _cachedView.UserGrade.spriteName = _data. userGrade;
                // Pooled rows are reused, so a divider hidden by SetLineFalse on an earlier last
                // row is turned back on here.
                if (_cachedView.Line.gameObject.activeSelf == false)
                {
                    _cachedView.Line.gameObject.SetActive(true);
                }
            }
            else
            {
                // Setting Data to null hides the whole row.
                _uiTrans.gameObject.SetActive(false);
            }

        }

        public void SetLineFalse()
        {
            _cachedView.Line.gameObject.SetActive(false);
        }

        public void OnClickItemHandler()
        {
            // SendGetCommissionDetails keeps this row as CommissionInfo, then opens the detail
            // screen.
            AppManager.Instance.CommissiomData.SendGetCommissionDetails(_data);
        }
    }
}

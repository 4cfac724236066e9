/*
 * Fills one deduction row from an OtherIntegraoInfo: activity name, negated score, publisher, time
 * and the row's 1-based rank in the shared deduction list. UICtrlIntegralPanel sets Data on pooled
 * rows, which redraws the row at once, and reads Height to place the next row.
 */
namespace E
{
    using System.Collections.Generic;
    using UnityEngine;

    public partial class UICtrlItemDeductList : UICtrlViewItemBase<UIViewItemDeductList>
    {
        private OtherIntegraoInfo _data;

        public UICtrlItemDeductList()
        {

        }

        /// <summary>
        /// Assigning null hides the row's game object instead of drawing it.
        /// </summary>
        public OtherIntegraoInfo Data
        {
            get { return _data; }
            set
            {
                _data = value;
                UpdateItem();
            }
        }

        /// <summary>
        /// Fixed 100-unit row height either way; the list panel steps each row down by it.
        /// </summary>
        public int Height
        {
            get
            {
                if (_data == null)
                {
                    return 100;
                }
                return 100;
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
            if (_data != null)
            {
                _cachedView.huodong.text = _data.activeName;
                _cachedView.jifen.text = "-"+_data.score.ToString();
                _cachedView.fabuzhe.text = _data.activePublishers;
                // A pooled row may have had its divider hidden as a previous last row, so it is
                // restored before the panel decides again.
                if (!_cachedView.Line.gameObject.activeSelf)
                {
                    _cachedView.Line.gameObject.SetActive(true);
                }
                // time must have at least 10 characters or Substring throws. The two parts are
                // joined with nothing between them, so the label shows the string unchanged.
                string TimeStr = _data.time.Substring(0, 10);
                string FenStr = _data.time.Substring(10, _data.time.Length - 10);
                _cachedView.deductTime.text = TimeStr + FenStr;
                List<OtherIntegraoInfo> list = AppManager.Instance.InformationData.GetOtherIntegralList(IIntegralType.Deduct);
                // Rank is the index of the first matching id plus one, so index 2 shows 3; with no
                // match the label keeps its previous text.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].id == _data.id)
                    {
                        _cachedView.UserId.text = (i + 1).ToString();
                        break;
                    }
                }
            }
            else
            {
                _uiTrans.gameObject.SetActive(false);
            }
        }

        public void SetLineFalse()
        {
            _cachedView.Line.gameObject.SetActive(false);
        }

        public void OnClickItemHandler()
        {
            UITipsManager.Instance.ShowMsg("查看详情请到PC端平台");
        }
    }
}

/*
 * Fills one reward row from an OtherIntegraoInfo: score, reward property, a two-line time and the
 * row's 1-based rank in the shared reward list. It follows the same Data, Height and divider
 * handling as the deduction row.
 */
namespace E
{
    using System.Collections.Generic;
    using UnityEngine;

    public partial class UICtrlItemRewardList : UICtrlViewItemBase<UIViewItemRewardList>
    {
        private OtherIntegraoInfo _data;

        public UICtrlItemRewardList()
        {
        }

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
        /// Fixed 100-unit height used by the list panel for row spacing.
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
                _cachedView.jifen.text = _data.score.ToString();
                _cachedView.reward.text = _data.rewardProperty;
                // The divider is restored because a pooled row may have had it hidden as a
                // previous last row.
                if (!_cachedView.Line.gameObject.activeSelf)
                {
                    _cachedView.Line.gameObject.SetActive(true);
                }
                // time needs at least 10 characters; a 16-character value shows its first 10
                // characters on one line and the remaining 6 on the next.
                string TimeStr = _data.time.Substring(0, 10);
                string FenStr = _data.time.Substring(10, _data.time.Length - 10);
                _cachedView.rewardTime.text = TimeStr + "\n" + FenStr;
                List<OtherIntegraoInfo> list = AppManager.Instance.InformationData.GetOtherIntegralList(IIntegralType.Reward);
                // Rank is the index of the first matching id plus one; with no match the label
                // keeps any earlier text.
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
                // Null data hides the row.
                _uiTrans.gameObject.SetActive(false);
            }
        }

        public void SetLineFalse()
        {
            _cachedView.Line.gameObject.SetActive(false);
        }

        /// <summary>
        /// Tapping a row only shows a tip; no detail request is sent.
        /// </summary>
        public void OnClickItemHandler()
        {
            UITipsManager.Instance.ShowMsg("查看详情请到PC端平台");
        }
    }
}

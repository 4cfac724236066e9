/*
 * Fills one recommendation-point row from an IntegralInfo: producer name and account, score, grade
 * sprite and the row's 1-based rank in the shared integral list. Setting Data redraws the row at
 * once, and tapping the row asks InformationData for that entry's details.
 */
namespace E
{
    using System.Collections.Generic;
    using UnityEngine;

    public partial class UICtrlItemIntegralList : UICtrlViewItemBase<UIViewItemIntegralList>
    {
        private IntegralInfo _data;

        public UICtrlItemIntegralList()
        {
        }

        public IntegralInfo Data
        {
            get { return _data; }
            set
            {
                _data = value;
                UpdateItem();
            }
        }

        /// <summary>
        /// Fixed 130-unit height; the list panel steps rows down by it.
        /// </summary>
        public int Height
        {
            get
            {
                if (_data == null)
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
            if (_data != null)
            {
                
                _cachedView.UserName.text = _data.producerName;
                _cachedView.UserAccount.text = _data.scroProduceAcc;
                _cachedView.jifen.text = _data.score.ToString();
                // The grade string is used directly as the sprite name.
                _cachedView.UserGradeSprite.spriteName = _data.grade;
                // Restores the divider that an earlier use as the last row may have hidden.
                if (!_cachedView.Line.gameObject.activeSelf)
                {
                    _cachedView.Line.gameObject.SetActive(true);
                }
                List<IntegralInfo> list = AppManager.Instance.InformationData.IntegralList;
                // Rank is the index of the first matching id plus one; with no match, a reused row
                // keeps its old text.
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
                // A null Data hides the row instead of drawing it.
                _uiTrans.gameObject.SetActive(false);
            }
        }

        public void SetLineFalse()
        {
            _cachedView.Line.gameObject.SetActive(false);
        }

        public void OnClickItemHandler()
        {
            AppManager.Instance.InformationData.SendGetIntegralDetails(_data);
        }
    }
}

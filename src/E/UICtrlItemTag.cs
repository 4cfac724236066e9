/*
 * A pooled tag chip. Setting Tag writes the text, sets the width to the text width plus 24 and
 * resizes the click collider to match; panels read Width and the fixed Height of 60 for layout.
 * IsChoice holds the selected state, but the look changes only when ChangeBg runs, which a click
 * on the chip does itself. In delete mode a delete mark is shown except on two fixed tag names.
 * Clicking the mark records the tag in ManageData.DeleteTag and then sends the delete request.
 */
using UnityEngine;
namespace E
{
    public class UICtrlItemTag : UICtrlViewItemBase<UIViewItemTag>
    {
        private string _tag;
        private int _width;
        private bool _isChoice;
        public string Tag
        {
            set
            {
                _tag = value;
                UpdateItem();
            }
            get
            {
                return _tag;
            }
        }

        public int Height
        {
            get
            {
                if (_tag == null)
                {
                    return 60;
                }
                return 60;
            }
        }
        /// <summary>
        /// Returns 0 when there is no tag. Otherwise it returns the width measured when Tag was
        /// last set; for example, a text width of 76 gives 100.
        /// </summary>
        public int Width
        {
            get
            {
                if (_tag == null)
                {
                    return 0;
                }
                return _width;
            }
        }

        /// <summary>
        /// Setting this does not redraw the chip; call ChangeBg afterwards.
        /// </summary>
        public bool IsChoice
        {
            get
            {
                return _isChoice;
            }
            set
            {
                _isChoice = value;
            }
        }

        public void DisableButton()
        {
            _cachedView.tagBg.GetComponent<UIButton>().isEnabled = false;
        }

        public void EnableButton()
        {
            _cachedView.tagBg.GetComponent<UIButton>().isEnabled = true;
        }

        /// <summary>
        /// Selected chips show white text on the "标签框" sprite, and unselected chips show blue text
        /// (57, 141, 238) on "蓝色框".
        /// </summary>
        public void ChangeBg()
        {
            if (_isChoice)
            {
                _cachedView.tagText.color = Color.white;
                _cachedView.tagBg.GetComponent<UIButton>().normalSprite = "标签框";
            }
            else
            {
                _cachedView.tagText.color = new Color(57f / 255, 141f / 255, 238f / 255);
                _cachedView.tagBg.GetComponent<UIButton>().normalSprite = "蓝色框";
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

        private void UpdateItem()
        {
            if (_tag != null)
            {
                _cachedView.tagText.text = _tag;
                _width = _cachedView.tagText.width + 24;
                _cachedView.tagBg.GetComponent<BoxCollider>().size = new Vector3(_width, 60);
            }
            else
            {
                _uiTrans.gameObject.SetActive(false);
            }
        }

        public void ShowDelete()
        {
            // These two names never show a delete mark, so they cannot be deleted from the chip.
            if (_cachedView.tagText.text == "黑马" || _cachedView.tagText.text == "潜力股")
            {
                _cachedView.delete.gameObject.SetActive(false);
            }
            else
            {
                _cachedView.delete.gameObject.SetActive(true);
            }
        }

        public void HideDelete()
        {
            _cachedView.delete.gameObject.SetActive(false);
        }

        public void OnClickTagItemHandler()
        {
            _isChoice = !_isChoice;
            ChangeBg();
        }

        public void OnClickDeleteHandler()
        {
            // DeleteTag is set first because ManageData.UpdateDeleteMyTags removes that name from
            // the viewed user's tags when the delete succeeds.
            AppManager.Instance.ManageData.DeleteTag = _cachedView.tagText.text;
            AppManager.Instance.ManageData.SendDeleteMyTags(_cachedView.tagText.text);
        }
    }
}

/*
 * Controls one row of the pop list: it keeps the row's text, pushes it into the view label and
 * reports a height used to stack the rows.
 */
using UnityEngine;

namespace E
{
    public class UICtrlItemPopList : UICtrlViewItemBase<UIViewItemPopList>
    {
        private string _content;
        public UICtrlItemPopList()
        {
        }

        public string Content
        {
            get { return _content; }
            // Setting Content refreshes the label at once, so the view must already be cached.
            set
            {
                _content = value;
                UpdateItem();
            }
        }

        public int Height
        {
            get
            {
                // Empty rows take no space: an empty or null content gives a height of 0, and any
                // other content gives 70.
                if (string.IsNullOrEmpty(_content))
                    return 0;
                else
                    return 70;
            }
        }

        public override bool Init(Transform parent, Vector3 pos)
        {
            if (!base.Init(parent, pos))
            {
                return false;
            }

            return true;
        }

        public void UpdateItem()
        {
            _cachedView.content.text = _content;
        }
    }
}

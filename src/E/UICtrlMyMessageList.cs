/*
 * One pooled row of the notice list. Setting Data redraws the row at once, showing the display
 * number and a shortened title, or hiding the row when the data is null. A click opens the notice
 * page for the row's id in a web view.
 */
using UnityEngine;

namespace E
{
    public class UICtrlMyMessageList : UICtrlViewItemBase<UIViewMyMessageList>
    {
        private IMessageInfo _data;

        public UICtrlMyMessageList()
        { }

        public IMessageInfo Data
        {
            get { return _data; }
            set
            {
                _data = value;
                UpdateItem();
            }
        }

        /// <summary>
        /// Fixed row height of 100 that the panel uses to step rows downward, whether or not data
        /// is set.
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
            if (!base.Init(parent, pos)) return false;

            _cachedView.uictrl = this;
            return true;
        }

        public void UpdateItem()
        {
            if (_data != null)
            {
                _cachedView.MessageId.text = _data.myId.ToString();

                // A reused row may have had its divider hidden by SetLineFalse, so it is turned
                // back on for each new data.
                if (!_cachedView.Line.gameObject.activeSelf)
                {
                    _cachedView.Line.gameObject.SetActive(true);
                }
                // Titles of 13 or more characters keep 13 and get "..." added, so a title of
                // exactly 13 characters also gets the suffix.
                if (_data.title.Length >= 13)
                {
                    _cachedView.MessageTitle.text = _data.title.Substring(0, 13) + "...";
                }
                else
                {
                    _cachedView.MessageTitle.text = _data.title;
                }   
            }
            else
            {
                // Null data hides the whole row rather than clearing its labels.
                _uiTrans.gameObject.SetActive(false);
            }
        }

        public void SetLineFalse()
        {
            _cachedView.Line.gameObject.SetActive(false);
        }

        public void OnClickItemHandler()
        {
            UniWebViewManager.Instance.OpenUrl("http://www.notices.example/mobile/notice_con.jsp?id=" + _data.id);
           
        }
    }
}

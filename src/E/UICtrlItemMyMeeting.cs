/*
 * Shows one meeting in the meeting list. Assigning Data fills the title, time and a preview of the
 * last message, or hides the row when given null. Every row reports a fixed height of 160.
 */
using Game;
using UnityEngine;

namespace E
{
	public class UICtrlItemMyMeeting:UICtrlViewItemBase<UIViewItemMyMeeting>
    {
		#region 属性字段区
		private IMyMeetingInfo _data;
        public IMyMeetingInfo Data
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
                if (_data == null) return 160;
                return 160;
			}
		}
		#endregion
		public override bool Init (Transform parent, Vector3 pos)
		{
			if(!base.Init(parent,pos))
				return false;
			_cachedView.uictrl = this;
			return true;
		}
		public void UpdateItem()
		{
            if (_data != null)
            {
                _cachedView.title.text = _data.title;
                _cachedView.time.text = _data.time;
                // Previews longer than 16 characters are cut to their first 16 plus "...", so a
                // 20-character message shows 16 characters and the ellipsis.
                if (_data.lastContent.Length > 16)
                {
                    _cachedView.content.text = _data.lastContent.Substring(0, 16) + "...";
                }
                else
                {
                    _cachedView.content.text = _data.lastContent;
                }
            }
            else {
                _uiTrans.gameObject.SetActive(false);
            }
		}
        public void OnClickItemHandler()
        {
        }
    }
}

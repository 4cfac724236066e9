/*
 * Draws one contact-list row and toggles whether that contact is picked for a new meeting.
 * Assigning Data redraws the row. A click flips the record's isCheck and mirrors the change into
 * MeetingData's shared selection: the count, the parallel name and account lists, and the
 * comma-joined name string. It then broadcasts "UpdateAddMeetingPeople" so the setup panel
 * refreshes. RecoverIsCheck and CoverState reset or reapply the check mark when the recycling list
 * reuses the row.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Game;
using System.Text.RegularExpressions;

namespace E
{
	public class UICtrlItemContact:UICtrlViewItemBase<UIViewItemContact>
    {
		#region 属性字段区
		private IContactPeopleInfo _data;
        public IContactPeopleInfo Data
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
                // Any uppercase Latin letter anywhere in userName gives a 40-high row, and every
                // other name gives 100. UpdateItem uses the same test, so height and layout agree.
                if (Regex.IsMatch(_data.userName, @"[A-Z]"))
                {
                    return 40;
                }
                else
                {
                    return 100;
                }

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
		private void UpdateItem()
		{
            if (_data != null)
            {
                _cachedView.namelabel.text = _data.userName;
                if (Regex.IsMatch(_data.userName, @"[A-Z]"))
                {
                    // Matching rows turn grey and show no checkbox or divider line.
                    _cachedView.bg.height = 40;
                    _cachedView.bg.color = new Color(110f / 255f, 110f / 255f, 110f / 255f);
                    _cachedView.bg.GetComponent<BoxCollider>().size = new Vector2(725, 40);
                    _cachedView.check.gameObject.SetActive(false);
                    _cachedView.Line.gameObject.SetActive(false);
                    
                }
                else
                {
                    _cachedView.bg.height = 100;
                    _cachedView.bg.color = new Color(1,1,1);
                    _cachedView.bg.GetComponent<BoxCollider>().size = new Vector2(725, 100);
                    _cachedView.check.gameObject.SetActive(true);
                    _cachedView.Line.gameObject.SetActive(true);
                }
            }
            else
            {
                // A row given null data is hidden rather than cleared.
                _uiTrans.gameObject.SetActive(false);
            }
			
		}
        public void OnClickItemHandler() 
		{
            // The flag is flipped first, so the branch below handles the new state.
            _data.isCheck = !_data.isCheck;
            if (_data.isCheck)
            {
                _cachedView.check.normalSprite = "选中";
                _data.isCheck = true;
                AppManager.Instance.MeetingData.contactNum++;
                // The name and account are appended together, keeping the two lists aligned by
                // index.
                AppManager.Instance.MeetingData.roomPeopleName.Add(_data.userName);
                AppManager.Instance.MeetingData.roomPeoplenAccount.Add(_data.userAccount);
                
                //存储字符
                if (string.IsNullOrEmpty(AppManager.Instance.MeetingData.contactStr.ToString()))
                {
                    // The first picked name goes in bare and later ones are preceded by a comma,
                    // giving "A,B,C".
                    AppManager.Instance.MeetingData.contactStr.Append(_cachedView.namelabel.text);
                }
                else
                {
                    AppManager.Instance.MeetingData.contactStr.Append(",");
                    AppManager.Instance.MeetingData.contactStr.Append(_cachedView.namelabel.text); 
                }
            }
            else
            {
                _cachedView.check.normalSprite = "未选中";
                _data.isCheck = false;
                if (string.IsNullOrEmpty(AppManager.Instance.MeetingData.contactStr.ToString()))
                {
                    // With nothing recorded, unchecking stops here, before the count drops and
                    // without the broadcast.
                    return;
                }
                AppManager.Instance.MeetingData.contactNum--;
                List<string> nameList = AppManager.Instance.MeetingData.roomPeopleName;
                List<string> accountList = AppManager.Instance.MeetingData.roomPeoplenAccount;
                for(int i =0;i<nameList.Count;i++)
                {
                    // An entry is removed only when name and account match at the same position in
                    // both lists.
                    if(nameList[i]== _data.userName && accountList[i] == _data.userAccount)
                    {
                        nameList.RemoveAt(i);
                        accountList.RemoveAt(i);
                    }
                }
                // Removes the name from contactStr together with one adjacent comma; with a single
                // name left, just the name is removed. The name is looked up as a whole entry, so
                // it is not found inside a longer name.
                int len = _cachedView.namelabel.text.Length;
                // Padding both strings with commas finds the name only as a whole entry, and the
                // result equals the name's start in contactStr. For "A,B" and B, ",A,B," holds
                // ",B," at 2, and B starts at 2 in "A,B".
                int index = ("," + AppManager.Instance.MeetingData.contactStr.ToString() + ",").IndexOf("," + _cachedView.namelabel.text + ",");
                // True when other text remains besides the name: removing B from "A,B" leaves 3 -
                // 1 = 2, which is more than 1.
                bool isMore = AppManager.Instance.MeetingData.contactStr.ToString().Length - len > 1;
                if (isMore)
                {
                    if (index == 0)
                    {
                        // A leading name takes its trailing comma with it, so removing A from
                        // "A,B" leaves "B".
                        AppManager.Instance.MeetingData.contactStr.Remove(0, len + 1);
                    }
                    else
                    {
                        // Otherwise the comma before the name goes too: removing B from "A,B"
                        // deletes two characters starting at 1, leaving "A".
                        AppManager.Instance.MeetingData.contactStr.Remove(index - 1, len + 1);
                    }
                }
                else 
                {
                    AppManager.Instance.MeetingData.contactStr.Remove(0, len);
                }
            }
            Messenger.Broadcast("UpdateAddMeetingPeople");
		}
        public void RecoverIsCheck()
        {
            _data.isCheck = false;
            _cachedView.check.normalSprite = "未选中";
        }
        /// <summary>
        /// Reapplies the sprite from the record's isCheck after the row has been given different
        /// data.
        /// </summary>
        public void CoverState()
        {
            if (_data.isCheck) _cachedView.check.normalSprite = "选中";
            else _cachedView.check.normalSprite = "未选中";
        }
    }
}

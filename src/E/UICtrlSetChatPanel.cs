/*
 * Lets the user pick contacts for a new meeting from a recycled list of at most 20 rows.
 * UpdateContact fills rows from MeetingData.MyContactPeopleInfo, starting at the contact shown in
 * the top row. Every frame, OnMoveUpdate compares row positions with the scroll offset. When
 * needed, MoveUp or MoveDown carries one row from one end of itemList to the other and gives it
 * the neighbouring contact. Row clicks update the shared selection, and "UpdateAddMeetingPeople"
 * redraws the picked names and the confirm button.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Game;

namespace E
{
	[UICtrlBaseAttribute]
    public class UICtrlSetChatPanel:UICtrlViewRelateBase<UIViewSetChatPanel>
    {
        /// <summary>
        /// 联系人name列表
        /// </summary>
        List<IContactPeopleInfo> contactPeopleInfo;
        /// <summary>
        /// Rows in top-to-bottom order. MoveUp and MoveDown keep itemList[0] as the top row, which
        /// UpdateContact and OnMoveUpdate rely on.
        /// </summary>
        List<UICtrlItemContact> itemList = new List<UICtrlItemContact>();
        /// <summary>
        /// Holds every row ever created, including rows hidden and taken out of itemList.
        /// </summary>
        UIItemPool<UICtrlItemContact> _itemContactPool = new UIItemPool<UICtrlItemContact>();
        public override void Awake()
        {
            base.Awake();
            AddListener("UpdateContactPeople",UpdateContact);
            AddListener("UpdateAddMeetingPeople", UpdateAddMeetingPeople);
        }

        public override bool Init()
        {
            if (!base.Init())
                return false;
            _uiTrans.parent = MeetingManager.Instance.UITrans;
            _cachedView.uictrl = this;
            _cachedView.addMeetingPeople.text = string.Empty;
            _cachedView.checkedNum.text = "确定";
            // Confirm stays disabled until at least one contact is picked.
            _cachedView.ensure.isEnabled = false;

            return true;
        }
        public override bool Open(object value, bool ignoreAnim = false)
        {
            if (!base.Open(value, ignoreAnim))
                return false;
            // Check marks, panel state and the shared selection are cleared, and the records
            // unchecked, before UpdateContact reapplies data, so no earlier pick survives a
            // reopen.
            RecoverItem();

            RecoverPanel();
            RecoverInfo();
            // Rows follow the contacts held now (none after a log out) until the reply redraws them.
            UpdateContact();
            return true;
        }
        public override bool Close(bool ignoreAnim = false)
        {

            return base.Close(ignoreAnim);
        }
        public override void Destroy()
        {
            base.Destroy();
        }
        public override void Update()
        {
            base.Update();
            if (!_isInit) 
                return;
            OnMoveUpdate();
        }
        public void OnMoveUpdate()
        {
            // With fewer than two rows there is nothing to recycle.
            if (itemList.Count < 2) return;

            // When the second row scrolls more than 400 above the view, the top row is moved to the
            // bottom with the next contact.
            float dis = _cachedView.ScrollView.transform.localPosition.y + itemList[1].UITrans.localPosition.y - 400;
            if (dis > 0)
            {
                MoveDown();
            }
            // When the top row comes back below 400, the bottom row is moved above it for the
            // previous contact. Neither move undoes the other in the same frame.
            dis = _cachedView.ScrollView.transform.localPosition.y + itemList[0].UITrans.localPosition.y - 400;
            if (dis < 0)
            {
                MoveUp();
            }
        }
        public void MoveUp()
        {
            UICtrlItemContact end = itemList[itemList.Count - 1];
            UICtrlItemContact start = itemList[0];

            // The top row already shows the first contact, so there is nothing above it to bring
            // in.
            if (contactPeopleInfo.IndexOf(start.Data) == 0)
            {
                return;
            }
            itemList.Remove(end);
            itemList.Insert(0, end);

            // The old bottom row becomes the new top and shows the contact just before the old top
            // row's.
            end.Data = contactPeopleInfo[contactPeopleInfo.IndexOf(start.Data) - 1];
            // Centres are spaced by half of each row's height. A 40-high row placed above a
            // 100-high row at -50 sits at -50 + 70 = 20.
            end.UITrans.localPosition = new Vector3(0,start.UITrans.localPosition.y + (end.Height*0.5f+start.Height*0.5f));
            //状态更新
            end.CoverState();
            // Clearing this flag makes the scroll view recompute its content bounds after a row
            // has moved.
            _cachedView.ScrollView.mCalculatedBounds = false;
        }
        public void MoveDown()
        {
            UICtrlItemContact start = itemList[0];
            UICtrlItemContact end = itemList[itemList.Count - 1];

            // Stops once the bottom row already shows the last contact.
            if (contactPeopleInfo.IndexOf(end.Data) == contactPeopleInfo.Count - 1)
            {
                return;
            }
            itemList.Remove(start);
            itemList.Add(start);

            start.Data = contactPeopleInfo[contactPeopleInfo.IndexOf(end.Data) + 1];
            // The old top row goes below the bottom one, with centres again spaced by half of each
            // height.
            start.UITrans.localPosition = new Vector3(0,end.UITrans.localPosition.y-(start.Height*0.5f+end.Height*0.5f));
            //状态更新
            start.CoverState();
            _cachedView.ScrollView.mCalculatedBounds = false;
        }
        private void UpdateAddMeetingPeople()
        {
            _cachedView.addMeetingPeople.text = AppManager.Instance.MeetingData.contactStr.ToString();
            // The count, not the string, decides the label: with 3 picked it reads "确定(3)" and
            // confirm is enabled.
            if (AppManager.Instance.MeetingData.contactNum == 0)
            {
                _cachedView.checkedNum.text = "确定";
                _cachedView.ensure.isEnabled = false;
            }
            else
            {
                _cachedView.checkedNum.text = "确定(" + AppManager.Instance.MeetingData.contactNum.ToString() + ")";
                _cachedView.ensure.isEnabled = true;
            }
        }
        public void UpdateContact()
        {
            contactPeopleInfo = AppManager.Instance.MeetingData.MyContactPeopleInfo;
            int userIndex = 0;
            // A top row with data means the list was drawn before. Refilling then resumes from
            // that contact, found by id, so the list keeps showing the same people. Without a
            // match, refilling starts at the first contact.
            if (itemList.Count > 0 && itemList[0].Data!=null)
            {
                //得到其中从第一条数据开始
                foreach(IContactPeopleInfo info in contactPeopleInfo)
                {
                    if (info.id == itemList[0].Data.id)
                    {
                        userIndex = contactPeopleInfo.IndexOf(info);
                        break;
                    }
                }
            }
            // The first new row's top edge sits 50 above the root, so a 100-high first row is
            // centred at 0.
            Vector3 yPos = Vector3.up*50;
            // Number of rows to keep: with 25 contacts and the top row at index 10, this gives 15.
            int rows = Math.Min(20, contactPeopleInfo.Count - userIndex);
            for (int i = 0; userIndex < contactPeopleInfo.Count && i < 20; i++, userIndex++)
            {
                // Existing rows only get new data and keep their positions; only newly created
                // rows are laid out, below the last row.
                if (i < itemList.Count)
                {
                    UICtrlItemContact item = itemList[i];
                    item.Data = contactPeopleInfo[userIndex];
                    item.Visible = true;
                    // yPos tracks the bottom edge of the last row so that any newly created row
                    // goes directly under it.
                    yPos = item.UITrans.localPosition + item.Height * 0.5f * Vector3.down;
                }
                else
                {
                    UICtrlItemContact item = _itemContactPool.GetItem(i, _cachedView.ItemRoot,yPos);
                    itemList.Add(item);
                    item.Data = contactPeopleInfo[userIndex];
                    item.UITrans.localPosition = item.Height*Vector3.down*0.5f+yPos;
                    yPos = itemList[itemList.Count - 1].UITrans.localPosition + itemList[itemList.Count - 1].Height * 0.5f * Vector3.down;
                }
            }
            // Rows past the new contacts are hidden and leave the scroll order; they go to the end
            // of the pool, where the next new row is taken from.
            while (itemList.Count > rows)
            {
                UICtrlItemContact item = itemList[rows];
                item.Visible = false;
                itemList.Remove(item);
                _itemContactPool.Remove(item);
                _itemContactPool.Add(item);
            }
        }
		public void OnClickReturnHandler()
		{
            MeetingManager.Instance.OpenMyMeetingPanel();
		}
        private void RecoverInfo()
        {
            if(contactPeopleInfo!=null)
            {
                for (int i = 0; i < contactPeopleInfo.Count;i++ )
                {
                    contactPeopleInfo[i].isCheck =false;
                }
            }
        }
        private void RecoverItem()
        {
            int num = _cachedView.ItemRoot.childCount;
            for (int i = 0; i < num; i++)
            {
                // Resets the check mark on every child under ItemRoot, including hidden rows.
                _cachedView.ItemRoot.GetChild(i).GetComponent<UIViewItemContact>().RecoverIsCheck();
            }
        }
        private void RecoverPanel()
        {
            _cachedView.ScrollView.ResetPosition();
            _cachedView.addMeetingPeople.text = string.Empty;
            AppManager.Instance.MeetingData.roomPeopleName.Clear();
            AppManager.Instance.MeetingData.roomPeoplenAccount.Clear();
            // Empties contactStr in place, since the contact rows append to the same builder.
            AppManager.Instance.MeetingData.contactStr.Remove(0,AppManager.Instance.MeetingData.contactStr.Length);
            _cachedView.checkedNum.text = "确定";
            // The count and the button are reset together so the confirm button matches the empty
            // selection.
            AppManager.Instance.MeetingData.contactNum = 0;
            _cachedView.ensure.isEnabled = false;
                
               
        }
		public void OnClickEnsureHandler()
		{
            // The room member request is sent before the chat room panel opens.
            AppManager.Instance.MeetingData.SendGetChatRoomPeople();
            MeetingManager.Instance.OpenChatRoomPanel();
		}

        #region Event处理
        /// <summary>
        /// 打开后安卓界面的返回事件.
        /// </summary>
        public override void AndroidReturnEvent()
        {
            SwipeLeftEvent();
        }
        /// <summary>
        /// 滑滑滑一边.
        /// </summary>
        public override void SwipeLeftEvent()
        {
            // Back input is ignored while the panel is closed.
            if (_isOpen)
            {
                OnClickReturnHandler();
            }
        }
        #endregion
    }
}

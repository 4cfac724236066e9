/*
 * Lists the user's meetings with pull-to-refresh and load-more. Each open asks MeetingData for the
 * list, and the "UpdateMeetingItem" message then redraws pooled rows from MyMeetingItemListInfo.
 * Refresh and load-more requests pass callbacks that end the scroll view's loading state. Through
 * UpdateHasMore, those callbacks also turn load-more on or off according to MeetingData.HasMore.
 * The add button requests contacts before switching the manager to the setup panel.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;
using E;

namespace E
{
    [UICtrlBaseAttribute]
    public class UICtrlMyMeetingPanel : UICtrlViewRelateBase<UIViewMyMeetingPanel>
    {
        UIItemPool<UICtrlItemMyMeeting> _myMeetingItemPool = new UIItemPool<UICtrlItemMyMeeting>();
        public override void Awake()
        {
            base.Awake();
            // Subscribed once in Awake; UpdateMeetingItem itself skips the work while the panel is
            // uninitialised or closed.
            Messenger.AddListener("UpdateMeetingItem", UpdateMeetingItem);
        }
        public override bool Init()
        {
            if (!base.Init())
                return false;
            _uiTrans.parent = MeetingManager.Instance.UITrans;
            _cachedView.uictrl = this;
            // Scroll gestures call back into this controller: pulling down runs DragRefresh, and
            // pulling past the end runs OnMoreHandler.
            _cachedView.ScrollView.RefreshAction = DragRefresh;
            _cachedView.ScrollView.GetMoreAction = OnMoreHandler;
            return true;
        }
        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim))
                return false;
            _uiTrans.GetComponent<UIPanel>().depth = 1;
            AppManager.Instance.MeetingData.SendGetMeetingList();
            return true;
        }
        public override bool Close(bool ignoreAnim = false)
        {

            return base.Close(ignoreAnim);
        }

        #region
        /// <summary>
        /// 下拉刷新
        /// </summary>
        public void DragRefresh()
        {
            // The callback passed here is what ends the refresh indicator and updates load-more.
            // The scroll view enters its refresh state right after the request is sent.
            AppManager.Instance.MeetingData.SendGetMeetingList(() =>{ StopRefreshLoad(); });
            _cachedView.ScrollView.DragToRefresh.DragToRefresh("_SendRefreshMyMeetingList");

        }
        public void OnMoreHandler()
        {
            AppManager.Instance.MeetingData.SendGetMoreMeetingList(() => { StopGetMoreLoad(); });
            _cachedView.ScrollView.DragToRefresh.DragToGetMore();
        }
        /// <summary>
        /// 停止刷新状态UI显示.
        /// </summary>
        public void StopRefreshLoad()
        {
            _cachedView.ScrollView.CallBackAfterRecvRefreshData();
            UpdateHasMore();
        }
        /// <summary>
        /// 停止加载状态UI显示.
        /// </summary>
        public void StopGetMoreLoad()
        {
            _cachedView.ScrollView.CallBackAfterRecvGetMoreData();
            UpdateHasMore();
        }
        /// <summary>
        /// 更新是否可以加载.
        /// </summary>
        private void UpdateHasMore()
        {
            if (AppManager.Instance.MeetingData.HasMore)
            {
                //还可以加载
                _cachedView.ScrollView.CanDragToGetMore = true;
            }
            else
            {
                _cachedView.ScrollView.CanDragToGetMore = false;
                // With nothing left to fetch, load-more is disabled and the scroll view shows its
                // no-more state.
                _cachedView.ScrollView.DragToRefresh.NoMoreToGet();
            }
        }
        #endregion
        public void UpdateMeetingItem()
        {
            if (_isInit == false || !_isOpen)
                return;
            List<IMyMeetingInfo> dataInfo = AppManager.Instance.MeetingData.MyMeetingItemListInfo;
            _myMeetingItemPool.SetActive(false);//所有的item改变状态，显示的时候为true，不显示的时候为false
            // Rows stack downward from the root at the fixed 160 step, so row i sits at -160 × i.
            Vector3 yPos = Vector3.zero;
            for (int i = 0; i < dataInfo.Count; i++)
            {
                UICtrlItemMyMeeting item = _myMeetingItemPool.GetItem(i, _cachedView.ItemRoot, yPos);
                item.Data = dataInfo[i];
                yPos += Vector3.down * item.Height;
            }
        }
        #region
        public void OnClickAddMeetingHandler()
        {
            // Contacts are requested before the switch, so the setup panel opens on the contacts
            // already held.
            AppManager.Instance.MeetingData.SendGetContactPeople();
            MeetingManager.Instance.OpenAddMeetingPanel();

        }
        #endregion
    }
}

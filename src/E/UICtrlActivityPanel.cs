/*
 * Lists the activities held in ActivityData using pooled row items. It requests the list on each
 * open and redraws when UpdateActivityItem is broadcast. Pull-to-refresh and load-more send
 * requests whose callbacks end the scroll view's loading state. The has-more flag decides whether
 * load-more stays available, and Return closes the whole ActivityManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace E
{
    [UICtrlBase]
    public class UICtrlActivityPanel : UICtrlViewRelateBase<UIViewActivityPanel>
    {
        private UIItemPool<UICtrlItemActivity> _activityItemPool = new UIItemPool<UICtrlItemActivity>();

        public UICtrlActivityPanel()
        {

                    }

        public override void Awake()
        {
            base.Awake();
            AddListener("UpdateActivityItem", UpdateActivityItem);
        }

        public override bool Init()
        {
         

            if ( !base.Init())
            {
                return false;
            }

            _uiTrans.parent = ActivityManager.Instance.UITrans;
            _cachedView.uictrl = this;
            // NGUI [rrggbbaa] colour tags wrap the count, which reads 0 until UpdateActivityItem
            // writes the real value.
            _cachedView. activityCount. text = "[5b5b5bff]正在进行的活动有[398deeff]0[5b5b5bff]项";
            _cachedView. ScrollView.RefreshAction = DragRefresh;
            _cachedView. ScrollView.GetMoreAction = OnMoreHandler;
            return true;
        }

        public void DragRefresh()
        {
            // The request goes out with StopRefreshLoad as its callback, and the scroll view
            // enters its refresh state at once.
            AppManager.Instance.ActivityData.SendGetActivityList(StopRefreshLoad);
            _cachedView. ScrollView.DragToRefresh.DragToRefresh( "_SendRefreshActivityList");
        }

        //点击加载更多
        public void OnMoreHandler()
        {
            AppManager.Instance.ActivityData.SendGetMoreActivityList(StopGetMoreLoad);
            _cachedView.ScrollView.DragToRefresh.DragToGetMore();  
        }
        //刷新
        public void StopRefreshLoad()
        {
            // Unlike StopGetMoreLoad, this does not recompute has-more; UpdateActivityItem does
            // that when it draws the list.
            _cachedView.ScrollView.CallBackAfterRecvRefreshData();
        }

        //加载
        public void StopGetMoreLoad()
        {
            _cachedView. ScrollView.CallBackAfterRecvGetMoreData();
            UpdateHasMore();
        }

        private void UpdateHasMore()
        {
            // Without more data, load-more is switched off and the scroll view is told there is
            // nothing left to fetch.
            if (AppManager.Instance.ActivityData.MyActivityListMore)
            {
                _cachedView.ScrollView.CanDragToGetMore = true;
            }
            else
            {
                _cachedView.ScrollView.CanDragToGetMore = false;
                _cachedView. ScrollView.DragToRefresh.NoMoreToGet();
            }
        }

        public override bool Open(object value, bool ignoreAnim = false)
        {

            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }
            // No callback is passed, so the scroll view's loading state plays no part;
            // UpdateActivityItem draws the rows.
            AppManager.Instance.ActivityData.SendGetActivityList(null);
            return true;
        }

        public override void Update()
        {
            base.Update();
        }

        public override bool Close(bool ignoreAnim = false)
        {
            return base.Close(ignoreAnim);
        }

        void UpdateActivityItem()
        {
            // The call is ignored before Init or while closed, because it needs the view's labels
            // and item root.
            if (!_isInit || !_isOpen)
            {
                return;
            }
            _cachedView. activityCount.text = "[5b5b5bff]正在进行的活动有[398deeff]" + AppManager.Instance.ActivityData. Count + "[5b5b5bff]项";

            List<IActivityInfo>  list = AppManager.Instance.ActivityData. MyActivityList;

            // Every pooled item is hidden first, and GetItem then supplies one per index. Surplus
            // items from a longer earlier list stay hidden.
            _activityItemPool.SetActive(false);
            int index = 0;
            Vector3 pos = Vector3.zero;

            while (index < list.Count)
            {
                UICtrlItemActivity item = _activityItemPool.GetItem(index, _cachedView.itemRoot, pos);
                // myId is written back onto the shared data as a 1-based position, which the row
                // shows as its number.
                list[index].myId = index + 1;
                item.Data = list[index];
                // Rows step down by item height plus a 20-unit gap: at height 180 they sit at y 0,
                // -200 and -400.
                pos += Vector3.down * (item.Height + 20);
                index++;

            }
            UpdateHasMore();
        }

        public void OnClickReturnHandler()
        {

            // This closes the parent ActivityManager, not only this panel.
            GUIFrontUIManager.Instance.CloseUI<ActivityManager>( false);
        }

        public override void AndroidReturnEvent()
        {
            SwipeLeftEvent();
        }

        public override void SwipeLeftEvent()
        {
            if (_isOpen)
            {
                OnClickReturnHandler();
            }
        }
    }
}

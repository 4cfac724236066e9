/*
 * Shows the downline user list with head counts, pull-to-refresh and drag-to-load-more. Open
 * resets the scroll view, draws whatever is cached and requests the first page. After merging each
 * reply, ManageData broadcasts "UpdateMyOtherUserItem", which redraws every row from the OtherUser
 * cache. The refresh and load-more drags send requests whose callbacks end the scroll view's
 * loading state; the load-more callback also updates whether more pages can be fetched. Rows are
 * stacked top to bottom by each row's height.
 */
using UnityEngine;

namespace E
{
    /// <summary>
    /// 用户管理界面
    /// </summary>
    [UICtrlBase]
    public class UICtrlOtherUserPanel : UICtrlViewRelateBase<UIViewOtherUserPanel>
    {

        public override void Awake()
        {
            base.Awake();
            AddListener("UpdateMyOtherUserItem", UpdateMyOtherUserItem);
            AddListener("UpdateUnUserTips", UpdateUnUserTips);
        }
        public override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }
            _uiTrans.parent = ManageManager.Instance.UITrans;
            _cachedView.uictrl = this;

            // The counts show zero until the first reply arrives.
            UpdatePeopleCount(0, 0, 0);
            _cachedView.ScrollView.RefreshAction = DragRefresh;
            _cachedView.ScrollView.GetMoreAction = OnMoreHandler;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }
            _uiTrans.GetComponent<UIPanel>().depth = 1;

            RefurbishPos();

            return true;
        }


        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close(ignoreAnim))
            {
                return false;
            }
            _cachedView.ScrollView.ResetPosition();
            return true;
        }

        /// <summary>
        /// The total height of the drawn rows, recomputed from 0 on each redraw; for example, 4
        /// rows give 520.
        /// </summary>
        private int _height;
        private UIItemPool<UICtrlItemOtherUserList> _otherUserItemPool = new UIItemPool<UICtrlItemOtherUserList>();
        private void UpdateMyOtherUserItem()
        {
            // Events that arrive before Init or while the panel is closed are ignored, and the
            // next Open redraws from the cache.
            if (!_isInit || !_isOpen)
            {
                return;
            }
            _height = 0;
            UpdatePeopleCount(AppManager.Instance.ManageData.MyOtherUser, AppManager.Instance.ManageData.OneGrade, AppManager.Instance.ManageData.TwoGrade);
            _cachedView.ScrollView.DragToRefresh.gameObject.SetActive(false);

            var list = AppManager.Instance.ManageData.GetOtherUserList(IUserType.OtherUser);
            // DateTips is visible only while the list is empty. Its text is "正在加载中" during loading
            // and "暂无数据" after "UpdateUnUserTips".
            if (list.Count > 0)
            {
                _cachedView.DateTips.gameObject.SetActive(false);
            }
            else
            {
                _cachedView.DateTips.gameObject.SetActive(true);
            }
            

            Vector3 pos = Vector3.zero;
            int i = 0;
            _otherUserItemPool.SetActive(false);
            for (; i < list.Count; i++)
            {
                UICtrlItemOtherUserList item = _otherUserItemPool.GetItem(i, _cachedView.ItemRoot, pos);
                // Set before Data, because the Data setter uses it to choose the list it numbers
                // rows from.
                item.IsSearchResult = false;
                item.Data = list[i];
                // The last row loses its separator only when the server reported no more pages.
                if (!AppManager.Instance.ManageData.GetHasMore(IUserType.OtherUser) && i == list.Count - 1)
                {
                    item.SetLineFalse();
                }
                _height += item.Height;

                // Rows stack downward; for example, the third row sits at y -260.
                pos += Vector3.down * item.Height;
            }
            UpdateHasMore();
        }

        public void UpdateUnUserTips()
        {
            if (!_isInit || !_isOpen)
            {
                return;
            }
            _cachedView.DateTips.text = "暂无数据";
        }

        // 刷新位置
        public void RefurbishPos()
        {
            // Draws from the cache first, then sends the request, which clears the cache before
            // fetching the first page again.
            _cachedView.DateTips.text = "正在加载中";
            _cachedView.ScrollView.ResetPosition();
            UpdateMyOtherUserItem();
            AppManager.Instance.ManageData.SendGetMyOtherUser();
        }

        private void UpdateHasMore()
        {
            // When no more pages are available, the load-more drag is disabled and the scroll view
            // shows its no-more state.
            if (AppManager.Instance.ManageData.GetHasMore(IUserType.OtherUser))
            {
                _cachedView.ScrollView.CanDragToGetMore = true;
            }
            else
            {
                _cachedView.ScrollView.CanDragToGetMore = false;
                _cachedView.ScrollView.DragToRefresh.NoMoreToGet();
            }
        }

        public void OnSearchClickHandler()
        {
            GUIFrontUIManager.Instance.OpenUI<UICtrlSearchUserDetailsPanel>(null, false);
        }

        public void OnMoreHandler()
        {
            // The request continues after the last cached uid, and StopGetMoreLoad runs as its
            // callback.
            AppManager.Instance.ManageData.SendGetMoreOtherUser(StopGetMoreLoad);
            _cachedView.ScrollView.DragToRefresh.DragToGetMore();
        }
        public void DragRefresh()
        {
            // Pull-to-refresh clears the cache and requests the first page again. StopLoad ends
            // the refresh state when the request's callback runs.
            AppManager.Instance.ManageData.SendGetMyOtherUser(StopLoad);
            _cachedView.ScrollView.DragToRefresh.DragToRefresh("用户管理");
        }

        public void StopLoad()
        {
            _cachedView.ScrollView.CallBackAfterRecvRefreshData();
        }

        public void StopGetMoreLoad()
        {
            _cachedView.ScrollView.CallBackAfterRecvGetMoreData();
            UpdateHasMore();
        }

        public void UpdatePeopleCount(int all, int one, int two)
        {
            _cachedView.MyUserNum.text = all.ToString();
            _cachedView.oneGradeNum.text = one.ToString();
            _cachedView.twoGradeNum.text = two.ToString();
        }
    }
}

/*
 * Shows the commission rows found by the search form. Open takes the seven criteria that
 * UICtrlSearchCommissionDetail stored in CommissiomData. Pulling down resends the search from the
 * start, and pulling up asks for 20 more rows after the last loaded id. The rows are rebuilt
 * whenever the "UpdateSearchCommissionItem" message arrives. After each rebuild or load, the
 * scroll view's get-more state follows CommissiomData.GetHasMore.
 */
using UnityEngine;
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace E
{
    [UICtrlBase]
    public class UICtrlSearchCommissionResultDetail : UICtrlViewRelateBase<UIViewSearchCommissionResultDetail>
    {
        /// <summary>
        /// Holds the seven search criteria in the order CopyDetail writes them; Open replaces this
        /// array with the stored one.
        /// </summary>
        string[] list=new string[7];
        private UIItemPool<UICtrlItemCommission> _commissionUserItemPool = new UIItemPool<UICtrlItemCommission>();
        public UICtrlSearchCommissionResultDetail()
        {

        }

        public override void Awake()
        {
            base.Awake();
            AddListener("UpdateSearchCommissionItem",UpdateSearchCommissionItem);
        }

        public override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }
            _uiTrans.parent = CommissionManager.Instance.UITrans;
            _cachedView.uictrl = this;
            // Shows zero totals until the first result update arrives.
            UpdateLabels("0",0);

            // The scroll view's pull-down and pull-up gestures call these two methods.
            _cachedView.ScrollView.RefreshAction = DragRefresh;
            _cachedView.ScrollView.GetMoreAction = OnMoreHandler;
            return true;
        }

        public void DragRefresh()
        {
            // Repeats the original query with 0 and 20; StopRefreshLoad runs when the data
            // arrives.
            AppManager.Instance.CommissiomData.SendGetSearchCommissionList(list[0], list[1], list[2], list[3], list[4], list[5], list[6],0, 20, StopRefreshLoad);
                _cachedView.ScrollView.DragToRefresh.DragToRefresh("_SendRefreshSearchCommission");
        }

        public void OnMoreHandler()
        {
            List<ICommissionInfo> data = AppManager.Instance.CommissiomData.GetCommissiomList(ICommissiomType.SearchCommissiom);
            // The id of the last loaded row marks where the next page continues; for example, if
            // the last row has id 57, the request sends 57 and asks for 20 rows.
            int id = data[data.Count-1].id;
            AppManager.Instance.CommissiomData.SendGetMoreSearchCommissionList(list[0], list[1], list[2], list[3], list[4], list[5], list[6], id, 20, StopGetMoreLoad);
            _cachedView.ScrollView.DragToRefresh.DragToGetMore();
        }

        public void StopRefreshLoad()
        {
            // Ends the scroll view's loading state, then checks whether more pages remain.
            _cachedView.ScrollView.CallBackAfterRecvRefreshData();
            UpdateHasMore();
        }

        public void StopGetMoreLoad()
        {
            _cachedView.ScrollView.CallBackAfterRecvGetMoreData();
            UpdateHasMore();
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }
            list = AppManager.Instance.CommissiomData._curSearchCommissionDetail;
            _cachedView.ScrollView.ResetPosition();
            return true;
        }

        public override bool Close(bool ignoreAnim = false)
        {
            if (!base.Close(ignoreAnim))
            {
                return false;
            }
            return true;
        }

        public override void Update()
        {
            base.Update();

            if (_uiPanel == null || _isOpen)
            {
                return;
            }
        }

        private void UpdateSearchCommissionItem()
        {
            // Rebuilds only when the panel is initialized and open; a message that arrives while
            // it is closed is dropped.
            if (!_isInit || !_isOpen)
            {
                return;
            }
            UpdateLabels(AppManager.Instance.CommissiomData.AllMoney(ICommissiomType.SearchCommissiom), AppManager.Instance.CommissiomData.Count(ICommissiomType.SearchCommissiom));
            List<ICommissionInfo> data = AppManager.Instance.CommissiomData.GetCommissiomList(ICommissiomType.SearchCommissiom);
            int count = 0;
            // All pooled items are hidden first, and GetItem then reuses items by index, so rows
            // beyond the new count stay hidden.
            _commissionUserItemPool.SetActive(false);
            Vector3 itemPos = Vector3.zero;
            for (; count < data.Count; count++)
            {
                UICtrlItemCommission item = _commissionUserItemPool.GetItem(count, _cachedView.ItemRoot, itemPos);
                // Display numbers start at 1, so the third row gets myId 3.
                data[count].myId = count + 1;
                item.Data = data[count];
                // The bottom separator is hidden only on the final row, and only when no further
                // page exists.
                if (!AppManager.Instance.CommissiomData.GetHasMore(ICommissiomType.SearchCommissiom) && count == data.Count - 1)
                {
                    item.SetLineFalse();
                }
                // Each row sits below the previous one by that row's own height; heights 100 and
                // 120 put three rows at 0, -100 and -220.
                itemPos += Vector3.down * item.Height;
            }
            // Get-more is switched on before UpdateHasMore, which may switch dragging to get more
            // off again.
            _cachedView.ScrollView.isCanGetMore = true;
            UpdateHasMore();
            _cachedView.ScrollView.UpdatePosition();
        }

        public void OnReturnClickHandler()
        {
            GUIFrontUIManager.Instance.CloseUI(this);
        }

        /// <summary>
        /// 标志属性
        /// </summary>
        private void UpdateHasMore()
        {
            if (AppManager.Instance.CommissiomData.GetHasMore(ICommissiomType.SearchCommissiom))
            {
                _cachedView.ScrollView.CanDragToGetMore = true;
            }
            else
            {
                _cachedView.ScrollView.CanDragToGetMore = false;
                // Also switches the footer to its no-more-content state.
                _cachedView.ScrollView.DragToRefresh.NoMoreToGet();
            }
        }

        /// <summary>
        /// 更新左上，右上Label
        /// </summary>
        /// <param name="money"></param>
        /// <param name="count"></param>
        private void UpdateLabels(string money,int count)
        {
            _cachedView.label1.text = money;
            // Places label2 20 units to the right of label1's x plus label1's width, so an x of 10
            // and a width of 80 give 110. label4 is placed the same way after label3 but takes
            // label3's y.
            _cachedView.label2.transform.localPosition = new Vector3(_cachedView.label1.transform.localPosition.x + _cachedView.label1.width + 20,
                _cachedView.label2.transform.localPosition.y);

            _cachedView.label3.text = count.ToString();
            _cachedView.label4.transform.localPosition = new Vector3(_cachedView.label3.transform.localPosition.x + _cachedView.label3.width + 20,
                _cachedView.label3.transform.localPosition.y);
        }

        public override void AndroidReturnEvent()
        {
            SwipeLeftEvent();
        }

        public override void SwipeLeftEvent()
        {
            if (_isOpen)
                OnReturnClickHandler();
        }
    }
}

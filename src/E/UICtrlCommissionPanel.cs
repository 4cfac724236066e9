/*
 * Shows the main commission list: the total amount, the row count and pooled rows drawn from
 * CommissiomData's CommissiomPanel kind. Opening draws whatever is cached, sets the loading tip
 * and requests the first page; each UpdateCommissionItem broadcast then redraws. Pull-to-refresh
 * and load-more send requests whose callbacks end the scroll view's loading state and re-read the
 * has-more flag. The search button opens the search screen.
 */
using System.Collections.Generic;
using UnityEngine;

namespace E
{
    [UICtrlBase]
    public class UICtrlCommissionPanel : UICtrlViewRelateBase<UIViewCommissionPanel>
    {
        private static UICtrlCommissionPanel _instance;

        private UIItemPool<UICtrlItemCommission> _commissionItemPool = new UIItemPool<UICtrlItemCommission>();

        public UICtrlCommissionPanel()
        {

        }

        public static UICtrlCommissionPanel Instance
        {
            // Nothing here assigns _instance, so every read asks GUIManager for the controller.
            get { return _instance == null ? GUIManager.Instance.GetUI<UICtrlCommissionPanel>() : _instance; }
        }

        public override void Awake()
        {
            base.Awake();
            AddListener("UpdateCommissionItem", UpdateCommissionItem);
            AddListener("UpdateUnUserTips", UpdateUnUserTips);
        }

        public override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }

            // The panel is parented under CommissionManager's transform. The view's back-reference
            // lets its search buttons reach OnSearchClickHandler.
            _uiTrans.parent = CommissionManager.Instance.UITrans;
            _cachedView.uictrl = this;
            _cachedView.ScrollView.RefreshAction = DragRefresh;
            _cachedView.ScrollView.GetMoreAction = OnMoreHandler;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim = false)
        {

            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }
            _cachedView.ScrollView.ResetPosition();
            // Cached rows are drawn before SendGetCommissiom clears the list, so the last results
            // stay on screen until the reply redraws. The loading text shows only while the list
            // is empty.
            UpdateCommissionItem();
            _cachedView.DateTips.text = "正在加载中";
            AppManager.Instance.CommissiomData.SendGetCommissiom();
            return true;
        }

        public override bool Close(bool ignoreAnim = false)
        {

            if (!base.Close(ignoreAnim))
            {
                return false;
            }
            _cachedView.ScrollView.ResetPosition();
            return true;
        }

        public void DragRefresh()
        {
            // SendGetCommissiom empties the list before asking for the first page, so the reply
            // replaces the rows instead of merging into them.
            AppManager.Instance.CommissiomData.SendGetCommissiom(StopRefreshLoad);
            _cachedView.ScrollView.DragToRefresh.DragToRefresh("_SendRefreshCommissionList");
        }

        public void OnMoreHandler()
        {
            // This uses the last held row's id as the cursor, so at least one row must be held.
            AppManager.Instance.CommissiomData.SendGetMoreCommission(StopGetMoreLoad);
            _cachedView.ScrollView.DragToRefresh.DragToGetMore();
        }

        /// <summary>
        /// 停止更新
        /// </summary>
        public void StopRefreshLoad()
        {
            _cachedView.ScrollView.CallBackAfterRecvRefreshData();
            UpdateHasMore();
        }

        /// <summary>
        /// 停止加载
        /// </summary>
        public void StopGetMoreLoad()
        {
            _cachedView.ScrollView.CallBackAfterRecvGetMoreData();
            UpdateHasMore();
        }

        private void UpdateHasMore()
        {
            // Before any reply, GetHasMore returns true, so load-more starts enabled.
            if (AppManager.Instance.CommissiomData.GetHasMore(ICommissiomType.CommissiomPanel))
            {
                _cachedView.ScrollView.CanDragToGetMore = true;
            }
            else
            {
                _cachedView.ScrollView.CanDragToGetMore = false;
                _cachedView.ScrollView.DragToRefresh.NoMoreToGet();
            }
        }

        public override void Update()
        {
            base.Update();
        }

        private void UpdateCommissionItem()
        {
            if (!_isInit || !_isOpen)
            {
                return;
            }

            // A null or empty total is shown as 0.
            if (string.IsNullOrEmpty(AppManager.Instance.CommissiomData.AllMoney(ICommissiomType.CommissiomPanel)))
            {
                UpdateLabels("0", AppManager.Instance.CommissiomData.Count(ICommissiomType.CommissiomPanel));
            }
            else
            {
                UpdateLabels(AppManager.Instance.CommissiomData.AllMoney(ICommissiomType.CommissiomPanel), AppManager.Instance.CommissiomData.Count(ICommissiomType.CommissiomPanel));
            }
           

            List<ICommissionInfo> list = AppManager.Instance.CommissiomData.GetCommissiomList(ICommissiomType.CommissiomPanel);
            // The tip label is visible only while there are no rows.
            if (list.Count > 0)
            {
                _cachedView.DateTips.gameObject.SetActive(false);
            }
            else
            {
                _cachedView.DateTips.gameObject.SetActive(true);
            }

            _commissionItemPool.SetActive(false);
            int index = 0;
            Vector3 pos = Vector3.zero;
            while (index < list.Count)
            {
                UICtrlItemCommission item = _commissionItemPool.GetItem(index, _cachedView.ItemRoot, pos);
                list[index].myId = index + 1;
                item.Data = list[index];
                // The last row's divider is hidden only when the server reports no more pages. A
                // list that can still load keeps a line under its final row.
                if (!AppManager.Instance.CommissiomData.GetHasMore(ICommissiomType.CommissiomPanel) && index == (list.Count - 1))
                {
                    item.SetLineFalse();
                }
                // Rows stack with no gap: at height 130 they sit at y 0, -130 and -260.
                pos += Vector3.down * item.Height;
                index++;
            }
        }

        public void UpdateUnUserTips()
        {
            if (!_isInit || !_isOpen)
            {
                return;
            }

            // This replaces the loading text, which is visible only if UpdateCommissionItem left
            // the tip shown.
            _cachedView.DateTips.text = "暂无数据";
        }

       
        public void OnSearchClickHandler()
        {
            GUIFrontUIManager.Instance.OpenUI<UICtrlSearchCommissionDetail>(null, false);
        }

        private void UpdateLabels(string money, int count)
        {
            // label2 moves to label1's x plus its width plus 20; for example, label1 at x 100 with
            // width 80 puts label2 at x 200. label4 follows label3 the same way but takes label3's
            // y.
            _cachedView.label1.text = money;
            _cachedView.label2.transform.localPosition = new Vector3(_cachedView.label1.transform.localPosition.x + _cachedView.label1.width + 20, _cachedView.label2.transform.localPosition.y, 0);
            _cachedView.label3.text = count.ToString();
            _cachedView.label4.transform.localPosition = new Vector3(_cachedView.label3.transform.localPosition.x + _cachedView.label3.width + 20, _cachedView.label3.transform.localPosition.y, 0);
        }


    }
}

/*
 * Shows the user's point totals and one of three paged lists chosen by _type: recommendation
 * points, deductions or rewards. A tab handler resets the rows and sets _type, draws whatever list
 * InformationData already holds, then requests fresh data. When that data arrives, the matching
 * update event redraws the list through the same method. Pull-to-refresh and pull-for-more send
 * requests for the current _type and end the loading state through StopLoad and StopGetMoreLoad.
 * IsUpdateCache decides whether an empty list shows the loading tip or the no-data tip.
 */
namespace E
{
    using UnityEngine;

    [UICtrlBase]
    public partial class UICtrlIntegralPanel : UICtrlViewRelateBase<UIViewIntegralPanel>
    {
        /// <summary>
        /// Header totals; taken from InformationData on Open and replaced by each accepted update
        /// event.
        /// </summary>
        private IntegralNumInfo _data;
        private OtherIntegraoInfo _otherData;
        /// <summary>
        /// The list currently shown. Update events whose type differs from this are ignored, and
        /// all requests are sent with it.
        /// </summary>
        private IIntegralType _type;

        /// <summary>
        /// One row pool per list type. Rows are reused by index across redraws, and all three pools
        /// share ItemRoot as their parent.
        /// </summary>
        private UIItemPool<UICtrlItemIntegralList> _integralItemPool = new UIItemPool<UICtrlItemIntegralList>();
        private UIItemPool<UICtrlItemDeductList> _deductItemPool = new UIItemPool<UICtrlItemDeductList>();
        private UIItemPool<UICtrlItemRewardList> _rewardItemPool = new UIItemPool<UICtrlItemRewardList>();

        /// <summary>
        /// Replaced by reference with InformationData's list on each draw rather than filled here.
        /// </summary>
        public System.Collections.Generic.List<IntegralInfo> itemlist = new System.Collections.Generic.List<IntegralInfo>();
        public System.Collections.Generic.List<OtherIntegraoInfo> otherItemlist = new System.Collections.Generic.List<OtherIntegraoInfo>();
        /// <summary>
        /// True from a tab switch until the next draw finishes, so the first draw from cache shows
        /// the loading tip on an empty list.
        /// </summary>
        private bool IsUpdateCache;

        public UICtrlIntegralPanel()
        {
        }


        public override void Awake()
        {
            base.Awake();
            SetAnimInfoMsgDialog();
            // Registered once in Awake and not removed in Close, so events that arrive while the
            // panel is closed are dropped by the handlers' _isOpen check.
            AddListener<IntegralNumInfo, IIntegralType>("UpdateIntegralItem", UpdateIntegralItem);
            AddListener<IntegralNumInfo, IIntegralType>("UpdateDeductItem", UpdateDeductItem);
            AddListener<IntegralNumInfo, IIntegralType>("UpdateRewardItem", UpdateRewardItem);
        }

        public override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }
            _cachedView.uictrl = this;

            // Pulling the scroll view down or up calls back into this controller.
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
            // If no totals are cached yet this is null. The first draw then returns early until an
            // update event brings data, and every Open starts on the recommendation tab.
            _data = AppManager.Instance.InformationData.IntegralNumInfo;
            OnIntegralClickHandler();
            return true;
        }
        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close(ignoreAnim))
            {
                return false;
            }
            // Hides all rows and springs the list back to its start offset, so the next Open
            // starts from there.
            OnRefreshHandler();
            return true;
        }

        public override void Update()
        {
            base.Update();
        }

        private void UpdateIntegralItem(IntegralNumInfo data, IIntegralType type)
        {

            // Drops events that come before Init, while the panel is closed, with null totals, or
            // for another tab. Only this handler also clears IsUpdateCache on the early return.
            if (!_isInit || !_isOpen || data == null || _type != type)
            {
                IsUpdateCache = false;
                return;
            }
            _data = data;
            UpdateInteInfo(data);
            _cachedView.ScrollView.DragToRefresh.gameObject.SetActive(false);
            // Chooses the empty-list tip: loading on the first draw after a tab switch, no data
            // once the server's answer has been drawn.
            if (IsUpdateCache)
            {
                _cachedView.DateTips.text = "正在加载中";
            }
            else
            {
                _cachedView.DateTips.text = "暂无数据";
            }
            
            itemlist = AppManager.Instance.InformationData.IntegralList;
            if (itemlist.Count > 0)
            {
                _cachedView.DateTips.gameObject.SetActive(false);
            }
            else
            {
                _cachedView.DateTips.gameObject.SetActive(true);
            }
            // Rows start at y = 46 and step down by the row height; with 130-unit rows the first
            // three sit at 46, -84 and -214.
            Vector3 pos = Vector3.up * 46f;
            int i = 0;
            // Hiding the whole pool before fetching rows by index keeps rows from a longer
            // previous list out of view.
            _integralItemPool.SetActive(false);
            for (; i < itemlist.Count; i++)
            {
                UICtrlItemIntegralList item = _integralItemPool.GetItem(i, _cachedView.ItemRoot, pos);
                item.Data = itemlist[i];
                // When no further page exists, the last row drops its divider, so no line follows
                // the final entry.
                if (!AppManager.Instance.InformationData.GetHasMore(_type))
                {
                    if (i == itemlist.Count - 1)
                    {
                        item.SetLineFalse();
                    }
                }
                pos += Vector3.down * item.Height;
            }
            // Later draws for this tab treat an empty list as no data, and UpdateHasMore then
            // enables or stops pull-for-more.
            IsUpdateCache = false;
            UpdateHasMore();
        }

        /// <summary>
        /// Same flow as UpdateIntegralItem, but it reads GetOtherIntegralList for the current type
        /// and uses 100-unit deduction rows at 46, -54, -154 and so on. An early return leaves
        /// IsUpdateCache set.
        /// </summary>
        private void UpdateDeductItem(IntegralNumInfo data, IIntegralType type)
        {
            if (!_isInit || !_isOpen || data == null || _type != type)
            {
                return;
            }
            _data = data;
            UpdateInteInfo(data);
            _cachedView.ScrollView.DragToRefresh.gameObject.SetActive(false);
            if (IsUpdateCache)
            {
                _cachedView.DateTips.text = "正在加载中";
            }
            else
            {
                _cachedView.DateTips.text = "暂无数据";
            }
            otherItemlist = AppManager.Instance.InformationData.GetOtherIntegralList(_type);
            if (otherItemlist.Count > 0)
            {
                _cachedView.DateTips.gameObject.SetActive(false);
            }
            else
            {
                _cachedView.DateTips.gameObject.SetActive(true);
            }
            Vector3 pos = Vector3.up * 46f;
            int i = 0;
            _deductItemPool.SetActive(false);
            for (; i < otherItemlist.Count; i++)
            {
                UICtrlItemDeductList item = _deductItemPool.GetItem(i, _cachedView.ItemRoot, pos);
                item.Data = otherItemlist[i];
                if (!AppManager.Instance.InformationData.GetHasMore(_type))
                {
                    if (i == otherItemlist.Count - 1)
                    {
                        item.SetLineFalse();
                    }
                }
                pos += Vector3.down * item.Height;
            }
            IsUpdateCache = false;
            UpdateHasMore();
        }

        /// <summary>
        /// Mirror of UpdateDeductItem using the reward row pool. Both write the shared
        /// otherItemlist field, so it holds whichever of the two lists was drawn last.
        /// </summary>
        private void UpdateRewardItem(IntegralNumInfo data, IIntegralType type)
        {
            if (!_isInit || !_isOpen || data == null || _type != type)
            {
                return;
            }
            _data = data;
            UpdateInteInfo(data);
            _cachedView.ScrollView.DragToRefresh.gameObject.SetActive(false);
            if (IsUpdateCache)
            {
                _cachedView.DateTips.text = "正在加载中";
            }
            else
            {
                _cachedView.DateTips.text = "暂无数据";
            }
            otherItemlist = AppManager.Instance.InformationData.GetOtherIntegralList(_type);

            if (otherItemlist.Count>0)
            {
                _cachedView.DateTips.gameObject.SetActive(false);
            }
            else
            {
                _cachedView.DateTips.gameObject.SetActive(true);
            }
            Vector3 pos = Vector3.up * 46f;
            int i = 0;
            _rewardItemPool.SetActive(false);
            for (; i < otherItemlist.Count; i++)
            {
                UICtrlItemRewardList item = _rewardItemPool.GetItem(i, _cachedView.ItemRoot, pos);
                item.Data = otherItemlist[i];
                if (!AppManager.Instance.InformationData.GetHasMore(_type))
                {
                    if (i == otherItemlist.Count - 1)
                    {
                        item.SetLineFalse();
                    }
                }
                pos += Vector3.down * item.Height;
            }
            IsUpdateCache = false;
            UpdateHasMore();
        }

        /// <summary>
        /// Writes the four header totals and prefixes the deduction total with a minus sign, so
        /// racAll 15 shows as -15; info must not be null.
        /// </summary>
        public void UpdateInteInfo(IntegralNumInfo info)
        {
            _cachedView.AllIntegral.text = info.All.ToString();
            _cachedView.TuijianIntegral.text = info.rusAll.ToString();
            _cachedView.DeductIntegral.text = "-" + info.racAll.ToString();
            _cachedView.RewardIntegral.text = info.rraAll.ToString();
        }

        /// <summary>
        /// Resets the rows and scroll position and marks the next draw as coming from cache, even
        /// when the tab is unchanged; only after that is the new type recorded.
        /// </summary>
        private void ChangePanel(IIntegralType type)
        {
            IsUpdateCache = true;
            OnRefreshHandler();
            if (_type == type)
            {
                return;
            }
            _type = type;
        }

        public void OnRefreshHandler()
        {
            _integralItemPool.SetActive(false);
            _deductItemPool.SetActive(false);
            _rewardItemPool.SetActive(false);
            // SpringPanel animates ItemRoot toward local position (0, -498, 0) with strength 1000,
            // returning the list to its start offset.
            SpringPanel.Begin(_cachedView.ItemRoot.gameObject, new Vector3(0, -498 , 0), 1000);
        }

        /// <summary>
        /// The recommendation tab uses the integral-list request; deductions and rewards use the
        /// other-list request keyed by _type. The scroll view enters its loading-more state right
        /// after sending.
        /// </summary>
        public void OnMoreHandler()
        {
            if (_type == IIntegralType.TuiJian)
            {
                AppManager.Instance.InformationData.SendGetMoreIntegralList(_type, StopGetMoreLoad);
            }
            else
            {
                AppManager.Instance.InformationData.SendGetMoreOtherIntegralList(_type, StopGetMoreLoad);
            }
            _cachedView.ScrollView.DragToRefresh.DragToGetMore();
        }

        /// <summary>
        /// Refresh counterpart of OnMoreHandler; StopLoad ends the refresh state when the request
        /// completes.
        /// </summary>
        public void DragRefresh()
        {
            if (_type == IIntegralType.TuiJian)
            {
                AppManager.Instance.InformationData.SendGetIntegralList(_type, StopLoad);
            }
            else
            {
                AppManager.Instance.InformationData.SendGetOtherIntegralList(_type, StopLoad);
            }
            _cachedView.ScrollView.DragToRefresh.DragToRefresh("_integral");
        }

        public void StopLoad()
        {
            _cachedView.ScrollView.CallBackAfterRecvRefreshData();
        }

        /// <summary>
        /// Ends the pull-for-more state, then checks again whether another page exists.
        /// </summary>
        public void StopGetMoreLoad()
        {
            _cachedView.ScrollView.CallBackAfterRecvGetMoreData();
            UpdateHasMore();
        }

        /// <summary>
        /// Enables pull-for-more while InformationData reports more pages for _type; otherwise it
        /// disables it and shows the scroll view's no-more state.
        /// </summary>
        private void UpdateHasMore()
        {
            if (AppManager.Instance.InformationData.GetHasMore(_type))
            {
                _cachedView.ScrollView.CanDragToGetMore = true;
            }
            else
            {
                _cachedView.ScrollView.CanDragToGetMore = false;
                _cachedView.ScrollView.DragToRefresh.NoMoreToGet();
            }
        }

        /// <summary>
        /// 积分
        /// Order matters: _type must be set by ChangePanel before the cached list is drawn and
        /// before the request is sent with it.
        /// </summary>
        public void OnIntegralClickHandler()
        {
            ChangePanel(IIntegralType.TuiJian);
            this.ShowIntegralTrans(IIntegralType.TuiJian);
            this.UpdateIntegralItem(_data, _type);
            AppManager.Instance.InformationData.SendGetIntegralList(_type, null);
        }

        /// <summary>
        /// 扣分明细
        /// </summary>
        public void OnDeductClickHandler()
        {
            ChangePanel(IIntegralType.Deduct);
            this.ShowIntegralTrans(IIntegralType.Deduct);
            this.UpdateDeductItem(_data, _type);
            AppManager.Instance.InformationData.SendGetOtherIntegralList(_type, null);
        }

        /// <summary>
        /// 奖励明细
        /// </summary>
        public void OnRewardClickHandler()
        {
            ChangePanel(IIntegralType.Reward);
            this.ShowIntegralTrans(IIntegralType.Reward);
            this.UpdateRewardItem(_data, _type);
            AppManager.Instance.InformationData.SendGetOtherIntegralList(_type, null);
        }

        /// <summary>
        /// Resets all three tab lines and labels to the inactive look, then highlights only the tab
        /// for type; a type outside the three leaves every tab inactive.
        /// </summary>
        public void ShowIntegralTrans(IIntegralType type)
        {
            _cachedView.TuijianLine.gameObject.SetActive(false);
            _cachedView.DeductLine.gameObject.SetActive(false);
            _cachedView.RewardLine.gameObject.SetActive(false);
            _cachedView.TuijianLabel.color = new Color(0.35686275f, 0.35686275f, 0.35686275f);
            _cachedView.DeductLabel.color = new Color(0.35686275f, 0.35686275f, 0.35686275f);
            _cachedView.RewardLabel.color = new Color(0.35686275f, 0.35686275f, 0.35686275f);
            switch (type)
            {
                case IIntegralType.TuiJian:
                    _cachedView.TuijianLine.gameObject.SetActive(true);
                    _cachedView.TuijianLabel.color = new Color(0.22352941f, 0.5529412f , 0.93333334f);
                    break;
                case IIntegralType.Deduct:
                    _cachedView.DeductLine.gameObject.SetActive(true);
                    _cachedView.DeductLabel.color = new Color(0.22352941f, 0.5529412f, 0.93333334f);
                    break;
                case IIntegralType.Reward:
                    _cachedView.RewardLine.gameObject.SetActive(true);
                    _cachedView.RewardLabel.color = new Color(0.22352941f, 0.5529412f, 0.93333334f);
                    break;
            }
        }

        /// <summary>
        /// 积分等级
        /// </summary>
        public void OnIntegralRuleClickHandler()
        {
            InformationManager.Instance.OpenIntegralRule();
        }

        /// <summary>
        /// 点击返回
        /// </summary>
        public void OnReturnClickHandler()
        {
            // Closes on the front UI layer that InformationManager opened it on.
            GUIFrontUIManager.Instance.CloseUI(this, false);
        }

        public override void AndroidReturnEvent()
        {
            OnReturnClickHandler();
        }

        /// <summary>
        /// Left swipe moves from TuiJian to Deduct, from Deduct to Reward, and from Reward back to
        /// TuiJian.
        /// </summary>
        public override void SwipeLeftEvent()
        {
            if (_isOpen)
            {
                if (_type == IIntegralType.TuiJian)
                {
                    OnDeductClickHandler();
                }
                else if (_type == IIntegralType.Deduct)
                {
                    OnRewardClickHandler();
                }
                else if (_type == IIntegralType.Reward)
                {
                    OnIntegralClickHandler();
                }
            }
        }

        /// <summary>
        /// Right swipe runs the same three-tab cycle in the opposite direction.
        /// </summary>
        public override void SwipeRightEvent()
        {
            if (_isOpen)
            {
                if (_type == IIntegralType.TuiJian)
                {
                    OnRewardClickHandler();
                }
                else if (_type == IIntegralType.Deduct)
                {
                    OnIntegralClickHandler();
                }
                else if (_type == IIntegralType.Reward)
                {
                    OnDeductClickHandler();
                }
            }
        }

        private void Clear()
        {
            _cachedView.AllIntegral.text = "0";
            _cachedView.TuijianIntegral.text = "0";
            _cachedView.DeductIntegral.text = "-0";
            _cachedView.RewardIntegral.text = "0";
            _integralItemPool.SetActive(false);
            _deductItemPool.SetActive(false);
            _rewardItemPool.SetActive(false);
        }
    }
}

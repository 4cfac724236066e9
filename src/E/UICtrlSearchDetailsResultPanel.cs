/*
 * Shows the results of a detailed user search as a scrolling list, with three count labels, and
 * supports pull-to-refresh and pull-to-load-more. A broadcast "UpdateSearchDetailsResultPanel"
 * carrying an IUserInfo rebuilds the list from ManageData's OtherUserResult list. Refresh re-sends
 * the search using the criteria stored on ManageManager. Both refresh and load-more pass callbacks
 * that tell the scroll view the data has arrived. UpdateHasMore runs after each rebuild and each
 * load-more reply, so the load-more gesture follows ManageData's has-more flag.
 */
using UnityEngine;

namespace E
{
[UICtrlBase]
public class UICtrlSearchDetailsResultPanel : UICtrlViewRelateBase<UIViewSearchDetailsResultPanel>
{
    
    private int _height = 0;
    private UIItemPool<UICtrlItemOtherUserList> _otherUserItemPool = new UIItemPool<UICtrlItemOtherUserList>();
    
    
    public UICtrlSearchDetailsResultPanel()
    {
    }
    
    public override void Awake()
    {
        base.Awake();
        // The handler drops messages that arrive before Init or while the panel is closed, so
        // results broadcast at those times are not drawn.
        AddListener<IUserInfo>("UpdateSearchDetailsResultPanel",UpdateMyOtherUserItem);
    }
    
    public override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }
        _uiTrans.parent = ManageManager.Instance.UITrans;
        
        _cachedView.uictrl = this;
        
        // Zeroes the three counters so a newly initialised panel shows 0 until the first result
        // message.
        UpdatePeopleCount(0,0,0);
        
        // The scroll view calls these on its refresh and load-more gestures.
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
        
        // Resets the scroll position on every open, not only the first.
        _cachedView.ScrollView.ResetPosition();
        return true;
    }
    
    public override bool Close(bool ignoreAnim)
    {
        if (!base.Close(ignoreAnim))
        {
            return false;
        }
        return true;
    }
    
    private void UpdateMyOtherUserItem(IUserInfo data)
    {
        if (!_isInit || !_isOpen || data == null)
        {
            return;
        }

        _height = 0;
        UpdatePeopleCount(data.myUserNum, data.oneGradeNum, data.twoGradeNum);
        // Hides the drag-to-refresh indicator once results have arrived.
        _cachedView.ScrollView.DragToRefresh.gameObject.SetActive(false);
        var list = AppManager.Instance.ManageData.GetOtherUserList(IUserType.OtherUserResult);
        var pos = new Vector3();
        
        // Hides every pooled item before the rebuild, so only the items fetched in the loop below
        // make up the new list.
        _otherUserItemPool.SetActive(false);
        for (int i = 0;i<list.Count;i++)
        {
            var itemCtrl = _otherUserItemPool.GetItem(i,_cachedView.ItemRoot,pos);
            itemCtrl.IsSearchResult = true;
            itemCtrl.Data = list[i];
            // The last row drops its separator only when no further pages exist; if more pages
            // exist, more rows will follow it.
            if(!AppManager.Instance.ManageData.GetHasMore(IUserType.OtherUserResult) && i == list.Count - 1)
            {
                itemCtrl.SetLineFalse();
            } 
            // Rows stack downward by each row's height; for example, rows of height 100 sit at y
            // 0, -100 and -200.
            pos += Vector3.down*itemCtrl.Height;
        }
        UpdateHasMore();
    }
    
    
    
    private void UpdateHasMore()
    {
        if(AppManager.Instance.ManageData.GetHasMore(IUserType.OtherUserResult))
        {
            _cachedView.ScrollView.CanDragToGetMore = true;
        }
        else
        {
            _cachedView.ScrollView.CanDragToGetMore = false;
            // The end-of-list state is shown only when ManageData reports no more pages.
            _cachedView.ScrollView.DragToRefresh.NoMoreToGet();
        }
    }
    
    public void OnMoreHandler()
    {
        AppManager.Instance.ManageData.SendMoreSearchResults(StopGetMoreLoad);
        // StopGetMoreLoad ends this loading state when the reply callback fires, and then
        // re-checks whether more pages remain.
        _cachedView.ScrollView.DragToRefresh.DragToGetMore();
    }

    public void DragRefresh()
    {
        ManageManager m = ManageManager.Instance;
        // Re-runs the last query from the codes SearchValue saved on ManageManager, because this
        // panel has no input fields of its own.
        AppManager.Instance.ManageData.SendSearchUserDetails(m.UserAccount, m.UserName, m.UserPhone, m.startTime, m.endTime, m.otherUserNum, m.Reviewed, m.Signed, m.UserGrade, StopLoad);
        _cachedView.ScrollView.DragToRefresh.DragToRefresh("查询结果");
    }
    
    public void StopLoad()
    {
        _cachedView.ScrollView.CallBackAfterRecvRefreshData();
    }
    
    
    public void  StopGetMoreLoad()
    {
        _cachedView.ScrollView.CallBackAfterRecvGetMoreData();
        UpdateHasMore();
    }

    public void UpdatePeopleCount(int all,int one,int two)
    {
        _cachedView.MyUserNum.text = all.ToString();
        _cachedView.oneGradeNum.text = one.ToString ();
        _cachedView.twoGradeNum.text = two.ToString ();
    }
    
    public void OnReturnClickHandler()
    {
        GUIFrontUIManager.Instance.CloseUI(this);
    }

    public override void AndroidReturnEvent()
    {
        // Android back acts like a swipe left, which closes the panel only while it is open.
        SwipeLeftEvent();
    }

    public override void SwipeLeftEvent()
    {
        if (_isOpen)
        {
            OnReturnClickHandler();
        }
    }
    
}
}

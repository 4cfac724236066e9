// Stand-in for NGUI's UIScrollView with the app's pull-to-refresh patch: no dragging is drawn; a player's released pull comes through PullDown and PullUp.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    /// <summary>
    /// Header (pull down) and footer (pull up) of the list.
    /// </summary>
    public UIViewDragToReferesh DragToRefresh;

    public OnDragNotification RefreshAction { get; set; }
    public OnDragNotification GetMoreAction { get; set; }

    /// <summary>
    /// Cleared by the app when the list has no more to get.
    /// </summary>
    public bool CanDragToGetMore = true;

    /// <summary>
    /// False from a pull up until its data arrives, so one pull gets one page.
    /// </summary>
    public bool isCanGetMore = true;

    public bool mCalculatedBounds;
    public bool isDragging;
    public UIWidget.Pivot contentPivot;

    // The list is not drawn, so there is no scroll offset to reset or clamp.
    public void ResetPosition() { }
    public void UpdatePosition() { }

    /// <summary>
    /// A pull down released past the header: the header shows "松开刷新", then RefreshAction runs.
    /// </summary>
    public void PullDown()
    {
        if (RefreshAction == null) return;
        DragToRefresh.gameObject.SetActive(true);
        DragToRefresh.FinishRefresh();
        DragToRefresh.ChangeWhenDrag();
        RefreshAction();
    }

    /// <summary>
    /// A pull up released past the footer, while more can be got: GetMoreAction runs.
    /// </summary>
    public void PullUp()
    {
        if (GetMoreAction == null || !CanDragToGetMore || !isCanGetMore) return;
        isCanGetMore = false;
        DragToRefresh.gameObject.SetActive(true);
        DragToRefresh.ChangeWhenGetMore();
        GetMoreAction();
    }

    public void CallBackAfterRecvRefreshData()
    {
        DragToRefresh.StopRefreshLoad();
    }

    public void CallBackAfterRecvGetMoreData()
    {
        isCanGetMore = true;
        DragToRefresh.StopGetMoreLoad();
    }
}

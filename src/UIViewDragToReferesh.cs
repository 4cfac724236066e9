/*
 * Drives the indicator for pull-down refresh and pull-up loading on a scrolling list. The top half
 * uses its arrow, spinner and two labels, and the bottom half has its own arrow, spinner and
 * label. Each half has a loading flag that makes LateUpdate spin its spinner. Callers move each
 * half through its drag, release, loading and stop states by calling the matching methods. The top
 * half shows how long ago the list was last refreshed, using a time saved in PlayerPrefs under a
 * per-list key.
 */
using UnityEngine;
using System;

public class UIViewDragToReferesh : MonoBehaviour
{

    public Transform upAndDownSprite;
    public UISprite rotateSprite;
    public UILabel refreshLabel;
    public UILabel lastRefreshLabel;

    public Transform getMoreUpAndDown;
    public UISprite getMoreRotate;
    public UILabel getMoreLabel;

    /// <summary>
    /// Public but hidden in the Inspector, so other code can read or set whether the top spinner
    /// turns.
    /// </summary>
    [HideInInspector]
    public bool IsLoading = false;
    bool IsGetMoreLoading = false;
  
    /// <summary>
    /// 向下拖动变为松开刷新
    /// </summary>
    public void ChangeWhenDrag()
    {
        refreshLabel.text = "松开刷新";
        // Each call turns the arrow 10*deltaTime of the remaining way toward 180 degrees, which is
        // about a sixth at 60 fps, so the turn eases in over repeated calls.
        upAndDownSprite.rotation = Quaternion.Lerp(upAndDownSprite.rotation,Quaternion.Euler(new Vector3(0,0,180)) ,10* Time.deltaTime);
    }

    /// <summary>
    /// 向上拖动变为松开刷新
    /// </summary>
    public void ChangeWhenGetMore()
    {
        getMoreLabel.text = "松开刷新";
        getMoreUpAndDown.rotation = Quaternion.Lerp(getMoreUpAndDown.rotation, Quaternion.Euler(new Vector3(0, 0, 0)), 10 * Time.deltaTime);
    }


    /// <summary>
    /// 停止刷新的加载状态
    /// </summary>
    public void StopRefreshLoad()
    {
        refreshLabel.text = "刷新成功";
        IsLoading = false;
        rotateSprite.gameObject.SetActive(false);
    }

    /// <summary>
    /// 停止上拉加载状态
    /// </summary>
    public void StopGetMoreLoad()
    {
        getMoreLabel.text = "上拉刷新";
        IsGetMoreLoading = false;
        getMoreRotate.gameObject.SetActive(false);
        getMoreUpAndDown.gameObject.SetActive(true);
        // 180 degrees is the resting angle of the bottom arrow; ChangeWhenGetMore turns it toward
        // 0 while dragging.
        getMoreUpAndDown.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
    }

    public void StopGetMoreLoadFromTop()
    {
        getMoreUpAndDown.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        getMoreLabel.text = "下拉刷新";
        IsGetMoreLoading = false;
        getMoreRotate.gameObject.SetActive(false);
        getMoreUpAndDown.gameObject.SetActive(true);
    }

    /// <summary>
    /// 非拖动状态下刷新
    /// </summary>
    public void NormalRefresh(string s)
    {
        refreshLabel.text = "下拉刷新";
        lastRefreshLabel.text = CalculateLastRefreshTime(s);
    }

    /// <summary>
    /// 拖动之后更新状态
    /// </summary>
    public void DragToRefresh(string s)
    {
        // Returns without any change if any of the four top references is missing.
        if (refreshLabel == null)
        {
            return;
        }
        if (rotateSprite == null)
        {
            return;
        }
        if (upAndDownSprite == null)
        {
            return;
        }
        if (lastRefreshLabel == null)
        {
            return;
        }
        refreshLabel.text = "正在刷新";
        rotateSprite.gameObject.SetActive(true);
        IsLoading = true;
        upAndDownSprite.gameObject.SetActive(false);
        // Reading the last refresh time also saves the current time, so the next call measures
        // from now.
        lastRefreshLabel.text = CalculateLastRefreshTime(s);
    }

    /// <summary>
    /// 上拉加载状态
    /// </summary>
    public void DragToGetMore()
    {
        getMoreLabel.text = "正在刷新";
        getMoreRotate.gameObject.SetActive(true);
        IsGetMoreLoading = true;
        getMoreUpAndDown.gameObject.SetActive(false);
    }

    /// <summary>
    /// 结束刷新，恢复下拉状态(顺序很重要)
    /// </summary>
    public void FinishRefresh()
    {
        refreshLabel.text = "下拉刷新";
        upAndDownSprite.gameObject.SetActive(true);
        upAndDownSprite.rotation = Quaternion.identity;
        rotateSprite.gameObject.SetActive(false);
    }

    /// <summary>
    /// 向下拖动回到之前的状态
    /// </summary>
    public void ChangeWhenDragReturn()
    {
        refreshLabel.text = "下拉刷新";
        upAndDownSprite.rotation = Quaternion.Lerp(upAndDownSprite.rotation, Quaternion.Euler(new Vector3(0, 0, 0)), 10 * Time.deltaTime);
    }

    /// <summary>
    /// 向上拖动回到之前状态
    /// </summary>
    public void ChangeWhenGetMoreReturn()
    {
        getMoreLabel.text = "上拉刷新";
        getMoreUpAndDown.rotation = Quaternion.Lerp(getMoreUpAndDown.rotation, Quaternion.Euler(new Vector3(0, 0, 180)), 10 * Time.deltaTime);
    }

    /// <summary>
    /// 如果没有更多内容了
    /// </summary>
    public void NoMoreToGet()
    {
        // Both bottom icons are hidden and stay hidden until StopGetMoreLoad or
        // StopGetMoreLoadFromTop shows the arrow again.
        getMoreUpAndDown.gameObject.SetActive(false);
        getMoreRotate.gameObject.SetActive(false);
        getMoreLabel.text = "没有更多内容";
    }
   

    /// <summary>
    /// 保存上次刷新的时间
    /// </summary>
    /// <returns></returns>
   string CalculateLastRefreshTime(string keySuffix)
    {
        DateTime date1 = DateTime.Now;
        // PlayerPrefs.GetString returns an empty string for a missing key, which marks the first
        // refresh.
        string savedTime = PlayerPrefs.GetString("lastRefreshTime" + keySuffix);//保存上次的刷新时间

        //如果是第一次进入刷新，设置为空字符
        if (savedTime == string.Empty)
        {
            // The first refresh saves the time and returns null, leaving no last-refresh text.
            PlayerPrefs.SetString("lastRefreshTime" + keySuffix, date1.ToString());
            return null;
        }
        //也要保存当前的刷新时间
        PlayerPrefs.SetString("lastRefreshTime" + keySuffix, date1.ToString());
        // The time is saved with DateTime.ToString and read back with DateTime.Parse, both in the
        // current culture.
        DateTime date2 = DateTime.Parse(savedTime);
        TimeSpan interval = date1 - date2;

        // For example, a gap of 90 seconds gives "1分钟以前", a gap of 3 hours shows the saved hour
        // and minute, and a gap of 2 days also shows the two-digit year, month and day.
        if (interval.TotalMinutes < 1)
        {
            return "上次刷新时间：刚刚";
        }
        else if (interval.TotalHours < 1)
        {
            return "上次刷新时间：" + ((int)interval.TotalMinutes).ToString() + "分钟以前";
        }
        else if (interval.TotalHours >= 1 && interval.TotalHours < 24)
        {
            return "上次刷新时间：" + date2.ToString("HH:mm");
        }
        else
            return "上次刷新时间：" + date2.ToString("yy-MM-dd HH:mm");
    }

    void LateUpdate()
    {
        if (IsLoading)
        {
            // Spins the sprite at 50 degrees per second about the z axis while the flag is set.
            rotateSprite.transform.Rotate(Vector3.forward * 50 * Time.deltaTime, Space.World);
        }
        if (IsGetMoreLoading)
        {
            getMoreRotate.transform.Rotate(Vector3.forward * 50 * Time.deltaTime, Space.World);
        }
    }
}

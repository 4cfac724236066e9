/*
 * Holds the widget references of one point on the account line chart, including a shadow drawer.
 */
using UnityEngine;

/// <summary>
///  主界面折线图
/// </summary>
public class UIViewItemChartLine : UIItemBase
{
    public UISprite LineSprite;
    public UILabel time;
    public Transform pos;
    public UILabel tipnum;
    public E.ItemDrawShadow drawshadow;
}

/*
 * Holds the widget references of one point on the money line chart.
 */
using UnityEngine;

/// <summary>
///  主界面折线图
/// </summary>
public class UIViewItemMoneyChartLine : UIItemBase
{
    public UISprite LineSprite;
    public UILabel time;
    public Transform pos;
    public UILabel tipnum;
}

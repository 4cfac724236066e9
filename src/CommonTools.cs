/*
 * Static helpers for NGUI widget rectangles, simple date and time comparisons, number formatting
 * with 万 and 亿 units, relative-time text, and pulling image URLs and text runs out of HTML. Cross
 * and CrossRect work as a pair: Cross picks which corner of the small rect lies inside the
 * bounding rect, and CrossRect turns that corner into the overlapping fraction of the small rect.
 * GetTRUNC and GetFRACPART split a number at the same thresholds, so their outputs can be joined
 * into one figure. No method keeps state between calls.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions;


public class CommonTools {
    #region 坐标框的相交与包含关系
    /// <summary>
    /// Bounds are measured relative to parent when one is given. Otherwise they are measured
    /// relative to the widget's own parent, or relative to the widget itself when it has no parent.
    /// The result is a Rect spanning the bounds' x and y extents, and z is dropped.
    /// </summary>
    public static Rect GetRectFromWidget(UIWidget target, Transform parent = null)
    {
        Bounds b;
        if (parent == null)
        {
            if (target.cachedTransform.parent == null)
            {
                b = NGUIMath.CalculateRelativeWidgetBounds(target.cachedTransform);
            }
            else
            {
                b = NGUIMath.CalculateRelativeWidgetBounds(target.cachedTransform.parent, target.cachedTransform);
            }
        }
        else {
            b = NGUIMath.CalculateRelativeWidgetBounds(parent, target.cachedTransform);
        }
        return Rect.MinMaxRect(b.min.x, b.min.y, b.max.x, b.max.y);
    }
    /// <summary>
    /// 包含包括原来的
    /// </summary>
    /// <param name="round"></param>
    /// <param name="small"></param>
    /// <returns></returns>
    public static CrossType Cross(Rect round, Rect small) {
        // Corners of small are tested in a fixed order, and the first one found inside round
        // decides the result. When several corners are inside, the earlier one wins. NotCross
        // means none of the four is inside.
        Vector2 pos;
        pos.x = small.xMin;
        pos.y = small.yMin;
        if (round.Contains(pos)) {
            return CrossType.TopLeft;
        }

        pos.x = small.xMin;
        pos.y = small.yMax;
        if (round.Contains(pos))
        {
            return CrossType.BoomLeft;
        }

        pos.x = small.xMax;
        pos.y = small.yMin;
        if (round.Contains(pos))
        {
            return CrossType.TopRight;
        }

        pos.x = small.xMax;
        pos.y = small.yMax;
        if (round.Contains(pos))
        {
            return CrossType.BoomRight;
        }
        return CrossType.NotCross;
    }
    /// <summary>
    /// 只包括small的一部分
    /// </summary>
    /// <param name="round"></param>
    /// <param name="small"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public static Vector4 CrossRect(Rect round, Rect small,CrossType type)
    {
        // The result holds fractions of small's own size: x and y are the lower edges and z and w
        // the upper edges of the part that overlaps round. Example for TopLeft: round
        // (0,0)-(100,100) and small (50,50)-(150,150) give z = (100-50)/100 = 0.5 and w = 0.5, so
        // the result is (0,0,0.5,0.5).
        Vector4 rect;
        if (type == CrossType.TopLeft) {
            rect.x = 0;
            rect.y = 0;
            rect.z = (round.xMax - small.xMin) / small.width;
            rect.w = (round.yMax - small.yMin) / small.height;
            return rect;
        }
        else if (type == CrossType.BoomLeft)
        {
            rect.x = 0;
            rect.z = (round.xMax - small.xMin) / small.width;
            // BoomLeft example: round (0,0)-(100,100) and small (50,-50)-(150,50) give y = 1 -
            // (50-0)/100 = 0.5 with w = 1, so the overlap is the upper half of small in y.
            rect.y = 1 - (small.yMax - round.yMin) / small.height;
            rect.w = 1;
            return rect;
        }
        else if (type == CrossType.TopRight)
        {
            rect.y = 0;
            rect.w = (round.yMax - small.yMin) / small.height;
            rect.x = 1 - (small.xMax - round.xMin) / small.width;
            rect.z = 1;
            return rect;
        }
        else if (type == CrossType.BoomRight)
        {
            rect.x = 1 - (small.xMax - round.xMin) / small.width;
            rect.z = 1;
            rect.y = 1 - (small.yMax - round.yMin) / small.height;
            rect.w = 1;
            return rect;
        }
        else if (type == CrossType.NotCross)
        {
            return Vector4.zero;
        }

        // Reached only for a CrossType value that none of the branches above handle, and it covers
        // the whole of small.
        return new Vector4(0, 0, 1, 1);
    }
    /// <summary>
    /// Returns true only when all four corners of small pass round.Contains. The first corner that
    /// fails ends the check.
    /// </summary>
    public static bool Contain(Rect round, Rect small)
    {
        Vector2 pos;
        pos.x = small.xMin;
        pos.y = small.yMin;
        if (!round.Contains(pos))
        {
            return false;
        }

        pos.x = small.xMin;
        pos.y = small.yMax;
        if (!round.Contains(pos))
        {
            return false;
        }

        pos.x = small.xMax;
        pos.y = small.yMin;
        if (!round.Contains(pos))
        {
            return false;
        }

        pos.x = small.xMax;
        pos.y = small.yMax;
        if (!round.Contains(pos))
        {
            return false;
        }

        return true;
    }
    #endregion

    #region 时间的简单比较
    public static DateTime getDateTime(long ms)
    {
        // ms counts milliseconds from the Unix epoch. The result is shifted forward eight hours,
        // so 0 gives 08:00 on the epoch day, and its Kind stays Unspecified.
        DateTime time = new DateTime(1970, 1, 1);
        time = time.AddMilliseconds(ms);
        time = time.AddHours(8);
        return time;
    }
    /// <summary>
    /// Compares only the calendar day, year first and then day of year, ignoring the time of day.
    /// Two moments on the same day return 0; otherwise the result is 1 when time1 is later and -1
    /// when it is earlier.
    /// </summary>
    public static int CompareDate(DateTime time1, DateTime time2)
    {
        if (time1.Year != time2.Year)
        {
            if (time1.Year > time2.Year)
                return 1;
            else
                return -1;
        }

        if (time1.DayOfYear != time2.DayOfYear)
        {
            if (time1.DayOfYear > time2.DayOfYear)
                return 1;
            else
                return -1;
        }

        return 0;
    }
    /// <summary>
    /// Compares only the hour and then the minute, ignoring the date and the seconds. So 23:10 on
    /// one day counts as later than 08:00 on any other day.
    /// </summary>
    public static int CompareDateMin(DateTime time1, DateTime time2)
    {
        if (time1.Hour != time2.Hour)
        {
            if (time1.Hour > time2.Hour)
                return 1;
            else
                return -1;
        }

        if (time1.Minute != time2.Minute)
        {
            if (time1.Minute > time2.Minute)
                return 1;
            else
                return -1;
        }

        return 0;
    }
    #endregion
    #region 金钱钻石的格式化
    /// <summary>
    /// 个位数取万
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    private static string ProfitGetWan(double num)
    {

        // From 100000 up, the value is shown in units of 10000 rounded to two places, so 123456
        // becomes 12.35 followed by 万. Smaller values are only rounded. Math.Round here rounds
        // midpoints to the nearest even digit.
        if (Math.Abs(num) >= 100000)
        {
            return Math.Round(num / 10000, 2) + "万";

        }
        else
            return Math.Round(num, 2).ToString();

    }
    /// <summary>
    /// 个位数取亿
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static string ProfitGetYi(double num)
    {
        // Values of at least 100000000 are shown in units of 100000000, so 250000000 gives 2.5亿.
        // Anything smaller falls through to the 万 formatting.
        if (Math.Abs(num) >= 100000000)
            return Math.Round(num / 100000000, 2) + "亿";
        else
            return ProfitGetWan(num);
    }
    /// <summary>
    /// 取整数
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static string GetTRUNC(double num)
    {
        // Uses the same thresholds as GetFRACPART but returns only the integer part, truncated
        // toward zero and without a unit. For example, 123456 gives 12, 250000000 gives 2, and
        // -7.9 gives -7.
        if (Math.Abs(num) >= 100000000)
            return Math.Truncate(num / 100000000).ToString();
        else
        {
            if (Math.Abs(num) >= 100000 && Math.Abs(num) < 100000000)
            {
                return Math.Truncate(num / 10000).ToString();
            }
            else
            {
                if (Math.Abs(num) < 100000)
                {
                    return Math.Truncate(num).ToString();
                }
            }
        }
        // Reached only when num is NaN, since every comparison with NaN is false.
        return string.Empty;
    }
    /// <summary>
    /// 取小数
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static string GetFRACPART(double num)
    {
        // The sign is dropped. The fraction is printed with eight decimals, and characters 1 to 3
        // are kept, which are the point and two digits with no rounding, before the unit is
        // appended.
        if (Math.Abs(num) >= 100000000)
            return Math.Abs(num / 100000000 - Math.Truncate(num / 100000000)).ToString("F8").Substring(1, 3) + "亿";
        else
        {
            if (Math.Abs(num) >= 100000 && Math.Abs(num) < 100000000)
            {
                // Example: 123456 is 12.3456 in 万 units. Its fraction 0.3456 prints as 0.34560000
                // and yields .34万, which follows GetTRUNC's 12 to read 12.34万.
                return Math.Abs(num / 10000 - Math.Truncate(num / 10000)).ToString("F8").Substring(1, 3) + "万";
            }
            else
            {
                if (Math.Abs(num) < 100000)
                {
                    // Below 100000 the fraction, without its sign, is rounded to two places and
                    // padded to three characters. 5.5 gives "0.5", which becomes ".50"; 5 gives "0",
                    // which becomes ".00".
                    string str = Math.Round(Math.Abs(num - Math.Truncate(num)), 2).ToString();
                    if (str.Length == 1 || str.Length == 2)
                    {
                        str = ".00";
                    }
                    else
                        if (str.Length == 3)
                        {
                            str = str.Substring(1, 2) + "0";
                        }
                        else
                        {
                            // Four characters, such as 0.25, keep .25 as is.
                            str = str.Substring(1, 3);
                        }
                    return str;
                }
            }
        }
        return string.Empty;
    }
    #endregion
    /// <summary>
    /// 比较字符串  取length长度的字符串
    /// </summary>
    /// <param name="length"></param>
    /// <param name="s"></param>
    /// <returns></returns>
    public static string GetSomeString(int length,string s)
    {
        // Strings no longer than length come back unchanged. Longer ones are cut to their first
        // length characters.
        if (s.Length > length)
            return s.Substring(0, length);
        else
            return s;
    }
    /// <summary>
    /// 获取该时间到实际时间的时间戳
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    public static string GetDateTime(DateTime date)
    {
        // Only the absolute difference from now is used, so a future date also gets the 前 suffix.
        // The largest nonzero unit wins: 1 day 5 hours gives 1天前, 3 hours 20 minutes gives 3小时前,
        // and under one minute gives 刚刚.
        DateTime nowDate = DateTime.Now;
        TimeSpan nowSpan = new TimeSpan(nowDate.Ticks);
        TimeSpan dateSpan = new TimeSpan(date.Ticks);
        TimeSpan timeDiff = nowSpan.Subtract(dateSpan).Duration();

        if (timeDiff.Days > 0)
        {
            return timeDiff.Days + "天前";
        }
        else
        {
            if (timeDiff.Hours > 0)
                return timeDiff.Hours + "小时前";
            else
                if (timeDiff.Minutes > 0)
                    return timeDiff.Minutes + "分钟前";
        }

        return "刚刚";
    }
    #region 正则表达式获取网站Html
    /// <summary>
    /// 获取文本含有的图像地址
    /// </summary>
    /// <param name="sHtmlText"></param>
    /// <returns></returns>
    public static string[] GetHtmlImageUrlList(string sHtmlText)
    {
        // 定义正则表达式用来匹配 img 标签
        Regex regImg = new Regex("<img\\b[^<>]*?\\bsrc[\\s\\t\\r\\n]*=[\\s\\t\\r\\n]*[\"']?[\\s\\t\\r\\n]*(?<imgUrl>[^\\s\\t\\r\\n\"'<>]*)[^<>]*?/?[\\s\\t\\r\\n]*>", RegexOptions.IgnoreCase);

        // 搜索匹配的字符串
        MatchCollection matches = regImg.Matches(sHtmlText);
        // Matches come back in document order, and the array is empty when there is no img tag. A
        // tag whose src is given but empty contributes an empty string.
        int i = 0;

        // 取得匹配项列表
        string[] sUrlList = new string[matches.Count];
        // 取得匹配项 x
        foreach (Match match in matches)
            sUrlList[i++] = match.Groups["imgUrl"].Value;
        return sUrlList;
    }
    /// <summary>
    /// 获取文本中图像标签之间的内容
    /// </summary>
    /// <param name="sHtmlText"></param>
    /// <returns></returns>
    public static string[] GetHtmlContentList(string sHtmlText)
    {
        // Each img tag whose src value is closed by the same quote it opened with, or has no
        // quotes, is replaced with the marker *_#. The text is then split on that marker with
        // empty pieces dropped, so images at the start, at the end or side by side leave no empty
        // entries. Text that already contains *_# is split there too.
        string markedText = Regex.Replace(sHtmlText, "<img.*?src=(['\"]?)(?<url>[^'\" ]+)(?=\\1)[^>]*>", new MatchEvaluator((Match m) =>
            {
                return "*_#";
            }));
        return markedText.Split(new string[] { "*_#" }, StringSplitOptions.RemoveEmptyEntries);
    }
    #endregion
    /// <summary>
    /// 传入字符  返回第一段字符
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string GetFirstPara(string str)
    {
        // Empty lines are dropped, so the first non-empty line is returned. A string that is empty
        // or holds only line breaks comes back unchanged.
        string[] strs=str.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
        if (strs.Length > 0)
            return strs[0];
        return str;
    }
}

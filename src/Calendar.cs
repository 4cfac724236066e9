/*
 * Month-view date picker built on NGUI widgets. Start finds the year and month page controls and
 * the buttons, clones 41 cells from the Item template beside the scene's Item1 to make a 42-cell
 * grid, and draws the current month. Every navigation handler changes _dateTime, and sometimes
 * _curDay, then calls RefreshCalendar, which relabels, highlights and names each cell and rewrites
 * SelectTime. A clicked cell's date is read back from its GameObject name. OK broadcasts
 * "CreateTime" with SelectTime and the close button broadcasts it with an empty string, and both
 * then close UICtrlCalendarPanel; a "SendCurTime" message sets the shown date from outside.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using E;

/// <summary>
/// 行事历
/// </summary>
public class Calendar : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance stays null until this component has awoken.
    /// </summary>
    private static Calendar _instance;
    public static Calendar Instance
    {
        get { return Calendar._instance; }

    }
    private GameObject _dateObj;
    private UILabel _yearNumLabel;
    private UILabel _monthNumLabel;
    private int _year = 0;
    private int _month = 0;
    private int _day = 0;
    private List<GameObject> _dateItems = new List<GameObject>();
    private List<GameObject> _curItems = new List<GameObject>();
    /// <summary>
    /// The shown month and, within it, the selected date; RefreshCalendar derives the whole grid
    /// from this value.
    /// </summary>
    private DateTime _dateTime = new DateTime();
    public DateTime DateResult
    {
        get
        {
            return _dateTime;
        }
    }
    /// <summary>
    /// Six rows of seven cells, enough for any month whatever weekday it starts on.
    /// </summary>
    private const int _totalDateNum = 42;
    /// <summary>
    /// Holds only a day number, so the same number is highlighted in whichever month is shown.
    /// </summary>
    private int _curDay = 0;
    /// <summary>
    /// Selected date as "yyyy-MM-dd", rewritten by every RefreshCalendar and sent by the OK button.
    /// </summary>
    public string SelectTime;
    public int year = 0;
    public int month = 0;
    public Action<DateTime> callBack;
    /// <summary>
    /// Template cloned for cells 2 to 42; cell 1 is the scene's own Item1.
    /// </summary>
    public Transform Item;
    private void Awake()
    {
        _instance = this;
        // Registered in Awake, before the cells exist. A date sent before Start sets _dateTime,
        // but RefreshCalendar returns at once, and Start later resets _dateTime to now.
        Messenger<string>.AddListener("SendCurTime", UpdateChoiceDay);
    }

    private void Start()
    {


        //year clender ctrl
        GameObject yearCtrlObj = gameObject.transform.FindChild("YearPageCtrl").gameObject;
        _yearNumLabel = yearCtrlObj.transform.FindChild("Num").gameObject.GetComponent<UILabel>();

        GameObject yearPrevObj = yearCtrlObj.transform.FindChild("Prev").gameObject;
        UIEventListener.Get(yearPrevObj).onClick = YearPageClick;


        GameObject yearNextObj = yearCtrlObj.transform.FindChild("Next").gameObject;
        UIEventListener.Get(yearNextObj).onClick = YearPageClick;

        //month clender ctrl
        GameObject monthCtrlObj = gameObject.transform.FindChild("MonthPageCtrl").gameObject;
        _monthNumLabel = monthCtrlObj.transform.FindChild("Num").gameObject.GetComponent<UILabel>();

        GameObject monthPrevObj = monthCtrlObj.transform.FindChild("Prev").gameObject;
        UIEventListener.Get(monthPrevObj).onClick = MonthPageClick;

        GameObject monthNextObj = monthCtrlObj.transform.FindChild("Next").gameObject;
        UIEventListener.Get(monthNextObj).onClick = MonthPageClick;

        //btn
        GameObject btnResetObj = gameObject.transform.FindChild("BtnReset").gameObject;
        UIEventListener.Get(btnResetObj).onClick = BtnResetClick;
        GameObject btnXObj = gameObject.transform.FindChild("BtnX").gameObject;
        UIEventListener.Get(btnXObj).onClick = BtnXClick;
        GameObject btnOkObj = gameObject.transform.FindChild("BtnOk").gameObject;
        UIEventListener.Get(btnOkObj).onClick = BtnOkClick;

        //dates btn
        _dateObj = gameObject.transform.FindChild("Dates").gameObject;

        // Item1's button is wired here because the loop below wires only the clones.
        GameObject DateItemObj = _dateObj.transform.FindChild("Item1").gameObject;
        GameObject dateBtnObj = DateItemObj.transform.FindChild("Btn").gameObject;
        UIEventListener.Get(dateBtnObj).onClick = BtnItemClick;

        Vector3 firstPos = DateItemObj.transform.localPosition;
        // Clearing first keeps the list at exactly 42 entries with Item1 at index 0, matching the
        // cell indices RefreshCalendar uses.
        _dateItems.Clear();
        _dateItems.Add(DateItemObj);
        for (int i = 1; i < _totalDateNum; ++i)
        {
            GameObject ins_item = GameObject.Instantiate(Item.gameObject);
            ins_item.name = "Item" + (i + 1).ToString(); ;
            ins_item.transform.parent = _dateObj.transform;
            ins_item.transform.localScale = new Vector3(1, 1, 1);
            ins_item.transform.localRotation = Quaternion.identity;
            // Column is i % 7 and row is i / 7, spaced 91 units across and 88 down from Item1; for
            // i = 9 that is column 2, row 1, so x + 182 and y - 88.
            ins_item.transform.localPosition = new Vector3(i % 7 * 91 + firstPos.x, firstPos.y - (i / 7) * 88, firstPos.z);
            //btn
            GameObject dateBtnObject = ins_item.transform.FindChild("Btn").gameObject;
            UIEventListener.Get(dateBtnObject).onClick = BtnItemClick;
            _dateItems.Add(ins_item);
        }
        //----------初始默认数据功能------
        _dateTime = System.DateTime.Now;
        // Today's day number starts out highlighted.
        _curDay = _dateTime.Day;

        SelectTime = _dateTime.ToString("yyyy-MM-dd");
        RefreshCalendar();
    }
    /// <summary>
    /// 根据当前日期刷新界面显示
    /// </summary>
    public void RefreshCalendar()
    {
        // Steps back to day 1 of the shown month, e.g. the 15th minus 14 days.
        DateTime firstOfMonth = _dateTime.AddDays(-(_dateTime.Day - 1));
        int firstWeekday = GetWeekdayIndex(firstOfMonth.DayOfWeek);
        // begin is cell 0's day offset from the 1st. A month whose 1st has index 3 gives -3, so
        // cells 0 to 2 get the previous month's last three days.
        int begin = -firstWeekday;
        //index indecate the idx of the day in the datetime's range
        int index = 0;
        for (int i = 0; i < _totalDateNum; ++i)
        {
            // The cells are built in Start, so before that there is nothing to draw.
            if (_dateItems.Count == 0)
            {
                return;
            }
            // Every cell is shown again and its number reset to grey before the code decides
            // whether it belongs to this month.
            _dateItems[i].SetActive(true);
            UILabel numLabel = _dateItems[i].transform.FindChild("Num").gameObject.GetComponent<UILabel>();
            numLabel.fontSize = 36;
            numLabel.color = new Color(130.0f / 255.0f, 130.0f / 255.0f, 130.0f / 255.0f);
            // When i reaches firstWeekday the leading branch has already raised begin to 0, so
            // this cell shows day 1.
            if (i >= firstWeekday)
            {
                DateTime newDatetime = firstOfMonth.AddDays(begin);
                // Once the offset passes the month's last day, begin stops advancing, so every
                // later cell also lands here and is hidden; a 30-day month starting at index 3
                // fills cells 3 to 32 and hides 33 to 41.
                if (newDatetime.Month == firstOfMonth.Month)
                {
                    numLabel.text = (begin + 1).ToString();
                    begin++;

                    // The highlighted cell gets a disabled button, a light-blue background and a
                    // blue number, so clicking it again does nothing.
                    if (newDatetime.Day == _curDay)
                    {
                        //btn
                        UISprite dataSprite = _dateItems[i].transform.FindChild("Btn").gameObject.GetComponent<UISprite>();
                        dataSprite.GetComponent<UIButton>().enabled = false;
                        dataSprite.color = new Color(224.0f / 255.0f, 239.0f / 255.0f, 252.0f / 255.0f);
                        //num
                        UILabel numLabelb = _dateItems[i].transform.FindChild("Num").GetComponent<UILabel>();
                        numLabelb.color = new Color(57.0f / 255.0f, 141.0f / 255.0f, 238.0f / 255.0f);
                    }
                    else
                    {
                        //btn
                        UISprite dataSprite = _dateItems[i].transform.FindChild("Btn").gameObject.GetComponent<UISprite>();
                        dataSprite.GetComponent<UIButton>().enabled = true;
                        dataSprite.color = new Color(1, 1, 1);
                        //num
                        UILabel numLabel1 = _dateItems[i].transform.FindChild("Num").gameObject.GetComponent<UILabel>();
                        numLabel1.color = new Color(130.0f / 255.0f, 130.0f / 255.0f, 130.0f / 255.0f);
                    }
                    //name
                    _dateItems[i].name = newDatetime.Year + ":" + newDatetime.Month + "/" + newDatetime.Day;
                }
                else
                {
                    _dateItems[i].SetActive(false);
                }
            }
            else
            {
                // Leading cells get the previous month's dates as labels and names but are always
                // hidden; they only push day 1 under its weekday column.
                UIButton dateBtn = _dateItems[i].transform.FindChild("Btn").gameObject.GetComponent<UIButton>();

                DateTime newDateTime = firstOfMonth.AddDays(begin);
                numLabel.text = newDateTime.Day.ToString();
                _dateItems[i].name = newDateTime.Year + ":" + newDateTime.Month + "/" + newDateTime.Day;
                begin++;
                if (DateTime.Compare(_dateTime, DateTime.Today) < 0)
                {
                    numLabel.color = new Color(130.0f / 255.0f, 130.0f / 255.0f, 130.0f / 255.0f);
                }
                _dateItems[i].SetActive(false);
            }
        }
        // The header labels and the public year and month fields follow _dateTime after every
        // refresh.
        _yearNumLabel.text = _dateTime.Year.ToString();
        _monthNumLabel.text = _dateTime.Month.ToString();

        year = _dateTime.Year;
        month = _dateTime.Month;

        SelectTime = _dateTime.ToString("yyyy-MM-dd");
    }
    /// <summary>
    /// Sunday 0
    /// Monday 1
    /// Tuesday 2
    /// Wednesday 3
    /// Thursday 4
    /// Friday 5
    /// Saturday 6
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    private int GetWeekdayIndex(DayOfWeek day)
    {
        // The index equals the number of cells before day 1 in a row that starts on Sunday.
        switch (day)
        {
            case DayOfWeek.Monday:
                return 1;
            case DayOfWeek.Tuesday:
                return 2;
            case DayOfWeek.Wednesday:
                return 3;
            case DayOfWeek.Thursday:
                return 4;
            case DayOfWeek.Friday:
                return 5;
            case DayOfWeek.Saturday:
                return 6;
            case DayOfWeek.Sunday:
                return 0;
            default:
                return 0;
        }
    }



    /// <summary>
    /// Paging by year keeps the month and day; AddYears turns a leap day into the 28th in a
    /// non-leap year.
    /// </summary>
    private void YearPageClick(GameObject obj)
    {

        if ("Prev" == obj.name)
        {
            _dateTime = _dateTime.AddYears(-1);
        }
        else if ("Next" == obj.name)
        {
            _dateTime = _dateTime.AddYears(1);
        }
        RefreshCalendar();

    }
    /// <summary>
    /// Buttons are told apart by GameObject name. AddMonths clamps the day, so the 31st paged into
    /// a 30-day month becomes the 30th.
    /// </summary>
    private void MonthPageClick(GameObject obj)
    {
        if ("Prev" == obj.name)
        {
            _dateTime = _dateTime.AddMonths(-1);
        }
        else if ("Next" == obj.name)
        {
            _dateTime = _dateTime.AddMonths(1);
        }
        else if ("Home" == obj.name)
        {
            // Home jumps to January and End to December of the same year; from month 5, Home adds
            // -4 months and End adds 7.
            _dateTime = _dateTime.AddMonths(-(_dateTime.Month - 1));
        }
        else if ("End" == obj.name)
        {
            _dateTime = _dateTime.AddMonths(12 - _dateTime.Month);
        }
        RefreshCalendar();
    }
    /// <summary>
    /// Goes back to today and highlights today's number again.
    /// </summary>
    private void BtnResetClick(GameObject obj)
    {
        _dateTime = System.DateTime.Now;
        _curDay = _dateTime.Day;
        RefreshCalendar();
    }


    private void BtnXClick(GameObject obj)
    {
        // Cancel sends an empty string where OK sends SelectTime; both then close the panel and
        // redraw the grid.
        Messenger<string>.Broadcast("CreateTime", "");
        GUIFrontUIManager.Instance.CloseUI<UICtrlCalendarPanel>(false);
        RefreshCalendar();
    }


    private void BtnOkClick(GameObject obj)
    {
        Messenger<string>.Broadcast("CreateTime", SelectTime);
        GUIFrontUIManager.Instance.CloseUI<UICtrlCalendarPanel>(false);
        RefreshCalendar();
    }


    /// <summary>
    /// obj is the cell's Btn child. The parent cell's name, "year:month/day", is split at ':' and
    /// '/' into three numbers.
    /// </summary>
    private void BtnItemClick(GameObject obj)
    {
        string cellName = obj.transform.parent.name;
        int year = int.Parse(cellName.Substring(0, cellName.IndexOf(":")));
        int month = int.Parse(cellName.Substring(cellName.IndexOf(":") + 1, cellName.IndexOf("/") - cellName.IndexOf(":") - 1));
        int day = int.Parse(cellName.Substring(cellName.IndexOf("/") + 1));
        _curDay = day;
        // A cell from another year or month moves _dateTime one month toward it without picking
        // that day. A cell of the shown month moves to that day, e.g. from the 10th, clicking 25
        // adds 15 days.
        if (year > _dateTime.Year)
        {
            _dateTime = _dateTime.AddMonths(1);
        }
        else if (year < _dateTime.Year)
        {
            _dateTime = _dateTime.AddMonths(-1);
        }
        else if (month < _dateTime.Month)
        {
            _dateTime = _dateTime.AddMonths(-1);
        }
        else if (month > _dateTime.Month)
        {
            _dateTime = _dateTime.AddMonths(1);
        }
        else
        {
            _dateTime = _dateTime.AddDays(day - _dateTime.Day);
        }
        _curDay = day;
        RefreshCalendar();
        SelectTime = _dateTime.ToString("yyyy-MM-dd");

    }
    //初始化时间
    private void UpdateChoiceDay(string str)
    {
        // Null or empty means today. Any other text goes through DateTime.Parse, which throws
        // FormatException if it cannot read it.
        if (string.IsNullOrEmpty(str))
        {
            _curDay = DateTime.Now.Day;
            _dateTime = System.DateTime.Now;
        }
        else
        {
            _curDay = DateTime.Parse(str).Day;
            _dateTime = DateTime.Parse(str);
        }
        RefreshCalendar();
    }
}

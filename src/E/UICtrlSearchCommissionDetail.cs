/*
 * Controls the commission search form. Opening the form clears it and sets
 * CommissiomData.IsSearchResult, and closing resets that flag. The date labels and the grade and
 * type labels are filled through messages: a calendar or pop list panel is opened, and the
 * "CreateTime" and "UpdatePopListCotent" listeners registered in Awake write the answer into the
 * label chosen by the isStart, IsGrade and IsType flags. Searching copies the seven criteria into
 * CommissiomData, where the result screen picks them up, and sends a request for the first 20
 * rows.
 */
using UnityEngine;
using ProtoBuf;
using System.Collections.Generic;
namespace E
{
    [UICtrlBase]
    public class UICtrlSearchCommissionDetail : UICtrlViewRelateBase<UIViewSearchCommissiomDetail>
    {
        ICommissionInfo info;
        /// <summary>
        /// IsGrade and IsType record which button last opened the shared pop list; when both are
        /// false, a pop list answer is ignored.
        /// </summary>
        bool IsGrade = false;
        bool IsType = false;
        /// <summary>
        /// True when the start-date button opened the calendar and false for the end date;
        /// CreateTime uses it to pick the label.
        /// </summary>
        bool isStart = false;

        public UICtrlSearchCommissionDetail()
        {
           
        }

        public override void Awake()
        {
            base.Awake();
            // These message names must match the names the calendar and pop list panels broadcast,
            // or the answers never arrive.
            AddListener<string>("CreateTime",CreateTime);
            AddListener<string>("UpdatePopListCotent", UpdatePopListContents);
        }

        public override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }
            // Reparents the panel under the CommissionManager's transform and gives the view its
            // back-reference, so the view's button methods reach this controller.
            _uiTrans.parent = CommissionManager.Instance.UITrans;
            _cachedView.uictrl = this;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }
            // Every open starts from a cleared form.
            OnClearClickHandler();
            AppManager.Instance.CommissiomData.IsSearchResult = true;
            return true;
        }
        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close(ignoreAnim))
            {
                return false;
            }

            AppManager.Instance.CommissiomData.IsSearchResult = false;
            return true;
        }

        public override void Update()
        {
            base.Update();
            if (_uiPanel == null || !_isOpen)
            {
                return;
            }
        }

        public void OnSearchClickHandler()
        {
            if (_uiPanel == null || !_isOpen)
            {
                return;
            }
            // The warning appears only when all seven fields are empty; any one filled field lets
            // the search go out.
            if (string.IsNullOrEmpty(_cachedView.userAccount.value) && string.IsNullOrEmpty(_cachedView.userName.value)
                && string.IsNullOrEmpty(_cachedView.userPhone.value) && string.IsNullOrEmpty(_cachedView.startTimeLabel.text)
                && string.IsNullOrEmpty(_cachedView.endTimeLabel.text) && string.IsNullOrEmpty(_cachedView.userGrade.text) 
                && string.IsNullOrEmpty(_cachedView.showType.text) )
            {
                UITipsManager.Instance.ShowMsg("查询条件不能全部为空");
            }
            else {
                // The criteria are stored before sending so the result screen can reuse them for
                // refreshing and paging.
                CopyDetail();
                // The grade and type labels are converted to codes and sent as strings, together
                // with the same 0 and 20 that DragRefresh on the result screen sends.
                AppManager.Instance.CommissiomData.SendGetSearchCommissionList(_cachedView.userAccount.value, _cachedView.userName.value,
                _cachedView.userPhone.value, _cachedView.startTimeLabel.text, _cachedView.endTimeLabel.text, UserGrade(_cachedView.userGrade.text).ToString(),
                ShowType(_cachedView.showType.text).ToString(), 0,20,null);
                
            }
        }

        //将输入框/标签显示给下个界面
        public void CopyDetail() {
            // The order is fixed: account, name, phone, start, end, grade code, type code. The
            // result screen reads them back as list[0] to list[6].
            string []list={_cachedView.userAccount.value,_cachedView.userName.value,_cachedView.userPhone.value,
                              _cachedView.startTimeLabel.text,_cachedView.endTimeLabel.text,
                              UserGrade(_cachedView.userGrade.text).ToString(),ShowType(_cachedView.showType.text).ToString()
                          };
            AppManager.Instance.CommissiomData._curSearchCommissionDetail = list;
        }
        //返回等级字符
        public int UserGrade(string str)
        {
            // Maps a grade label to its code. "金牌代理" gives 3 and "普通用户" gives 0, while "全部",
            // "全部用户" and any unknown text fall through to 5.
            int Grade;
            switch (str)
            {
                case "全部":
                    Grade = 5;
                    break;
                case "普通用户":
                    Grade = 0;
                    break;
                case "二级代理":
                    Grade = 1;
                    break;
                case "一级代理":
                    Grade = 2;
                    break;
                case "金牌代理":
                    Grade = 3;
                    break;
                default:
                    Grade = 5;
                    break;
            }
            
            return Grade;
        }

        //返回类型字符
        public int ShowType(string str)
        {
            // "交易明细" gives 1; "交易汇总" and any other text give 0.
            int Show;
            switch (str)
            {
                case "交易汇总":
                    Show = 0;
                    break;
                case "交易明细":
                    Show = 1;
                    break;
                default:
                    Show = 0;
                    break;
            }
            return Show;
        }

        public void OnReturnClickHandler()
        {
            if (_uiPanel == null || !_isOpen)
            {
                return;
            }
            // Closes the panel first and then clears the form, so it is empty the next time it is
            // shown; Open clears it as well.
            GUIFrontUIManager.Instance.CloseUI(this);
            OnClearClickHandler();
        }

        //开始日历按钮 
        public void OnStartCalenderClickHandler()
        {
            if (_uiPanel == null || !_isOpen)
            {
                return;
            }
            // The flag is set before the calendar opens so that the date it sends back goes to the
            // start label.
            isStart = true;
            GUIFrontUIManager.Instance.OpenUI<UICtrlCalendarPanel>(null, false);
            string str = _cachedView.startTimeLabel.text;
            // Sends the current label text, which may be empty, to the calendar after opening it.
            Messenger<string>.Broadcast("SendCurTime", str);

        }

        //结束日历按钮
        public void OnEndCalenderClickHandler()
        {
            if (_uiPanel == null || !_isOpen)
            {
                return;
            }
            isStart = false;
            GUIFrontUIManager.Instance.OpenUI<UICtrlCalendarPanel>(null, false);
            string str = _cachedView.endTimeLabel.text;
            Messenger<string>.Broadcast("SendCurTime", str);
        }
        //用户等级弹窗按钮
        public void OnClickUserGradeHandler()
        {
            if (_uiPanel == null || !_isOpen)
            {
                return;
            }
            OtherData data = AppManager.Instance.CommonData;
            List<string> popListItemContens = new List<string>();
            popListItemContens.Add("全部用户");
            popListItemContens.Add("普通用户");
            popListItemContens.Add("一级代理");
            popListItemContens.Add("二级代理");
            popListItemContens.Add("金牌代理");
            // The items are stored on the shared CommonData before the pop list opens, and the
            // flags below route its answer back.
            data.popListItemContens = popListItemContens;
            GUIFrontUIManager.Instance.OpenUI<UICtrlPopList>(null, false);
            IsGrade = true;
            IsType = false;
        }

        //显示类型
        public void OnClickShowTypeHandler()
        {
            if (_uiPanel == null || !_isOpen)
            {
                return;
            }
            OtherData data = AppManager.Instance.CommonData;
            List<string> popListItemContens = new List<string>();
            popListItemContens.Add("交易汇总");
            popListItemContens.Add("交易明细");
            data.popListItemContens = popListItemContens;
            GUIFrontUIManager.Instance.OpenUI<UICtrlPopList>(null, false);
            IsGrade = false;
            IsType = true;
        }

        //创建时间
        public void CreateTime(string str)
        {
            if (_uiPanel == null || !_isOpen)
            {
                return;
            }
            if (isStart)
            {
                _cachedView.startTimeLabel.text = str;
            }
            else
            {
                _cachedView.endTimeLabel.text = str;
            }


        }
        //更新列表弹窗显示
        public void UpdatePopListContents(string str)
        {

             // Nothing happens while both flags are false, which is the case until either pop list
             // button has been used.
             if (IsGrade && !IsType)
            {
                _cachedView.userGrade.text = str;
            }
            else if (!IsGrade && IsType)
            {
                _cachedView.showType.text = str;
            }
        }

        public void OnClearClickHandler()
        {
            // The three inputs are set to null and the date labels to empty, while grade and type
            // go back to the labels that map to codes 5 and 0.
            _cachedView.userAccount.value = null;
            _cachedView.userName.value = null;
            _cachedView.userPhone.value = null;
            _cachedView.startTimeLabel.text = string.Empty;
            _cachedView.endTimeLabel.text = string.Empty;
            _cachedView.userGrade.text = "全部用户";
            _cachedView.showType.text = "交易汇总";
        }

        /// <summary>
        /// While the panel is open, Android back and swipe left both act as the return button.
        /// </summary>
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

/*
 * Session data for the logged-in user. UpdateIndexChartInfo runs when the index chart reply
 * arrives: it marks the user logged in, copies the profile and chart data, broadcasts events, and
 * runs one queued share action. Month data is requested through SendMonthChartLine and stored by
 * UpdateMonthIndexChartInfo. Clear resets everything for a logout.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using E;

namespace E
{
    /// <summary>
    /// 用户管理器
    /// </summary>
    [System.Serializable]
    public class UserData : DataBase
    {
        //是否已经登录账户
        private bool _isLogin;
        //用户账号id
        private string _userId;
        //用户名（昵称）
        private string _userName;
        //玩家账户等级
        private string _userGrade;
        //用户单位ID
        private string _systemId;
        //主界面曲线图信息
        private List<IndexChart> _indexchartlist = new List<IndexChart>();
        //月度主界面曲线图信息
        private List<IndexChart> _indexMonthchartlist = new List<IndexChart>();
        //消息
        private IMessageInfo _message = new IMessageInfo();
        //主界面金币变化曲线图信息
        private List<IndexMoneyChart> _indexMoneyList = new List<IndexMoneyChart>();
        //月度主界面金币曲线图信息
        private List<IndexMoneyChart> _indexMonthMoneyList = new List<IndexMoneyChart>();
        //主界面背景图片路径
        private string indexImg;
        //新建账户链接URL
        private string _newAccountUrl;
        //二维码推广图片路径
        private string _tuiGuangImage;
        //我的活动提示数量
        private int _activityTipNum;



        /// <summary>
        /// 主界面曲线图信息
        /// </summary>
        public List<IndexChart> IndexChartList
        {
            // Returns the live list, so callers see later in-place clears.
            get
            {
                return _indexchartlist;
            }
        }
        /// <summary>
        /// 月度主界面曲线图信息
        /// </summary>
        public List<IndexChart> IndexMonthChartList
        {
            get
            {
                return _indexMonthchartlist;
            }
        }
        /// <summary>
        /// 主界面消息框
        /// </summary>
        public IMessageInfo Message
        {
            get
            {
                return _message;
            }
        }
        /// <summary>
        /// 金币曲线图
        /// </summary>
        public List<IndexMoneyChart> IndexMoneyList
        {
            get
            {
                return _indexMoneyList;
            }
        }
        /// <summary>
        /// 金币曲线图
        /// </summary>
        public List<IndexMoneyChart> IndexMonthMoneyList
        {
            get
            {
                return _indexMonthMoneyList;
            }
        }
        #region 属性
        /// <summary>
        /// 判断是否已经登录账户
        /// </summary>
        public bool IsLogin
        {
            // Set here and by UpdateChartInfo on login, and reset by Clear.
            get
            {
                return _isLogin;
            }
            set
            {
                _isLogin = value;
            }
        }
        /// <summary>
        /// 用户姓名（昵称）
        /// </summary>
        public string UserName
        {
            get
            {
                return _userName; ;
            }
        }
        /// <summary>
        /// 玩家等级
        /// </summary>
        public string UserGrade
        {
            get
            {
                return _userGrade;
            }
        }
        /// <summary>
        /// Filled from the reply's tipNum and reset to 0 by Clear.
        /// </summary>
        public int ActivityTipNum
        {
            get
            {
                return _activityTipNum;
            }
        }

        #endregion
        /// <summary>
        /// 玩家ID
        /// </summary>
        public string UserId
        {
            get
            {
                return _userId;
            }
            // The only profile field besides IsLogin that outside code can set.
            set
            {
                _userId = value;
            }
        }
        /// <summary>
        /// 用户单位ID
        /// </summary>
        public string SystemId
        {
            get
            {
                return _systemId;
            }
        }
        /// <summary>
        /// 主界面背景图片路径
        /// </summary>
        public string IndexImg
        {
            get
            {
                return indexImg;
            }
        }
        /// <summary>
        /// 新建账户URL
        /// </summary>
        public string CreateAccountUrl
        {
            get
            {
                return _newAccountUrl;
            }
        }
        /// <summary>
        /// 手机版推广底图
        /// </summary>
        public string TuiGuangImage
        {
            get
            {
                return _tuiGuangImage;
            }
        }

        //主界面曲线走势图
        public void UpdateIndexChartInfo(PK_SC_GetIndexChart msg)
        {
            // The login screen closes and IsLogin becomes true only when this reply arrives.
            GUIFrontUIManager.Instance.CloseUI<UICtrlLogin>(false);
            _isLogin = true;
            _userId = msg.UserId;
            _userName = msg.userName;
            _systemId = msg.systemId;
            _userGrade = msg.UserGrade;
            // The fields now refer to the message's own lists, so the Clear calls in Clear() empty
            // those same list objects.
            _indexchartlist = msg.infoList;
            _indexMoneyList = msg.moneychartList;
            indexImg = msg.imageurl;                //返回主界面背景路径
            _newAccountUrl = msg.newAccounturl;       //返回新建账户网址连接
            _tuiGuangImage = msg.TuiGuangImage;      //二维码图片推广的图片名称
            _message = msg.message;
            _activityTipNum = msg.tipNum;
            // Broadcast after every field is set, so listeners read the new values.
            Messenger.Broadcast("ApplicationLogin");
            Messenger.Broadcast("UpdateIndexChartInfo");
            // A share action queued before login runs once here and is then dropped.
            if (ShareManager.Instance.SendAction != null)
            {
                ShareManager.Instance.SendAction();
                ShareManager.Instance.SendAction = null;
            }
        }
        /// <summary>
        /// 月度主界面数据
        /// </summary>
        public void UpdateMonthIndexChartInfo(PK_SC_GetMonthChartLine msg)
        {
            // Replaces only the month lists; the daily lists and profile stay as they are.
            _indexMonthchartlist = msg.infoList;
            _indexMonthMoneyList = msg.moneychartList;
            Messenger.Broadcast("UpdateMonthIndexChartInfo");
        }

        //请求获取月度主界面数据
        public void SendMonthChartLine()
        {
            // Only sends the request; the month lists change only when UpdateMonthIndexChartInfo
            // is called.
            HttpNetworkManager.Instance.SendMonthChartLineRequest();
        }



        //清除角色信息
        public override void Clear()
        {
            // String fields become empty rather than null. The chart lists are cleared in place,
            // so any reference handed out earlier also ends up empty, while the message is
            // replaced with a new instance.
            _isLogin = false;
            _userId = string.Empty;
            _userGrade = string.Empty;
            _userName = string.Empty;
            _activityTipNum = 0;
            _systemId = string.Empty;
            indexImg = string.Empty;
            _newAccountUrl = string.Empty;
            _tuiGuangImage = string.Empty;
            _activityTipNum = 0;
            _indexchartlist.Clear();
            _indexMonthchartlist.Clear();
            _message = new IMessageInfo();
            _indexMoneyList.Clear();
            _indexMonthMoneyList.Clear();
        }
    }
}

/*
 * Holds the personal-centre points data between requests and replies. The Send methods empty or
 * page the cached lists and pass the request on to HttpNetworkManager. The Update methods, fed by
 * the replies, merge the rows and broadcast through Messenger so the screens redraw. Lists are
 * kept per IIntegralType, and paging goes by the last cached record's id, with 0 for the first
 * page. Clear puts every store back to empty.
 */
using System;
using System.Collections.Generic;

namespace E
{
    /// <summary>
    /// 个人中心数据层：profile, points, password and log-out.
    /// </summary>
    [Serializable]
    public class InformationData : DataBase
    {
        /// <summary>
        /// Replaced whole by each points reply, whatever its kind, rather than merged.
        /// </summary>
        private IntegralNumInfo _integralNumInfo = new IntegralNumInfo();
        private IntegralInfo _userIntegral;
        private List<IntegralInfo> _integralList = new List<IntegralInfo>();
        /// <summary>
        /// Holds one list per deduct or reward kind. GetOtherIntegralList makes a kind's list on
        /// first ask, so callers never get null.
        /// </summary>
        private Dictionary<IIntegralType, List<OtherIntegraoInfo>> _otherIntegralDic = new Dictionary<IIntegralType, List<OtherIntegraoInfo>>();
        /// <summary>
        /// Set from each reply's hasMore and read by GetHasMore.
        /// </summary>
        private Dictionary<IIntegralType, bool> _hasMore = new Dictionary<IIntegralType, bool>();

        /// <summary>
        /// 推荐积分列表
        /// </summary>
        public List<IntegralInfo> IntegralList
        {
            get { return _integralList; }
        }

        /// <summary>
        /// 积分总数
        /// </summary>
        public IntegralNumInfo IntegralNumInfo
        {
            get { return _integralNumInfo; }
        }

        /// <summary>
        /// 查看详情的积分记录
        /// </summary>
        public IntegralInfo UserIntegral
        {
            get { return _userIntegral; }
        }

        /// <summary>
        /// A kind with no reply yet counts as having more.
        /// </summary>
        public bool GetHasMore(IIntegralType type)
        {
            if (_hasMore.ContainsKey(type))
            {
                return _hasMore[type];
            }
            return true;
        }

        /// <summary>
        /// 扣分或奖励列表
        /// </summary>
        public List<OtherIntegraoInfo> GetOtherIntegralList(IIntegralType type)
        {
            // A missing kind gets an empty list added first. The returned list is the stored one,
            // so clearing it or adding to it changes the cache.
            if (!_otherIntegralDic.ContainsKey(type))
            {
                _otherIntegralDic.Add(type, new List<OtherIntegraoInfo>());
            }
            return _otherIntegralDic[type];
        }

        #region 请求服务器
        /// <summary>
        /// First page: the list is emptied before the request, as the other stores do.
        /// </summary>
        public void SendGetIntegralList(IIntegralType type, Action onBack)
        {
            _integralList.Clear();
            HttpNetworkManager.Instance.SendGetIntegralList(0, (int)type, onBack);
        }

        /// <summary>
        /// Next page after the last cached record's id.
        /// </summary>
        public void SendGetMoreIntegralList(IIntegralType type, Action onBack)
        {
            // Needs at least one cached record: on an empty list Count - 1 is -1 and the index
            // throws. Call it only after a first page has filled the list.
            int id = _integralList[_integralList.Count - 1].id;
            HttpNetworkManager.Instance.SendGetIntegralList(id, (int)type, onBack);
        }

        public void SendGetOtherIntegralList(IIntegralType type, Action onBack)
        {
            GetOtherIntegralList(type).Clear();
            // Id 0 asks for the first page. The kind's list is emptied first, so a refresh keeps
            // no stale rows.
            HttpNetworkManager.Instance.SendGetOtherIntegralList(0, (int)type, onBack);
        }

        public void SendGetMoreOtherIntegralList(IIntegralType type, Action onBack)
        {
            List<OtherIntegraoInfo> list = GetOtherIntegralList(type);
            // Same rule as the points list: this kind's list must already hold a record.
            int id = list[list.Count - 1].id;
            HttpNetworkManager.Instance.SendGetOtherIntegralList(id, (int)type, onBack);
        }

        /// <summary>
        /// Keeps the chosen record for the details page, then opens it. No request is sent.
        /// </summary>
        public void SendGetIntegralDetails(IntegralInfo data)
        {
            _userIntegral = data;
            InformationManager.Instance.OpenIntegralDetails();
        }

        public void SendGetUserInformation()
        {
            HttpNetworkManager.Instance.SendGetUserInformation();
        }

        public void SendOutLogin()
        {
            HttpNetworkManager.Instance.SendOutLogin();
        }

        public void SendUpdatePassword(string userId, string oldPass, string newPass1, string newPass2)
        {
            HttpNetworkManager.Instance.SendUpdatePassword(userId, oldPass, newPass1, newPass2);
        }

        public void SendProposal(string advice)
        {
            HttpNetworkManager.Instance.SendProposal(advice);
        }
        #endregion

        #region 更新UI数据
        /// <summary>
        /// Keeps the totals and merges the reply's rows by id into the list of its kind, then tells
        /// the points screen.
        /// </summary>
        public void UpdateIntegralPanel(PK_SC_GetIntegralList msg)
        {
            _integralNumInfo = msg.info;
            // Stored for any kind, even one that neither branch below handles.
            _hasMore[msg.type] = msg.hasMore;
            if (msg.type == IIntegralType.TuiJian)
            {
                foreach (IntegralInfo info in msg.list)
                {
                    // Merging by id lets an overlapping page refresh rows in place instead of
                    // doubling them. For example, cached ids 5, 4 and a reply of 4, 3 leave 5, 4,
                    // 3, with record 4 copied over.
                    IntegralInfo old = _integralList.Find(x => x.id == info.id);
                    if (old != null)
                    {
                        old.Copy(info);
                    }
                    else
                    {
                        _integralList.Add(info);
                    }
                }
                Messenger<IntegralNumInfo, IIntegralType>.Broadcast("UpdateIntegralItem", msg.info, msg.type);
            }
            else if (msg.type == IIntegralType.Deduct || msg.type == IIntegralType.Reward)
            {
                List<OtherIntegraoInfo> list = GetOtherIntegralList(msg.type);
                // The reply carries both lists; the kind chooses which one is read.
                foreach (OtherIntegraoInfo info in msg.type == IIntegralType.Deduct ? msg.deductList : msg.rewardList)
                {
                    OtherIntegraoInfo old = list.Find(x => x.id == info.id);
                    if (old != null)
                    {
                        old.Copy(info);
                    }
                    else
                    {
                        list.Add(info);
                    }
                }
                // Each kind has its own event name, and both pass the totals and the kind.
                Messenger<IntegralNumInfo, IIntegralType>.Broadcast(msg.type == IIntegralType.Deduct ? "UpdateDeductItem" : "UpdateRewardItem", msg.info, msg.type);
            }
        }

        public void UpdateUserDetails(PK_SC_GetUserDetails msg)
        {
            Messenger<IUserInfo>.Broadcast("OnUpdateUserInformation", msg.info);
        }

        /// <summary>
        /// The log-out button has already cleared the stores; this leaves the main screen for the
        /// login screen, as UICtrlCommonTips.OnOpenLogin does.
        /// </summary>
        public void UpdateOutLogin()
        {
            // The tab screen closes first, then every open screen of both layers, and then login
            // opens on the front layer.
            GUIManager.Instance.CloseUI<UICtrlMainTag>(false);
            GUIManager.Instance.CloseAll();
            GUIFrontUIManager.Instance.OpenUI<UICtrlLogin>(null, false);
        }
        #endregion

        public override void Clear()
        {
            // A fresh totals object rather than null, so IntegralNumInfo stays usable after Clear.
            _integralNumInfo = new IntegralNumInfo();
            _userIntegral = null;
            _integralList.Clear();
            _otherIntegralDic.Clear();
            _hasMore.Clear();
        }
    }
}

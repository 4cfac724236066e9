/*
 * Client-side store for the activity screens: the paged activity list, the activity shown in
 * detail, and that activity's join state, score and remaining 虎符. Send methods hand requests to
 * HttpNetworkManager, and the matching Update methods store the server replies and broadcast a
 * Messenger event so views can refresh. SendGetItemDetail must run before SendJoinActivity,
 * because the join request reads the id of the activity it stored.
 */
using System;
using System.Collections.Generic;

namespace E
{
    [Serializable]
    public class ActivityData : DataBase
    {
        //活动
        private bool _myActivityListMore;     //是否有更多的活动
        private int _count;   //活动个数
        private IActivityInfo _activityInfo;   //具体活动的信息
        private bool _isJoin;    //是否参加活动
        private int _curScore;    //当前积分
        private int _leftIntegral;    //剩余的虎符

        private List<IActivityInfo> _myActivityList = new List<IActivityInfo>();

        public bool MyActivityListMore { get { return _myActivityListMore; } }
        public List<IActivityInfo> MyActivityList { get { return _myActivityList; } }
        public int Count { get { return _count; } }
        public IActivityInfo ActivityInfo { get { return _activityInfo; } }
        public bool IsJoin { get { return _isJoin; } }
        public int CurScore { get { return _curScore; } }
        public int LeftIntegral { get { return _leftIntegral; } }
        #region 请求服务器
        /// <summary>
        /// 请求活动列表
        /// </summary>
        /// <param name="action"></param>
        public void SendGetActivityList(Action action = null)
        {
            // UpdateMyActivityList appends each reply to the stored list, so the list is emptied
            // first. Here 0 is passed where the next-page request passes the last stored id, and
            // both requests pass 20.
            MyActivityList.Clear();
            HttpNetworkManager.Instance.SendGetActivityList(0, 20, action);
        }
        /// <summary>
        /// 请求下一页列表
        /// </summary>
        /// <param name="action"></param>
        public void SendGetMoreActivityList(Action action = null)
        {
            // The id of the last stored item is sent as the paging point, so the list must not be
            // empty when this is called.
            int id = MyActivityList[MyActivityList.Count - 1].id;
            HttpNetworkManager.Instance.SendGetActivityList(id, 20, action);
        }
        /// <summary>
        /// 请求得到活动项的具体数据
        /// </summary>
        /// <param name="data"></param>
        public void SendGetItemDetail(IActivityInfo data)
        {
            // Stored so that SendJoinActivity and the detail view work on the same activity.
            _activityInfo = data;
            HttpNetworkManager.Instance.SendGetActivityItemDetail(_activityInfo.id);
        }
        /// <summary>
        /// 请求加入活动
        /// </summary>
        public void SendJoinActivity()
        {
            int id = ActivityInfo.id;
            HttpNetworkManager.Instance.SendGetJoinActivityLeftIntegral(id);
        }
        #endregion

        #region 更新UI数据
        /// <summary>
        /// 更新活动列表信息
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateMyActivityList(PK_SC_GetActivityList msg)
        {
            // An empty or missing page changes nothing, including count and hasMore, and
            // broadcasts no event.
            if (msg.list == null || msg.list.Count == 0)
            {
                return;
            }
            List<IActivityInfo> list = new List<IActivityInfo>();
            if (msg.upOrDown&&msg.list.Count>0&&msg.list[0]!=null)
            {
                list.Clear();
            }
            // Duplicates are looked for only inside this reply. A repeated id copies the later
            // entry into the first one, and the merged page is then appended after what is already
            // stored.
            for (int i = 0; i < msg.list.Count; i++)//遍历
            {
                IActivityInfo activityInfo = msg.list[i];
                bool isAdd = true;
                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].id == activityInfo.id)
                    {
                        isAdd = false;
                        list[j].Copy(activityInfo);
                        break;
                    }
                }
                if (isAdd)
                {
                    list.Add(activityInfo);
                }
            }
            for (int i = 0;i<list.Count;i++)
            {
                _myActivityList.Add(list[i]);
            }
            _count = msg.count;
            _myActivityListMore = msg.hasMore;
            Messenger.Broadcast(MessengerConst.UpdateActivityItem);
        }
        /// <summary>
        /// 更新活动详细信息
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateJoinAndScore(PK_SC_GetActivityDetail msg)
        {
            _isJoin = msg.isJoin;
            _curScore = msg.curScore;
            Messenger.Broadcast(MessengerConst.UpdateActivityDetail);
        }

        public void UpdateLeftIntegral(PK_SC_GetIsJoinActivity msg)
        {
            // Any result other than ActiveJoin_Yes counts as not joined.
            if (msg.joinResult == (int)IResult.ActiveJoin_Yes)
            {
                _isJoin = true;
            }
            else
            {
                _isJoin = false;
            }
            _leftIntegral = msg.leftIntegral;
            Messenger.Broadcast(MessengerConst.UpdateIsJoin);
        }
        #endregion
        public override void Clear()
        {
            _myActivityListMore = false;
            _myActivityList.Clear();
            _count = 0;
            // ActivityInfo is left pointing at a new empty object, so reading its id after a clear
            // needs no null check.
            _activityInfo = new IActivityInfo();
            _leftIntegral = 0;
            _isJoin = false;
            _curScore = 0;
        }
    }
}

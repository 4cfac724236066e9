/*
 * Keeps the commission rows, per-kind totals and has-more flags for two list kinds: the main
 * commission list and the search results. It also issues the requests that fill them. The
 * first-page Send methods clear the matching list and pass paging arguments to HttpNetworkManager.
 * UpdateMyCommissionList merges each reply into a list, stores its hasMore, count and total, and
 * broadcasts a message so the screen redraws. Lists, counts and totals are created per kind on
 * first use, and Clear resets all of them.
 */
using LitJson;
using System;
using System.Collections.Generic;

namespace E
{
    [Serializable]
    public class CommissiomData : DataBase
    {
        public bool IsSearchResult;

        private ICommissionInfo _commissionInfo;
        private Dictionary<ICommissiomType, List<ICommissionInfo>> _commissiomDic = new Dictionary<ICommissiomType, List<ICommissionInfo>>();
        private Dictionary<ICommissiomType, bool> _hasMoreCommissiom = new Dictionary<ICommissiomType, bool>();
        private Dictionary<ICommissiomType, int> _count = new Dictionary<ICommissiomType, int>();
        private Dictionary<ICommissiomType, string> _allmoney = new Dictionary<ICommissiomType, string>();

        /// <summary>
        /// Clear swaps in a new seven-slot array of nulls rather than blanking this one.
        /// </summary>
        public string[] _curSearchCommissionDetail = new string[7];

        public int Count(ICommissiomType type)
        {
            // Reading a kind with no reply yet inserts 0, so this read also seeds the dictionary.
            if (!_count.ContainsKey(type))
            {
                _count.Add(type, 0);
            }

            return _count[type];
        }

        public string AllMoney(ICommissiomType type)
        {
            // A missing kind is seeded with "0". A reply may still store a null or empty total,
            // which UICtrlCommissionPanel shows as 0.
            if (!_allmoney.ContainsKey(type))
            {
                _allmoney.Add(type, "0");
            }

            return _allmoney[type];
        }

        public ICommissionInfo CommissionInfo
        {
            get { return _commissionInfo; }
        }
        //请求佣金列表
        public void SendGetCommissiom(Action action =null)
        {
            // Emptying the list first makes the reply replace the old rows. The request asks for
            // 20 rows from cursor 0. The last argument is 1 here and 2 in the searches, and
            // replies with ct 2 are filed under SearchCommissiom.
            List<ICommissionInfo> list = GetCommissiomList(ICommissiomType.CommissiomPanel);
            list.Clear();

            HttpNetworkManager.Instance.SendGetCommissionList(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "5", "0", 0, 20, 1, action);
        }

        //请求更多佣金列表
        public void SendGetMoreCommission(Action action = null)
        {
            List<ICommissionInfo> list = GetCommissiomList(ICommissiomType.CommissiomPanel);
            // The last row's id is the cursor for the next 20 rows. The list must not be empty,
            // because an index of -1 throws.
            int id = list[list.Count - 1].id;

            HttpNetworkManager.Instance.SendGetCommissionList(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "5", "0", id, 20, 1, action);
        }



        //请求搜索佣金列表
        public void SendGetSearchCommissionList(string userAccount, string userName, string userPhone, string startTime, string endTime, string userGrade, string showType, int id, int num, Action action = null)
        {
            List<ICommissionInfo> list = GetCommissiomList(ICommissiomType.SearchCommissiom);
            list.Clear();

            HttpNetworkManager.Instance.SendGetCommissionList(userAccount, userName, userPhone, startTime, endTime, userGrade, showType, id, num, 2, action);
        }

        //请求搜索更多佣金列表
        public void SendGetMoreSearchCommissionList(string userAccount, string userName, string userPhone, string startTime, string endTime, string userGrade, string showType, int id, int num, Action action = null)
        {
            // Nothing is cleared here, so this page is merged after the results already held.
            HttpNetworkManager.Instance.SendGetCommissionList(userAccount, userName, userPhone, startTime, endTime, userGrade, showType, id, num, 2, action);

        }

        //获得佣金详情
        public void SendGetCommissionDetails(ICommissionInfo data)
        {
            // The row is stored first, so CommissionInfo returns it as soon as the detail panel
            // opens.
            _commissionInfo = data;
            GUIFrontUIManager.Instance.OpenUI<UICtrlUserCommissionDetailsPanel>(null, false);
        }

        /// <summary>
        /// 获取指定类型列表
        /// </summary>
        public List<ICommissionInfo> GetCommissiomList(ICommissiomType type)
        {
            if (!_commissiomDic.ContainsKey(type))
            {
                _commissiomDic.Add(type, new List<ICommissionInfo>());
            }

            return _commissiomDic[type];
        }

        /// <summary>
        /// 获取指定类型列表是否有更多
        /// </summary>

        public bool GetHasMore(ICommissiomType tag)
        {
            // A kind with no reply yet reports true, so load-more starts enabled. Unlike Count,
            // this read inserts nothing.
            if (_hasMoreCommissiom.ContainsKey(tag))
            {
                return _hasMoreCommissiom[tag];
            }
            return true;
        }

        public void UpdateMyCommissionList(PK_SC_GetCommission msg)
        {
            // An empty reply still sets hasMore, count and total and is broadcast, so a search
            // with no match opens an empty result screen.
            if (msg.list == null)
            {
                // A null list returns here and leaves rows, flags, totals and screens as they
                // were.
                return;
            }
            ICommissiomType type;
            if (msg.ct == 2)
            {
                type = ICommissiomType.SearchCommissiom;
            }
            else
            {
                type = ICommissiomType.CommissiomPanel;
            }

            if (!_commissiomDic.ContainsKey(type))
            {
                _commissiomDic.Add(type, new List<ICommissionInfo>());
            }

            List<ICommissionInfo> list = _commissiomDic[type];
            // A reply with upOrDown set and a non-null first element replaces the list. Any other
            // reply is merged into it.
            if (msg.upOrDown && msg.list.Count > 0 && msg.list[0] != null)
            {
                list.Clear();
            }
            for (int i = 0; i < msg.list.Count; i++)
            {
                ICommissionInfo info = msg.list[i];
                bool isAdd = true;
                // Rows are merged by id: a known id is copied into the held object, and a new id
                // is appended. Held [3, 5] plus reply [5, 7] gives [3, 5, 7], with 5 updated in
                // place.
                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].id == info.id)
                    {
                        isAdd = false;
                        list[j].Copy(info);
                        break;
                    }
                }
                if (isAdd)
                {
                    list.Add(info);
                }
            }

            if (_hasMoreCommissiom.ContainsKey(type))
            {
                _hasMoreCommissiom[type] = msg.hasMore;

            }
            else
            {
                _hasMoreCommissiom.Add(type, msg.hasMore);
            }

            if (_count.ContainsKey(type))
            {
                _count[type] = msg.count;
            }
            else
            {
                _count.Add(type, msg.count);
            }

            if (_allmoney.ContainsKey(type))
            {
                _allmoney[type] = msg.allMoney;
            }
            else
            {
                _allmoney.Add(type, msg.allMoney);
            }

            // Search replies open the result screen and then broadcast UpdateSearchCommissionItem.
            // Panel replies only broadcast UpdateCommissionItem, which UICtrlCommissionPanel
            // listens for.
            if (msg.ct == 2)
            {
                GUIFrontUIManager.Instance.OpenUI<UICtrlSearchCommissionResultDetail>(null, false);
                Messenger.Broadcast("UpdateSearchCommissionItem");
            }
            else
            {
                Messenger.Broadcast("UpdateCommissionItem");
            }
        }

        public override void Clear()
        {
            _commissiomDic.Clear();
            _hasMoreCommissiom.Clear();
            IsSearchResult = false;
            _count.Clear();
            _allmoney.Clear();
            // It gets a fresh ICommissionInfo rather than null, so CommissionInfo still returns an
            // object after Clear.
            _commissionInfo = new ICommissionInfo();
            _curSearchCommissionDetail = new string[7];
        }

    }

}

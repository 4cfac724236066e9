/*
 * Holds the client-side state of the user-management screens: cached lists of downline users keyed
 * by list kind (the plain list and the search result), a has-more flag for each kind, the downline
 * head counts, the owner's custom tags and the tags of the user being viewed. The Send methods
 * clear or page those caches and pass requests to HttpNetworkManager. The Update methods take
 * server reply packets, merge the data in, show a tip and broadcast a Messenger event that the
 * open panels listen for. Paging uses the uid of the last cached entry as its cursor, so each
 * reply must merge into the same list the request read from.
 */
using LitJson;
using System;
using System.Collections.Generic;
namespace E
{
    /// <summary>
    /// 用户管理模块数据层
    /// </summary>
    [System.Serializable]
    public class ManageData : DataBase
    {
        /// <summary>
        /// Cached user lists per list kind. GetOtherUserList creates entries on first access, so
        /// callers never meet a missing key.
        /// </summary>
        private Dictionary<IUserType, List<IUserInfo>> _otherUserDic = new Dictionary<IUserType, List<IUserInfo>>();

        /// <summary>
        /// Whether the last reply for each list kind reported more pages. A kind with no entry yet
        /// counts as having more (see GetHasMore).
        /// </summary>
        private Dictionary<IUserType, bool> _hasMoreUser = new Dictionary<IUserType, bool>();

        /// <summary>
        /// 是否搜索界面
        /// </summary>
        public bool IsSearchResult = false;
        /// <summary>
        /// Set by the add-tags panel while it is open and reset by its Close. The editor panel sets
        /// it to false while it is on top and back to true when it closes.
        /// </summary>
        public bool IsAddTagsPanel = false;

        /// <summary>
        /// 下个人信息
        /// </summary>
        private IUserInfo _otherUser;

        /// <summary>
        /// The user whose details and tags are shown. UpdateUserTags and UpdateDeleteMyTags write
        /// to its tags, so it must be set, as SendGetUserDetails does, before those replies arrive.
        /// </summary>
        public IUserInfo OtherUser
        {
            get { return _otherUser; }

            set { _otherUser = value; }
        }

        /// <summary>
        /// This count and the two grade counts below are overwritten from msg.data on every list
        /// reply, including paged ones, and Clear resets them to zero.
        /// </summary>
        private int _myOtherUser = 0;
        /// <summary>
        /// 下线用户人数
        /// </summary>
        public int MyOtherUser
        {
            get { return _myOtherUser; }
        }

        private int _oneGrade = 0;
        /// <summary>
        /// 一级用户人数
        /// </summary>
        public int OneGrade
        {
            get { return _oneGrade; }
        }

        private int _twoGrade = 0;
        /// <summary>
        /// 二级用户人数 
        /// </summary>
        public int TwoGrade
        {
            get { return _twoGrade; }
        }

        /// <summary>
        /// 删除的标签名称
        /// </summary>
        public string DeleteTag;

        /// <summary>
        /// UpdateMyTags, UpdateAddMyTags and UpdateDeleteMyTags replace this list instead of
        /// filling it. A caller that kept the old reference keeps the old contents, so the panels
        /// read MyTags again when the update events fire.
        /// </summary>
        private List<string> _myTags = new List<string>();
        /// <summary>
        /// 我的标签
        /// </summary>
        public List<string> MyTags
        {
            get { return _myTags; }
        }

        private List<string> _userTags = new List<string>();
        /// <summary>
        /// 用户标签
        /// </summary>
        public List<string> UserTags
        {
            get { return _userTags; }
        }

        /// <summary>
        /// The account that SaveUserTags sends the chosen tags for.
        /// </summary>
        private string _curUserAccount;
        /// <summary>
        /// 用户管理界面下在展示的用户账号
        /// </summary>
        public string CurUserAccount
        {
            get
            {
                return _curUserAccount;
            }
            set
            {
                _curUserAccount = value;
            }
        }


        /// <summary>
        /// 更新下级用户列表
        /// </summary>
        public void UpdateMyOtherUserList(PK_SC_GetMyOtherUser msg)
        {
            // The search requests send list kind 2 and the plain list requests send 1, so a reply
            // with t == 2 is merged into the search list.
            IUserType type;
            if (msg.t == 2)
            {
                type = IUserType.OtherUserResult;
            }
            else
            {
                type = IUserType.OtherUser;
            }
            List<IUserInfo> list = GetOtherUserList(type);

            // When upOrDown is true and the first entry is non-null, the reply is a fresh first
            // page and the old cache is dropped; otherwise the page is appended. An empty reply,
            // or one whose first entry is null, leaves the cache as it is.
            if (msg.upOrDown == true && msg.list.Count > 0 && msg.list[0] != null)
            {
                list.Clear();
            }

            _myOtherUser = msg.data.myUserNum;
            _oneGrade = msg.data.oneGradeNum;
            _twoGrade = msg.data.twoGradeNum;
            // Merges by uid. An existing entry with the same uid is updated in place through Copy,
            // so row views that hold that object keep pointing at current data. New uids are
            // appended in reply order. The nested scan costs list size times page size.
            for (int i = 0; i < msg.list.Count; i++)
            {
                IUserInfo data = msg.list[i];
                bool isAdd = true;
                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].uid == data.uid)
                    {
                        isAdd = false;
                        list[j].Copy(data);
                        break;
                    }
                }
                if (isAdd)
                {
                    list.Add(data);
                }
            }
            // The flag is written for both first pages and later pages, so it always reflects the
            // most recent reply of that kind.
            if (_hasMoreUser.ContainsKey(type))
            {
                _hasMoreUser[type] = msg.hasMore;
            }
            else
            {
                _hasMoreUser.Add(type, msg.hasMore);
            }
            // Search replies open the search result panel only while IsSearchResult is set. Plain
            // list replies notify UICtrlOtherUserPanel through "UpdateMyOtherUserItem".
            if (msg.t == 2)
            {
                if (IsSearchResult)
                {
                    GUIFrontUIManager.Instance.OpenUI<UICtrlSearchDetailsResultPanel>(null, false);
                    Messenger<IUserInfo>.Broadcast("UpdateSearchDetailsResultPanel", msg.data);
                }
            }
            else
            {
                Messenger.Broadcast("UpdateMyOtherUserItem");
            }
        }

        /// <summary>
        /// 发送获取用户详细信息
        /// </summary>
        public void SendGetUserDetails(IUserInfo data)
        {
            // No request is sent here: the user is stored and the details panel is opened, which
            // reads OtherUser.
            _otherUser = data;
            GUIFrontUIManager.Instance.OpenUI<UICtrlUserDetailsPanel>(null, false);
        }

        /// <summary>
        /// 发送用户搜索详细请求
        /// </summary>
        public void SendSearchUserDetails(string UserAccount, string UserName, string UserPhone, string startTime, string endTime,
            int otherusernum, int Reviewed, int Signed, int UserGrade, Action action = null)
        {
            // Every new search starts from an empty result list and asks for offset id 0 with a
            // page size of 20. SendMoreSearchResults reads its filters from ManageManager, so
            // those fields must hold the same values as this call for paging to continue the same
            // search.
            IUserType type = IUserType.OtherUserResult;
            List<IUserInfo> list = GetOtherUserList(type);
            list.Clear();
            HttpNetworkManager.Instance.SendGetMyOtherUserList(UserAccount, UserName, UserPhone, startTime, endTime,
            otherusernum, Reviewed, Signed, UserGrade, 0, 20, 2, action);
        }

        /// <summary>
        /// 发送获取更多搜索结果
        /// </summary>
        public void SendMoreSearchResults(Action action = null)
        {
            IUserType type = IUserType.OtherUserResult;
            List<IUserInfo> list = GetOtherUserList(type);
            // The cursor is the uid of the last cached entry, or 0 for an empty list, which asks
            // for the first page again. Later pages use a size of 15. For example, with cached
            // uids 5, 9 and 12 the request continues after id 12.
            int id = list.Count > 0 ? list[list.Count - 1].uid : 0;
            string UserAccount = ManageManager.Instance.UserAccount;
            string UserName = ManageManager.Instance.UserName;
            string UserPhone = ManageManager.Instance.UserPhone;
            string startTime = ManageManager.Instance.startTime;
            string endTime = ManageManager.Instance.endTime;
            int otherusernum = ManageManager.Instance.otherUserNum;
            int Reviewed = ManageManager.Instance.Reviewed;
            int Signed = ManageManager.Instance.Signed;
            int UserGrade = ManageManager.Instance.UserGrade;
            HttpNetworkManager.Instance.SendGetMyOtherUserList(UserAccount, UserName, UserPhone, startTime, endTime,
            otherusernum, Reviewed, Signed, UserGrade, id, 15, 2, action);
        }

        /// <summary>
        /// 发送获取我的下级用户列表
        /// </summary>
        public void SendGetMyOtherUser(Action action = null)
        {
            IUserType type = IUserType.OtherUser;
            List<IUserInfo> list = GetOtherUserList(type);

            list.Clear();
            // The plain list sends empty text filters and fixed numeric filters, starting at
            // offset 0 with a page size of 20 and list kind 1.
            HttpNetworkManager.Instance.SendGetMyOtherUserList(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty
                , 0, 2, 2, 5, 0, 20, 1, action);
        }

        /// <summary>
        /// 发送获取更多下级用户
        /// </summary>
        public void SendGetMoreOtherUser(Action action = null)
        {
            IUserType type = IUserType.OtherUser;
            List<IUserInfo> list = GetOtherUserList(type);
            // Uses the same cursor rule as SendMoreSearchResults and the same fixed filters as
            // SendGetMyOtherUser, with a page size of 15.
            int id = list.Count > 0 ? list[list.Count - 1].uid : 0;
            HttpNetworkManager.Instance.SendGetMyOtherUserList(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty
                , 0, 2, 2, 5, id, 15, 1, action);
        }

        /// <summary>
        /// 发送获取我的自定义标签
        /// </summary>
        public void SendGetMyTags()
        {
            // MyTags changes only when a reply reaches UpdateMyTags.
            HttpNetworkManager.Instance.SendUpdateMyTags();
        }

        /// <summary>
        /// 保存选择的自定义标签
        /// </summary>
        public void SaveUserTags(string tags)
        {
            // The tags go out as one string. UICtrlAddTipsPanel builds it by joining the chosen
            // names with semicolons.
            HttpNetworkManager.Instance.SendSaveUserTags(_curUserAccount, tags);
        }

        /// <summary>
        /// 添加自定义标签
        /// </summary>
        public void SaveMyAddTag(string tag)
        {
            HttpNetworkManager.Instance.SendSaveMyTag(tag);
        }

        /// <summary>
        /// 删除自定义标签
        /// </summary>
        public void SendDeleteMyTags(string tag)
        {
            // DeleteTag must be set before this call, as UICtrlItemTag does, because
            // UpdateDeleteMyTags removes that name from OtherUser's tags.
            HttpNetworkManager.Instance.SendDeleteMyTag(tag);
        }
        /// <summary>
        /// 外部获取我的下级用户列表
        /// </summary>
        public List<IUserInfo> GetOtherUserList(IUserType type)
        {
            // Stores an empty list on first access, so every caller gets the same list object that
            // the merge and clear steps act on.
            if (!_otherUserDic.ContainsKey(type))
            {
                _otherUserDic.Add(type, new List<IUserInfo>());
            }
            return _otherUserDic[type];
        }

        public bool GetHasMore(IUserType tag)
        {
            if (_hasMoreUser.ContainsKey(tag))
            {
                return _hasMoreUser[tag];
            }
            // An unknown kind returns true, which lets panels allow a load-more drag before the
            // first reply has arrived.
            return true;
        }

        /// <summary>
        /// 更新用户标签
        /// </summary>
        public void UpdateUserTags(PK_SC_GetUserTags msg)
        {
            string text = string.Empty;
            // Flag 1 means success: the viewed user's tags are replaced, and the tip's confirm
            // button is set to close the add-tags panel. Any other flag only shows the failure
            // tip.
            if (msg.flag == 1)
            {
                text = "保存成功";
                UITipsManager.Instance.OnSureClick = CloseUICtrlAddTipsPanel;
                _otherUser.tags = msg.userTags;
                Messenger.Broadcast("UpdateUserTagsPanel");
            }
            else
            {
                text = "保存失败";
            }
            UITipsManager.Instance.ShowMsg(text);
        }

        /// <summary>
        /// 更新我的标签
        /// </summary>
        public void UpdateMyTags(PK_SC_GetMyTags msg)
        {
            _myTags = msg.myTags;
            Messenger.Broadcast("UpdateTagsPanel");
        }

        /// <summary>
        /// 更新自定义标签
        /// </summary>
        public void UpdateAddMyTags(PK_SC_GetAddMyTag msg)
        {
            string text = string.Empty;
            // Flag 1 means success, 2 means a duplicate tag, and any other value means failure.
            // "UpdateMyTags" is broadcast in every case, so the editor panel clears its pending
            // save even when the add fails.
            if (msg.flag == 1)
            {
                text = "添加成功";
                _myTags = msg.myTags;
                UITipsManager.Instance.OnSureClick = CloseUICtrlEditorTagpanel;
                Messenger.Broadcast("UpdateTagsPanel");
            }
            else if (msg.flag == 2)
            {
                text = "标签重复";
            }
            else
            {
                text = "添加失败";
            }
            UITipsManager.Instance.ShowMsg(text);
            Messenger.Broadcast("UpdateMyTags");
        }

        /// <summary>
        /// 更新删除标签请求
        /// </summary>
        public void UpdateDeleteMyTags(PK_SC_GetDeleteMyTag msg)
        {
            string text = string.Empty;
            if (msg.flag == 1)
            {
                text = "删除成功";
                _myTags = msg.MyTags;
                // Removes by the name stored in DeleteTag. If the viewed user does not carry that
                // tag, the list is left unchanged.
                _otherUser.tags.Remove(DeleteTag);
                Messenger.Broadcast("UpdateUserTagsPanel");
                Messenger.Broadcast("UpdateDeleteMyTags");
            }
            else
            {
                text = "删除失败";
            }
            UITipsManager.Instance.ShowMsg(text);
        }

        private void CloseUICtrlAddTipsPanel()
        {
            GUIFrontUIManager.Instance.CloseUI<UICtrlAddTipsPanel>(false);
        }

        private void CloseUICtrlEditorTagpanel()
        {
            GUIFrontUIManager.Instance.CloseUI<UICtrlEditorTagPanel>(false);
        }

        public override void Clear()
        {
            _otherUserDic.Clear();
            _hasMoreUser.Clear();
            IsSearchResult = false;
            IsAddTagsPanel = false;
            _myOtherUser = 0;
            _oneGrade = 0;
            _twoGrade = 0;
            // OtherUser is reset to a fresh empty IUserInfo rather than null, so the tag panels
            // can still read its tags after a reset.
            _otherUser = new IUserInfo();
            _myTags.Clear();
            _userTags.Clear();
            _curUserAccount = string.Empty;
        }
    }
}

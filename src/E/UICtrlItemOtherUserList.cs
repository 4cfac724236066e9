/*
 * One row in a downline user list. Setting Data redraws the row: account, name, grade sprite and
 * separator line, plus a rank number found by looking up the same uid in ManageData's cached list.
 * IsSearchResult decides which cached list is searched, so it must be set before Data. Clicking
 * the row passes its user to ManageData.SendGetUserDetails.
 */
using UnityEngine;

namespace E
{
    /// <summary>
    /// 下级用户界面 下级用户容器
    /// </summary>
    public class UICtrlItemOtherUserList : UICtrlViewItemBase<UIViewItemOtherUserList>
    {
        private IUserInfo _data;
        public IUserInfo Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                UpdateItem();
            }
        }

        /// <summary>
        /// 是否搜索界面
        /// </summary>
        public bool IsSearchResult = false;

        /// <summary>
        /// Both branches return 130, and the list panel stacks rows by this value.
        /// </summary>
        public int Height
        {
            get
            {
                if (_data == null)
                {
                    return 130;
                }
                return 130;
            }
        }

        public override bool Init(Transform parent, Vector3 pos)
        {
            if (!base.Init(parent, pos))
            {
                return false;
            }
            _cachedView.uictrl = this;
            return true;
        }

        public void UpdateItem()
        {
            if (_data != null)
            {
                _cachedView.UserAccount.text = "ID:" + _data.userAccount;
                _cachedView.UserName.text = _data.userName;
                _cachedView.UserGrade.spriteName = _data.userGrade;
                // A pooled row may have had its line hidden by SetLineFalse for an earlier user,
                // so it is switched back on here.
                if (!_cachedView.Line.gameObject.activeSelf)
                {
                    _cachedView.Line.gameObject.SetActive(true);
                }
                IUserType type;
                if (IsSearchResult)
                {
                    type = IUserType.OtherUserResult;
                }
                else
                {
                    type = IUserType.OtherUser;
                }
                var list = AppManager.Instance.ManageData.GetOtherUserList(type);
                // The rank is the 1-based position in the cache; for example, the third entry
                // shows "3". If the uid is not found, the previous text stays.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].uid == _data.uid)
                    {
                        _cachedView.UserId.text = (i + 1).ToString();
                        break;
                    }
                }
            }
            else
            {
                // A null user hides the row, and a later non-null user does not show it again from
                // here.
                _uiTrans.gameObject.SetActive(false);
            }
        }

        public void SetLineFalse()
        {
            _cachedView.Line.gameObject.SetActive(false);
        }

        public void OnClickItemHandler()
        {
            AppManager.Instance.ManageData.SendGetUserDetails(_data);
        }
    }
}

/*
 * Drives the change-password panel. On open it clears the three password inputs and shows the
 * current user id. On submit it hands the account, the old password and both new-password entries
 * to InformationData.SendUpdatePassword. The paired UIViewUpdatePasswordPanel forwards its button
 * events here through the uictrl reference that Init assigns.
 */
using UnityEngine;
using E;

namespace E
{
    /// <summary>
    /// 修改密码
    /// </summary>
    [UICtrlBase]
    public class UICtrlUpdatePasswordPanel : UICtrlViewRelateBase<UIViewUpdatePasswordPanel>
    {

        public UICtrlUpdatePasswordPanel()
            : base()
        {

        }

        public override void Awake()
        {
            base.Awake();
        }

        public override bool Init()
        {
            if (!base.Init()) { return false; }
            // Init stops if the base fails, so the reparent under the information manager's UI
            // root and the view back-link are set only on a view the base has readied.
            _uiTrans.parent = InformationManager.Instance.UITrans;
            _cachedView.uictrl = this;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim)) { return false; }


            // Reusing the reset handler clears any passwords left from a previous visit before the
            // panel is used again.
            OnResettingClickHandler();


            _cachedView.UserAccount.text = AppManager.Instance.UserData.UserId;

            return true;
        }
        public void OnReturnClickHandler()
        {
            InformationManager.Instance.OpenUserInfo();
        }
        public void OnDeleteOldClickHandler()
        {
            _cachedView.OldPassword.value = string.Empty;
        }
        public void OnDeleteNew1ClickHandler()
        {
            _cachedView.NewPass1.value = string.Empty;
        }
        public void OnDeleteNew2ClickHandler()
        {
            _cachedView.NewPass2.value = string.Empty;
        }
        public void OnSubmitClickHandler()
        {
            string userID = _cachedView.UserAccount.text;
            string oldPass = _cachedView.OldPassword.value;
            string newPass1 = _cachedView.NewPass1.value;
            string newPass2 = _cachedView.NewPass2.value;
            // All four values go out exactly as typed; this method does not compare the two new
            // entries.
            AppManager.Instance.InformationData.SendUpdatePassword(userID, oldPass, newPass1, newPass2);

        }

        public void OnResettingClickHandler()
        {
            _cachedView.OldPassword.value = string.Empty;
            _cachedView.NewPass1.value = string.Empty;
            _cachedView.NewPass2.value = string.Empty;
        }

        public override void AndroidReturnEvent()
        {
            // The Android back key behaves like a left swipe, which returns to the user-info panel
            // only while this panel is open.
            SwipeLeftEvent();
        }

        public override void SwipeLeftEvent()
        {
            if (_isOpen)
            {
                OnReturnClickHandler();
            }
        }

    }
}

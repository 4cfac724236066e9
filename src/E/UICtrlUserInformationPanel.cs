/*
 * Runs the personal-information panel. Each Open restores the default layout, seeds name and grade
 * from cached UserData and asks InformationData for details. The OnUpdateUserInformation event
 * fills the labels and hides rows, shifting the layout up when account time or recommender is
 * empty. The QQ, WeChat and email fields switch between read and edit modes, and the edit button's
 * own text ("编辑" or "保存") is the mode flag. Saving validates the email, copies the values into the
 * labels and sends them via HttpNetworkManager. OnUpdateUserTencent pushes contact values into the
 * inputs and into the cached _data.
 */
using UnityEngine;
using E;

namespace E
{
    [UICtrlBase]
    public class UICtrlUserInformationPanel : UICtrlViewRelateBase<UIViewUserInformationPanel>
    {
        public UICtrlUserInformationPanel()
            : base()
        { }

        /// <summary>
        /// Holds the last info received. Edit mode and OnUpdateUserTencent both read it, so both
        /// rely on OnUpdateUserInformation having set it first.
        /// </summary>
        private IUserInfo _data;


        public override void Awake()
        {
            base.Awake();
            // Both listeners are added in Awake, before Init; their handlers drop events until the
            // panel is initialised and open.
            AddListener<IUserInfo>("OnUpdateUserInformation", OnUpdateUserInformation);
            AddListener<string, string, string>("OnUpdateUserTencent",OnUpdateUserTencent);
        }

        public override bool Init()
        {
            if (!base.Init()) { return false; }
            _uiTrans.parent = InformationManager.Instance.UITrans;
            _cachedView.uictrl = this;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim)) { return false; }

            // The layout must be reset first because OnUpdateUserInformation shifts rows and
            // shrinks the background by relative amounts; without the reset, each reopen would add
            // another 100-unit shift.
            RecoverAllPosition();

            // Until OnUpdateUserInformation runs, only the name and grade seeded by
            // RecoverAllPosition are shown.
            AppManager.Instance.InformationData.SendGetUserInformation();
            return true;
        }

        public override void Update()
        {
            base.Update();
            if (!_uiPanel || !_isOpen) { return; }
        }

        public bool IsEmail(string email)
        {
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
            bool bo = rx.IsMatch(email);//进行正则表达式验证，验证email格式  
            if (bo == true)
            {
                return true;
            }
            else
            {
                // A failed match also shows a tip, so callers only need to stop on false.
                UITipsManager.Instance.ShowMsg("邮箱格式不正确");
                return false;
            }
                
        }

        public void OnUpdateUserInformation(IUserInfo info)
        {
            // Updates are dropped while the panel is closed or uninitialised, and a null info
            // leaves both the panel and _data unchanged.
            if (!(_isInit && _isOpen)) { return; }
            if (info != null)
            {
                _data = info;
                // Names over 5 characters are cut to 5 plus "...", so a 7-character name shows as
                // 8 characters.
                if (_data.userName.Length > 5)
                {
                    _cachedView.UserName.text = _data.userName.Substring(0, 5) + "...";
                }
                else
                {
                    _cachedView.UserName.text = _data.userName;
                }
                
                _cachedView.UserGrade.text = _data.userGrade;
                // Puts the grade label at the name label's x plus its width plus 100, so it
                // follows the length of the possibly truncated name.
                _cachedView.UserGrade.transform.localPosition = new Vector3(_cachedView.UserName.transform.localPosition.x + _cachedView.UserName.width + 100, _cachedView.UserGrade.transform.localPosition.y, 0);
                _cachedView.UserGradeSprite.name = _data.userGrade;
                _cachedView.UserAccount.text = _data.userAccount;
                _cachedView.UserPhone.text = _data.userPhone;
                // A missing account time hides its row, shrinks the top background by 100 and
                // moves the recommender row and the bottom block up 100 to close the gap.
                if (string.IsNullOrEmpty(_data.accountTime))
                {
                    _cachedView.Time.transform.parent.gameObject.SetActive(false);
                    _cachedView.TopBg.height -= 100;
                    _cachedView.AccAccount.transform.parent.localPosition += Vector3.up * 100;
                    _cachedView.buttom.transform.localPosition += Vector3.up * 100;
                }
                else
                {
                    _cachedView.Time.text = _data.accountTime;
                }
                
                if (string.IsNullOrEmpty(_data.recommendAccount))
                {
                    _cachedView.AccAccount.transform.parent.gameObject.SetActive(false);
                    // Child 1 of the time row is hidden only when the row itself is still visible.
                    if (!string.IsNullOrEmpty(_data.accountTime))
                    {
                        _cachedView.Time.transform.parent.GetChild(1).gameObject.SetActive(false);
                    }
                    // This second 100-unit cut adds to the first. With both time and recommender
                    // empty, TopBg goes from 492 to 292 and the bottom block rises 200.
                    _cachedView.TopBg.height -= 100;
                    _cachedView.buttom.transform.localPosition += Vector3.up * 100;
                }
                else
                {
                    _cachedView.AccAccount.text = _data.recommendAccount;
                }
                _cachedView.Signed.text = _data.signedState;
                _cachedView.Reviewed.text = _data.reviewedState;
                // Empty contact fields show "未填写" (not filled in) instead of a value.
                if (string.IsNullOrEmpty(_data.qq))
                {
                    _cachedView.qqLabel.text = "未填写";
                }
                else
                {
                    _cachedView.qqLabel.text = _data.qq;
                }
                if (string.IsNullOrEmpty(_data.weixin))
                {
                    _cachedView.weixinLabel.text = "未填写";
                }
                else
                {
                    _cachedView.weixinLabel.text = _data.weixin;
                }
                if (string.IsNullOrEmpty(_data.email))
                {
                    _cachedView.emailLabel.text = "未填写";
                }
                else
                {
                    _cachedView.emailLabel.text = _data.email;
                }
                _cachedView.MyOtherUserNum.text = _data.myUserNum.ToString();
                _cachedView.OneGrade.text = _data.oneGradeNum.ToString();
                _cachedView.TwoGrade.text = _data.twoGradeNum.ToString();
                _cachedView.AccAccount.text = _data.recommendAccount;
            }

        }

        public void OnUpdateUserTencent(string qq,string weixin,string email)
        {
            // Requires _data to have been set by OnUpdateUserInformation. The values go into the
            // cache and into the input boxes, not into the read-mode labels.
            if (!_isInit || !_isOpen) { return; }
            
            _data.qq = qq;
            _data.weixin = weixin;
            _data.email = email;

            _cachedView.qq.value = qq;
            _cachedView.weixin.value = weixin;
            _cachedView.email.value = email;
        }

        public void OnReturnClickHandler()
        {
            // A button reading "保存" means edit mode is active, so leaving shows a confirmation tip
            // with ClosePanel as its callback instead of returning at once.
            if (_cachedView.editorButton.text == "保存")
            {
                UITipsManager.Instance.AddMsgTips("您的编辑尚未保存，确定退出吗？", ClosePanel);
            }
            else
            {
                InformationManager.Instance.OpenUserInfo();
            }

            
        }
        public void ClosePanel()
        {
            // Sets the button back to "编辑" so the next visit starts in read mode, then returns to
            // the user-info panel.
            _cachedView.editorButton.text = "编辑";
            InformationManager.Instance.OpenUserInfo();
        }
        public void OnClickEditorHandler()
        {
            // The button text is the only edit-state flag: "编辑" enters editing, "保存" saves, and
            // any other text does nothing.
            if (_cachedView.editorButton.text == "编辑")
            {
                EnableQqWeixinEmail();
                _cachedView.qqLabel.alignment = NGUIText.Alignment.Left;
                _cachedView.weixinLabel.alignment = NGUIText.Alignment.Left;
                _cachedView.emailLabel.alignment = NGUIText.Alignment.Left;
                // Grey 165 marks the labels while editing; saving and RecoverAllPosition restore
                // the darker 51 grey.
                _cachedView.qqLabel.color = new Color(165 / 255f, 165 / 255f, 165 / 255f);
                _cachedView.weixinLabel.color = new Color(165 / 255f, 165 / 255f, 165 / 255f);
                _cachedView.emailLabel.color = new Color(165 / 255f, 165 / 255f, 165 / 255f);
                // Empty fields get a prompt in their label; filled ones have the saved value
                // preloaded into the input instead.
                if (string.IsNullOrEmpty(_data.qq))
                {
                    _cachedView.qqLabel.text = "请输入您的QQ号";
                }
                else
                {
                    _cachedView.qq.value = _data.qq;
                }
                if (string.IsNullOrEmpty(_data.weixin))
                {
                    _cachedView.weixinLabel.text = "请输入您的微信账号";
                }
                else
                {
                    _cachedView.weixin.value = _data.weixin;
                }
                if (string.IsNullOrEmpty(_data.email))
                {
                    _cachedView.emailLabel.text = "请输入您的邮箱账号";
                }
                else
                {
                    _cachedView.email.value = _data.email;
                }
                _cachedView.editorButton.text = "保存";
            }
            else if (_cachedView.editorButton.text == "保存")
            {
                string qq;
                // Each field is committed the same way. Its input is copied into the label, or
                // "未填写" is shown. Then the label is right-aligned and darkened, and the input is
                // locked by disabling its collider and hiding its background.
                if (!string.IsNullOrEmpty(_cachedView.qq.value))
                {
                    _cachedView.qqLabel.text = _cachedView.qq.value;
                    qq = _cachedView.qq.value;
                }
                else
                {
                    qq = string.Empty;
                    _cachedView.qqLabel.text = "未填写";
                }

                _cachedView.qqLabel.alignment = NGUIText.Alignment.Right;
                _cachedView.qqLabel.color = new Color(51 / 255f, 51 / 255f, 51 / 255f);
                _cachedView.qq.GetComponent<BoxCollider>().enabled = false;
                _cachedView.qqBg.gameObject.SetActive(false);

                string weixin;
                if (!string.IsNullOrEmpty(_cachedView.weixin.value))
                {
                    weixin = _cachedView.weixin.value;
                    _cachedView.weixinLabel.text = _cachedView.weixin.value;
                }
                else
                {
                    weixin = string.Empty;
                    _cachedView.weixinLabel.text = "未填写";
                }
                _cachedView.weixinLabel.alignment = NGUIText.Alignment.Right;
                _cachedView.weixinLabel.color = new Color(51 / 255f, 51 / 255f, 51 / 255f);
                _cachedView.weixin.GetComponent<BoxCollider>().enabled = false;
                _cachedView.weixinBg.gameObject.SetActive(false);

                string email;
                if (!string.IsNullOrEmpty(_cachedView.email.value))
                {
                    email = _cachedView.email.value;
                    _cachedView.emailLabel.text = _cachedView.email.value;
                    // An invalid email returns before anything is sent. QQ and WeChat are already
                    // locked by then, but the email input stays editable and the button still
                    // reads "保存", so saving can be retried.
                    if (!IsEmail(_cachedView.email.value))
                    {
                        return;
                    }
                }
                else
                {
                    email = string.Empty;
                    _cachedView.emailLabel.text = "未填写";
                }
                _cachedView.emailLabel.alignment = NGUIText.Alignment.Right;
                _cachedView.emailLabel.color = new Color(51 / 255f, 51 / 255f, 51 / 255f);
                _cachedView.email.GetComponent<BoxCollider>().enabled = false;
                _cachedView.emailBg.gameObject.SetActive(false);

                // A field left blank is sent as an empty string.
                HttpNetworkManager.Instance.SendUpdateTencent(qq, weixin, email);
                _cachedView.editorButton.text = "编辑";
            }
        }
        /// <summary>
        /// 点击设置
        /// </summary>
        public void OnSetClickHandler()
        { InformationManager.Instance.OpenSetPanel(); }

        public override void AndroidReturnEvent()
        {
            SwipeLeftEvent();
        }

        public override void SwipeLeftEvent()
        {
            if (_isOpen)
            {
                OnReturnClickHandler();
            }
        }


        /// <summary>
        /// Restores the layout values fixed here: TopBg height 492, time row at (-205,-352),
        /// recommender row at (-191,-441) and bottom block at the origin. It re-shows every row a
        /// previous update hid, resets the contact labels to right-aligned, dark, empty text and
        /// locks all three inputs.
        /// </summary>
        private void RecoverAllPosition()
        {
            _cachedView.UserName.text = AppManager.Instance.UserData.UserName;
            _cachedView.UserGrade.text = AppManager.Instance.UserData.UserGrade;
            _cachedView.UserGradeSprite.spriteName = AppManager.Instance.UserData.UserGrade;
            _cachedView.Time.transform.parent.gameObject.SetActive(true);
            _cachedView.AccAccount.transform.parent.gameObject.SetActive(true);
            _cachedView.Time.transform.parent.GetChild(1).gameObject.SetActive(true);
            _cachedView.TopBg.height = 492;
            _cachedView.Time.transform.parent.localPosition = new Vector3(-205f, -352f, 0f);
            _cachedView.AccAccount.transform.parent.localPosition = new Vector3(-191f,-441f,0f);
            _cachedView.buttom.localPosition = new Vector3(0f,0f,0f);

            _cachedView.qqLabel.alignment = NGUIText.Alignment.Right;
            _cachedView.weixinLabel.alignment = NGUIText.Alignment.Right;
            _cachedView.emailLabel.alignment = NGUIText.Alignment.Right;
            
            _cachedView.qqLabel.color = new Color(51 / 255f, 51 / 255f, 51 / 255f);
            _cachedView.weixinLabel.color = new Color(51 / 255f, 51 / 255f, 51 / 255f);
            _cachedView.emailLabel.color = new Color(51 / 255f, 51 / 255f, 51 / 255f);

            _cachedView.qqLabel.text = string.Empty;
            _cachedView.weixinLabel.text = string.Empty;
            _cachedView.emailLabel.text = string.Empty;

            DisableQqWeixinEmail();
        }

        /// <summary>
        /// Collider and background are toggled together for each field, so an input can be tapped
        /// exactly when its box is visible; DisableQqWeixinEmail does the reverse.
        /// </summary>
        private void EnableQqWeixinEmail()
        {
            _cachedView.qq.GetComponent<BoxCollider>().enabled = true;
            _cachedView.qqBg.gameObject.SetActive(true);
            _cachedView.weixin.GetComponent<BoxCollider>().enabled = true;
            _cachedView.weixinBg.gameObject.SetActive(true);
            _cachedView.email.GetComponent<BoxCollider>().enabled = true;
            _cachedView.emailBg.gameObject.SetActive(true);
        }

        private void DisableQqWeixinEmail()
        {
            _cachedView.qq.GetComponent<BoxCollider>().enabled = false;
            _cachedView.qqBg.gameObject.SetActive(false);
            _cachedView.weixin.GetComponent<BoxCollider>().enabled = false;
            _cachedView.weixinBg.gameObject.SetActive(false);
            _cachedView.email.GetComponent<BoxCollider>().enabled = false;
            _cachedView.emailBg.gameObject.SetActive(false);
        }
    }
}

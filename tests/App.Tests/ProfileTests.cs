// Personal center, profile and contacts, password, referral and share, settings and log out.
using cn.sharesdk.unity3d;
using E;
using UnityEngine;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// There is no constructor here; each test calls OpenInformation itself, which logs in with the
    /// three values shown and can take a different password.
    /// </summary>
    public class ProfileTests : Harness
    {
        /// <summary>Logs in as demo, closes the update prompt and opens the Information tab.</summary>
        void OpenInformation(string password = "123456")
        {
            Login("5888", "demo", password);
            Phone.Tap("UIViewUpdateAppTips.OnClickESC");
            Phone.Tap("UIViewMainTag.OnInformationClickHandler");
        }

        /// <summary>My name and grade head the tab; points and activities open on the front layer over it.</summary>
        [Fact]
        public void InformationTabShowsMeAndOpensPointsAndActivities()
        {
            OpenInformation();
            Assert.Equal("王明", Phone.Label("UIViewUserInfo.userName"));
            Assert.Equal("金牌代理", Phone.Label("UIViewUserInfo.userGrade"));
            Phone.Tap("UIViewUserInfo.OnUserIntegralClickHandler");
            // Both panels being open shows that points and activities stack over the tab rather
            // than replacing it.
            Assert.True(Phone.IsOpen("UIViewIntegralPanel") && Phone.IsOpen("UIViewUserInfo"));
            Phone.Tap("UIViewIntegralPanel.OnReturnClickHandler");
            Phone.Tap("UIViewUserInfo.OnActivityClickHandler");
            Assert.True(Phone.IsOpen("UIViewActivityPanel") && Phone.IsOpen("UIViewUserInfo"));
        }

        [Fact]
        public void ProfileShowsServerFieldsAndSavesContacts()
        {
            OpenInformation();
            // The read-only view shows the account fields and the user counts, where the total
            // equals the two grades combined: 8 + 16 = 24.
            Phone.Tap("UIViewUserInfo.OnUserInformationClickHandler");
            Assert.Equal("demo", Phone.Label("UIViewUserInformationPanel.UserAccount"));
            Assert.Equal("zongbu", Phone.Label("UIViewUserInformationPanel.AccAccount"));
            Assert.Equal("24", Phone.Label("UIViewUserInformationPanel.MyOtherUserNum"));
            Assert.Equal("8", Phone.Label("UIViewUserInformationPanel.OneGrade"));
            Assert.Equal("16", Phone.Label("UIViewUserInformationPanel.TwoGrade"));
            Assert.Equal("10001", Phone.Label("UIViewUserInformationPanel.qqLabel"));

            // OnClickEditor toggles between modes: the first tap enters editing with the saved
            // values in the inputs, the second saves, and then the button label returns to its
            // edit text.
            Phone.Tap("UIViewUserInformationPanel.OnClickEditor");
            Assert.Equal("wangming88", Phone.Input("UIViewUserInformationPanel.weixin"));
            Phone.Type("UIViewUserInformationPanel.qq", "12345");
            Phone.Type("UIViewUserInformationPanel.email", "new@example.cn");
            Phone.Tap("UIViewUserInformationPanel.OnClickEditor");
            Assert.Equal("保存信息成功", Phone.Label("UIViewCommonTips.TipsLabel"));
            Assert.Equal("编辑", Phone.Label("UIViewUserInformationPanel.editorButton"));
            Assert.Equal("12345", Phone.Input("UIViewUserInformationPanel.qq"));

            // Closing and reopening the profile shows the new qq and e-mail in the read-only
            // labels, so they outlive the panel.
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            Phone.Tap("UIViewUserInformationPanel.OnReturnClickHandler");
            Phone.Tap("UIViewUserInfo.OnUserInformationClickHandler");
            Assert.Equal("12345", Phone.Label("UIViewUserInformationPanel.qqLabel"));
            Assert.Equal("new@example.cn", Phone.Label("UIViewUserInformationPanel.emailLabel"));
        }

        /// <summary>A bad e-mail stops the save in the app (still editing); a QQ the server refuses brings the saved one back.</summary>
        [Theory]
        [InlineData("12345", "bad-mail", "邮箱格式不正确", "保存", "12345")]
        [InlineData("abc", "new@example.cn", "保存qq失败", "编辑", "10001")]
        public void ContactSaveRules(string qq, string email, string tip, string button, string qqAfter)
        {
            OpenInformation();
            Phone.Tap("UIViewUserInfo.OnUserInformationClickHandler");
            Phone.Tap("UIViewUserInformationPanel.OnClickEditor");
            Phone.Type("UIViewUserInformationPanel.qq", qq);
            Phone.Type("UIViewUserInformationPanel.email", email);
            // In the first case the app refuses the e-mail before any request, so the button keeps
            // its save text and the typed qq stays. In the second, the refused qq ends editing and
            // the input reverts to the saved 10001.
            Phone.Tap("UIViewUserInformationPanel.OnClickEditor");
            Assert.Equal(tip, Phone.Label("UIViewCommonTips.TipsLabel"));
            Assert.Equal(button, Phone.Label("UIViewUserInformationPanel.editorButton"));
            Assert.Equal(qqAfter, Phone.Input("UIViewUserInformationPanel.qq"));
        }

        /// <summary>
        /// Opens the password panel from the Information tab and submits. When account is given, it
        /// is written straight into the panel's account label before the three inputs are typed.
        /// </summary>
        void ChangePassword(string old, string new1, string new2, string account = null)
        {
            Phone.Tap("UIViewUserInfo.OnUpdatePasswordClickHandler");
            if (account != null)
                Object.FindObjectsOfType<UIViewUpdatePasswordPanel>()[0].UserAccount.text = account;
            Phone.Type("UIViewUpdatePasswordPanel.OldPassword", old);
            Phone.Type("UIViewUpdatePasswordPanel.NewPass1", new1);
            Phone.Type("UIViewUpdatePasswordPanel.NewPass2", new2);
            Phone.Tap("UIViewUpdatePasswordPanel.OnSubmitClickHandler");
        }

        [Theory]
        [InlineData("654321")]
        [InlineData("a&b=c?12")]
        public void PasswordChangeAsksToLogInAgain(string password)
        {
            OpenInformation();
            // The second case has query-string delimiters in it, so a later login with it shows
            // the new password made the round trip unchanged.
            ChangePassword("123456", password, password);
            Assert.Equal("修改密码成功", Phone.Label("UIViewCommonTips.TipsLabel"));
            // OK on the success tip logs out: the login screen opens and the main tabs close.
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            Assert.True(Phone.IsOpen("UIViewLogin"));
            Assert.False(Phone.IsOpen("UIViewMainTag"));
            Login("5888", "demo", password);
            Assert.True(Phone.IsOpen("UIViewMainTag"));
        }

        /// <summary>IResult 9, 10, 11, 13 (an account not mine in the label), 14: the tip, and OK leaves me on the page.</summary>
        [Theory]
        [InlineData("123456", "123456", "123456", null, "新密码不能与旧密码相同")]
        [InlineData("123456", "654321", "654320", null, "新密码两次输入不一致")]
        [InlineData("123456", "12345", "12345", null, "密码长度要求大于六位")]
        [InlineData("123456", "654321", "654321", "demo2", "修改密码失败")]
        [InlineData("000000", "654321", "654321", null, "旧密码输入错误")]
        public void PasswordRulesGiveTheirTip(string old, string new1, string new2, string account, string tip)
        {
            // Every case ends the same way, with OK leaving the password panel open and never
            // reaching the login screen.
            OpenInformation();
            ChangePassword(old, new1, new2, account);
            Assert.Equal(tip, Phone.Label("UIViewCommonTips.TipsLabel"));
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            Assert.True(Phone.IsOpen("UIViewUpdatePasswordPanel"));
            Assert.False(Phone.IsOpen("UIViewLogin"));
        }

        [Fact]
        public void ReferralLoadsPictureAndSharesAccountUrl()
        {
            OpenInformation();
            Phone.Tap("UIViewUserInfo.OnKaiHuClickHandler");
            // A non-null mainTexture shows the referral picture has loaded.
            Assert.NotNull(Object.FindObjectsOfType<UIViewTuiGuangPanel>()[0].Image.mainTexture);
            // Clearing LastShared first means the url checked below can only come from this share
            // tap.
            ShareSDK.LastShared = null;
            Phone.Tap("UIViewTuiGuangPanel.OnShareClickHandler");
            // The referral link carries the account as ref, and its port may vary, so a pattern is
            // matched instead of a fixed string.
            Assert.Matches(@"^http://127\.0\.0\.1:\d+/e/open\.html\?ref=demo$", (string)ShareSDK.LastShared["url"]);
            // ShareApp shares one fixed download url, unlike the per-account referral link.
            ShareManager.Instance.ShareApp();
            Assert.Equal("http://www.stampapp.example/statistics_dl.jsp", ShareSDK.LastShared["url"]);
        }

        [Fact]
        public void SettingsAboutFeedbackAndHotline()
        {
            OpenInformation();
            Phone.Tap("UIViewUserInfo.OnSetClickHandler");
            Phone.Tap("UIViewSetPanel.OnAboutClickHandler");
            Assert.True(Phone.IsOpen("UIViewAboutPanel"));
            Phone.Tap("UIViewAboutPanel.OnReturnClickHandler");
            Assert.True(Phone.IsOpen("UIViewSetPanel"));

            Phone.Tap("UIViewSetPanel.OnProposalPanel");
            // Submitting empty text gives a prompt tip and keeps the panel open for typing.
            Phone.Tap("UIViewProposalPanel.OnSubmitClickHandler");
            Assert.Equal("请输入您的宝贵意见", Phone.Label("UIViewCommonTips.TipsLabel"));
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            Assert.True(Phone.IsOpen("UIViewProposalPanel"));
            Phone.Type("UIViewProposalPanel.submit", "请增加导出功能");
            // History is cleared so that the Contains check only sees log lines from this submit.
            Debug.History.Clear();
            Phone.Tap("UIViewProposalPanel.OnSubmitClickHandler");
            Assert.Contains(Debug.History, l => l.EndsWith("/fb.action"));
            Assert.Equal("发送成功", Phone.Label("UIViewCommonTips.TipsLabel"));
            // OK on the sent tip closes only the proposal panel and leaves settings open beneath
            // it.
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            Assert.False(Phone.IsOpen("UIViewProposalPanel"));
            Assert.True(Phone.IsOpen("UIViewSetPanel"));

            Debug.History.Clear();
            // Clearing again limits the check to the call-phone tap.
            Phone.Tap("UIViewSetPanel.OnClickCallPhone");
            Assert.Contains(Debug.History, l => l.EndsWith("Call CallPhone()"));
        }

        [Fact]
        public void LogOutTellsServerClearsAndReturnsToLogin()
        {
            OpenInformation();
            Phone.Tap("UIViewUserInfo.OnSetClickHandler");
            // Cleared so that the exit request, and the absence of exception lines, are checked
            // for the log-out tap alone.
            Debug.History.Clear();
            Phone.Tap("UIViewSetPanel.OnOutLoginClickHandler");
            Assert.Contains(Debug.History, l => l.EndsWith("/exit.action"));
            Assert.DoesNotContain(Debug.History, l => l.StartsWith("Exception:"));
            Assert.True(Phone.IsOpen("UIViewLogin"));
            Assert.False(Phone.IsOpen("UIViewMainTag"));
            // Log-out also resets the user data, leaving it not logged in and with an empty name.
            Assert.False(AppManager.Instance.UserData.IsLogin);
            Assert.Equal("", AppManager.Instance.UserData.UserName);

            // A new login; the Information tab starts again at its home card, not at settings.
            Login();
            Assert.True(AppManager.Instance.UserData.IsLogin);
            // Switching away and back lands on the home card with the name shown, not on the
            // settings panel left open before the log-out.
            Phone.Tap("UIViewMainTag.OnManageClickHandler");
            Phone.Tap("UIViewMainTag.OnInformationClickHandler");
            Assert.Equal("王明", Phone.Label("UIViewUserInfo.userName"));
            Assert.False(Phone.IsOpen("UIViewSetPanel"));
        }
    }
}

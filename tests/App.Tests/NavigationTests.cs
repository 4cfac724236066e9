// Tabs, back key and swipes, update prompt, forced re-login and server tips, the remote config.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using E;
using UnityEngine;
using Xunit;

namespace App.Tests
{
    public class NavigationTests : Harness
    {
        /// <summary>Logs in and closes the update prompt that follows.</summary>
        void Home()
        {
            Login();
            Phone.Tap("UIViewUpdateAppTips.OnClickESC");
        }

        [Fact]
        public void EachTabOpensItsScreenAndClosesThePreviousOne()
        {
            Home();
            // Login lands on the user manager with the dashboard, so the pair starts there. Each
            // tab must open its pair and close the previous one, and the last entry comes back to
            // the start.
            string[] before = { "UIViewUserManager", "UIViewIndexPanel" };
            foreach (string[] tab in new[]
            {
                new[] { "OnManageClickHandler", "UIViewManageManager", "UIViewOtherUserPanel" },
                new[] { "OnCommisionClickHandler", "UIViewCommissionManager", "UIViewCommissionPanel" },
                new[] { "OnMeetingClickHandler", "UIViewMeetingManager", "UIViewMyMeetingPanel" },
                new[] { "OnInformationClickHandler", "UIViewInformationManager", "UIViewUserInfo" },
                new[] { "OnUserClickHandler", "UIViewUserManager", "UIViewIndexPanel" },
            })
            {
                Phone.Tap("UIViewMainTag." + tab[0]);
                // tab[0] is the assertion message, so a failure names the tab that broke.
                Assert.True(Phone.IsOpen(tab[1]) && Phone.IsOpen(tab[2]), tab[0]);
                Assert.False(Phone.IsOpen(before[0]) || Phone.IsOpen(before[1]), tab[0]);
                before = new[] { tab[1], tab[2] };
            }
        }

        /// <summary>The Information tab crosses the names: a right swipe runs About's left one (back to settings), a left swipe the messages' right one (to the sent tab).</summary>
        [Fact]
        public void SwipesReachTheOpenScreenThroughTheTabBar()
        {
            Home();
            Phone.Tap("UIViewMainTag.OnInformationClickHandler");
            Phone.Tap("UIViewUserInfo.OnSetClickHandler");
            Phone.Tap("UIViewSetPanel.OnAboutClickHandler");
            Phone.Swipe("right");
            Assert.True(Phone.IsOpen("UIViewSetPanel"));
            Assert.False(Phone.IsOpen("UIViewAboutPanel"));

            Phone.Tap("UIViewSetPanel.OnReturnClickHandler");
            Phone.Tap("UIViewUserInfo.OnMessageClickHandler");
            Phone.Swipe("left");
            // After the left swipe the list holds three rows, and the label is read from the first
            // row found.
            Assert.Equal(3, Rows<UIViewMyMessageList>());
            Assert.Equal("团队通知3", Phone.Label("UIViewMyMessageList.MessageTitle"));
        }

        [Fact]
        public void BackKeyGoesToTheOpenScreensBackHandler()
        {
            Home();
            Phone.Tap("UIViewMainTag.OnInformationClickHandler");
            Phone.Tap("UIViewUserInfo.OnSetClickHandler");
            // Escape runs the settings screen's back handler, which returns to user info.
            Phone.Key("Escape");
            Assert.True(Phone.IsOpen("UIViewUserInfo"));
            Assert.False(Phone.IsOpen("UIViewSetPanel"));
        }

        /// <summary>The front layer crosses the names as the tabs do: a right swipe goes back, a left one does not.</summary>
        [Fact]
        public void ARightSwipeGoesBackOnAFrontScreen()
        {
            Home();
            Phone.Tap("UIViewMainTag.OnManageClickHandler");
            Phone.Tap("UIViewOtherUserPanel.OnSearchClickHandler");
            // A left swipe does nothing here, so the search details stay open until the right
            // swipe.
            Phone.Swipe("left");
            Assert.True(Phone.IsOpen("UIViewSearchUserDetailsPanel"));
            Phone.Swipe("right");
            Assert.False(Phone.IsOpen("UIViewSearchUserDetailsPanel"));
        }

        [Fact]
        public void BackKeySkipsAFrontScreenHiddenWithItsTab()
        {
            Home();
            Phone.Tap("UIViewMainTag.OnManageClickHandler");
            // Row 2 opens a user's details as a front screen, and switching to Information hides
            // them with the Manage tab.
            Phone.Tap("UIViewItemOtherUserList.OnClickItemHandler", 2);
            Phone.Tap("UIViewMainTag.OnInformationClickHandler");
            Phone.Tap("UIViewUserInfo.OnSetClickHandler");
            Phone.Key("Escape");
            Assert.False(Phone.IsOpen("UIViewSetPanel"));
            // Escape closes only the visible settings screen, and the hidden details stay open.
            Assert.True(GUIManager.Instance.GetUI<UICtrlUserDetailsPanel>().IsOpen);
        }

        [Fact]
        public void UpdatePromptShowsTheServerTextAndOkOpensItsUrl()
        {
            Login();
            Assert.Equal("发现新版本1.1：修复已知问题，优化图表显示。", Phone.Label("UIViewUpdateAppTips.TipContent"));
            Phone.Tap("UIViewUpdateAppTips.OnClickOK");
            // LastOpenedURL holds the URL the OK handler asked the engine to open.
            Assert.Equal("http://127.0.0.1:8080/e/app-1.1.apk", Application.LastOpenedURL);
            Phone.Tap("UIViewUpdateAppTips.OnClickESC");
            Assert.False(Phone.IsOpen("UIViewUpdateAppTips"));
        }

        [Fact]
        public void LoggedInElsewhereGoesBackToLoginOnOk()
        {
            Home();
            Phone.Tap("UIViewMainTag.OnMeetingClickHandler");
            // The same user logs in again under another uid, which replaces the phone's session.
            // The phone's next request, the pull-down refresh, gets the repeated-login reply.
            Post("login.action", "uid=other-phone&systemid=5888&username=demo&password=123456");
            Phone.Pull("UIViewMyMeetingPanel", "down");
            Assert.Equal("账号被重复登陆，请重新登陆", Phone.Label("UIViewCommonTips.TipsLabel"));
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            // The tip's OK returns to login and closes the main tabs and the meeting manager, and
            // a new login still reaches the dashboard.
            Assert.True(Phone.IsOpen("UIViewLogin"));
            Assert.False(Phone.IsOpen("UIViewMainTag") || Phone.IsOpen("UIViewMeetingManager"));
            Login();
            Assert.True(Phone.IsOpen("UIViewIndexPanel"));
        }

        /// <summary>The forced re-login and the log out both close the last member's screens, a user's details on Manage
        /// and the lists on Commission and Meeting among them.</summary>
        [Fact]
        public void ReLoginAndLogOutLeaveNoScreenOfTheLastMember()
        {
            Home();
            Phone.Tap("UIViewMainTag.OnCommisionClickHandler");
            Phone.Tap("UIViewMainTag.OnMeetingClickHandler");
            Phone.Tap("UIViewMainTag.OnManageClickHandler");
            Phone.Tap("UIViewItemOtherUserList.OnClickItemHandler", 2);
            // The forced re-login comes while a user's details from Manage are open, so the check
            // below shows that it closes them.
            Post("login.action", "uid=other-phone&systemid=5888&username=demo&password=123456");
            Phone.Pull("UIViewOtherUserPanel", "down");
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            Assert.False(GUIManager.Instance.GetUI<UICtrlUserDetailsPanel>().IsOpen);
            Login("5888", "demo2");
            Phone.Tap("UIViewMainTag.OnCommisionClickHandler");
            // As demo2 the commission total is 0 and there are 2 meetings, so none of demo's lists
            // remain.
            Assert.Equal("0", Phone.Label("UIViewCommissionPanel.label3"));
            Phone.Tap("UIViewMainTag.OnMeetingClickHandler");
            Assert.Equal(2, Rows<UIViewItemMyMeeting>());
            Phone.Tap("UIViewMainTag.OnManageClickHandler");
            Phone.Tap("UIViewItemOtherUserList.OnClickItemHandler");
            Phone.Tap("UIViewMainTag.OnInformationClickHandler");
            Phone.Tap("UIViewUserInfo.OnSetClickHandler");
            // Logging out also closes the details opened as demo2.
            Phone.Tap("UIViewSetPanel.OnOutLoginClickHandler");
            Assert.True(Phone.IsOpen("UIViewLogin"));
            Assert.False(GUIManager.Instance.GetUI<UICtrlUserDetailsPanel>().IsOpen);
        }

        /// <summary>Flag 2 (no such users) shows no tip but tells the open user list it has no data.</summary>
        [Theory]
        [InlineData("{\"protocolId\":18,\"flag\":5,\"tip\":\"通知不存在\"}", "通知不存在", "正在加载中")]
        [InlineData("{\"protocolId\":18,\"flag\":9,\"tip\":\"\"}", "系统错误", "正在加载中")]
        [InlineData("{\"protocolId\":18,\"flag\":2,\"tip\":\"\"}", null, "暂无数据")]
        public void AServerTipShowsItsText(string reply, string tip, string listTip)
        {
            Home();
            Phone.Tap("UIViewMainTag.OnManageClickHandler");
            // The protocol 18 reply is fed straight to its handler. Flag 5 shows the server's tip
            // text, while flag 9 with an empty tip shows the fallback text 系统错误.
            BaseHttpResponse response = E.HttpMessageHandler.Handle(18);
            response.DecodeJson(LitJson.JsonMapper.ToObject(reply));
            response.ProcessMsg();
            // Null stands for no tips view open, so the flag 2 row also checks that no tip
            // appeared.
            Assert.Equal(tip, Phone.IsOpen("UIViewCommonTips") ? Phone.Label("UIViewCommonTips.TipsLabel") : null);
            Assert.Equal(listTip, Phone.Label("UIViewOtherUserPanel.DateTips"));
        }

        [Fact]
        public void StartSavesTheServerConfigWhereTheAppKeepsItsFiles()
        {
            // The harness sets UNITY_PERSISTENT_DATA_PATH to a folder inside its temp directory
            // before Build, so this reads the file written for this test.
            string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "Config", "config.eph"));
            // FreePort picks a different port on each run, so only the start of the file is
            // checked.
            Assert.StartsWith("[Server]\nGameIP=127.0.0.1:", saved);
        }

        /// <summary>
        /// The rows cover these cases. A ;-comment and blank lines are skipped, and "c = x=y"
        /// splits at the first = and trims, giving c=x=y. A key before any section is dropped. A
        /// line without =, or a repeated key, drops the rest of its section, blank lines included,
        /// and reading starts again at the next section.
        /// </summary>
        [Theory]
        [InlineData("[A]\na=1\n;b=2\n\n[B]\nc = x=y\n", "a=1;c=x=y")]
        [InlineData("k=0\n[A]\na=1\n", "a=1")]
        [InlineData("[A]\na=1\nno equals\nb=2\n[B]\nc=3\n", "a=1;c=3")]
        [InlineData("[A]\na=1\na=2\nb=2\n[B]\nc=3\n", "a=1;c=3")]
        [InlineData("\n[A]\na=1\n", "a=1")]
        [InlineData("[A]\na=1\nno equals\n\n[B]\nc=3\n", "a=1;c=3")]
        public void ParseIniReadsSectionsAndSkipsWhatItCannotRead(string ini, string expected)
        {
            Dictionary<string, string> ids = AppConfig.Instance.ParseIni(Encoding.UTF8.GetBytes(ini));
            // The entries are joined as key=value with ";", and section names do not appear in the
            // keys.
            Assert.Equal(expected, string.Join(";", ids.Select(p => p.Key + "=" + p.Value)));
        }
    }
}

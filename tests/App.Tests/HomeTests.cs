// Home dashboard, its web shortcuts, the in-app web page, a notice from a push.
using System.Linq;
using E;
using UnityEngine;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Each test gets its own instance of this class, so the Harness constructor gives it a new
    /// server, a new seed copy and a new phone, and Dispose removes them afterwards.
    /// </summary>
    public class HomeTests : Harness
    {
        void Home(string team = "5888", string user = "demo")
        {
            // Login alone leaves the update prompt over the dashboard, so the next line taps its
            // ESC handler.
            Login(team, user);
            Phone.Tap("UIViewUpdateAppTips.OnClickESC");
        }

        /// <summary>The web view of the open in-app web page.</summary>
        static UniWebView Page()
        {
            // Single throws when there is no web view or more than one, so a test also fails if
            // the page never opened or an old one is still there.
            return Object.FindObjectsOfType<UniWebView>().Single();
        }

        [Fact]
        public void HomeShowsTheWeekChartsTheLatestNoticeAndTheActivityDot()
        {
            Home();
            // These expected values come from the seed copy the harness makes; the bracket index
            // picks one entry of an array field on the panel.
            Assert.Equal("11-24", Phone.Label("UIViewIndexPanel.times[0]"));
            Assert.Equal("8", Phone.Label("UIViewIndexPanel.showValue[6]"));
            Assert.Equal("11", Phone.Label("UIViewIndexPanel.averageVale[3]"));
            Assert.Equal("2822", Phone.Label("UIViewIndexPanel.moneyshowValue[6]"));
            Assert.Equal("客户回访要求（第22号）", Phone.Label("UIViewIndexPanel.notice"));
            // The activity dot has no label, so the test reads whether its game object is active.
            Assert.True(Object.FindObjectsOfType<UIViewIndexPanel>().Single().activityTips.gameObject.activeSelf);
        }

        [Fact]
        public void MonthButtonLoadsTheMonthLines()
        {
            Home();
            Phone.Tap("UIViewIndexPanel.OnClickMonth");
            Assert.Equal("近一个月新增开户数量统计（人）", Phone.Label("UIViewIndexPanel.tipTitle1"));
            // The month view builds 60 line points across its charts, and the first one is dated
            // 11-01.
            Assert.Equal(60, Object.FindObjectsOfType<UIViewItemChartLine>().Length);
            Assert.Equal("11-01", Phone.Label("UIViewItemChartLine.time", 0));
            Assert.Equal("12", Phone.Label("UIViewIndexPanel.averageVale[3]"));
            // Money points rise from zero as the axis labels do: the largest at 280.
            UIViewItemChartLine[] money = Object.FindObjectsOfType<UIViewIndexPanel>().Single().moneyItemRoot.GetComponentsInChildren<UIViewItemChartLine>();
            // The largest money value is the point that should sit at height 280, so it is taken
            // as the scale.
            float max = money.Max(p => float.Parse(p.tipnum.text));
            // Each point's y must equal value * 280 / max to 2 decimal places: with max 2822, a
            // value of 1411 gives 140.
            Assert.All(money, p => Assert.Equal(float.Parse(p.tipnum.text) * 280 / max, p.pos.localPosition.y, 2));
            Phone.Tap("UIViewIndexPanel.OnClickWeek");
            // Going back to the week view removes every month line point.
            Assert.Empty(Object.FindObjectsOfType<UIViewItemChartLine>());
        }

        [Theory]
        [InlineData("1008", "hehuo", null, "暂无最新通知")]
        [InlineData("5888", "demo", "本周五下午三点全体团队成员参加季度业绩总结会议", "本周五下午三点全体团队成员参加季度业...")]
        public void TheNoticeLineShowsTheLatestTitleCutTo18(string team, string user, string published, string shown)
        {
            // A null published title means nothing is posted, so the team 1008 row checks the
            // placeholder text for an empty notice.
            if (published != null)
            {
                // The addn.action request carries the uid demo2-phone, so that uid logs in first;
                // the notice then uses the same text for its title and its content.
                Post("login.action", "uid=demo2-phone&systemid=5888&username=demo2&password=123456");
                Post("addn.action", "uid=demo2-phone&tu=0&ti=" + published + "&c=" + published);
            }
            Home(team, user);
            // The 23-character title is cut to its first 18 characters, ending at 业, and "..." is
            // added.
            Assert.Equal(shown, Phone.Label("UIViewIndexPanel.notice"));
        }

        [Theory]
        [InlineData("OnclickMessageInfo", "http://www.pelnevo.example/mobile/notice_con.jsp?id=22")]
        [InlineData("OnClickCreateAccount", "/e/open.html?ref=demo")]
        [InlineData("OnClickEFenvitor", "http://a.app.qq.com/o/simple.jsp?pkgname=com.fy.efenvitor&g_f=991653")]
        public void ShortcutsOpenTheWebPageOnTheirUrl(string button, string url)
        {
            Home();
            Phone.Tap("UIViewIndexPanel." + button);
            Assert.True(Phone.IsOpen("UIViewUniWebView"));
            // EndsWith lets the relative create-account path match after the app puts a host in
            // front; the other two cases give the full URL.
            Assert.EndsWith(url, Page().url);
            Assert.True(Page().IsShown);
        }

        [Theory]
        [InlineData("key")]
        [InlineData("uniwebview://return")]
        [InlineData("uniwebview://closeWeb")]
        public void TheWebPageShowsItsTitleAndCloses(string how)
        {
            Home();
            Phone.Tap("UIViewIndexPanel.OnClickEFenvitor");
            // The percent-encoded text in the message becomes the page title shown in the label
            // below.
            Page().ReceivedMessage("uniwebview://title?text=%E5%90%88%E4%BC%99%E4%BA%BA");
            Assert.Equal("合伙人", Phone.Label("UIViewUniWebView.TitleLabel"));
            // The three cases close the page in three ways: the Escape key, a return message and a
            // closeWeb message. Each must lead back to the dashboard.
            if (how == "key")
                Phone.Key("Escape");
            else
                Page().ReceivedMessage(how);
            // The close takes effect only after the engine runs its queued work, so the checks
            // come after RunUntilIdle.
            EngineLoop.RunUntilIdle();
            Assert.False(Phone.IsOpen("UIViewUniWebView"));
            Assert.True(Phone.IsOpen("UIViewIndexPanel"));
        }

        [Theory]
        [InlineData("uniwebview://tips?msg=%E5%B7%B2%E6%8F%90%E4%BA%A4", true)]
        [InlineData("uniwebview://tips?msg=%E5%B7%B2%E6%8F%90%E4%BA%A4&close=1", false)]
        public void APageTipHidesThePageUntilItsOk(string message, bool pageAfter)
        {
            Home();
            Phone.Tap("UIViewIndexPanel.OnClickEFenvitor");
            UniWebView page = Page();
            page.ReceivedMessage(message);
            EngineLoop.RunUntilIdle();
            Assert.Equal("已提交", Phone.Label("UIViewCommonTips.TipsLabel"));
            // While the tip is open the page is hidden, whichever way the message ends.
            Assert.False(page.IsShown);
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            // Without close=1 the OK shows the page again; with it, the web view closes.
            Assert.Equal(pageAfter, page.IsShown);
            Assert.Equal(pageAfter, Phone.IsOpen("UIViewUniWebView"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void APushOpensItsNoticeNowOrAfterLogin(bool loggedIn)
        {
            if (loggedIn)
                Home();
            // The push carries notice id 22. A logged-out phone keeps it, and it opens only after
            // the Login below.
            Phone.Push("22");
            Assert.Equal(loggedIn, Phone.IsOpen("UIViewUniWebView"));
            if (!loggedIn)
                Login();
            Assert.True(Phone.IsOpen("UIViewMyMessagePanel"));
            Assert.Equal("http://www.promoapp.example/mobile/notice_con.jsp?id=22", Page().url);
        }
    }
}

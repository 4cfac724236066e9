// Reading and publishing notices through the app's own code against the server stand-in.
using UnityEngine;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test here starts from a fresh login with
    /// the notice panel already open.
    /// </summary>
    public class NoticesTests : Harness
    {
        public NoticesTests()
        {
            Login();
            // The three taps must keep this order, since each one targets a view brought up by the
            // tap before it: close the update prompt, open the Information tab, then open its
            // message entry.
            Phone.Tap("UIViewUpdateAppTips.OnClickESC");
            Phone.Tap("UIViewMainTag.OnInformationClickHandler");
            Phone.Tap("UIViewUserInfo.OnMessageClickHandler");
        }

        [Fact]
        public void ReceivedAndSentTabsListTheirNoticesAndATapOpensOne()
        {
            // The received tab first loads 20 rows, and pulling up adds the remaining 2, making
            // 22.
            Assert.Equal(20, Rows<UIViewMyMessageList>());
            Assert.Equal("客户回访要求（第22号）", Phone.Label("UIViewMyMessageList.MessageTitle"));
            Phone.Pull("UIViewMyMessagePanel", "up");
            Assert.Equal(22, Rows<UIViewMyMessageList>());

            // Switching to the sent tab replaces the rows rather than appending to them, which is
            // why the count is 3 and not 25.
            Phone.Tap("UIViewMyMessagePanel.OnClickHaveSend");
            Assert.Equal(3, Rows<UIViewMyMessageList>());
            Assert.Equal("团队通知3", Phone.Label("UIViewMyMessageList.MessageTitle"));

            // Row 1 of the sent list opens a web view whose url ends with that notice's id, 24
            // here.
            Phone.Tap("UIViewMyMessageList.OnClickItemHandler", 1);
            Assert.True(Phone.IsOpen("UIViewUniWebView"));
            Assert.EndsWith("?id=24", Object.FindObjectsOfType<UniWebView>()[0].url);
        }

        [Fact]
        public void PublishedNoticeGivesTheSuccessTipThenShowsInTheSentTab()
        {
            // Send stays disabled with only a title typed, and it turns on once a user type and
            // content are also set.
            Phone.Tap("UIViewMyMessagePanel.OnClickSetMessageInfo");
            Phone.Type("UIViewMyMessageSetInfoPanel.title", "月度例会");
            UIViewMyMessageSetInfoPanel form = Object.FindObjectsOfType<UIViewMyMessageSetInfoPanel>()[0];
            Assert.False(form.send.isEnabled);
            Phone.Tap("UIViewMyMessageSetInfoPanel.OnClickUserType");
            UIViewPopList pop = Object.FindObjectsOfType<UIViewPopList>()[0];
            // Centring the pop list on child 2 selects that entry, and Ensure then writes it into
            // the form's user label.
            pop.itemCenter.CenterOn(pop.ItemRoot.GetChild(2));
            Phone.Tap("UIViewPopList.OnClickEnsure");
            Assert.Equal("一级代理", Phone.Label("UIViewMyMessageSetInfoPanel.user"));
            Phone.Type("UIViewMyMessageSetInfoPanel.content", "周五下午三点开会。");
            Assert.True(form.send.isEnabled);

            // OK on the success tip closes the form and leaves the sent tab with 4 rows, the new
            // notice first.
            Phone.Tap("UIViewMyMessageSetInfoPanel.OnClickSendMessageInfo");
            Assert.Equal("创建通知成功", Phone.Label("UIViewCommonTips.TipsLabel"));
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            Assert.False(Phone.IsOpen("UIViewMyMessageSetInfoPanel"));
            Assert.Equal(4, Rows<UIViewMyMessageList>());
            Assert.Equal("月度例会", Phone.Label("UIViewMyMessageList.MessageTitle"));

            // Only that OK opens the sent tab; the next open starts on the received one.
            Phone.Tap("UIViewMyMessagePanel.OnReturnClickHandler");
            Phone.Tap("UIViewUserInfo.OnMessageClickHandler");
            Assert.Equal("客户回访要求（第22号）", Phone.Label("UIViewMyMessageList.MessageTitle"));
        }

        [Fact]
        public void LeavingTheTabOnTheFormReopensOnTheListAlone()
        {
            // Switching to the Manage tab while the form is open, and then coming back, must drop
            // the form so that only the list panel reopens.
            Phone.Tap("UIViewMyMessagePanel.OnClickSetMessageInfo");
            Phone.Tap("UIViewMainTag.OnManageClickHandler");
            Phone.Tap("UIViewMainTag.OnInformationClickHandler");
            Phone.Tap("UIViewUserInfo.OnMessageClickHandler");
            Assert.True(Phone.IsOpen("UIViewMyMessagePanel"));
            Assert.False(Phone.IsOpen("UIViewMyMessageSetInfoPanel"));
        }
    }
}

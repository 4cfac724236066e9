// Log in: the login form through the app's own code against the server stand-in.
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The harness builds the phone on the login screen, so this test needs no setup before it
    /// checks that view.
    /// </summary>
    public class LoginTests : Harness
    {
        [Fact]
        public void GoodFieldsOpenTheMainTabsAndHome()
        {
            Assert.True(Phone.IsOpen("UIViewLogin"));
            Login();
            Assert.True(Phone.IsOpen("UIViewMainTag"));
            Assert.True(Phone.IsOpen("UIViewIndexPanel"));
            Assert.False(Phone.IsOpen("UIViewLogin"));
        }

        [Theory]
        [InlineData("5888", "", "123456", "输入内容不能为空")]
        [InlineData("5888", "demo", "wrong", "账号或密码错误")]
        [InlineData("5888", "dongjie", "123456", "账号冻结")]
        [InlineData("5888", "admin", "123456", "管理员账号禁止登陆")]
        public void BadFieldsShowTheirTip(string team, string user, string password, string tip)
        {
            Login(team, user, password);
            // The tips view shows the message for each case. The checks below make sure that no
            // failed case gets past the login form or opens the main tabs.
            Assert.Equal(tip, Phone.Label("UIViewCommonTips.TipsLabel"));
            Assert.True(Phone.IsOpen("UIViewLogin"));
            Assert.False(Phone.IsOpen("UIViewMainTag"));
        }
    }
}

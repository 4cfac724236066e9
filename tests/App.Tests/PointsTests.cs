// Points, activities and joining through the app's own code against the server stand-in.
using UnityEngine;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Every test logs in fresh and closes the update prompt, so the index panel's buttons can be
    /// tapped straight away.
    /// </summary>
    public class PointsTests : Harness
    {
        public PointsTests()
        {
            Login();
            Phone.Tap("UIViewUpdateAppTips.OnClickESC");
        }

        [Fact]
        public void PointsShowTotalsTabsMoreDetailAndRules()
        {
            Phone.Tap("UIViewIndexPanel.OnClickIntegral");
            // The total equals the other three figures combined: 819 + 350 − 200 = 969.
            Assert.Equal("969", Phone.Label("UIViewIntegralPanel.AllIntegral"));
            Assert.Equal("819", Phone.Label("UIViewIntegralPanel.TuijianIntegral"));
            Assert.Equal("-200", Phone.Label("UIViewIntegralPanel.DeductIntegral"));
            Assert.Equal("350", Phone.Label("UIViewIntegralPanel.RewardIntegral"));
            // The first page has 15 referral rows, and a pull up adds 3 to reach 18, after which
            // the footer label changes to its end-of-list text.
            Assert.Equal(15, Rows<UIViewItemIntegralList>());
            Phone.Pull("UIViewIntegralPanel", "up");
            Assert.Equal(18, Rows<UIViewItemIntegralList>());
            Assert.Equal("没有更多内容", View<UIViewIntegralPanel>().ScrollView.DragToRefresh.getMoreLabel.text);

            // Each tab clears the rows of the one before: deductions leaves 0 referral rows beside
            // 4 deduction rows, and rewards empties the deduction list in the same way.
            Phone.Tap("UIViewIntegralPanel.OnDeductClickHandler");
            Assert.Equal(0, Rows<UIViewItemIntegralList>());
            Assert.Equal(4, Rows<UIViewItemDeductList>());
            Assert.Equal("-100", Phone.Label("UIViewItemDeductList.jifen"));
            Phone.Tap("UIViewIntegralPanel.OnRewardClickHandler");
            Assert.Equal(0, Rows<UIViewItemDeductList>());
            Assert.Equal(3, Rows<UIViewItemRewardList>());
            Assert.Equal("积分", Phone.Label("UIViewItemRewardList.reward"));

            Phone.Tap("UIViewIntegralPanel.OnIntegralClickHandler");
            // Row 2 of the referral list opens that user's points detail, and Return has to close
            // it before the rules button is tapped.
            Phone.Tap("UIViewItemIntegralList.OnClickItemHandler", 2);
            Assert.Equal("王涛", Phone.Label("UIViewUserIntegralDetailsPanel.UserName"));
            Assert.Equal("u103", Phone.Label("UIViewUserIntegralDetailsPanel.UserAccount"));
            Assert.Equal("36", Phone.Label("UIViewUserIntegralDetailsPanel.AccJifen"));
            Phone.Tap("UIViewUserIntegralDetailsPanel.OnReturnClickHandler");
            Assert.False(Phone.IsOpen("UIViewUserIntegralDetailsPanel"));

            Phone.Tap("UIViewIntegralPanel.OnIntegralRuleClickHandler");
            Assert.True(Phone.IsOpen("UIViewIntegralRulePanel"));
            Phone.Tap("UIViewIntegralRulePanel.OnReturnClickHandler");
            // Return closes only the rules panel, and the Escape key then closes the points panel
            // itself.
            Phone.Key("Escape");
            Assert.False(Phone.IsOpen("UIViewIntegralPanel"));
        }

        [Fact]
        public void ActivitiesShowCountAndRefreshAndMoreEndWithTheReply()
        {
            Phone.Tap("UIViewIndexPanel.OnClickMyActivity");
            // The count 22 sits inside inline markup in the label, so only the fragment around it
            // is checked.
            Assert.Contains("[398deeff]22[", Phone.Label("UIViewActivityPanel.activityCount"));
            Assert.Equal(20, Rows<UIViewItemActivity>());
            UIScrollView scroll = View<UIViewActivityPanel>().ScrollView;

            // Pull up reaches 22 rows and shows the end text, yet isCanGetMore is still true
            // afterwards.
            Phone.Pull("UIViewActivityPanel", "up");
            Assert.Equal(22, Rows<UIViewItemActivity>());
            Assert.Equal("没有更多内容", scroll.DragToRefresh.getMoreLabel.text);
            Assert.True(scroll.isCanGetMore);

            // Pull down resets to the first 20 rows, shows the refresh-done text and turns loading
            // off; a further pull up reaches 22 again, so a refresh also resets paging.
            Phone.Pull("UIViewActivityPanel", "down");
            Assert.Equal(20, Rows<UIViewItemActivity>());
            Assert.Equal("刷新成功", scroll.DragToRefresh.refreshLabel.text);
            Assert.False(scroll.DragToRefresh.IsLoading);

            Phone.Pull("UIViewActivityPanel", "up");
            Assert.Equal(22, Rows<UIViewItemActivity>());
            Phone.Key("Escape");
            Assert.False(Phone.IsOpen("UIViewActivityPanel"));
        }

        /// <summary>Rows 0, 4, 6 are activities 1 (50 points), 5 (2000 points) and 7 (full); I have 969 points.</summary>
        [Theory]
        [InlineData(0, "参加活动成功", "919", "已参与")]
        [InlineData(4, "积分不足", "969", "立即参与")]
        [InlineData(6, "参加活动失败", "969", "立即参与")]
        public void JoiningGivesItsTipAndUpdatesPointsAndButton(int row, string tip, string points, string button)
        {
            // Every case opens a detail from a fresh list with 969 points and an enabled join
            // button, so any difference afterwards comes from the join alone.
            Phone.Tap("UIViewIndexPanel.OnClickMyActivity");
            Phone.Tap("UIViewItemActivity.OnClickItem", row);
            Assert.Equal("969", Phone.Label("UIViewActivityDetailPanel.myIntegral"));
            Assert.Equal("活动规则：每人限报一次，报名扣除所需积分。", Phone.Label("UIViewActivityDetailPanel.activityRule"));
            Assert.Equal("立即参与", Phone.Label("UIViewActivityDetailPanel.isJoinlabel"));
            Assert.True(View<UIViewActivityDetailPanel>().isJoinButton.isEnabled);

            // Only row 0 succeeds: 969 − 50 = 919 and the button label changes; the 2000-point
            // activity and the full one both leave 969 and the label unchanged.
            Phone.Tap("UIViewActivityDetailPanel.OnClickJoin");
            Assert.Equal(tip, Phone.Label("UIViewCommonTips.TipsLabel"));
            Assert.Equal(points, Phone.Label("UIViewActivityDetailPanel.myIntegral"));
            Assert.Equal(button, Phone.Label("UIViewActivityDetailPanel.isJoinlabel"));
            Phone.Tap("UIViewCommonTips.OnClickHandler");

            // Leaving and reopening the same row checks that the result persists: the points and
            // the label match, and the button stays enabled only while the label still invites
            // joining.
            Phone.Tap("UIViewActivityDetailPanel.OnClickReturn");
            Phone.Tap("UIViewItemActivity.OnClickItem", row);
            Assert.Equal(points, Phone.Label("UIViewActivityDetailPanel.myIntegral"));
            Assert.Equal(button, Phone.Label("UIViewActivityDetailPanel.isJoinlabel"));
            Assert.Equal(button == "立即参与", View<UIViewActivityDetailPanel>().isJoinButton.isEnabled);
        }
    }
}

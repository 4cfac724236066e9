// My downline users: the Manage tab's list, search (calendar and pop lists), a user's details, tags.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Every test logs in and opens the Manage tab, whose list shows the logged-in user's accounts
    /// starting at u101.
    /// </summary>
    public class UsersTests : Harness
    {
        public UsersTests()
        {
            Login();
            Phone.Tap("UIViewUpdateAppTips.OnClickESC");
            Phone.Tap("UIViewMainTag.OnManageClickHandler");
        }

        /// <summary>The accounts on the shown rows of a user list.</summary>
        static string[] Rows(Transform itemRoot)
        {
            // Only active children count, since rows can stay under itemRoot while hidden.
            // Substring(3) drops the first three characters of the label, so a label shorter than
            // that would throw.
            return itemRoot.Cast<Transform>().Where(t => t.gameObject.activeSelf)
                .Select(t => t.GetComponent<UIViewItemOtherUserList>().UserAccount.text.Substring(3)).ToArray();
        }

        static string[] Tags(Transform itemRoot)
        {
            // Gives the texts of the active tag items under itemRoot, in child order.
            return itemRoot.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<UIViewItemTag>().tagText.text).ToArray();
        }

        void OpenTags(int row)
        {
            // Opens the details of list row row and then its tag screen; the tag tests below
            // depend on this order.
            Phone.Tap("UIViewItemOtherUserList.OnClickItemHandler", row);
            Phone.Tap("UIViewUserDetailsPanel.OnClickAddTip");
        }

        void AddMyTag(string tag)
        {
            // Adds a tag of my own through the editor, and the caller deals with the tip that
            // follows.
            Phone.Tap("UIViewAddTipsPanel.OnClickAddTag");
            Phone.Type("UIViewEditorTagPanel.tagInput", tag);
            Phone.Tap("UIViewEditorTagPanel.OnClickSave");
        }

        [Fact]
        public void ManageTabListsMyUsersPullUpGetsMoreAndPullDownRefreshes()
        {
            Transform rows = View<UIViewOtherUserPanel>().ItemRoot;
            // The counts 24 = 8 + 16 match the profile. The first page is u101 to u120, and a pull
            // up appends u121 to u124 and turns off further drag to get more.
            Assert.Equal(new[] { "24", "8", "16" }, new[] { "MyUserNum", "oneGradeNum", "twoGradeNum" }.Select(f => Phone.Label("UIViewOtherUserPanel." + f)));
            Assert.Equal(Enumerable.Range(101, 20).Select(i => "u" + i), Rows(rows));
            Phone.Pull("UIViewOtherUserPanel", "up");
            Assert.Equal(Enumerable.Range(101, 24).Select(i => "u" + i), Rows(rows));
            Assert.False(View<UIViewOtherUserPanel>().ScrollView.CanDragToGetMore);
            // Pull down refreshes back to 20 rows, after which another pull up fetches the
            // remaining 4 again.
            Phone.Pull("UIViewOtherUserPanel", "down");
            Assert.Equal(20, Rows(rows).Length);
            Phone.Pull("UIViewOtherUserPanel", "up");
            Assert.Equal(24, Rows(rows).Length);
        }

        [Fact]
        public void AMemberWithNoUsersOrCommissionsSeesNoData()
        {
            // Logs out and back in as an account with no users, so both the Manage and the
            // Commission lists show their empty tip.
            Phone.Tap("UIViewMainTag.OnInformationClickHandler");
            Phone.Tap("UIViewUserInfo.OnSetClickHandler");
            Phone.Tap("UIViewSetPanel.OnOutLoginClickHandler");
            Login("1008", "hehuo");
            Phone.Tap("UIViewMainTag.OnManageClickHandler");
            Assert.Equal("暂无数据", Phone.Label("UIViewOtherUserPanel.DateTips"));
            Phone.Tap("UIViewMainTag.OnCommisionClickHandler");
            Assert.Equal("暂无数据", Phone.Label("UIViewCommissionPanel.DateTips"));
        }

        [Fact]
        public void SearchByCalendarDatesAndPopListListsTheMatches()
        {
            Phone.Tap("UIViewOtherUserPanel.OnSearchClickHandler");
            Phone.Tap("UIViewSearchUserDetailsPanel.OnStartTimeClickHandler");
            PickDate(2024, 1, 1);
            Phone.Tap("UIViewSearchUserDetailsPanel.OnEndTimeClickHandler");
            PickDate(2024, 6, 30);
            // Row 1 of each pop list is picked, giving the two labels checked below, and neither
            // picker may remain open afterwards.
            Pick("UIViewSearchUserDetailsPanel.OnReviewedClick", 1);
            Pick("UIViewSearchUserDetailsPanel.OnUserGradeClick", 1);
            Assert.False(Phone.IsOpen("UIViewCalendarPanel") || Phone.IsOpen("UIViewPopList"));
            Assert.Equal(new[] { "2024-01-01", "2024-06-30", "已审核", "二级经纪商" },
                new[] { "startTimeLabel", "endTimeLabel", "Reviewed", "UserGrade" }.Select(f => Phone.Label("UIViewSearchUserDetailsPanel." + f)));
            Phone.Tap("UIViewSearchUserDetailsPanel.OnChaXunClickHandler");
            // Of the six reviewed users of those dates (u101, u102, u103, u105, u106, u115), grade row 1 (ut 1) keeps u101 and u103.
            Assert.Equal(new[] { "2", "2", "0" }, new[] { "MyUserNum", "oneGradeNum", "twoGradeNum" }.Select(f => Phone.Label("UIViewSearchDetailsResultPanel." + f)));
            // Only the two matches are listed, in account order.
            Assert.Equal(new[] { "u101", "u103" }, Rows(View<UIViewSearchDetailsResultPanel>().ItemRoot));
        }

        [Fact]
        public void ClearedSearchListsEveryUserAndGetsMore()
        {
            Phone.Tap("UIViewOtherUserPanel.OnSearchClickHandler");
            Phone.Type("UIViewSearchUserDetailsPanel.UserAccount", "u2");
            Pick("UIViewSearchUserDetailsPanel.OnSignedClick", 2);
            // Clear resets both the typed account and the signed pick, so the query runs without
            // filters and matches all 24 users.
            Phone.Tap("UIViewSearchUserDetailsPanel.OnClearClickHandler");
            Assert.Equal("", Phone.Input("UIViewSearchUserDetailsPanel.UserAccount"));
            Assert.Equal("全部", Phone.Label("UIViewSearchUserDetailsPanel.Signed"));
            Phone.Tap("UIViewSearchUserDetailsPanel.OnChaXunClickHandler");
            Transform rows = View<UIViewSearchDetailsResultPanel>().ItemRoot;
            Assert.Equal("24", Phone.Label("UIViewSearchDetailsResultPanel.MyUserNum"));
            Assert.Equal(20, Rows(rows).Length);
            // The result list pages like the main list does: 20 rows, then all 24 after a pull up,
            // and back to 20 after a pull down.
            Phone.Pull("UIViewSearchDetailsResultPanel", "up");
            Assert.Equal(Enumerable.Range(101, 24).Select(i => "u" + i), Rows(rows));
            Phone.Pull("UIViewSearchDetailsResultPanel", "down");
            Assert.Equal(20, Rows(rows).Length);
        }

        [Fact]
        public void TappingAUserOpensTheirDetails()
        {
            // Row 4 is u105, the fifth account. The fifteen labels are compared in the order of
            // fields, and its own counts show 2 = 2 + 0 for the two grades.
            Phone.Tap("UIViewItemOtherUserList.OnClickItemHandler", 4);
            string[] fields = { "UserAccount", "UserName", "UserPhone", "UserGrade", "qqLabel", "weixinLabel", "AccAccount", "timeInfo", "Reviewed", "Signed", "MyOtherUserNum", "OneGrade", "TwoGrade", "UnReviewedNum", "UnSignedNum" };
            Assert.Equal(new[] { "u105", "陈敏", "13912340105", "普通用户", "未填写", "wx105", "demo", "2024-05-13", "已审核", "未签约", "2", "2", "0", "2", "2" },
                fields.Select(f => Phone.Label("UIViewUserDetailsPanel." + f)));
            // The detail card lists the user's saved tags from the start, before the tag screen is
            // ever opened.
            Assert.Equal(new[] { "重要客户" }, Tags(View<UIViewUserDetailsPanel>().ItemRoot));
        }

        [Fact]
        public void TaggingAUserShowsTheTagsOnTheDetails()
        {
            OpenTags(0);
            // Four tags are offered. Tapping items 1 and 2 toggles them, and Save sends the
            // selection, after which the details list just those two.
            Assert.Equal(new[] { "重要客户", "高净值", "待回访", "新开户" }, Tags(View<UIViewAddTipsPanel>().ItemRoot));
            Phone.Tap("UIViewItemTag.OnClickTagItem", 1);
            Phone.Tap("UIViewItemTag.OnClickTagItem", 2);
            Phone.Tap("UIViewAddTipsPanel.OnClickSave");
            Assert.Equal("保存成功", Phone.Label("UIViewCommonTips.TipsLabel"));
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            Assert.False(Phone.IsOpen("UIViewAddTipsPanel"));
            Assert.Equal(new[] { "高净值", "待回访" }, Tags(View<UIViewUserDetailsPanel>().ItemRoot));
        }

        [Fact]
        public void MoreThanEightTagsAreRefused()
        {
            OpenTags(0);
            // Five added tags bring the list to nine, four plus five; tapping each of the nine and
            // saving is refused, and the tag screen stays open.
            foreach (string tag in new[] { "a", "b", "c", "d", "e" })
            {
                AddMyTag(tag);
                Phone.Tap("UIViewCommonTips.OnClickHandler");
            }
            for (int i = 0; i < 9; i++)
                Phone.Tap("UIViewItemTag.OnClickTagItem", i);
            Phone.Tap("UIViewAddTipsPanel.OnClickSave");
            Assert.Equal("用户标签不能超过8个", Phone.Label("UIViewCommonTips.TipsLabel"));
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            Assert.True(Phone.IsOpen("UIViewAddTipsPanel"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ReturnAndBackLeaveTheTagScreen(bool back)
        {
            OpenTags(0);
            // Delete mode is entered first, so reopening the screen checks that it is reset
            // whether the screen is left by Return or by Escape.
            Phone.Tap("UIViewAddTipsPanel.OnClickDeleteTags");
            if (back)
                Phone.Key("Escape");
            else
                Phone.Tap("UIViewAddTipsPanel.OnClickReturn");
            Assert.False(Phone.IsOpen("UIViewAddTipsPanel"));
            Assert.True(Phone.IsOpen("UIViewUserDetailsPanel"));
            Phone.Tap("UIViewUserDetailsPanel.OnClickAddTip");
            // The delete label is back to its starting text, so delete mode does not carry over to
            // the next opening.
            Assert.Equal("编辑标签", Phone.Label("UIViewAddTipsPanel.deleteLabel"));
        }

        [Theory]
        [InlineData("老客户", "添加成功", new[] { "重要客户", "高净值", "待回访", "新开户", "老客户" })]
        [InlineData("高净值", "标签重复", new[] { "重要客户", "高净值", "待回访", "新开户" })]
        public void AddingAMyTagKeepsItOnceInTheList(string tag, string tip, string[] tags)
        {
            OpenTags(0);
            // A new name is appended at the end with the success tip, while a name already in the
            // list gets the duplicate tip and the list keeps its four.
            AddMyTag(tag);
            Assert.Equal(tip, Phone.Label("UIViewCommonTips.TipsLabel"));
            Assert.Equal(tags, Tags(View<UIViewAddTipsPanel>().ItemRoot));
        }

        /// <summary>
        /// A redraw of the tag screen (here after adding a tag) shows u102's own tag selected and a pick not yet
        /// saved unselected, as Save reads them.
        /// </summary>
        [Fact]
        public void ARedrawShowsAnUnsavedPickUnselected()
        {
            OpenTags(1);
            Transform tags = View<UIViewAddTipsPanel>().ItemRoot;
            // Calling OnClickTagItem directly selects item 1 without saving, and adding a tag
            // afterwards redraws the list.
            tags.GetChild(1).GetComponent<UIViewItemTag>().OnClickTagItem();
            AddMyTag("老客户");
            Assert.Equal(new[] { "标签框", "蓝色框" }, Enumerable.Range(0, 2).Select(i => tags.GetChild(i).GetComponent<UIViewItemTag>().tagBg.GetComponent<UIButton>().normalSprite));
        }

        [Fact]
        public void SaveStaysOffUntilTheTagReplyComes()
        {
            OpenTags(0);
            Phone.Tap("UIViewAddTipsPanel.OnClickAddTag");
            Phone.Type("UIViewEditorTagPanel.tagInput", "老客户");
            UIViewEditorTagPanel editor = View<UIViewEditorTagPanel>();
            // OnClickSave and a single Update are called directly, without running the loop, to
            // catch the moment before the reply arrives; RunUntilIdle then lets the reply through
            // and shows its tip.
            editor.OnClickSave();
            editor.uictrl.Update();
            Assert.False(editor.saveButton.isEnabled);
            EngineLoop.RunUntilIdle();
            Assert.Equal("添加成功", Phone.Label("UIViewCommonTips.TipsLabel"));
        }

        /// <summary>
        /// Tags of 13, 26 and 11 characters: the second wraps, the third ends at x 580 on that row, so the add
        /// button goes to a row below it; the card grows by 90 for each, also after saving a second time.
        /// </summary>
        [Fact]
        public void WrappedTagsPutTheAddButtonBelowAndGrowTheCardOnce()
        {
            OpenTags(0);
            foreach (string tag in new[] { "premium buyer", "follow up after the summer", "prefers SMS" })
            {
                AddMyTag(tag);
                Phone.Tap("UIViewCommonTips.OnClickHandler");
            }
            // Items 4 to 6 are the three added tags; they are tapped and saved, then the tag
            // screen is reopened and saved again without changes.
            for (int i = 4; i < 7; i++)
                Phone.Tap("UIViewItemTag.OnClickTagItem", i);
            Phone.Tap("UIViewAddTipsPanel.OnClickSave");
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            Phone.Tap("UIViewUserDetailsPanel.OnClickAddTip");
            Phone.Tap("UIViewAddTipsPanel.OnClickSave");
            Phone.Tap("UIViewCommonTips.OnClickHandler");
            UIViewUserDetailsPanel details = View<UIViewUserDetailsPanel>();
            // The add button ends up at y −146 and the card at height 820 even after the second
            // save, so the growth is applied only once.
            Assert.Equal(-146, details.addTipSprite.transform.localPosition.y);
            Assert.Equal(820, details.topBg.height);
        }

        [Fact]
        public void DeletingAMyTagTakesItOffTheList()
        {
            OpenTags(1);
            // Row 1 is u102; delete mode turns item taps into deletes.
            Phone.Tap("UIViewAddTipsPanel.OnClickDeleteTags");
            Phone.Tap("UIViewItemTag.OnClickDelete", 1);
            Assert.Equal("删除成功", Phone.Label("UIViewCommonTips.TipsLabel"));
            // The deleted tag leaves the offered list, now three long, and u102's details are left
            // with no tags at all.
            Assert.Equal(new[] { "高净值", "待回访", "新开户" }, Tags(View<UIViewAddTipsPanel>().ItemRoot));
            Assert.Empty(Tags(View<UIViewUserDetailsPanel>().ItemRoot));
        }
    }
}

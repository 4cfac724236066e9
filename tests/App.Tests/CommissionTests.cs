// Commissions: the Commission tab's list with its totals, the search (calendar, pop lists) and a record's details.
using System;
using System.Linq;
using E;
using UnityEngine;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Drives the app into the Commission tab of a logged-in session and checks its views through
    /// labels and list rows. The tests cover the first page and paging by pull gestures, a search
    /// that fills every field and then its cleared state, a search with no match, the calendar's
    /// reset, and a record's detail panel. Every test starts from the constructor's taps. The
    /// search tests chain through Search, and then read the result view's labels.
    /// </summary>
    public class CommissionTests : Harness
    {
        public CommissionTests()
        {
            // All tests begin after these three steps, so each starts on the Commission panel's
            // first page rather than navigating there itself.
            Login();
            Phone.Tap("UIViewUpdateAppTips.OnClickESC");
            Phone.Tap("UIViewMainTag.OnCommisionClickHandler");
        }

        /// <summary>"name money" of the shown rows under a list's item root.</summary>
        static string[] Rows(Transform itemRoot)
        {
            // Only active children count, so rows the list has hidden are left out. Each row must
            // carry a UIViewItemCommission; otherwise the Select throws a NullReferenceException.
            return itemRoot.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<UIViewItemCommission>())
                .Select(r => r.UserName.text + " " + r.Money.text).ToArray();
        }

        /// <summary>Account u10, name 杨, phone 139, 2024-06-01 to 2024-08-31, 一级代理, 交易明细: u106's two records.</summary>
        void Search()
        {
            // The dates go through the calendar pop-up opened by the start and end buttons, and
            // Pick takes an index into the grade and type lists: index 2 gives the grade text and
            // index 1 the type text that the search test checks.
            Phone.Tap("UIViewCommissionPanel.OnClickSearch");
            Phone.Type("UIViewSearchCommissiomDetail.userAccount", "u10");
            Phone.Type("UIViewSearchCommissiomDetail.userName", "杨");
            Phone.Type("UIViewSearchCommissiomDetail.userPhone", "139");
            Phone.Tap("UIViewSearchCommissiomDetail.OnStartCalenderClick");
            PickDate(2024, 6, 1);
            Phone.Tap("UIViewSearchCommissiomDetail.OnEndCalendlerClick");
            PickDate(2024, 8, 31);
            Pick("UIViewSearchCommissiomDetail.OnClickUserGrade", 2);
            Pick("UIViewSearchCommissiomDetail.OnClickType", 1);
            Phone.Tap("UIViewSearchCommissiomDetail.OnSearchClick");
        }

        [Fact]
        public void CommissionTabListsRecordsWithTotalsPullUpGetsMorePullDownRefreshes()
        {
            Transform rows = View<UIViewCommissionPanel>().ItemRoot;
            // label1 is the money total and label3 the record count over all pages, so a count of
            // 22 against 20 shown rows means 2 more rows are waiting.
            Assert.Equal("13748.93", Phone.Label("UIViewCommissionPanel.label1"));
            Assert.Equal("22", Phone.Label("UIViewCommissionPanel.label3"));
            Assert.Equal(new[] { "张伟 ¥ 821.09", "李磊 ¥ 879.49" }, Rows(rows).Take(2));
            Assert.Equal(20, Rows(rows).Length);
            // Pulling up appends the remaining 2 rows after the first 20, and once all 22 are
            // loaded the scroll view stops offering more.
            Phone.Pull("UIViewCommissionPanel", "up");
            Assert.Equal(new[] { "梁明 ¥ 886.97", "宋华 ¥ 187.96" }, Rows(rows).Skip(20));
            Assert.False(View<UIViewCommissionPanel>().ScrollView.CanDragToGetMore);
            // Pulling down reloads from the first page, so the list shrinks back to 20.
            Phone.Pull("UIViewCommissionPanel", "down");
            Assert.Equal(20, Rows(rows).Length);
            Phone.Tap("UIViewMainTag.OnUserClickHandler");
            Assert.False(GUIManager.Instance.GetUI<UICtrlCommissionPanel>().IsOpen);
        }

        [Fact]
        public void SearchByEveryFieldListsTheMatchingRecordsAndTotals()
        {
            Search();
            Assert.Equal("2024-06-01", Phone.Label("UIViewSearchCommissiomDetail.startTimeLabel"));
            Assert.Equal("2024-08-31", Phone.Label("UIViewSearchCommissiomDetail.endTimeLabel"));
            Assert.Equal("一级代理", Phone.Label("UIViewSearchCommissiomDetail.userGrade"));
            Assert.Equal("交易明细", Phone.Label("UIViewSearchCommissiomDetail.showType"));
            // The total is the sum of the two matching rows, 784.39 + 176.27 = 960.66, and label3
            // counts them as 2.
            Assert.Equal("960.66", Phone.Label("UIViewSearchCommissionResultDetail.label1"));
            Assert.Equal("2", Phone.Label("UIViewSearchCommissionResultDetail.label3"));
            Assert.Equal(new[] { "杨勇 ¥ 784.39", "杨勇 ¥ 176.27" }, Rows(View<UIViewSearchCommissionResultDetail>().ItemRoot));
            Phone.Tap("UIViewSearchCommissionResultDetail.OnReturnClick");
            Phone.Tap("UIViewSearchCommissiomDetail.OnClearClick");
            // An input left empty may read as null, so null is treated as empty before comparing.
            Assert.Equal(new[] { "", "", "" }, new[] { "userAccount", "userName", "userPhone" }.Select(f => Phone.Input("UIViewSearchCommissiomDetail." + f) ?? ""));
            // Clearing blanks both dates and sets the grade and type lists back to their default
            // texts.
            Assert.Equal(new[] { "", "", "全部用户", "交易汇总" },
                new[] { "startTimeLabel", "endTimeLabel", "userGrade", "showType" }.Select(f => Phone.Label("UIViewSearchCommissiomDetail." + f)));
        }

        [Fact]
        public void ASearchWithNoMatchOpensAnEmptyResult()
        {
            Search();
            Phone.Tap("UIViewSearchCommissionResultDetail.OnReturnClick");
            // Only the name changes, and the other fields keep the earlier search's values. No
            // record matches, so the total reads 0.00 with two decimals and the list is empty.
            Phone.Type("UIViewSearchCommissiomDetail.userName", "无此人");
            Phone.Tap("UIViewSearchCommissiomDetail.OnSearchClick");
            Assert.Equal("0.00", Phone.Label("UIViewSearchCommissionResultDetail.label1"));
            Assert.Equal("0", Phone.Label("UIViewSearchCommissionResultDetail.label3"));
            Assert.Empty(Rows(View<UIViewSearchCommissionResultDetail>().ItemRoot));
        }

        /// <summary>After another day is picked, reset marks today again, and OK gives today.</summary>
        [Fact]
        public void CalendarResetGoesBackToToday()
        {
            DateTime today = DateTime.Today;
            // The other day is 2 on the first of a month and 1 otherwise, so it always differs
            // from today and exists in every month.
            int other = today.Day == 1 ? 2 : 1;
            // Day buttons are found by their parent's name, year:month/day, so day 5 of month 3 in
            // year Y is Y:3/5. The selected day's button is the disabled one, and the assertions
            // below rely on that.
            Func<int, UIButton> day = d => UnityEngine.Object.FindObjectsOfType<UIButton>().Single(b => b.transform.parent.name == today.Year + ":" + today.Month + "/" + d);
            Phone.Tap("UIViewCommissionPanel.OnClickSearch");
            Phone.Tap("UIViewSearchCommissiomDetail.OnStartCalenderClick");
            Phone.TapObject(today.Year + ":" + today.Month + "/" + other + "/Btn");
            Phone.TapObject("BtnReset");
            Assert.False(day(today.Day).enabled);
            Assert.True(day(other).enabled);
            Phone.TapObject("BtnOk");
            Assert.Equal(today.ToString("yyyy-MM-dd"), Phone.Label("UIViewSearchCommissiomDetail.startTimeLabel"));
        }

        [Fact]
        public void AfterASearchTheListStillGetsMore()
        {
            Search();
            Phone.Tap("UIViewSearchCommissionResultDetail.OnReturnClick");
            Phone.Tap("UIViewSearchCommissiomDetail.OnReturnClick");
            Phone.Pull("UIViewCommissionPanel", "up");
            // The search does not disturb the tab's paging: after returning through both search
            // views, one pull up still takes the list from 20 to 22 rows.
            Assert.Equal(22, Rows(View<UIViewCommissionPanel>().ItemRoot).Length);
        }

        [Fact]
        public void TappingARecordOpensItsDetails()
        {
            // Index 1 is the second row of the first page, and the detail panel repeats that row's
            // money, 879.49.
            Phone.Tap("UIViewItemCommission.OnClickItem", 1);
            Assert.Equal(new[] { "李磊", "金牌代理", "879.49", "u102", "13912340102", "2024-02-01到2024-02-28", "客服小张" },
                new[] { "userName", "userGrade", "chargeMoney", "userAccount", "userphone", "time", "chargePeople" }
                    .Select(f => Phone.Label("UIViewUserCommissionDetailsPanel." + f)));
            Phone.Tap("UIViewUserCommissionDetailsPanel.OnReturnClick");
            Assert.False(Phone.IsOpen("UIViewUserCommissionDetailsPanel"));
        }
    }
}

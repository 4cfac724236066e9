// Meetings: the Meeting tab's list, starting a meeting with contacts, and the chat room.
using System.Linq;
using E;
using UnityEngine;
using UnityNetwork;
using Xunit;

namespace App.Tests
{
    public class MeetingTests : Harness
    {
        /// <summary>
        /// This constructor runs before each test and leaves the phone on the Meeting tab with the
        /// update prompt closed.
        /// </summary>
        public MeetingTests()
        {
            Login();
            Phone.Tap("UIViewUpdateAppTips.OnClickESC");
            Phone.Tap("UIViewMainTag.OnMeetingClickHandler");
        }

        static string[] Titles()
        {
            // Only active children count, because the item root can also hold inactive rows. The
            // order follows the transform's children.
            return View<UIViewMyMeetingPanel>().ItemRoot.Cast<Transform>().Where(t => t.gameObject.activeSelf)
                .Select(t => t.GetComponent<UIViewItemMyMeeting>().title.text).ToArray();
        }

        /// <summary>The bubbles as "name: text"; chat packets arrive on a socket, so frames run until n are shown.</summary>
        string[] Bubbles(int n)
        {
            // The loop polls for up to 100 frames of 50 ms, about five seconds, and then returns
            // what is shown. A missing bubble therefore fails at the assertion and does not hang
            // the test.
            for (int i = 0; i < 100 && UnityEngine.Object.FindObjectsOfType<UIViewItemMineSendMsg>().Length < n; i++)
                Phone.Wait(50);
            return UnityEngine.Object.FindObjectsOfType<UIViewItemMineSendMsg>().Select(b => b.userName.text + ": " + b.chatContent.text).ToArray();
        }

        void Tick(params int[] rows)
        {
            foreach (int row in rows)
                Phone.Tap("UIViewItemContact.OnClickCheck", row);
        }

        /// <summary>The shown contact names, top to bottom.</summary>
        static string[] Contacts()
        {
            // FindObjectsOfType does not return rows in screen order; a higher local y means
            // nearer the top, so the rows are sorted on it.
            return Object.FindObjectsOfType<UIViewItemContact>().OrderByDescending(r => r.transform.localPosition.y).Select(r => r.namelabel.text).ToArray();
        }

        /// <summary>The contact list reply, as the server sends it, with these names.</summary>
        static void ContactsReply(params string[] names)
        {
            // Handle(20) gives the response object for protocol 20. Decoding hand-built JSON and
            // processing it fills the picker with these names, and the seed stays as it is.
            BaseHttpResponse reply = HttpMessageHandler.Handle(20);
            reply.DecodeJson(LitJson.JsonMapper.ToObject("{\"protocolId\":20,\"list\":[" + string.Join(",", names.Select(n => "{\"userName\":\"" + n + "\",\"userAccount\":\"" + n + "\"}")) + "]}"));
            reply.ProcessMsg();
            EngineLoop.RunUntilIdle();
        }

        void OpenPickerAs(string team, string user)
        {
            // The picker must already be open, because the first tap leaves it. The steps then log
            // out through settings, log in as the given member and open the picker again.
            Phone.Tap("UIViewSetChatPanel.OnClickReturn");
            Phone.Tap("UIViewMainTag.OnInformationClickHandler");
            Phone.Tap("UIViewUserInfo.OnSetClickHandler");
            Phone.Tap("UIViewSetPanel.OnOutLoginClickHandler");
            Login(team, user);
            Phone.Tap("UIViewMainTag.OnMeetingClickHandler");
            Phone.Tap("UIViewMyMeetingPanel.OnClickAddMeeting");
        }

        [Fact]
        public void MeetingTabListsMyMeetingsPullUpGetsMorePullDownRefreshes()
        {
            // The first page has 20 meetings, numbered 22 down to 3. A pull up adds 2 and 1, so
            // all 22 are loaded and no further page can be fetched.
            Assert.Equal(Enumerable.Range(3, 20).Reverse().Select(i => "周例会" + i), Titles());
            Phone.Pull("UIViewMyMeetingPanel", "up");
            Assert.Equal(Enumerable.Range(1, 22).Reverse().Select(i => "周例会" + i), Titles());
            Assert.False(View<UIViewMyMeetingPanel>().ScrollView.CanDragToGetMore);
            // A pull down goes back to the first page of 20, and a later pull up gets all 22
            // again.
            Phone.Pull("UIViewMyMeetingPanel", "down");
            Assert.Equal(20, Titles().Length);
            Phone.Pull("UIViewMyMeetingPanel", "up");
            Assert.Equal(22, Titles().Length);
        }

        [Fact]
        public void TickedContactsShowTheirNamesAndCountAndConfirmOpensTheRoom()
        {
            Phone.Tap("UIViewMyMeetingPanel.OnClickAddMeeting");
            Assert.Equal(new[] { "李华", "张伟", "李磊", "王涛", "刘桂英", "陈敏" },
                Enumerable.Range(0, 6).Select(i => Phone.Label("UIViewItemContact.namelabel", i)));
            // Rows 0 and 2 are 李华 and 李磊. The names join with a comma in tick order, and the count
            // goes into the confirm label.
            Tick(0, 2);
            Assert.Equal("李华,李磊", Phone.Label("UIViewSetChatPanel.addMeetingPeople"));
            Assert.Equal("确定(2)", Phone.Label("UIViewSetChatPanel.checkedNum"));
            Tick(0);
            Assert.Equal("李磊", Phone.Label("UIViewSetChatPanel.addMeetingPeople"));
            Assert.Equal("确定(1)", Phone.Label("UIViewSetChatPanel.checkedNum"));
            // Ticking 李华 again puts it after 李磊, so the room and the list show the names in tick
            // order, joined by 、.
            Tick(0);
            Phone.Tap("UIViewSetChatPanel.OnClickEnsure");
            Assert.Equal("李磊、李华", Phone.Label("UIViewChatRoomPanel.userName"));
            Assert.Equal("王明", Phone.Label("UIViewChatRoomPanel.setRoomPerson"));
            // The room time is the current time, so only its yyyy-MM-dd HH:mm shape is checked.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d$", Phone.Label("UIViewChatRoomPanel.setRoomTime"));
            Phone.Tap("UIViewChatRoomPanel.OnClickReturn");
            Phone.Tap("UIViewSetChatPanel.OnClickReturn");
            Assert.Equal("王明的会议", Titles()[0]);
            Assert.Equal("参会人：李磊、李华", Phone.Label("UIViewItemMyMeeting.content"));
        }

        /// <summary>Demo2 has one contact, hehuo none: no row of the member before stays; demo's six come back in order.</summary>
        [Fact]
        public void ThePickerShowsOnlyThisMembersContacts()
        {
            // OpenPickerAs starts by tapping the picker's return, so the picker must be open
            // first.
            Phone.Tap("UIViewMyMeetingPanel.OnClickAddMeeting");
            OpenPickerAs("5888", "demo2");
            Assert.Equal(new[] { "王明" }, Contacts());
            OpenPickerAs("1008", "hehuo");
            Assert.Empty(Contacts());
            OpenPickerAs("5888", "demo");
            Assert.Equal(new[] { "李华", "张伟", "李磊", "王涛", "刘桂英", "陈敏" }, Contacts());
        }

        [Fact]
        public void UntickingANameInsideAnotherTakesOffOnlyThatName()
        {
            Phone.Tap("UIViewMyMeetingPanel.OnClickAddMeeting");
            ContactsReply("张伟明", "张伟");
            // Row 1 is ticked and then unticked. 张伟 is a substring of 张伟明, and only the exact name
            // may come off, which leaves 张伟明.
            Tick(0, 1, 1);
            Assert.Equal("张伟明", Phone.Label("UIViewSetChatPanel.addMeetingPeople"));
        }

        /// <summary>Thirty contacts: once the second row passes 400 the top row moves to the bottom with contact 21 and stays.</summary>
        [Fact]
        public void ScrollingALongContactListRecyclesTheTopRow()
        {
            Phone.Tap("UIViewMyMeetingPanel.OnClickAddMeeting");
            ContactsReply(Enumerable.Range(1, 30).Select(i => "客户" + i).ToArray());
            // The scroll view is moved straight to y 550 and one 50 ms frame runs. The 20 visible
            // rows become 客户2 to 客户21, so the row that held 客户1 now shows 客户21.
            View<UIViewSetChatPanel>().ScrollView.transform.localPosition = new Vector3(0, 550, 0);
            Phone.Wait(50);
            Assert.Equal(Enumerable.Range(2, 20).Select(i => "客户" + i), Contacts());
        }

        [Fact]
        public void MyMessageShowsWhenItComesBackAnotherMembersToo()
        {
            Phone.Tap("UIViewMyMeetingPanel.OnClickAddMeeting");
            Tick(0);
            Phone.Tap("UIViewSetChatPanel.OnClickEnsure");
            Phone.Type("UIViewChatRoomPanel.inputBox", "大家好");
            Phone.Tap("UIViewChatRoomPanel.OnClickSendChat");
            // Sending clears the input box.
            Assert.Equal("", Phone.Input("UIViewChatRoomPanel.inputBox"));
            // The phone shows its own messages under the name 我, and every bubble text gets the
            // [333333ff] colour prefix.
            Assert.Equal(new[] { "我: [333333ff]大家好" }, Bubbles(1));

            NetClient other = new NetClient();
            // ChatIP holds "host:port", so the split gives the host and the port for a second
            // client on the same relay.
            string[] chat = E.AppManager.Instance.ChatIP.Split(':');
            other.Connect(chat[0], int.Parse(chat[1]));
            NetPacket packet = new NetPacket();
            packet.BeginWrite("chat");
            packet.WriteObject(new Chat.ChatProto { userName = "李华", chatMsg = "收到" });
            // The header is encoded after the payload is written and before Send, so the packet
            // goes out with its header complete.
            packet.EncodeHeader();
            other.Send(packet);
            Assert.Equal(new[] { "我: [333333ff]大家好", "李华: [333333ff]收到" }, Bubbles(2));

            // Escape goes back one screen at a time: from the room to the picker, then from the
            // picker to the meeting list.
            Phone.Key("Escape");
            Assert.True(Phone.IsOpen("UIViewSetChatPanel"));
            Assert.False(Phone.IsOpen("UIViewChatRoomPanel"));
            Phone.Key("Escape");
            Assert.True(Phone.IsOpen("UIViewMyMeetingPanel"));
        }
    }
}

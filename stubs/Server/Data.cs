// Stand-in for the app's server data: the records the seed file holds, kept in memory while the server runs.
using System.Collections.Generic;

namespace Server
{
    public class Seed
    {
        public AppInfo app = new AppInfo();
        public List<Member> members = new List<Member>();
        public List<User> users = new List<User>();
        public List<Commission> commissions = new List<Commission>();
        public List<Activity> activities = new List<Activity>();
        public List<Notice> notices = new List<Notice>();
        public List<Meeting> meetings = new List<Meeting>();
    }

    /// <summary>The newest app version; an older edition gets the update text and url.</summary>
    public class AppInfo
    {
        public string version = "", updateText = "", updateUrl = "";
    }

    /// <summary>A downline user of the member named by owner; comAcc is the account that referred it.</summary>
    public class User
    {
        public int id, userType;
        public string owner = "", account = "", name = "", phone = "", comAcc = "", createTime = "";
        public string userState = "", signState = "", qq = "", weixin = "", email = "", ag = "";
        public List<string> tags = new List<string>();
    }

    /// <summary>A member who logs in with systemid, account and password; state is normal, frozen or admin.</summary>
    public class Member : User
    {
        public string systemid = "", password = "", state = "";
        public List<string> myTags = new List<string>();
        public List<Contact> contacts = new List<Contact>();
        public List<Recommend> recommend = new List<Recommend>();
        public List<Other> deduct = new List<Other>();
        public List<Other> reward = new List<Other>();
        public List<ChartDay> chart = new List<ChartDay>();
        public List<int> joined = new List<int>();
        public List<string> feedback = new List<string>();
    }

    public class Contact
    {
        public string userName = "", userAccount = "";
    }

    /// <summary>Points a downline user (ua) brought in.</summary>
    public class Recommend
    {
        public int id, score, state;
        public string ua = "", time = "";
    }

    /// <summary>Points taken (deduct) or given (reward).</summary>
    public class Other
    {
        public int id, score;
        public string time = "", activePublishers = "", activeName = "", notice = "", rewardProperty = "";
    }

    public class ChartDay
    {
        public string day = "";
        public int count;
        public double money;
    }

    /// <summary>A commission the member earned from a downline user (ua) over time..endTime.</summary>
    public class Commission
    {
        public int id;
        public string owner = "", ua = "", time = "", endTime = "", broUserName = "";
        public double bro;
    }

    public class Activity
    {
        public int id, needScore, userNumber, userJoinNumber;
        public string name = "", typeName = "", userTypeName = "", beginTime = "", endTime = "", createTime = "", publisher = "", detail = "";
    }

    /// <summary>A notice from sender to the member accounts in receivers.</summary>
    public class Notice
    {
        public int id;
        public string sender = "", title = "", content = "", time = "", typeName = "";
        public List<string> receivers = new List<string>();
    }

    public class Meeting
    {
        public int id;
        public string owner = "", title = "", time = "", lastContent = "";
    }
}

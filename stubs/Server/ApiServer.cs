// Stand-in for the app's HTTP API server: answers each action from the seed data it keeps in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using LitJson;

namespace Server
{
    /// <summary>
    /// Every request is a form POST to /S/&lt;action&gt; (any number of slashes) with uid and phonetype;
    /// each reply is JSON whose protocolId is the E.IMsgType number of its purpose. The uid of a good
    /// login is the session later requests belong to. GET /S/config.eph gives the INI the app saves;
    /// GET /e/&lt;anything&gt; gives a blank PNG.
    /// </summary>
    public class ApiServer
    {
        /// <summary>The data in memory, loaded afresh from the seed file at each Start.</summary>
        public Seed Data;

        readonly int _port, _chatPort;
        readonly string _dataFile;
        readonly Dictionary<string, Member> _sessions = new Dictionary<string, Member>();
        HttpListener _listener;
        static readonly byte[] Png = BlankPng();

        public ApiServer(int port, string dataFile, int chatPort = 8081)
        {
            _port = port;
            _dataFile = dataFile;
            _chatPort = chatPort;
        }

        public void Start()
        {
            Data = JsonMapper.ToObject<Seed>(File.ReadAllText(_dataFile));
            _sessions.Clear();
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + _port + "/");
            _listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        void Loop()
        {
            HttpListener listener = _listener;
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                string type = "application/json; charset=utf-8";
                byte[] body;
                string raw = ctx.Request.RawUrl;
                int q = raw.IndexOf('?');
                string[] parts = (q < 0 ? raw : raw.Substring(0, q)).Split('/', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0 && parts[0] == "e")
                {
                    type = "image/png";
                    body = Png;
                }
                else if (parts.Length > 0 && parts[parts.Length - 1] == "config.eph")
                {
                    type = "text/plain; charset=utf-8";
                    body = Encoding.UTF8.GetBytes(Config());
                }
                else
                {
                    Dictionary<string, string> f = new Dictionary<string, string>();
                    ParseForm(q < 0 ? "" : raw.Substring(q + 1), f);
                    ParseForm(new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd(), f);
                    body = Encoding.UTF8.GetBytes(Answer(parts.Length > 1 ? parts[parts.Length - 1] : "", f));
                }
                try
                {
                    ctx.Response.ContentType = type;
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
                catch (Exception e) when (e is HttpListenerException || e is IOException)
                {
                }
            }
        }

        static void ParseForm(string text, Dictionary<string, string> f)
        {
            foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int i = pair.IndexOf('=');
                if (i < 0)
                    f[WebUtility.UrlDecode(pair)] = "";
                else
                    f[WebUtility.UrlDecode(pair.Substring(0, i))] = WebUtility.UrlDecode(pair.Substring(i + 1));
            }
        }

        /// <summary>The INI text AppConfig.ParseIni reads (keys under a section header).</summary>
        string Config()
        {
            return "[Server]\nGameIP=127.0.0.1:" + _port + "/S/\nAssetIP=127.0.0.1:" + _port + "/e/\nChatIP=127.0.0.1:" + _chatPort + "\n";
        }

        string Answer(string action, Dictionary<string, string> f)
        {
            if (action == "login.action")
                return Login(f);
            Member m;
            if (!_sessions.TryGetValue(S(f, "uid"), out m))
                return J(new { protocolId = 18, flag = 1, tip = "账号被重复登陆，请重新登陆" });
            switch (action)
            {
                case "cis.action": return IndexChart(m);
                case "cim.action": return J(new { protocolId = 24, list = Days(m, 30), listmoney = MoneyDays(m, 30) });
                case "edi.action": return UpdateApp(f);
                case "su.action": return MyUsers(m, f);
                case "sbi.action": return Commissions(m, f);
                case "ts.action": return S(f, "type") == "2" ? SaveUserTags(m, f) : J(new { protocolId = 25, list = m.myTags });
                case "to.action": return S(f, "type") == "2" ? DeleteTag(m, f) : AddTag(m, f);
                case "gs.action": return Points(m, f);
                case "ga.action": return Activities(f);
                case "ad.action": return ActivityDetail(m, f);
                case "aj.action": return JoinActivity(m, f);
                case "gn.action": return Notices(m, f);
                case "gnd.action": return NoticeDetail(m, f);
                case "addn.action": return AddNotice(m, f);
                case "ui.action": return J(new { protocolId = 7, ru = UserJson(m, Downline(m)) });
                case "udd.action": return UpdateContact(m, f);
                case "cp.action": return UpdatePassword(m, f);
                case "fb.action": m.feedback.Add(U(f, "advice")); return "[]";
                case "gcl.action": return J(new { protocolId = 20, list = m.contacts.Select(c => new { c.userName, c.userAccount }).ToList() });
                case "exit.action":
                    _sessions.Remove(S(f, "uid"));
                    return J(new { protocolId = 9 });
                case "":
                    if (f.ContainsKey("userName"))
                        return ChatRoom(m, f);
                    if (f.ContainsKey("num"))
                        return Meetings(m, f);
                    break;
            }
            return "[]";
        }

        // ---- helpers ----

        static string J(object o)
        {
            return JsonMapper.ToJson(o);
        }

        static string S(Dictionary<string, string> f, string key)
        {
            string v;
            return f.TryGetValue(key, out v) ? v : "";
        }

        /// <summary>A value the request escaped once more itself (WriteUTF, WWW.EscapeURL).</summary>
        static string U(Dictionary<string, string> f, string key)
        {
            return WebUtility.UrlDecode(S(f, key)).Trim();
        }

        static int I(Dictionary<string, string> f, string key)
        {
            int v;
            int.TryParse(S(f, key), out v);
            return v;
        }

        static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// The page of list after the item whose key is id (from the start when id is 0), num items long.
        /// </summary>
        static List<T> Page<T>(List<T> list, int id, int num, Func<T, int> key, out bool more)
        {
            int start = id == 0 ? 0 : list.FindIndex(x => key(x) == id) + 1;
            if (start == 0 && id != 0)
                start = list.Count;
            List<T> page = list.Skip(start).Take(num).ToList();
            more = start + page.Count < list.Count;
            return page;
        }

        /// <summary>The reply, followed by the common message with flag 2 (no data) when a main list's first page is empty.</summary>
        static string NoData(bool empty, string reply)
        {
            return empty ? "[" + reply + "," + J(new { protocolId = 18, flag = 2, tip = "暂无数据" }) + "]" : reply;
        }

        static bool InDates(string date, string begin, string end)
        {
            string day = date.Length > 10 ? date.Substring(0, 10) : date;
            return (begin == "" || string.CompareOrdinal(day, begin) >= 0) && (end == "" || string.CompareOrdinal(day, end) <= 0);
        }

        List<User> Downline(Member m)
        {
            return Data.users.Where(u => u.owner == m.account).OrderBy(u => u.id).ToList();
        }

        User FindUser(string account)
        {
            return Data.users.Find(u => u.account == account) ?? Data.members.Find(u => u.account == account) ?? new User { account = account };
        }

        /// <summary>Users one and two levels under account, within pool.</summary>
        static void Under(string account, List<User> pool, out List<User> one, out List<User> two)
        {
            List<User> first = pool.Where(x => x.comAcc == account).ToList();
            one = first;
            two = pool.Where(x => first.Any(o => o.account == x.comAcc)).ToList();
        }

        static object UserJson(User u, List<User> pool)
        {
            List<User> one, two;
            Under(u.account, pool, out one, out two);
            List<User> all = one.Concat(two).ToList();
            return new
            {
                id = u.id, userAccount = u.account, userName = u.name, userPhone = u.phone, userType = u.userType,
                comAcc = u.comAcc, createTime = u.createTime, userState = u.userState, signState = u.signState,
                qq = u.qq, weixin = u.weixin, email = u.email, userCount = all.Count, user1Count = one.Count, user2Count = two.Count,
                userACount = all.Count(x => x.userState == "未审核"), userSCount = all.Count(x => x.signState == "未签约"),
                ag = u.ag, tagList = u.tags
            };
        }

        static int PointsOf(Member m)
        {
            return m.recommend.Sum(r => r.score) + m.reward.Sum(r => r.score) - m.deduct.Sum(r => r.score);
        }

        static bool Ended(Activity a)
        {
            return string.CompareOrdinal(a.endTime, DateTime.Today.ToString("yyyy-MM-dd")) < 0;
        }

        static List<object> Days(Member m, int n)
        {
            return m.chart.Skip(Math.Max(0, m.chart.Count - n)).Select(d => (object)new { d.day, d.count }).ToList();
        }

        static List<object> MoneyDays(Member m, int n)
        {
            return m.chart.Skip(Math.Max(0, m.chart.Count - n)).Select(d => (object)new { d.day, d.money }).ToList();
        }

        List<Notice> Received(Member m)
        {
            return Data.notices.Where(n => n.receivers.Contains(m.account)).OrderByDescending(n => n.id).ToList();
        }

        // ---- actions ----

        /// <summary>info: 1 unknown or wrong password, 0 frozen, 3 admin, 2 ok (the uid becomes the member's only session).</summary>
        string Login(Dictionary<string, string> f)
        {
            Member m = Data.members.Find(x => x.systemid == S(f, "systemid") && x.account == S(f, "username"));
            int info = m == null || m.password != S(f, "password") ? 1 : m.state == "frozen" ? 0 : m.state == "admin" ? 3 : 2;
            if (info == 2)
            {
                foreach (string uid in _sessions.Where(p => p.Value == m).Select(p => p.Key).ToList())
                    _sessions.Remove(uid);
                _sessions[S(f, "uid")] = m;
            }
            return J(new { protocolId = 3, info });
        }

        string IndexChart(Member m)
        {
            string host = "http://127.0.0.1:" + _port + "/e/";
            Notice latest = Received(m).FirstOrDefault() ?? new Notice();
            return J(new
            {
                protocolId = 4, list = Days(m, 7), listmoney = MoneyDays(m, 7),
                imgurl = host + "index.png", url = host + "open.html?ref=" + m.account, wurl = "tuiguang_" + m.account + ".png",
                useraccount = m.account, username = m.name, usertype = m.userType.ToString(), systemid = m.systemid,
                no = new { latest.id, latest.title, latest.content },
                aCount = Data.activities.Count(a => !Ended(a) && !m.joined.Contains(a.id))
            });
        }

        /// <summary>An edition other than the seed's version gets the update text and url; the current one gets no reply.</summary>
        string UpdateApp(Dictionary<string, string> f)
        {
            if (S(f, "edition") == Data.app.version)
                return "[]";
            return J(new { protocolId = 22, uc = Data.app.updateText, url = Data.app.updateUrl });
        }

        /// <summary>
        /// My users one and two levels down, filtered by ua/un/up (contains), begin/end (creation date),
        /// sn (users under them at least), us/ss (1 yes, 0 no, 2 all), ut (grade, 5 all); paged by id/num.
        /// </summary>
        string MyUsers(Member m, Dictionary<string, string> f)
        {
            List<User> pool = Downline(m);
            int sn = I(f, "sn"), us = I(f, "us"), ss = I(f, "ss"), ut = I(f, "ut");
            List<User> list = pool.Where(u =>
            {
                List<User> one, two;
                Under(u.account, pool, out one, out two);
                return u.account.Contains(S(f, "ua")) && u.name.Contains(U(f, "un")) && u.phone.Contains(S(f, "up"))
                    && InDates(u.createTime, S(f, "begin"), S(f, "end")) && one.Count + two.Count >= sn
                    && (us == 2 || (u.userState == "已审核") == (us == 1)) && (ss == 2 || (u.signState == "已签约") == (ss == 1))
                    && (ut == 5 || u.userType == ut);
            }).ToList();
            bool more;
            List<User> page = Page(list, I(f, "id"), I(f, "num"), u => u.id, out more);
            return NoData(page.Count == 0 && I(f, "id") == 0 && I(f, "t") != 2, J(new
            {
                protocolId = 6, list = page.Select(u => UserJson(u, pool)).ToList(), hasmore = more, upordown = I(f, "id") == 0,
                allnum = list.Count, levelone = list.Count(u => u.comAcc == m.account), leveltwo = list.Count(u => u.comAcc != m.account),
                t = I(f, "t")
            }));
        }

        /// <summary>
        /// My commissions filtered by ua/un/up (contains), begin/end (date), ut (grade, 5 all); st 1 lists
        /// each record, other values one summed row per user. count and allMoney cover all matches.
        /// </summary>
        string Commissions(Member m, Dictionary<string, string> f)
        {
            int ut = S(f, "ut") == "" ? 5 : I(f, "ut");
            List<Commission> recs = Data.commissions.Where(c =>
            {
                User u = FindUser(c.ua);
                return c.owner == m.account && u.account.Contains(S(f, "ua")) && u.name.Contains(U(f, "un")) && u.phone.Contains(S(f, "up"))
                    && InDates(c.time, S(f, "begin"), S(f, "end")) && (ut == 5 || u.userType == ut);
            }).OrderBy(c => c.id).ToList();
            if (S(f, "st") != "1")
            {
                recs = recs.GroupBy(c => c.ua).Select(g => new Commission
                {
                    id = g.First().id, owner = m.account, ua = g.Key, time = g.Min(c => c.time), endTime = g.Max(c => c.endTime),
                    broUserName = g.Last().broUserName, bro = g.Sum(c => c.bro)
                }).ToList();
            }
            bool more;
            List<Commission> page = Page(recs, I(f, "id"), I(f, "num"), c => c.id, out more);
            return NoData(page.Count == 0 && I(f, "id") == 0 && I(f, "ct") != 2, J(new
            {
                protocolId = 5, hasmore = more, upordown = I(f, "id") == 0, count = recs.Count,
                allMoney = recs.Sum(c => c.bro).ToString("0.00"), ct = I(f, "ct"),
                list = page.Select(c =>
                {
                    User u = FindUser(c.ua);
                    return new
                    {
                        c.id, tranUserAcc = u.account, tranUserName = u.name, userPhone = u.phone, tranUserType = u.userType.ToString(),
                        c.time, c.endTime, c.broUserName, bro = c.bro.ToString("0.00")
                    };
                }).ToList()
            }));
        }

        /// <summary>alltag (";"-joined, at most 8) becomes the tags of my user ua; flag 1 saved, 0 not.</summary>
        string SaveUserTags(Member m, Dictionary<string, string> f)
        {
            User u = Downline(m).Find(x => x.account == S(f, "ua"));
            List<string> tags = U(f, "alltag").Split(';').Select(t => t.Trim()).Where(t => t != "").ToList();
            if (u == null || tags.Count > 8)
                return J(new { protocolId = 28, flag = 0, list = new string[0] });
            u.tags = tags;
            return J(new { protocolId = 28, flag = 1, list = u.tags });
        }

        /// <summary>flag 1 added, 2 already there, 0 empty.</summary>
        string AddTag(Member m, Dictionary<string, string> f)
        {
            string tag = U(f, "tag");
            int flag = tag == "" ? 0 : m.myTags.Contains(tag) ? 2 : 1;
            if (flag == 1)
                m.myTags.Add(tag);
            return J(new { protocolId = 26, flag, list = m.myTags });
        }

        /// <summary>flag 1 removed (from my users too), 0 not found.</summary>
        string DeleteTag(Member m, Dictionary<string, string> f)
        {
            string tag = U(f, "tag");
            int flag = m.myTags.Remove(tag) ? 1 : 0;
            foreach (User u in Downline(m))
                u.tags.Remove(tag);
            return J(new { protocolId = 27, flag, list = m.myTags });
        }

        /// <summary>t 1 recommend, 2 deducted, 3 reward points, paged by id/num, with the totals (all = what is left).</summary>
        string Points(Member m, Dictionary<string, string> f)
        {
            int t = I(f, "t"), id = I(f, "id"), num = I(f, "num");
            bool more = false;
            List<object> rus = new List<object>(), rac = new List<object>(), rra = new List<object>();
            if (t == 1)
            {
                rus = Page(m.recommend, id, num, r => r.id, out more).Select(r =>
                {
                    User u = FindUser(r.ua);
                    return (object)new
                    {
                        r.id, scoreProduceAcc = r.ua, scoreObtainAcc = m.account, r.score, type = u.userType, typeName = u.userType.ToString(),
                        timeString = r.time, r.state, stateName = r.state == 1 ? "已生效" : "待生效", producerName = u.name,
                        producerPhone = u.phone, producerSignState = u.signState, producerUserState = u.userState
                    };
                }).ToList();
            }
            else if (t == 2 || t == 3)
            {
                List<object> page = Page(t == 2 ? m.deduct : m.reward, id, num, r => r.id, out more)
                    .Select(r => (object)new { r.id, r.score, r.time, r.activePublishers, r.activeName, r.notice, r.rewardProperty }).ToList();
                if (t == 2)
                    rac = page;
                else
                    rra = page;
            }
            return J(new
            {
                protocolId = 13, hasmore = more, upordown = id == 0, rusAll = m.recommend.Sum(r => r.score), racAll = m.deduct.Sum(r => r.score),
                rraAll = m.reward.Sum(r => r.score), all = PointsOf(m), t, rusList = rus, racList = rac, rraList = rra
            });
        }

        string Activities(Dictionary<string, string> f)
        {
            List<Activity> all = Data.activities.OrderBy(a => a.id).ToList();
            bool more;
            List<Activity> page = Page(all, I(f, "id"), I(f, "num"), a => a.id, out more);
            return J(new
            {
                protocolId = 14, hasmore = more, upordown = I(f, "id") == 0, count = all.Count,
                list = page.Select(a => new
                {
                    a.id, a.name, a.typeName, a.needScore, a.userNumber, a.userJoinNumber, a.userTypeName, a.beginTime, a.endTime,
                    a.createTime, a.detail, isEnd = Ended(a)
                }).ToList()
            });
        }

        string ActivityDetail(Member m, Dictionary<string, string> f)
        {
            return J(new { protocolId = 15, join = m.joined.Contains(I(f, "aid")), curScore = PointsOf(m) });
        }

        /// <summary>info 7 unknown, ended, full or already joined; 8 too few points; 6 joined (the points are deducted).</summary>
        string JoinActivity(Member m, Dictionary<string, string> f)
        {
            Activity a = Data.activities.Find(x => x.id == I(f, "aid"));
            int info = a == null || m.joined.Contains(a.id) || Ended(a) || a.userJoinNumber >= a.userNumber ? 7 : PointsOf(m) < a.needScore ? 8 : 6;
            if (info == 6)
            {
                m.joined.Add(a.id);
                a.userJoinNumber++;
                m.deduct.Insert(0, new Other
                {
                    id = m.deduct.Select(d => d.id).DefaultIfEmpty(0).Max() + 1, score = a.needScore, time = Now(),
                    activePublishers = a.publisher, activeName = a.name, notice = "参加活动"
                });
            }
            return J(new { protocolId = 16, info, curScore = PointsOf(m) });
        }

        /// <summary>t 1 received, 2 sent; newest first, paged by id/num.</summary>
        string Notices(Member m, Dictionary<string, string> f)
        {
            int t = I(f, "t");
            List<Notice> all = t == 2 ? Data.notices.Where(n => n.sender == m.account).OrderByDescending(n => n.id).ToList() : Received(m);
            bool more;
            List<Notice> page = Page(all, I(f, "id"), I(f, "num"), n => n.id, out more);
            return J(new { protocolId = 11, hasmore = more, upordown = I(f, "id") == 0, t, list = page.Select(n => new { n.id, n.title, n.content }).ToList() });
        }

        string NoticeDetail(Member m, Dictionary<string, string> f)
        {
            Notice n = Data.notices.Find(x => x.id == I(f, "id") && (x.sender == m.account || x.receivers.Contains(m.account)));
            if (n == null)
                return J(new { protocolId = 18, flag = 5, tip = "通知不存在" });
            return J(new { protocolId = 12, detail = new { n.title, n.typeName, n.time, writer = FindUser(n.sender).name, n.content } });
        }

        /// <summary>
        /// info 4 when title or content is empty, else 5: the notice goes to the other members that tu
        /// picks in my team (0 all, 1-3 that grade, 4 those I referred).
        /// </summary>
        string AddNotice(Member m, Dictionary<string, string> f)
        {
            string title = U(f, "ti"), content = U(f, "c");
            int tu = I(f, "tu");
            if (title == "" || content == "")
                return J(new { protocolId = 10, info = 4 });
            Data.notices.Add(new Notice
            {
                id = Data.notices.Select(n => n.id).DefaultIfEmpty(0).Max() + 1, sender = m.account, title = title, content = content,
                time = Now(), typeName = "通知",
                receivers = Data.members.Where(x => x != m && x.systemid == m.systemid && (tu == 0 || (tu == 4 ? x.comAcc == m.account : x.userType == tu))).Select(x => x.account).ToList()
            });
            return J(new { protocolId = 10, info = 5 });
        }

        /// <summary>state 2 qq not digits, 4 e-mail without @, else 1 saved; the reply carries the stored values.</summary>
        string UpdateContact(Member m, Dictionary<string, string> f)
        {
            string qq = S(f, "qq").Trim(), weixin = U(f, "weixin"), email = S(f, "email").Trim();
            int state = !qq.All(char.IsDigit) ? 2 : email != "" && !email.Contains("@") ? 4 : 1;
            if (state == 1)
            {
                m.qq = qq;
                m.weixin = weixin;
                m.email = email;
            }
            return J(new { protocolId = 23, state, qqNo = m.qq, weChat = m.weixin, email = m.email });
        }

        /// <summary>info 13 not my account, 14 old wrong, 10 new ones differ, 11 shorter than 6, 9 same as old, 12 changed.</summary>
        string UpdatePassword(Member m, Dictionary<string, string> f)
        {
            string old = S(f, "old"), new1 = S(f, "new1");
            int info = S(f, "userid") != m.account ? 13 : old != m.password ? 14 : new1 != S(f, "new2") ? 10
                : new1.Length < 6 ? 11 : new1 == old ? 9 : 12;
            if (info == 12)
                m.password = new1;
            return J(new { protocolId = 17, info });
        }

        string Meetings(Member m, Dictionary<string, string> f)
        {
            List<Meeting> all = Data.meetings.Where(x => x.owner == m.account).OrderByDescending(x => x.id).ToList();
            bool more;
            List<Meeting> page = Page(all, I(f, "id"), I(f, "num"), x => x.id, out more);
            return J(new { protocolId = 19, hasmore = more, upordown = I(f, "id") == 0, list = page.Select(x => new { x.id, x.title, x.time, x.lastContent }).ToList() });
        }

        /// <summary>Opens a room with the picked people (JSON lists): a meeting is added for me and for each picked member.</summary>
        string ChatRoom(Member m, Dictionary<string, string> f)
        {
            List<string> names = JsonMapper.ToObject<List<string>>(U(f, "userName")) ?? new List<string>();
            List<string> accounts = JsonMapper.ToObject<List<string>>(U(f, "userAccount")) ?? new List<string>();
            string people = string.Join("、", names), time = Now();
            foreach (string owner in accounts.Where(a => Data.members.Any(x => x.account == a)).Prepend(m.account))
            {
                Data.meetings.Add(new Meeting
                {
                    id = Data.meetings.Select(x => x.id).DefaultIfEmpty(0).Max() + 1, owner = owner, title = m.name + "的会议",
                    time = time, lastContent = "参会人：" + people
                });
            }
            return J(new { protocolId = 21, userName = people, setChatTime = time, SerChatPerson = m.name });
        }

        // ---- blank image ----

        /// <summary>A 1x1 white PNG built from its chunks.</summary>
        static byte[] BlankPng()
        {
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
                z.Write(new byte[] { 0, 255, 255, 255, 255 });
            Chunk(png, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 6, 0, 0, 0 });
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(MemoryStream png, string type, byte[] data)
        {
            byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            crc = ~crc;
            png.Write(new byte[] { (byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length });
            png.Write(body);
            png.Write(new byte[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc });
        }
    }
}

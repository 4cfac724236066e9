/*
 * Singleton that drives sharing and push setup through ShareSDK and through methods on the current
 * Unity Android activity, and routes message notifications into the message panel. Start registers
 * the instance, opens ShareSDK, calls the activity's push and share setup, and queues user
 * registration to run later through JobScheduler. ShareApp and TuiGuang each build a content
 * Hashtable and open the share view, and ShareResultHandler logs the outcome. OpenMessageArticle
 * either opens a message page at once or, before login, parks the id in messageid and SendAction
 * for OpenPendingMessage.
 */
using UnityEngine;
using System.Collections;
using cn.sharesdk.unity3d;
using System;

namespace E
{
    public class ShareManager : MonoBehaviour
    {
        private const string SHARE_IMAGE_URL = "http://www.stampapp.example/images/sharedownload.png";

        /// <summary>
        /// Assigned in Start, so Instance is null until this component's Start has run.
        /// </summary>
        private static ShareManager _instance;

        /// <summary>
        /// Holds a single deferred action; assigning replaces whatever was queued before.
        /// </summary>
        public System.Action SendAction;

        public static ShareManager Instance
        {
            get { return _instance; }
        }

        void Start()
        {
            _instance = this;
            ShareSDK.setCallbackObjectName("main");
            ShareSDK.open(null);

            InitUMPush();
            initShare();

            // RegisterAndroidUMPush runs later as a timed JobScheduler job, not during Start.
            JobScheduler.AddJob(RegisterAndroidUMPush,
                                JobScheduler.EJobIntervalType.ByTime,
                                2000,
                                1);
        }

        public void ShareApp()
        {
            ShareResultEvent result = new ShareResultEvent(ShareResultHandler);
            Hashtable content = new Hashtable();
            content["content"] = "邮币卡收藏品行业，首款实现各邮币卡电子盘信息及时汇总、数据排行榜、预警提醒等功能的手机软件。";
            content["image"] = SHARE_IMAGE_URL;
            content["title"] = "邮宝-做e时代的邮币投资人";
            content["url"] = "http://www.stampapp.example/statistics_dl.jsp";
            content["type"] = Convert.ToString(2);

            ShareSDK.showShareView(PlatformType.Unknown, content, result);
        }

        public void TuiGuang()
        {
            ShareResultEvent result = new ShareResultEvent(ShareResultHandler);
            Hashtable content = new Hashtable();
            content["content"] = "星联平台依托大数据为载体，拥有海量数据资源，数字化管理千万级会员体系，精准计算各层级佣金，安全操作高效便捷。星联坚持以“服务为先、技术为本”的核心理念， 用心构建集推广、营销、配售等功能为一体的先进移动客户管理体系， 打造完美闭环交易平台生态圈。公司通过强大的技术研发，专业的设计制作、完善的服务，为用户提供各种高端定制服务。";
            content["image"] = "http://cdn.stampapp.example/promoapp/img/sharelogo.png";
            content["title"] = "星联——全网最便捷式推广平台";
            // The shared link is the current user's CreateAccountUrl, so
            // AppManager.Instance.UserData must be non-null here.
            content["url"] = AppManager.Instance.UserData.CreateAccountUrl;
            content["type"] = Convert.ToString(2);

            ShareSDK.showShareView(PlatformType.Unknown, content, result);
        }

        /// <summary>
        /// Success logs the share info as JSON and Fail logs error_code and error_msg. Other states
        /// produce no output.
        /// </summary>
        private void ShareResultHandler(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end)
        {
            if (state == ResponseState.Success)
            {
                print("share result :");
                print(MiniJSON.jsonEncode(shareInfo));
            }
            else if (state == ResponseState.Fail)
            {
                print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
            }
        }

        /// <summary>
        /// Each Android helper here looks up UnityPlayer.currentActivity and calls the named Java
        /// method on it. These only work on Android, with an activity that defines those methods.
        /// </summary>
        private void InitUMPush()
        {
            AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            obj_Activity.Call("openPush");
            obj_Activity.Call("setCustomPushListenerFY");
        }


        private void RegisterAndroidUMPush()
        {
            AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            // Registers the current Uid with the activity together with a fixed second string.
            obj_Activity.Call("addUserId", HttpNetworkManager.Instance.Uid, "ifeng");

            Debug.Log("调用addUserId=======================" + HttpNetworkManager.Instance.Uid);
        }

        private void initShare()
        {
            AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            obj_Activity.Call("openShare");
        }

        public void AndroidHomePress()
        {
            AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            obj_Activity.Call("androidHomeButton");
        }

        public void CallPhone()
        {
            AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            obj_Activity.Call("CallPhone");
        }

        /// <summary>
        /// When not logged in, the id is stored and OpenPendingMessage is queued in SendAction to run
        /// after login.
        /// </summary>
        public  void OpenMessageArticle (string id)
        {
            // When logged in, this switches to the information tab, opens the message panel and
            // loads the notice page for this id.
            if (AppManager.Instance.UserData.IsLogin)
            {
                UICtrlMainTag.Instance.OnInformationClickHandler();
                InformationManager.Instance.OpenMessagePanel();
                UniWebViewManager.Instance.OpenUrl ("http://www.promoapp.example/mobile/notice_con.jsp?id=" + id);
            }
            else
            {
                messageid = id;
                SendAction = OpenPendingMessage;
            }
        }
        /// <summary>
        /// Set only while a message waits for login; OpenPendingMessage clears it after use.
        /// </summary>
        private string messageid;
        public void OpenPendingMessage()
        {
            UICtrlMainTag.Instance.OnInformationClickHandler();
            InformationManager.Instance.OpenMessagePanel();
            UniWebViewManager.Instance.OpenUrl("http://www.promoapp.example/mobile/notice_con.jsp?id=" + messageid);
            // Once cleared, a later call to OpenPendingMessage loads the page without an id.
            messageid = string.Empty;

        }
    }
}

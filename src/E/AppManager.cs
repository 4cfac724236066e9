/*
 * Root application component. Awake publishes it as the static Instance, adds the scheduling,
 * networking, gesture and config components to its own GameObject, and creates the message, manage
 * and user data objects; the other data objects come from serialized fields. Start begins the
 * remote config download and opens the login screen without waiting for the download. Other
 * screens reach every data container through the read-only properties. Update forwards each frame
 * to the resource and input managers. The server address fields are public, so values set in the
 * Inspector replace the defaults.
 */
using System.Runtime.InteropServices;
using UnityEngine;

namespace E
{
    public class AppManager : MonoBehaviour
    {
        public const float MARKET_DATA_REFRESH_INTERVAL = 3f;//行情刷新时间
        public const float UserNoticeInfo_Refresh_Interval = 20f;//暂未用
        public const float NOTICE_REFRESH_INTERVAL = 120.0f;//公告刷新时间
        /// <summary>
        /// Assigned in Awake and null until then, so code that runs before this Awake must not use
        /// it.
        /// </summary>
        public static AppManager Instance;
        #region fields
        /// <summary>
        /// 其它数据
        /// </summary>
        [SerializeField]
        private OtherData _commonData;
        /// <summary>
        /// 管理数据
        /// </summary>
        [SerializeField]
        private ManageData _manageData;

        /// <summary>
        /// 佣金数据
        /// </summary>
        [SerializeField]
        private CommissiomData _commissionData;
        /// <summary>
        /// 消息数据
        /// </summary>
        [SerializeField]
        private MessageData _messageData;

        /// <summary>
        /// 资讯数据
        /// </summary>
        [SerializeField]
        private InformationData _informationData;

        /// <summary>
        /// 用户数据
        /// </summary>
        [SerializeField]
        private UserData _userData;

        /// <summary>
        /// 活动数据
        /// </summary>
        [SerializeField]
        private ActivityData _activityData;
        /// <summary>
        /// 会议数据
        /// </summary>
        [SerializeField]
        private MeetingData _meetingData;



        [SerializeField]
        private SwipeRecognizer _swipeRecognizer;

        //大赞赏，大活动等请求发送的依据
        [HideInInspector]
        public bool AllDzpCanRefresh=false;
        #endregion
        #region Property
        public OtherData CommonData
        {
            get
            {
                return _commonData;
            }
        }

        public MessageData MessageData
        {
            get
            {
                return _messageData;
            }
        }

        public SwipeRecognizer SwipeRecognizer
        {
            get
            {
                return _swipeRecognizer;
            }
        }
        public ManageData ManageData
        {
            get
            {
                return _manageData;
            }
        }

        public CommissiomData CommissiomData
        {
            get
            {
                return _commissionData;
            }
        }
        public InformationData InformationData
        {
            get
            {
                return _informationData;
            }
        }
        public UserData UserData
        {
            get
            {
                return _userData;
            }
        }
        public ActivityData ActivityData
        {
            get
            {
                return _activityData;
            }
        }
        public MeetingData MeetingData
        {
            get
            {
                return _meetingData;
            }
        }
        #endregion

        //资源图集
        public UIAtlas Atlas;

        /// <summary>
        /// "__Internal" binds to a native function linked into the player build, as is done for iOS
        /// plugins; the call needs that native symbol to be present.
        /// </summary>
        [DllImport("__Internal")]
        private static extern void openotherapp();

        #region Config
        
        /// <summary>
        /// Callers combine these base addresses with paths; for example, AppConfig requests GameIP
        /// + "/config.eph".
        /// </summary>
        public string GameIP = "127.0.0.1:8080/S/";//服务器IP
        public string AssetIP = "127.0.0.1:8080/e/";//客户端Assets
        public string ChatIP = "127.0.0.1:8081";//聊天服务器
        public string VersionCode = "1.0";
        #endregion

        void Awake()
        {
            Instance = this;

            // AddComponent runs each added component's Awake immediately, so AppConfig.Instance is
            // already set below, before Start uses it.
            gameObject.AddComponent<JobScheduler>();
            gameObject.AddComponent<HttpNetworkManager>();

            // The swipe recognizer is kept so the SwipeRecognizer property can hand it out; the
            // other recognizers are looked up later with GetComponent.
            _swipeRecognizer = gameObject.AddComponent<SwipeRecognizer>();
            gameObject.AddComponent<PinchRecognizer>();
            gameObject.AddComponent<LongPressRecognizer>();
            gameObject.AddComponent<TapRecognizer>();

            //远程配置
            gameObject.AddComponent<AppConfig>();

            // These three data objects are created here and replace any serialized values, while
            // the other containers keep what was serialized.
            _messageData = new MessageData();
            _manageData = new ManageData();
            _userData = new UserData();

            // Reads back the LongPressRecognizer added above so its hold time can be shortened.
            gameObject.GetComponent<LongPressRecognizer>().Duration = 0.01f;//长按计时为0.01s
            Application.targetFrameRate = 60;//最佳设置
            AsyncImageDownload.CreateSingleton();
        }

        void Start()
        {
            ApplicationChrome.statusBarState = ApplicationChrome.States.TranslucentOverContent;
            ApplicationChrome.navigationBarState = ApplicationChrome.States.Hidden;
            // Runs the config download as a coroutine on this component; the login screen opens at
            // once, not after the download finishes.
            StartCoroutine(AppConfig.Instance.LoadConfigData());
            GUIFrontUIManager.Instance.OpenUI<UICtrlLogin>();
        }

        public void UICtrlMarketIndexPanelUpdate()
        {
        }

        void Update()
        {
            // The per-frame calls to these two managers come from here, so they stop when this
            // component is disabled.
            ResourceManager.Instance.Update();
            InputManager.Instance.Update();
        }

        public void OpenOtherApp()
        {
            openotherapp();
        }

        /// <summary>
        /// 释放内存，尤其是贴图(暂未使用)
        /// </summary>
        public void Clear()
        {
            // Calls Clear on each of the eight data containers, with CommonData last; each
            // container must be non-null.
            _activityData.Clear();
            _commissionData.Clear();
            _informationData.Clear();
            _manageData.Clear();
            _meetingData.Clear();
            _messageData.Clear();
            _userData.Clear();

            //释放CommonData中的数据
            _commonData.Clear();
        }
    }
}

/*
 * Sends the app's HTTP requests and routes the replies. Each request object becomes a query string
 * prefixed with the device uid and phone type. That string is split back into name/value pairs and
 * posted as a form to GameIP plus the request's action, and the reply is handled in a coroutine. A
 * JSON reply is parsed into one or more messages dispatched by protocolId to HttpMessageHandler;
 * any other text goes to the request's own Decode. The request's MsgBackAction runs afterwards
 * either way, and the many Send* methods only fill a request object and pass it to
 * SendHttpRequest.
 */
using UnityEngine; 
using System.Collections; 
using System; 
using System.Collections.Generic;
using LitJson;
using E;
using UnityEngine.SocialPlatforms;
namespace E
{
public class HttpNetworkManager : MonoBehaviour
{
 
    /// <summary>
    /// Set in Awake, so Instance returns null before this component has awoken.
    /// </summary>
    private static HttpNetworkManager _instance;
    
    private  string _uid;

    public delegate void DataBackDelegate(string data);
    protected Timer _pingTimer = new Timer();
    /// <summary>
    /// Scratch state for SendHttpRequest. formDic maps the key "字段" to field (parameter names) and
    /// "值" to content (unescaped values). The two lists grow together, one entry per name=value
    /// pair, so index i in each belongs to the same parameter. All three are cleared at the end of
    /// every SendHttpRequest.
    /// </summary>
    private Dictionary<string, List<string>> formDic = new Dictionary<string, List<string>>();
    private List<string> field = new List<string>();
    private List<string> content = new List<string>();
    
    /// <summary>
    /// Time of the last "no connection" tip. Starting at -300 makes the 300-second throttle pass on
    /// the first failure, since realtimeSinceStartup + 300 exceeds 300 for any time after start. A
    /// successful reply resets it, so the next outage shows the tip again at once.
    /// </summary>
    private float networkTipTime = -300;

    public void Awake()
    {
        _instance = this;
        // The uid must be set here because SendHttpRequest puts it into every request.
        GetUID();
    }

    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    public static HttpNetworkManager Instance
    {
        get
        {
            return HttpNetworkManager._instance;
        }
    }

    public String Uid
    {       
        get
        {
            return this._uid;
        }
        set
        {
            this._uid = value;
        }
    }

    /// <summary>
    /// 获取设备唯一标识
    /// </summary>
    private void GetUID()
    {
      // A uid cached under UUIDPHone takes precedence. An empty result (no cache file, no key, or
      // an empty value) falls back to the device identifier, which is not written back to the
      // cache. GetLocalInfo creates the cache file if it is missing.
      string szUniqueIdentifier = LocalCacheManager.GetLocalInfo(LocalCacheManager.UUIDPHone);
        if (!string.IsNullOrEmpty(szUniqueIdentifier))
        {
            this._uid = szUniqueIdentifier;
            return;
        }
        this._uid = SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// 请求数据
    /// </summary>
    /// <param name="request"></param>
    public void SendHttpRequest(BaseHttpRequest request)
    {
        // The leading '?' lets the string be split like a URL query. uid and phonetype are always
        // present, so the form is never empty. Example: if Encode() returns "id=3&num=10", the
        // result is "?uid=U&phonetype=1&id=3&num=10".
        String pInfo = "?uid=" + this._uid + "&phonetype=1";
        String paramString = (request.Encode() == String.Empty) ? pInfo : (pInfo +"&"+ request.Encode());
        // Splits at the first '?' only; values are escaped (WriteValue), so they hold no '?'.
        string[] resqStrings = paramString.Split(new char[] { '?' }, 2);
        // paramString starts with '?', so the split yields an empty first element and the whole
        // parameter list in the second.
        if (resqStrings.Length == 2)
        {
            string[] pStrings = resqStrings[1].Split(new char[] { '&' });
            int pLength = pStrings.Length;            
            for (int i = 0; i < pLength; i++) //添加字段
            {
                // Splits at the first '=' only; the value's escape (WriteValue) is taken off below.
                string[] result = pStrings[i].Split(new char[] { '=' }, 2);                
                // A pair without '=' is skipped and sends nothing. For "num=10", field gets "num"
                // and content gets "10".
                if(result.Length==2)
                {
                    // Registers each list under its key the first time, then only appends to it.
                    if (formDic.ContainsKey("字段"))
                    {
                        field.Add(result[0]);
                    }else 
                    {
                        //将结果添加到结果集中
                        field.Add(result[0]);
                        //将结果字典添加到字典集中
                        formDic.Add("字段", field);
                    }
                    if (formDic.ContainsKey("值"))
                    {
                        content.Add(Uri.UnescapeDataString(result[1]));
                    }else
                    {
                        //将结果添加到结果集中
                        content.Add(Uri.UnescapeDataString(result[1]));
                        //将结果字典添加到字典集中
                        formDic.Add("值", content);

                    }

                }
            }
        }

        // StartCoroutine runs SendFormUrl up to its first yield before returning, so the WWWForm
        // is filled from formDic before the shared lists are cleared below. Anything that read dic
        // after the yield would see emptied lists.
        StartCoroutine(SendFormUrl(AppManager.Instance.GameIP + "/" + request.action, formDic, request));  
        formDic.Clear();
        field.Clear();
        content.Clear();
    }

    /// <summary>
    /// Posts the collected fields and handles the reply. dic["字段"] and dic["值"] must both exist and
    /// have equal counts; SendHttpRequest ensures this because uid and phonetype are always added.
    /// </summary>
    IEnumerator SendFormUrl(string url, Dictionary<string,List<string>> dic, BaseHttpRequest request)
    {
        WWWForm form = new WWWForm();
        int n = dic["字段"].Count;
        for (int i = 0; i < n; i++)
        {
            form.AddField(dic["字段"][i], dic["值"][i]);
        }
        Debug.Log(url);
        WWW data = new WWW(url, form);
        yield return data;

        // On any error the reply is dropped. A "no connection" tip appears only when the device
        // reports no reachability and at least 300 seconds have passed since the last tip.
        if (data.error != null)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable && Time.realtimeSinceStartup - networkTipTime > 300.0f)
            {
                networkTipTime = Time.realtimeSinceStartup;
                UITipsManager.Instance.ShowMsg("没有网络连接");
            }
        }
        else
        {
            networkTipTime = -300;
            if (!string.IsNullOrEmpty(data.text))
            {
                // A reply that parses as JSON is consumed by the protocol handlers and Decode is
                // skipped; only non-JSON text reaches request.Decode.
                if (!HandleResponseMsg(data.text) && request != null)
                {
                    request.Decode(data.text);
                }                
            }
        }
        // Runs after success, error and empty replies alike, so callers can use it to end a wait
        // but not to learn the outcome.
        if (request != null && request.MsgBackAction != null)
        {
            request.MsgBackAction();
        }
    }

    /// <summary>
    /// 特殊网址
    /// </summary>
    /// <param name="url"></param>
    /// <param name="resp"></param>
    public void SendHttpUrl(string url, Action<string> resp)
    {
        StartCoroutine(SendHttpUrlProcess(url, resp));
    }

    /// <summary>
    /// Handles the reply the same way as SendFormUrl, but fetches url with a plain GET and no form.
    /// </summary>
    IEnumerator SendReqProcess(string url, BaseHttpRequest request)
    {
        WWW data = new WWW(url);
        yield return data;
        Debug.LogError(url);
        if (data.error != null)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable && Time.realtimeSinceStartup - networkTipTime > 300.0f)
            {
                networkTipTime = Time.realtimeSinceStartup;
                UITipsManager.Instance.ShowMsg("没有网络连接");
            }
        }
        else
        {
            networkTipTime = -300;
            if (!string.IsNullOrEmpty(data.text))
            {
                if (!HandleResponseMsg(data.text) && request != null)
                {
                    request.Decode(data.text);
                }
               
            }
        }
        if (request != null && request.MsgBackAction != null)
        {
            request.MsgBackAction();
        }
    }

    /// <summary>
    /// Errors and empty bodies are ignored and response is not called, so a caller waiting on it
    /// gets no signal.
    /// </summary>
    IEnumerator SendHttpUrlProcess(string url, Action<string> response)
    {
        WWW data = new WWW(url);
        yield return data;
        if (data.error != null)
        {            
        }
        else
        {
            if (!string.IsNullOrEmpty(data.text))
            {
                if (response != null)
                {
                    response(data.text);
                }
            }
        }
    }

    /// <summary>
    ///  退出
    /// </summary>
    public void SendOutLogin()
    {
        PK_CS_OutLogin request = new PK_CS_OutLogin();

        this.SendHttpRequest(request);
    }

    /// <summary>
    /// Returns true whenever the text parses as JSON, even if no element has an integer protocolId.
    /// Only a JsonException from parsing or handling gives false, which hands the text to the
    /// request's Decode. An array reply is dispatched element by element, in order.
    /// </summary>
    private bool HandleResponseMsg(string res)
    {
        try
        {
            JsonData jsonResponseList = JsonMapper.ToObject(res);
            if(jsonResponseList.IsArray)
            {
                for(int i=0 ; i <jsonResponseList.Count;i++)
                {
                    this.HandlerOneMessage(jsonResponseList[i]);
                }
            }
            else
            {
                this.HandlerOneMessage(jsonResponseList);
            }
            return true;
        }
        catch (JsonException)
        {
            return false;
        }  
    
    }

    /// <summary>
    /// Looks up the handler for an integer protocolId. An unknown id (null from
    /// HttpMessageHandler.Handle) is skipped but still returns true. The response object decodes
    /// the whole message before ProcessMsg acts on it.
    /// </summary>
    private bool HandlerOneMessage(JsonData data)
    {
        JsonData jsonId = data["protocolId"];
        if(jsonId.IsInt)
        {
            int pid = int.Parse(jsonId.ToString());
            BaseHttpResponse response = HttpMessageHandler.Handle(pid);
            if(response!=null)
            {
                response.DecodeJson(data);
                response.ProcessMsg();
            }
            return true;
        }
        return false;
    }

    //登录请求
    public void SendLoginClick(string sysid, string account, string mima)
    {
        PK_CS_UserLogin request = new PK_CS_UserLogin();
        request.sysId = sysid;
        request.account = account;
        request.mima = mima;
        this.SendHttpRequest(request);
    }

    //检查版本更新
    public void GetUpdateApp()
    {
        PK_CS_GetUpdateApp request = new PK_CS_GetUpdateApp();
        request.versionCode = AppManager.Instance.VersionCode;
        this.SendHttpRequest(request);

    }
    //获取我的客户列表
    public void SendGetMyOtherUserList(string UserAccount, string UserName, string UserPhone, string startTime, string endTime, int otherusernum, int Reviewed, int Signed, int UserGrade,int id,int num,int t,Action action=null)
    {
        // Every field is copied as given. action becomes MsgBackAction, which SendFormUrl invokes
        // once the reply or error has been handled.
        PK_CS_GetMyOtherUser pkmesg = new PK_CS_GetMyOtherUser();
        pkmesg.UserAccount=UserAccount;
        pkmesg.UserName=UserName;
        pkmesg.UserPhone=UserPhone;
        pkmesg.startTime=startTime;
        pkmesg.endTime=endTime;
        pkmesg.otherUserNum=otherusernum;
        pkmesg.Reviewed=Reviewed;
        pkmesg.Signed=Signed;
        pkmesg.UserGrade=UserGrade;
        pkmesg.id=id;
        pkmesg.num=num;
        pkmesg.t=t;
        pkmesg.MsgBackAction=action;
        this.SendHttpRequest(pkmesg);
    }

    //获取个人信息
    public void SendGetUserInformation() 
    {
        PK_CS_GetUserDetails request = new PK_CS_GetUserDetails();
        this.SendHttpRequest(request);
    }

    //获取消息列表
    public void SendGetMyMessageList(int type,int num,int id,Action action)
    {
        PK_CS_GetMyMessageList pkmesg = new PK_CS_GetMyMessageList();
        pkmesg.type=type;
        pkmesg.id = id;
        pkmesg.num = num;
        pkmesg.MsgBackAction = action;
        this.SendHttpRequest(pkmesg);
    }

    //获取首页图表信息
    public void SendGetIndexChartInfo()
    {
        PK_CS_GetIndexChartInfo pkmesg = new PK_CS_GetIndexChartInfo();
        this.SendHttpRequest(pkmesg);
    }
    //获取佣金列表
    public void SendGetCommissionList(string userAccount, string userName, string userPhone, string startTime, string endTime, string userGrade, string showType, int id, int num, int ct,Action action=null)
    {
        PK_CS_GetCommission pkmesg = new PK_CS_GetCommission();
        pkmesg.MsgBackAction = action;
        pkmesg.userAccount = userAccount;
        pkmesg.userName = userName;
        pkmesg.userPhone = userPhone;
        pkmesg.startTime = startTime;
        pkmesg.endTime = endTime;
        pkmesg.userGrade = userGrade;
        pkmesg.showType = showType;
        pkmesg.id = id;
        pkmesg.num = num;
        pkmesg.ct = ct;
        this.SendHttpRequest(pkmesg);
    }

    //获取我的活动列表
    public void SendGetActivityList(int id, int num, Action action = null)
    {
        PK_CS_GetActivityList pkmesg = new PK_CS_GetActivityList();        
        pkmesg.id = id;
        pkmesg.num = num;
        pkmesg.MsgBackAction = action;
        this.SendHttpRequest(pkmesg);
    }

    //获取活动详情
    public void SendGetActivityItemDetail(int id)
    {
        PK_CS_GetActivityDetail pkmesg = new PK_CS_GetActivityDetail();
        pkmesg.id = id;
        this.SendHttpRequest(pkmesg);
    }

    //获取是否可报名
    public void SendGetJoinActivityLeftIntegral(int id)
    {
        PK_CS_GetIsJoinActivity pkmesg = new PK_CS_GetIsJoinActivity();
        pkmesg.id = id;
        this.SendHttpRequest(pkmesg);
    }
    //获取佣金明细
    public void SendGetCommissionDetails()
    {
        PK_CS_GetCommissionDetails pkmesg = new PK_CS_GetCommissionDetails();
        this.SendHttpRequest(pkmesg);
    }

    //发送系统消息
    public void SendSetMessageInfo(string title, int user, string content)
    {
        PK_CS_GetSetMessageInfo pkmesg = new PK_CS_GetSetMessageInfo();
        pkmesg.title = title;
        pkmesg.user = user;
        pkmesg.content = content;
        this.SendHttpRequest(pkmesg);
    }


    //获取消息详情
    public void SendGetMessageDetail(int id)
    {
        PK_CS_GetMessageDetail pkmesg = new PK_CS_GetMessageDetail();
        pkmesg.id = id;
        this.SendHttpRequest(pkmesg);
    }

    //获取积分列表
    public void SendGetIntegralList(int id, int t,Action action = null)
    {
        PK_CS_GetIntegralList pkmesg = new PK_CS_GetIntegralList();
        pkmesg.t = t;
        pkmesg.id = id;
        pkmesg.MsgBackAction = action;
        this.SendHttpRequest(pkmesg);
    }

    //获取其他人积分列表
    public void SendGetOtherIntegralList(int id, int t,Action action = null)
    {
        // Builds the same request type with the same fields as SendGetIntegralList.
        PK_CS_GetIntegralList pkmesg = new PK_CS_GetIntegralList();
        pkmesg.t = t;
        pkmesg.id = id;
        pkmesg.MsgBackAction = action;
        this.SendHttpRequest(pkmesg);
    }

    //修改密码
    public void SendUpdatePassword(string userId, string oldPass,string new1 , string new2 )
    {
        PK_CS_UpdatePass pkmesg = new PK_CS_UpdatePass();
        pkmesg.id = userId;
        pkmesg.old = oldPass;
        pkmesg.new1 = new1;
        pkmesg.new2 = new2;
        this.SendHttpRequest(pkmesg);
    }

    //意见反馈
    public void SendProposal(string advice)
    {
        PK_CS_Proposal pkmesg = new PK_CS_Proposal();
        pkmesg.advice = advice;
        this.SendHttpRequest(pkmesg);
    }

    //获取会议列表
    public void SendGetMeetingList( int id, int num,Action action=null)
    {
        PK_CS_GetMyMeetingList pkmesg = new PK_CS_GetMyMeetingList();
        pkmesg.id = id;
        pkmesg.num = num;
        pkmesg.MsgBackAction = action;
        this.SendHttpRequest(pkmesg);
    }

    //获取联系人列表
    public void SendGetContactPeople()
    {
        PK_CS_GetContactPeople pkmesg = new PK_CS_GetContactPeople();        
        this.SendHttpRequest(pkmesg);
    }

    //获取聊天室人员信息
    public void SendGetChatRoomPeople(List<string> userName,List<string> userAccount)
    {
        PK_CS_GetChatRoom pkmesg = new PK_CS_GetChatRoom();
        pkmesg.userName = userName;
        pkmesg.userAccount = userAccount;
        this.SendHttpRequest(pkmesg);
    }

    //修改个人资料
    public void SendUpdateTencent(string qq,string weixin,string email)
    {
        PK_CS_UpdateTencent pkmesg = new PK_CS_UpdateTencent();
        pkmesg.qq = qq;
        pkmesg.weixin = weixin;
        pkmesg.email = email;
        this.SendHttpRequest(pkmesg);
    }

    //产品趋势
    public void SendMonthChartLineRequest()
    {
        PK_CS_GetMonthChartLineInfo pkmesg = new PK_CS_GetMonthChartLineInfo();        
        this.SendHttpRequest(pkmesg);
    }

    //获取标签
    public void SendUpdateMyTags()
    {
        PK_CS_GetMyTags pkmesg = new PK_CS_GetMyTags();
        this.SendHttpRequest(pkmesg);
    }

    //设置用户标签
    public void SendSaveUserTags(string userAccount, string tags)
    {
        PK_CS_GetUserTags pkmesg = new PK_CS_GetUserTags();
        pkmesg.userAccount = userAccount;
        pkmesg.userTags = tags;
        this.SendHttpRequest(pkmesg);
    }
    //添加我的标签
    public void SendSaveMyTag(string tag)
    {
      PK_CS_GetAddTag pkmesg = new PK_CS_GetAddTag();
      pkmesg.tag=tag;
      this.SendHttpRequest(pkmesg);
    }
    
    //删除我的标签
    public void SendDeleteMyTag(string tag)
    {
        PK_CS_GetDeletMyTags pkmesg = new PK_CS_GetDeletMyTags();
        pkmesg.tag=tag;
        this.SendHttpRequest(pkmesg);
    }
}
}

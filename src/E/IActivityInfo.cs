/*
 * Holds one activity record decoded from a server JSON object, plus per-user fields (myIntegral,
 * isJoin) that DecodeJson never sets. DecodeJson maps server keys onto fields, and Copy moves
 * state from another instance into this one.
 */
using UnityEngine;
using LitJson;


namespace E
{
    public class IActivityInfo : BaseHttpResponse
    {
        public int id;          //活动ID
        public int myId;        //哪个用户的id
        public string activityName; //活动名称
        public string type; //类型
        public int needIntegral;    //活动需要消费的积分，参与活动时要传入这个
        public int peopleCount; //限制人数
        public int joinPeople;  //参加人数
        public string grade;    //参加等 
        public string startTime;    //开始时间
        public string endTime;
        public string publishTime;  //发布时间
        public string activityRule;    //活动规则
        public bool isActiviting;     //是否正在进行

        public int myIntegral;      //我的积分
        public bool isJoin;         //是否参加



        /// <summary>
        /// Server keys differ from the field names: name, typeName, needScore, userNumber,
        /// userJoinNumber, userTypeName, beginTime, createTime and detail. String fields are read
        /// by direct indexing and ToString, while integers go through the getInt helper.
        /// </summary>
        public override void DecodeJson(JsonData res)
        {
            id = getInt(res, "id");
           
            activityName = res["name"].ToString();
            
            type = res["typeName"].ToString();
           
            needIntegral = getInt(res, "needScore");
           
            peopleCount = getInt(res, "userNumber");
           
            joinPeople = getInt(res, "userJoinNumber");
           
            grade = res["userTypeName"].ToString();
            
            startTime = res["beginTime"].ToString();
          
            endTime = res["endTime"].ToString();
           
            publishTime = res["createTime"].ToString();
           
            activityRule = res["detail"].ToString();
           
            // isActiviting takes the value of the isEnd key as getBool returns it, with no
            // inversion.
            isActiviting = getBool(res, "isEnd");
        }

        /// <summary>
        /// Copies every field except myId, needIntegral and isActiviting, which keep this
        /// instance's values.
        /// </summary>
        public void Copy(IActivityInfo other)
        {
           
            id = other.id;
            activityName = other.activityName;
            type = other.type;
           
            peopleCount = other.peopleCount;
            joinPeople = other.joinPeople;
            grade = other.grade;
            startTime = other.startTime;
            endTime = other.endTime;
            publishTime = other.publishTime;
            activityRule = other.activityRule;

            myIntegral = other.myIntegral;
            isJoin = other.isJoin;

        }
    }
}

/*
 * Holds one record of points spent, for example on an activity, decoded from JSON keys that match
 * the field names. Copy moves all seven fields.
 */
using UnityEngine;
using LitJson;
using E;

namespace E
{
    /// <summary>
    /// 货币信息，主要参加活动消费的钱
    /// </summary>
    public class OtherIntegraoInfo : BaseHttpResponse
    {
        public int id;      //获得积分的人的Id
        public int score;       //消耗的积分值
        public string time; //消耗时间
        public string activePublishers; //消耗的人员(发起人员），这个在我的下属的积分信息有用到，如果是积分界面调用这个方法，它就是消耗积分的员工。文档定义这里写"员工"
        public string activeName;   //消耗的活动名称
        public string notice;   //消耗的备注
        public string rewardProperty;   //消耗的奖励类型


        /// <summary>
        /// id and score go through getInt, and the other five fields are read by direct indexing
        /// and ToString.
        /// </summary>
        public override void DecodeJson(JsonData res)
        {
            id = getInt(res, "id");
            score = getInt(res, "score");
            time = res["time"].ToString();
            activePublishers = res["activePublishers"].ToString();
            activeName = res["activeName"].ToString();
            notice = res["notice"].ToString();
            rewardProperty = res["rewardProperty"].ToString();
        }


        /// <summary>
        /// Each of the seven fields is overwritten, so the target ends up a full copy of other.
        /// </summary>
        public void Copy(OtherIntegraoInfo other)
        {
            id = other.id;
            score = other.score;
            time = other.time;
            activePublishers = other.activePublishers;
            activeName = other.activeName;
            notice = other.notice;
            rewardProperty = other.rewardProperty;

        }
    }
}

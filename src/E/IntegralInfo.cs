/*
 * Holds one row of the points list decoded from server JSON. It records who produced and who
 * obtained the points, the amount and status, and the producer's contact details and review state.
 * DecodeJson maps the keys nearly one to one, Copy moves every field, and GetGradeName turns a
 * code into a Chinese grade.
 */
using System;
using LitJson;
using E;

namespace E
{
    /// <summary>
    /// 我的积分列表界面的数据信息
    /// </summary>
    public class IntegralInfo : BaseHttpResponse
    {
        public int id;		//获得积分的那个人的ID
        /// <summary>
        /// Filled from the scoreProduceAcc key.
        /// </summary>
        public string scroProduceAcc;       //获取积分的人的账户
        public string scoreObtainAcc;       //产生积分的人的账户
        public int score;   //获得的积分
        /// <summary>
        /// type keeps the integer from the type key, while grade is built separately from typeName.
        /// </summary>
        public int type;    //（用户的）身份
        public string grade;    //用户身份 ！！注意用的字符串
        public string time; //积分获取时间是啥时候
        public int state;   //积分获取的状态
        public string stateName;    //状态名
        public string producerName; //积分产生的原因
        public string producerPhone;    //产生的原因的电话
        public string producerSignState;    //签约状态
        public string producerUserState;    //审核状态

		public override void DecodeJson(JsonData res)
        {
            id = getInt(res,"id");
            scroProduceAcc = res["scoreProduceAcc"].ToString();
            scoreObtainAcc = res["scoreObtainAcc"].ToString();
            score = getInt(res,"score");
            type = getInt(res,"type");
            // The typeName string goes through GetGradeName, so only 1 to 4 give named grades and
            // any other text becomes 普通用户.
            grade = GetGradeName(res["typeName"].ToString());
            time = res["timeString"].ToString();
            state = getInt(res,"state");
            stateName = res["stateName"].ToString();
            producerName = res["producerName"].ToString();
            producerPhone = res["producerPhone"].ToString();
            producerSignState = res["producerSignState"].ToString();
            producerUserState = res["producerUserState"].ToString();
        }


		/// <summary>
		/// Every field is copied, including grade and stateName.
		/// </summary>
		public void Copy(IntegralInfo other)
        {
            id = other.id;
            scroProduceAcc = other.scroProduceAcc;
            scoreObtainAcc = other.scoreObtainAcc;
            score = other.score;
            type = other.type;
            grade = other.grade;
            time = other.time;
            state = other.state;
            stateName = other.stateName;
            producerName = other.producerName;
            producerPhone = other.producerPhone;
            producerSignState = other.producerSignState;
            producerUserState = other.producerUserState;
        }
        /// <summary>
        /// 将用户等级转为中文
        /// </summary>
        /// <param name="index">Index.</param>
        private string GetGradeName(string index)
        {
            // Codes 1 to 4 give 二级代理, 一级代理, 金牌代理 and 超级代理 in that order, and every other value
            // gives 普通用户.
            switch (index)
            {
                case "1":
                    return "二级代理";
                case "2":
                    return "一级代理";
                case "3":
                    return "金牌代理";
                case "4":
                    return "超级代理";
                default:
                    return "普通用户";
            }
        }

    }
}

/*
 * Holds one row of a commission list decoded from server JSON. DecodeJson reads the tran and bro
 * keys, turns the numeric user type into a Chinese grade name with GetGradeName, and builds a
 * display date range. Copy moves the decoded fields between instances.
 */
using System;
using LitJson;

namespace E
{
    /// <summary>
    /// 我的佣金列表界面的数据信息
    /// </summary>
    public class ICommissionInfo : BaseHttpResponse
    {
        public int id;          //赚取佣金的人的ID，查看详情的时候要传给服务器
        public int myId;    //我的ID，没啥用
        public int count;       //赚取佣金的次数
        public string allMoney;	//总佣金
        public string userAccount;  //用户账户
        public string userName; //用户名
        public string userPhone;    //用户电话
        public string userGrade;    //用户等级 ！！！注意用的是中文字符串
        public string date; //贡献时间
        public string dateStar;	//贡献开始时间
        public string dateEnd;	//贡献截止时间
        public string chargePeopel;	//用户归属人员（由哪个员工配置的）
        public string money;    //佣金金额

        public override void DecodeJson(JsonData res)
        {
            id = getInt(res, "id");
            userAccount = res["tranUserAcc"].ToString();
            userName =  res["tranUserName"].ToString(); 
            userPhone = res["userPhone"].ToString();
            // userGrade holds the Chinese label produced by GetGradeName, not the raw tranUserType
            // code.
            userGrade = GetGradeName(res["tranUserType"].ToString());
            dateStar = res["time"].ToString();
            dateEnd = res["endTime"].ToString();
            // Joins the two times with 到, so a time of x and an endTime of y give a date of x到y.
            date = dateStar + "到" + dateEnd ;
            chargePeopel = res["broUserName"].ToString();
            money = res["bro"].ToString();
        }


        /// <summary>
        /// count, allMoney and myId are not copied.
        /// </summary>
        public void Copy(ICommissionInfo other)
        {
            id = other.id;
            userAccount = other.userAccount;
            userName = other.userName;
            userPhone = other.userPhone;
            userGrade = other.userGrade;
            date = other.date;
            dateStar = other.dateStar;
            dateEnd = other.dateEnd;
            chargePeopel = other.chargePeopel;
            money = other.money;
        }
        /// <summary>
        /// 将用户等级转为中文
        /// </summary>
        /// <param name="index">Index.</param>
        private string GetGradeName(string index)
        {
            // Codes 1 to 4 map to named agent grades, with 1 giving 二级代理 and 2 giving 一级代理. Any
            // other string, including an empty one, falls to 普通用户.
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

/*
 * Holds a user's profile and the counts of users below them, decoded from one server JSON object.
 * DecodeJson mixes direct indexing, the getStr and getInt helpers, and a loop that gathers the
 * non-empty tags, and it turns the numeric userType into a Chinese grade name. Copy moves most
 * profile and count fields between instances.
 */
using System;
using System.Collections.Generic;
using LitJson;
using System.Security.Cryptography.X509Certificates;

namespace E
{
    public class IUserInfo : BaseHttpResponse
    {
        public int uid;
        public string userAccount;
        public string userName;
        public string userPhone;
        public string userGrade;
        public string recommendAccount;
        public string accountTime;
        public string reviewedState;
        public string signedState;
        public string qq;
        public string weixin;
        public string email;
        public int myUserNum;//用户数量　
        public int oneGradeNum;//一级用户数
        public int twoGradeNum;//二级用户数
        public int unReviewedNum;//未审核数
        public int unSignedNum;//未签约数
        public string ag;
        /// <summary>
        /// Null until DecodeJson sees a non-null tagList, at which point a fresh list replaces any
        /// earlier one.
        /// </summary>
        public List<string> tags;




        public override void DecodeJson(JsonData res)
        {
            uid = getInt(res, "id");
            userAccount = res["userAccount"].ToString();
            userName = res["userName"].ToString();
            userPhone = getStr(res, "userPhone");
            // userGrade keeps the label from GetGradeName, so the raw userType code is not stored.
            userGrade = GetGradeName(res["userType"].ToString());
            recommendAccount = getStr(res,"comAcc");
            accountTime = res["createTime"].ToString();
            reviewedState = res["userState"].ToString();
            signedState = res["signState"].ToString();
            qq = getStr(res,"qq");
            weixin = getStr(res, "weixin");
            email = getStr(res, "email");
            myUserNum = getInt(res,"userCount");
            oneGradeNum = getInt(res, "user1Count");
            twoGradeNum = getInt(res, "user2Count");
            // userACount feeds the unreviewed count and userSCount the unsigned count.
            unReviewedNum = getInt(res, "userACount");
            unSignedNum = getInt(res, "userSCount");
            ag = res["ag"].ToString();
            JsonData tagList = res["tagList"];
            // A JSON null for tagList skips this block and leaves tags unchanged.
            if(tagList != null)
            {
                tags = new List<string>();
                for(int i = 0;i <tagList.Count;i++)
                {
                    // Empty entries are dropped, so a tagList of ["a", "", "b"] yields the tags a
                    // and b.
                    if(!string.IsNullOrEmpty(tagList[i].ToString()))
                    {
                        tags.Add(tagList[i].ToString());
                    }
                }
            }

        }


        /// <summary>
        /// qq, weixin, email, ag and tags are not copied, so they keep this instance's values.
        /// </summary>
        public void Copy(IUserInfo other)
        {
            uid = other.uid;
            userAccount = other.userAccount;
            userName = other.userName;
            userPhone = other.userPhone;
            userGrade = other.userGrade;
            recommendAccount = other.recommendAccount;
            accountTime = other.accountTime;
            reviewedState = other.reviewedState;
            signedState = other.signedState;
            myUserNum = other.myUserNum;
            oneGradeNum = other.oneGradeNum;
            twoGradeNum = other.twoGradeNum;
            unReviewedNum = other.unReviewedNum;
            unSignedNum = other.unSignedNum;
        }

        /// <summary>
        /// 将用户等级转为中文
        /// </summary>
        /// <param name="index">Index.</param>
        private string GetGradeName(string index)
        {
            // Uses the same mapping as the commission record: 1 is 二级代理, 2 is 一级代理, 3 is 金牌代理, 4
            // is 超级代理, and anything else is 普通用户.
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

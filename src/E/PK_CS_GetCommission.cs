using System.Text;
using UnityEngine;
using PK;

namespace E
{
    public class PK_CS_GetCommission : BaseHttpRequest
    {
        public string userAccount;
        public string userName;
        public string userPhone;
        public string startTime;
        public string endTime;
        public string userGrade;
        public string showType;  //t=1是提佣，t=2是审核提佣
        public int id;
        public int num;
        public int ct; //这个是用来判断是否需要统计查询结果数量的，需要统计为1，不需要则为0
        public PK_CS_GetCommission()
            : base()
        {
            action = "sbi.action";
        }

        /// <summary>
        /// Only un goes through WriteUTF; ua and up are sent as typed. A null field sends an empty
        /// value such as "ua=". Every key is always sent.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("ua=");
            str.Append(WriteValue(userAccount));
            str.Append("&un=");
            str.Append(WriteUTF(userName));
            str.Append("&up=");
            str.Append(WriteValue(userPhone));
            str.Append("&begin=");
            str.Append(startTime);
            str.Append("&end=");
            str.Append(endTime);
            str.Append("&st=");
            str.Append(showType);
            str.Append("&ut=");
            str.Append(userGrade);
            str.Append("&id=");
            str.Append(id);
            str.Append("&num=");
            str.Append(num);
            str.Append("&ct=");
            str.Append(ct);

            return str.ToString();
        }
    }
}

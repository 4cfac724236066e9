using System.Text;
using UnityEngine;
using PK;

namespace E
{
    public class PK_CS_GetMyOtherUser : BaseHttpRequest
    {
        public string UserAccount;
        public string UserName;
        public string UserPhone;
        public string startTime;
        public string endTime;
        public int otherUserNum;
        public int Reviewed;
        public int Signed;
        public int UserGrade;
        public int id;      //id
        public int num;	//要求的数量
        public int t;	//查询类型（0是下属用户，1是高下属用户）

        public PK_CS_GetMyOtherUser()
            : base()
        {
            action = "su.action";
        }

        /// <summary>
        /// Every filter is always sent, even when empty. Unset integers go as 0 and null strings as
        /// empty values. Only un goes through WriteUTF; ua and up are sent as typed. Key order is
        /// ua, un, up, begin, end, sn, us, ss, ut, id, num, t.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("ua=");
            str.Append(WriteValue(UserAccount));
            str.Append("&un=");
            str.Append(WriteUTF(UserName));
            str.Append("&up=");
            str.Append(WriteValue(UserPhone));
            str.Append("&begin=");
            str.Append(startTime);
            str.Append("&end=");
            str.Append(endTime);
            str.Append("&sn=");
            str.Append(otherUserNum);
            str.Append("&us=");
            str.Append(Reviewed);
            str.Append("&ss=");
            str.Append(Signed);
            str.Append("&ut=");
            str.Append(UserGrade);
            str.Append("&id=");
            str.Append(id);
            str.Append("&num=");
            str.Append(num);
            str.Append("&t=");
            str.Append(t);

            return str.ToString();
        }
    }
}

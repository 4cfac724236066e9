/*
 * Holds one contact entry with a name and an account. DecodeJson and Copy move only userName and
 * userAccount, leaving id and isCheck as they are.
 */
using LitJson;

namespace E
{
    public class IContactPeopleInfo : BaseHttpResponse
    {
        public string userName;
        public string userAccount;
        public int id;
        public bool isCheck;




        public override void DecodeJson(JsonData res)
        {
            userName = res["userName"].ToString();
            userAccount = res["userAccount"].ToString();
        }


        public void Copy(IContactPeopleInfo info)
        {
            userName = info.userName;
            userAccount = info.userAccount;
        }
    }
}

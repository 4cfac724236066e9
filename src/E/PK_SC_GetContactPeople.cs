/*
 * Decodes the contact list into IContactPeopleInfo entries and passes the object to
 * MeetingData.UpdateContactPeople.
 */
using LitJson;
using System.Collections.Generic;

namespace E
{
    //通讯录列表
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetContactPeople)]
    public class PK_SC_GetContactPeople : BaseHttpResponse
    {
        public List<IContactPeopleInfo> list = new List<IContactPeopleInfo>();

        public PK_SC_GetContactPeople()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            JsonData listobj = res["list"];
            for (int i = 0; i < listobj.Count; i++)
            {
                IContactPeopleInfo info = new IContactPeopleInfo();
                info.DecodeJson(listobj[i]);
                // Set after DecodeJson, so the array position replaces any id it assigned; three
                // contacts get ids 0, 1 and 2 in array order.
                info.id = i;
                list.Add(info);
            }
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.MeetingData.UpdateContactPeople(this);
        }
    }
}

/*
 * Decodes the join-activity check into a result code from "info" and the remaining points from
 * "curScore". ProcessMsg first shows the code as an IResult tip and then updates ActivityData with
 * the remaining points.
 */
using LitJson;

namespace E
{
    //是否可以参加活动
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetIsJoinActivity)]
    public class PK_SC_GetIsJoinActivity : BaseHttpResponse
    {
        public int joinResult;
        public int leftIntegral;

        public PK_SC_GetIsJoinActivity()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            this.joinResult = getInt(res, "info");
            this.leftIntegral = getInt(res, "curScore");
        }

        public override void ProcessMsg()
        {
            UITipsManager.Instance.HandlerCommonMsg((IResult)joinResult);
            AppManager.Instance.ActivityData.UpdateLeftIntegral(this);
        }
    }
}

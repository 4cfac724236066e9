/*
 * Decodes the activity-detail response into whether the user has joined and their current score,
 * then hands the whole object to ActivityData.UpdateJoinAndScore, which reads these public fields.
 */
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetActivityDetail)]
    public class PK_SC_GetActivityDetail : BaseHttpResponse
    {
        public bool isJoin;
        public int curScore;

        public PK_SC_GetActivityDetail()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            isJoin = getBool(res, "join");
            curScore = getInt(res, "curScore");
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.ActivityData.UpdateJoinAndScore(this);
        }
    }
}

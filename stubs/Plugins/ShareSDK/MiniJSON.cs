// Stand-in for MiniJSON as shipped with ShareSDK: jsonEncode hands on to LitJson.
using LitJson;

namespace cn.sharesdk.unity3d
{
    public static class MiniJSON
    {
        public static string jsonEncode(object json) { return JsonMapper.ToJson(json); }
    }
}

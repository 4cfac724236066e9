// Stand-in for the ShareSDK Unity plug-in (namespace cn.sharesdk.unity3d): no share sheet; showShareView keeps the content in LastShared, reports it and answers Success.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum ResponseState { Success, Fail }

    public enum PlatformType { Unknown }

    public delegate void ShareResultEvent(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end);

    public static class ShareSDK
    {
        /// <summary>
        /// The content of the last share.
        /// </summary>
        public static Hashtable LastShared;

        public static void setCallbackObjectName(string objectName) { }
        public static void open(string appKey) { }

        public static void showShareView(PlatformType type, Hashtable content, ShareResultEvent resultHandler)
        {
            LastShared = content;
            Debug.Log("ShareSDK share " + MiniJSON.jsonEncode(content));
            resultHandler(ResponseState.Success, type, content, null, true);
        }
    }
}

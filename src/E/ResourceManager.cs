using System.Collections;
using UnityEngine;

namespace E
{
    /// <summary>
    /// Loads the pictures the screens show from the asset server into their textures.
    /// </summary>
    public class ResourceManager
    {
        private static ResourceManager _instance;

        public static ResourceManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ResourceManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Called every frame by AppManager; the loads advance in their coroutines.
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// Loads the image at url (a bare file name is looked up under AppManager.AssetIP) into
        /// target, then calls onDone.
        /// </summary>
        public void RetrieveUIMaterial(string url, UITexture target, Callback onDone, object owner, bool flag)
        {
            AppManager.Instance.StartCoroutine(Load(url.Contains("/") ? url : AppManager.Instance.AssetIP + url, target, onDone));
        }

        private IEnumerator Load(string url, UITexture target, Callback onDone)
        {
            WWW www = new WWW(url);
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                target.mainTexture = www.texture;
            }
            onDone();
        }
    }
}

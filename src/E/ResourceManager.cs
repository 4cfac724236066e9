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
        /// Loads the picture of that name from AppManager.AssetIP into target, then calls onDone.
        /// </summary>
        public void RetrieveUIMaterial(string name, UITexture target, Callback onDone, object owner, bool flag)
        {
            AppManager.Instance.StartCoroutine(Load(AppManager.Instance.AssetIP + name, target, onDone));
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

/*
 * Lazily created single shared object that hands a URL to the web view panel.
 */
using UnityEngine;
using E;

namespace E
{
    public class UniWebViewManager
    {

        private string _url;

        private static UniWebViewManager _instance;


        public string Url
        {
            get { return _url; }
        }

        public static UniWebViewManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UniWebViewManager();
                }
                return _instance;
            }
        }

        public void OpenArticle(int articleid)
        {
        }

        public void OpenUrl(string url)
        {
            
            // The URL is stored before UICtrlUniWebView opens so that panel can read it through
            // Url.
            _url =url;
            GUIFrontUIManager.Instance.OpenUI<UICtrlUniWebView>();

        }

        
    }
}

// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient, started at once on a background task.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value)))); } }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false });
        internal static int inFlight;

        volatile bool done;
        string _error;
        byte[] _bytes;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            if (!url.Contains("://")) url = "http://" + url;
            Interlocked.Increment(ref inFlight);
            byte[] body = form == null ? null : form.data;
            Task.Run(async () =>
            {
                try
                {
                    HttpRequestMessage req = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, url);
                    if (body != null)
                    {
                        req.Content = new ByteArrayContent(body);
                        req.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    }
                    using (HttpResponseMessage res = await client.SendAsync(req))
                    {
                        _bytes = await res.Content.ReadAsByteArrayAsync();
                        if (!res.IsSuccessStatusCode) _error = (int)res.StatusCode + " " + res.ReasonPhrase;
                    }
                }
                catch (Exception e) { _error = e.InnerException != null ? e.InnerException.Message : e.Message; }
                finally
                {
                    done = true;
                    Interlocked.Decrement(ref inFlight);
                }
            });
        }

        public bool isDone { get { return done; } }
        public string error { get { return done ? _error : null; } }
        public byte[] bytes { get { return done && _bytes != null ? _bytes : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture
        {
            get
            {
                // Always a 2 by 2 texture holding the raw bytes, where Unity decodes the image and
                // takes its size.
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }

        /// <summary>
        /// Does nothing, so a request in flight runs on, unlike Unity, which aborts an unfinished
        /// download.
        /// </summary>
        public void Dispose() { }

        public static string EscapeURL(string s) { return HttpUtility.UrlEncode(s, Encoding.UTF8); }
        public static string UnEscapeURL(string s) { return HttpUtility.UrlDecode(s, Encoding.UTF8); }
    }
}

/*
 * Downloads a remote config file and turns INI-style text into a flat key/value dictionary.
 * AppManager adds this component in its Awake, which sets the static Instance. Its Start then runs
 * LoadConfigData as a coroutine, and the downloaded bytes replace any earlier copy at path under
 * persistentDataPath. ParseIni works on raw bytes, reads only key=value lines that come after a
 * section header, and merges every section into one dictionary.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

namespace E
{
    public class AppConfig : MonoBehaviour
    {
        /// <summary>
        /// Set only by Awake, so it stays null until this component has been added to a GameObject;
        /// Instance must not be read before that.
        /// </summary>
        private static AppConfig _instance = null;
        /// <summary>
        /// Full path of the saved download, written by LoadConfigData.
        /// </summary>
        string path = Application.persistentDataPath + "/Config/config.eph";
        private AppConfig()
        {

        }

        public static AppConfig Instance
        {
            get
            {
                return _instance;
            }
        }

        void Awake()
        {
            _instance = this;
        }

        public IEnumerator LoadConfigData()
        {
            WWW data = new WWW(AppManager.Instance.GameIP + "/config.eph");
            yield return data;//wait unit down
            // Nothing is saved if the request object is gone or has not finished.
            if (data == null || !data.isDone)
            {
                yield break;
            }
            // On a request error the error is logged and the previously saved file is left
            // untouched.
            if (!string.IsNullOrEmpty(data.error))
            {
                Debug.LogError(string.Format("LoadingClientConfig Failed:{0}", data.error));
                data.Dispose();
                yield break;
            }
            // Overwrites the saved copy, creating the Config folder first.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path,data.bytes);
            data.Dispose();
        }

        /// <summary>
        /// Lines before the first line starting with "[" are skipped, and blank lines and lines
        /// starting with ";" are ignored. Each new "[" header starts another pass over key=value
        /// lines. Keys and values are trimmed, so "name = abc" gives key "name" and value "abc".
        /// Keys from every section share one dictionary.
        /// </summary>
        public Dictionary<string, string> ParseIni(byte[] data)
        {
            Dictionary<string, string> ids = new Dictionary<string, string>();
            try
            {
                using (MemoryStream buffer = new MemoryStream(data))
			    {
                    using (StreamReader iniFile = new StreamReader( buffer,System.Text.Encoding.UTF8))
                    {

                        string Line = iniFile.ReadLine();
                        while (Line != null)
                        {
                            if (Line.StartsWith("["))
                            {
                                while ((Line = iniFile.ReadLine()) != null)
                                {
                                    if (Line != string.Empty && !Line.StartsWith(";"))
                                    {
                                        if (Line.Substring(0, 1) == "[")
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            int index = Line.IndexOf('=');
                                            if (index < 0)
                                            {
                                                // A line without "=" ends the current section, and
                                                // the outer loop then skips lines until the next
                                                // header.
                                                TKLog.LogError(Line + " don't have =");
                                                break;
                                            }
                                            string key = Line.Substring(0, index).Trim();
                                            // A key already seen, in this or any earlier section,
                                            // also ends the current section, and the first value
                                            // is kept.
                                            if (ids.ContainsKey(key))
                                            {
                                                TKLog.LogError(key + " is exist!");
                                                break;
                                            }
                                            string value = Line.Substring(index + 1).Trim();
                                            ids[key] = value;
                                        }
                                    }

                                }
                                // The inner loop exits either with null at the end of the input or
                                // with the header line that stopped it; continue reprocesses that
                                // header without reading another line.
                                if (Line == null)
                                {
                                    break;
                                }
                                continue;
                            }
                            Line = iniFile.ReadLine();
                            if (Line == null)
                            {
                                break;
                            }
                        }

                    }
			    }
            }
            catch (System.Exception exception)
            {
                // Any exception, including the one MemoryStream throws for null data, is logged,
                // and the entries parsed so far are returned.
                TKLog.Log(exception);
            }
            return ids;
        }
    }
}

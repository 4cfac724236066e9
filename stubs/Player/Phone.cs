// Stands in for the Unity player and the phone: builds what the app's scene holds, runs frames, and acts as the screen and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using E;

namespace Player
{
    public class Phone
    {
        /// <summary>The scene file's objects: "main" with AppManager (its address fields as the scene sets them) and ShareManager.</summary>
        public void Build(string server, string chat)
        {
            EngineLoop.Reset();
            // A start is a new process: no listener of an earlier scene is left in the Messenger.
            ((System.Collections.IDictionary)typeof(Messenger).Assembly.GetType("MessengerInternal").GetField("eventTable", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
            GameObject main = new GameObject("main");
            AppManager app = main.AddComponent<AppManager>();
            app.GameIP = server + "/S/";
            app.AssetIP = server + "/e/";
            app.ChatIP = chat;
            main.AddComponent<ShareManager>();
            EngineLoop.RunUntilIdle();
        }

        public void Type(string viewField, string text)
        {
            ((UIInput)Field(viewField, 0)).value = text;
            EngineLoop.RunUntilIdle();
        }

        /// <summary>Invokes a button handler of the Nth open view or row of that class.</summary>
        public void Tap(string viewMethod, int n = 0)
        {
            string[] part = viewMethod.Split('.');
            MonoBehaviour view = Find(part[0], n);
            view.GetType().GetMethod(part[1]).Invoke(view, BindingFlags.DoNotWrapExceptions, null, null, null);
            EngineLoop.RunUntilIdle();
        }

        /// <summary>Taps the first active object with a click listener whose path ends with the name ("BtnOk", "Item12/Btn").</summary>
        public void TapObject(string name)
        {
            UIEventListener listener = InOrder<UIEventListener>().First(l => Path(l.transform).EndsWith("/" + name));
            listener.onClick(listener.gameObject);
            EngineLoop.RunUntilIdle();
        }

        /// <summary>A shown web page is a native view over the player: it takes Android's back key (key code 4).</summary>
        public void Key(string key)
        {
            UniWebView page = InOrder<UniWebView>().LastOrDefault(w => w.IsShown);
            if (page != null && key == "Escape")
                page.ReceivedKeyCode("4");
            else
                UnityEngine.Input.SimulateKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), key));
            EngineLoop.RunUntilIdle();
        }

        /// <summary>A push notice tapped: the native side sends the notice id to the object "main".</summary>
        public void Push(string id)
        {
            GameObject.Find("main").SendMessage("OpenMessageArticle", id);
            EngineLoop.RunUntilIdle();
        }

        public void Swipe(string direction)
        {
            AppManager.Instance.SwipeRecognizer.Swipe(direction == "left" ? FingerGestures.SwipeDirection.Left : FingerGestures.SwipeDirection.Right);
            EngineLoop.RunUntilIdle();
        }

        public void Pull(string view, string direction)
        {
            MonoBehaviour v = Find(view, 0);
            UIScrollView scroll = (UIScrollView)v.GetType().GetFields().First(f => f.FieldType == typeof(UIScrollView)).GetValue(v);
            if (direction == "down")
                scroll.PullDown();
            else
                scroll.PullUp();
            EngineLoop.RunUntilIdle();
        }

        /// <summary>Rolls a centring list (a pop list) until the Nth open row of that class sits in its centre.</summary>
        public void Roll(string row, int n)
        {
            Transform t = Find(row, n).transform;
            while (t.parent.GetComponent<UICenterOnChild>() == null)
                t = t.parent;
            t.parent.GetComponent<UICenterOnChild>().CenterOn(t);
            EngineLoop.RunUntilIdle();
        }

        /// <summary>Lets the milliseconds pass, running frames: what arrives on a socket meanwhile (chat) is handled.</summary>
        public void Wait(int ms)
        {
            System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
            do
            {
                EngineLoop.Frame();
                System.Threading.Thread.Sleep(5);
            } while (sw.ElapsedMilliseconds < ms);
        }

        public bool IsOpen(string view)
        {
            return Open(view).Count > 0;
        }

        public string Label(string viewField, int n = 0)
        {
            return ((UILabel)Field(viewField, n)).text;
        }

        public string Input(string viewField, int n = 0)
        {
            return ((UIInput)Field(viewField, n)).value;
        }

        /// <summary>Each open view with its labels, inputs and taps, then its open rows, numbered per class.</summary>
        public string Show()
        {
            StringBuilder sb = new StringBuilder();
            Dictionary<string, int> rows = new Dictionary<string, int>();
            foreach (MonoBehaviour b in InOrder<MonoBehaviour>().Where(b => b is UIViewBase || b is UIItemBase))
            {
                string name = b.GetType().Name;
                if (b is UIViewBase)
                {
                    sb.AppendLine("== " + name);
                }
                else
                {
                    rows.TryGetValue(name, out int i);
                    rows[name] = i + 1;
                    sb.AppendLine("  -- " + name + " " + i);
                }
                foreach (FieldInfo f in b.GetType().GetFields())
                {
                    object value = f.GetValue(b);
                    object[] items = value as object[] ?? new[] { value };
                    for (int k = 0; k < items.Length; k++)
                    {
                        string field = f.Name + (value is object[] ? "[" + k + "]" : "");
                        if (items[k] is UILabel label && label.gameObject.activeInHierarchy && !string.IsNullOrEmpty(label.text))
                            sb.AppendLine("    " + field + ": " + label.text);
                        if (items[k] is UIInput input && input.gameObject.activeInHierarchy)
                            sb.AppendLine("    " + field + ": [" + input.value + "]");
                    }
                }
                string[] taps = b.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Where(m => m.ReturnType == typeof(void) && m.GetParameters().Length == 0 && m.Name.StartsWith("On")).Select(m => m.Name).ToArray();
                if (taps.Length > 0)
                    sb.AppendLine("    taps: " + string.Join(", ", taps));
            }
            return sb.ToString();
        }

        /// <summary>"View.field" or "View.field[i]" of the Nth open view or row of that class.</summary>
        object Field(string viewField, int n)
        {
            string[] part = viewField.Split('.', '[', ']');
            MonoBehaviour view = Find(part[0], n);
            object value = view.GetType().GetField(part[1]).GetValue(view);
            return part.Length > 2 ? ((object[])value)[int.Parse(part[2])] : value;
        }

        MonoBehaviour Find(string type, int n)
        {
            List<MonoBehaviour> open = Open(type);
            if (n >= open.Count)
                throw new InvalidOperationException("no open " + type + " " + n);
            return open[n];
        }

        List<MonoBehaviour> Open(string type)
        {
            return InOrder<MonoBehaviour>().Where(b => b.GetType().Name == type).ToList();
        }

        /// <summary>Components of type T on active objects, in hierarchy order.</summary>
        static List<T> InOrder<T>() where T : Component
        {
            List<Transform> roots = new List<Transform>();
            return UnityEngine.Object.FindObjectsOfType<T>().OrderBy(c => Place(c.transform, roots), Comparer<string>.Create(string.CompareOrdinal)).ToList();
        }

        /// <summary>The sibling numbers from the root down, as a sortable text.</summary>
        static string Place(Transform t, List<Transform> roots)
        {
            if (t.parent == null)
            {
                if (!roots.Contains(t))
                    roots.Add(t);
                return roots.IndexOf(t).ToString("D5");
            }
            int i = 0;
            while (t.parent.GetChild(i) != t)
                i++;
            return Place(t.parent, roots) + "." + i.ToString("D5");
        }

        static string Path(Transform t)
        {
            return t == null ? "" : Path(t.parent) + "/" + t.name;
        }
    }
}

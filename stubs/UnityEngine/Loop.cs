// Stand-in for Unity's player loop: frames, coroutines, Time and Input. EngineLoop is what the Player and tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal bool done;
    }

    public static class EngineLoop
    {
        static readonly List<Coroutine> routines = new List<Coroutine>();

        // True when no coroutine is unfinished and no WWW is in flight.
        public static bool Idle { get { return routines.Count == 0 && WWW.inFlight == 0; } }

        public static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour mb in live)
                if (!mb.started && Runs(mb)) { mb.started = true; Scene.Call(mb, "Start"); }
            foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Scene.Call(mb, "Update");
            foreach (Coroutine co in routines.ToArray())
            {
                if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (Ready(co)) Advance(co);
            }
            routines.RemoveAll(co => co.done);
            foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Scene.Call(mb, "LateUpdate");
            Input.EndFrame();
            Scene.DetachDestroyed();
        }

        // Runs frames, at least one, until Idle or the timeout; true when Idle was reached.
        public static bool RunUntilIdle(double timeoutSeconds = 10)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (true)
            {
                Frame();
                if (Idle) return true;
                if (sw.Elapsed.TotalSeconds > timeoutSeconds) return false;
                Thread.Sleep(5);
            }
        }

        // Destroys every object and forgets coroutines, input and loaded prefabs.
        public static void Reset()
        {
            foreach (GameObject go in Scene.objects.ToArray())
                if (!go.destroyed && go.transform.parent == null) Scene.Destroy(go, true);
            Scene.objects.Clear();
            Scene.detachLater.Clear();
            routines.Clear();
            Input.Clear();
            Resources.Clear();
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in Scene.objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            Advance(co);
            if (!co.done) routines.Add(co);
            return co;
        }


        static bool Ready(Coroutine co)
        {
            object w = co.wait;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).done;
            // Only WWW and Coroutine are waited on; any other yielded value resumes on the next
            // frame, where Unity would hold a routine on WaitForSeconds or an AsyncOperation.
            return true;
        }

        // Runs the routine on to its next yield; a yielded IEnumerator runs nested until it ends.
        static void Advance(Coroutine co)
        {
            while (true)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
                co.wait = y;
                return;
            }
        }
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static float frameTime = -1, lastFrameTime;

        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
        /// <summary>
        /// Unlike Unity's Time.time, this is the unscaled real clock read at the start of the
        /// frame, with no time scale or cap on deltaTime, and before the first frame it reads the
        /// clock live.
        /// </summary>
        public static float time { get { return frameTime < 0 ? realtimeSinceStartup : frameTime; } }
        public static float deltaTime { get; private set; } = 0.02f;

        internal static void BeginFrame()
        {
            lastFrameTime = frameTime;
            frameTime = realtimeSinceStartup;
            if (lastFrameTime >= 0) deltaTime = frameTime - lastFrameTime;
        }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> next = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        // GetKeyDown(key) returns true during the next frame.
        public static void SimulateKeyDown(KeyCode key) { next.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        internal static void BeginFrame() { down.UnionWith(next); next.Clear(); }
        internal static void EndFrame() { down.Clear(); }
        internal static void Clear() { next.Clear(); down.Clear(); }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only None and Escape are defined, with Unity's numbers; Unity lists every key.
        /// </summary>
        None = 0, Escape = 27
    }
}

// Stand-in for the Unity engine's scene bookkeeping: component creation, Awake, Instantiate, Destroy, messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Scene
    {
        internal const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Transform> detachLater = new List<Transform>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // A method of that name with at most maxParameters parameters, private or public, the most derived first.
        internal static MethodInfo Method(Type type, string name, int maxParameters = 1)
        {
            string key = type.FullName + ":" + name + ":" + maxParameters;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= maxParameters && !x.IsGenericMethodDefinition);
            methods[key] = m;
            return m;
        }

        internal static bool Invoke(Component c, string name, object value, int maxParameters = 1)
        {
            MethodInfo m = Method(c.GetType(), name, maxParameters);
            if (m == null) return false;
            object r;
            try { r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
            // Any message that returns an IEnumerator runs as a coroutine here, Awake included,
            // while Unity runs only some messages, such as Start, that way.
            if (r is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
            return true;
        }

        internal static void Call(Component c, string name) { Invoke(c, name, null, 0); }

        internal static Component AddComponent(GameObject go, Type type, bool fill)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (t != null && go.GetComponent(t) == null) AddComponent(go, t, fill);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            if (fill) Serializer.Fill(c, 0);
            if (go.activeInHierarchy) Awaken(c);
            return c;
        }

        static void Awaken(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Call(mb, "Awake");
        }

        // Awake runs for behaviours that were waiting on an inactive object.
        internal static void Activated(GameObject go)
        {
            if (!go.activeSelf || go.destroyed) return;
            foreach (Component c in go.components.ToArray()) Awaken(c);
            foreach (Transform t in go.transform.children.ToArray()) Activated(t.gameObject);
        }

        internal static IEnumerable<Component> InChildren(GameObject go, Type type, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) yield break;
            foreach (Component c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) yield return c;
            foreach (Transform t in go.transform.children)
                if (!t.destroyed) foreach (Component c in InChildren(t.gameObject, type, includeInactive)) yield return c;
        }

        // Destroy takes the object out of the scene at once (it reads as null afterwards); it leaves its
        // parent's child list at the end of the frame, as in Unity. DestroyImmediate leaves it at once.
        internal static void Destroy(Object obj, bool immediate = false)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                // Destroying a Transform destroys its whole object here, where Unity refuses with
                // an error and destroys nothing.
                if (c is Transform) { Destroy(c.gameObject, immediate); return; }
                if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy");
                // The component is marked and dropped from its object's list at once, even without
                // immediate, where Unity keeps it until the frame ends.
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (GameObject g in Tree(go).ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy");
            foreach (GameObject g in Tree(go).ToArray())
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
            if (go.transform.parentValue == null) return;
            if (immediate) go.transform.parentValue.children.Remove(go.transform);
            else detachLater.Add(go.transform);
        }

        internal static void DetachDestroyed()
        {
            foreach (Transform t in detachLater) if (t.parentValue != null) t.parentValue.children.Remove(t);
            detachLater.Clear();
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform t in go.transform.children.ToArray())
                foreach (GameObject g in Tree(t.gameObject)) yield return g;
        }

        internal static Object Instantiate(Object original, Transform parent)
        {
            Component comp = original as Component;
            GameObject source = comp != null ? comp.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            // Unlike Unity, which carries over only serialized fields, every instance field
            // declared outside this stub's assembly is copied, with references into the source
            // tree pointing at their copies.
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Value is Component && !(pair.Value is Transform))
                    for (Type t = pair.Value.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(All | BindingFlags.DeclaredOnly))
                            if (t.Assembly != typeof(Scene).Assembly)
                                f.SetValue(pair.Value, CopyValue(f.GetValue(pair.Value), map, 0));
            if (parent != null)
            {
                copy.transform.parentValue = parent;
                parent.children.Add(copy.transform);
            }
            if (copy.activeInHierarchy) Activated(copy);
            return comp != null ? map[comp] : copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name);
            g.activeSelfValue = source.activeSelfValue;
            g.layer = source.layer;
            Transform st = source.transform, gt = g.transform;
            gt.localPosition = st.localPosition;
            gt.localRotation = st.localRotation;
            gt.localScale = st.localScale;
            map[source] = g;
            map[st] = gt;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)c.Clone();
                n.go = g;
                n.destroyed = false;
                if (n is MonoBehaviour) ((MonoBehaviour)n).awoken = ((MonoBehaviour)n).started = false;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in st.children)
            {
                if (child.destroyed) continue;
                GameObject cg = CopyTree(child.gameObject, map);
                cg.transform.parentValue = gt;
                gt.children.Add(cg.transform);
            }
            return g;
        }

        // References into the copied tree point at the copies; lists, arrays, other collections and plain
        // serializable objects are copied so the copy shares no data with its original; delegates are not copied.
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || depth > 8 || v is Delegate) return v is Delegate ? null : v;
            Object o = v as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : v; }
            Type t = v.GetType();
            if (t.IsArray)
            {
                Array a = (Array)((Array)v).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList l = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) l.Add(CopyValue(e, map, depth + 1));
                return l;
            }
            if (Serializer.IsSerializableClass(t))
            {
                object n = Activator.CreateInstance(t, true);
                for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
                    foreach (FieldInfo f in b.GetFields(All | BindingFlags.DeclaredOnly))
                        f.SetValue(n, CopyValue(f.GetValue(v), map, depth + 1));
                return n;
            }
            if (t.IsGenericType && t.Namespace == "System.Collections.Generic" && v is IEnumerable)
                try { return Activator.CreateInstance(t, v); } catch (MissingMethodException) { }
            return v;
        }
    }
}

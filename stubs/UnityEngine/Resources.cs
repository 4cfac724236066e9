// Stand-in for Unity's serializer and Resources: empty serialized fields filled, and placeholder prefabs built from classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Serializer
    {
        internal static bool IsSerialized(FieldInfo f)
        {
            return (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsStatic && !f.IsInitOnly && !f.IsLiteral;
        }

        // A class marked [Serializable] of the app's own (not Unity objects, delegates or .NET types).
        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(t)
                && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System")
                && t.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) != null;
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Scene.All | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) yield return f;
        }

        // As Unity's serializer does before Awake: null strings, lists, arrays and serializable classes get empty values.
        internal static void Fill(object target, int depth)
        {
            if (depth > 6) return;
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                Type t = f.FieldType;
                object v = f.GetValue(target);
                if (v == null)
                {
                    if (t == typeof(string)) v = "";
                    else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
                    else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(t);
                    else if (IsSerializableClass(t)) v = Activator.CreateInstance(t, true);
                    else continue;
                    f.SetValue(target, v);
                }
                if (IsSerializableClass(t)) Fill(v, depth + 1);
            }
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static Dictionary<string, Type> types;
        static string[] layout;

        public static Object Load(string path)
        {
            GameObject prefab;
            // Unlike Unity, which loads an asset saved under a Resources folder, this builds one
            // from the class named by the path's last segment. A path naming no MonoBehaviour
            // gives null, as a missing asset does in Unity, and because a null entry counts as
            // absent, that build is tried again on every call.
            if (!prefabs.TryGetValue(path, out prefab) || prefab == null) prefabs[path] = prefab = Build(path);
            return prefab;
        }

        internal static void Clear() { prefabs.Clear(); }

        static Type FindType(string name)
        {
            if (types == null)
            {
                types = new Dictionary<string, Type>();
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] all;
                    try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
                    foreach (Type t in all)
                        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
                        {
                            if (!types.ContainsKey(t.Name)) types[t.Name] = t;
                            types[t.FullName] = t;
                        }
                }
            }
            Type found;
            return types.TryGetValue(name, out found) ? found : null;
        }

        // The prefab named like a MonoBehaviour class: that component on an inactive root, a child per
        // serialized reference field holding the field's type, then the extras of Resources/layout.txt.
        static GameObject Build(string path)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Type type = FindType(name);
            if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type)) return null;
            GameObject root = new GameObject(name) { isPrefab = true };
            Component main = Scene.AddComponent(root, type, true);
            foreach (FieldInfo f in Serializer.Fields(type))
            {
                Type t = f.FieldType;
                if ((t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) || f.GetValue(main) as Object != null) continue;
                GameObject child = new GameObject(f.Name);
                child.transform.SetParent(root.transform);
                if (t == typeof(GameObject)) f.SetValue(main, child);
                else if (t == typeof(Transform)) f.SetValue(main, child.transform);
                else if (!t.IsAbstract && t != typeof(Component)) f.SetValue(main, Scene.AddComponent(child, t, true));
            }
            ApplyLayout(root);
            return root;
        }

        static string[] Layout()
        {
            if (layout == null)
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", "layout.txt");
                layout = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
            }
            return layout;
        }

        // Lines "Prefab/child/path: Type Type" add components; "Prefab/path.field = Prefab/other/path [...]" set a field;
        // "Prefab/path.property = "text"" sets a text.
        static void ApplyLayout(GameObject root)
        {
            foreach (string raw in Layout())
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int eq = line.IndexOf('='), colon = line.IndexOf(':');
                string left = (eq >= 0 ? line.Substring(0, eq) : line.Substring(0, Math.Max(colon, 0))).Trim();
                if (left.Split('/')[0].Split('.')[0] != root.name) continue;
                if (eq < 0)
                {
                    GameObject go = At(root, left);
                    foreach (string tn in line.Substring(colon + 1).Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        Type t = FindType(tn);
                        if (t == null) Debug.LogError("layout.txt: no component " + tn);
                        else if (go.GetComponent(t) == null || go.GetComponent(t).GetType() != t) Scene.AddComponent(go, t, true);
                    }
                    continue;
                }
                int dot = left.LastIndexOf('.');
                GameObject owner = At(root, left.Substring(0, dot));
                string fieldName = left.Substring(dot + 1);
                string value = line.Substring(eq + 1).Trim();
                if (value.StartsWith("\""))
                {
                    // A quoted value is the text the prefab gives a property (a label's text).
                    Component c = owner.components.First(k => k.GetType().GetProperty(fieldName) != null);
                    c.GetType().GetProperty(fieldName).SetValue(c, value.Trim('"'));
                    continue;
                }
                FieldInfo field = null;
                Component holder = null;
                foreach (Component c in owner.components)
                    for (Type t = c.GetType(); t != null && field == null; t = t.BaseType)
                        if ((field = t.GetField(fieldName, Scene.All | BindingFlags.DeclaredOnly)) != null) holder = c;
                if (field == null) { Debug.LogError("layout.txt: no field " + left); continue; }
                string[] targets = line.Substring(eq + 1).Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                Type ft = field.FieldType;
                if (ft.IsArray)
                {
                    Array a = Array.CreateInstance(ft.GetElementType(), targets.Length);
                    for (int i = 0; i < targets.Length; i++) a.SetValue(Target(root, targets[i], ft.GetElementType()), i);
                    field.SetValue(holder, a);
                }
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                {
                    IList l = (IList)Activator.CreateInstance(ft);
                    foreach (string target in targets) l.Add(Target(root, target, ft.GetGenericArguments()[0]));
                    field.SetValue(holder, l);
                }
                else field.SetValue(holder, Target(root, targets[0], ft));
            }
        }

        static Object Target(GameObject root, string path, Type type)
        {
            GameObject go = At(root, path);
            if (type == typeof(GameObject)) return go;
            return go.GetComponent(type) ?? Scene.AddComponent(go, type, true);
        }

        // The object at "Prefab/a/b", made (bare) where missing.
        static GameObject At(GameObject root, string path)
        {
            GameObject go = root;
            foreach (string part in path.Split('/').Skip(1))
            {
                Transform t = go.transform.Find(part);
                if (t == null)
                {
                    t = new GameObject(part).transform;
                    t.SetParent(go.transform);
                }
                go = t.gameObject;
            }
            return go;
        }
    }
}

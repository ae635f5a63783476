// Stand-in for UnityEngine.Resources: reads Application.dataPath + "/Resources/" (text and bytes, prefab descriptions, blank art).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes, string name) { m_Bytes = bytes; this.name = name; }

        public byte[] bytes => m_Bytes;
        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public override string ToString() => text;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal static readonly List<AsyncOperation> s_Pending = new List<AsyncOperation>();
        internal Action m_Finish;

        public bool isDone { get; private set; }
        public float progress { get; private set; }
        public bool allowSceneActivation { get; set; } = true;

        internal AsyncOperation Queue() { s_Pending.Add(this); return this; }

        // end of frame: finishes the operations queued before it
        internal static void ProcessAll()
        {
            foreach (var op in s_Pending.ToArray())
            {
                if (!op.allowSceneActivation) { op.progress = 0.9f; continue; }
                s_Pending.Remove(op);
                op.m_Finish?.Invoke();
                op.progress = 1f;
                op.isDone = true;
            }
        }
    }

    public static class Resources
    {
        static readonly string[] s_TextExt = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt", ".lua" };
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        static string Root => Application.dataPath + "/Resources/";

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            string key = path + "|" + type.FullName;
            if (s_Cache.TryGetValue(key, out var cached) && Object.IsAlive(cached)) return cached;
            // When no file matches, a type that Placeholder accepts gets a blank instance, so a
            // missing texture or sprite still loads here; Unity's Resources.Load returns null for
            // a missing asset.
            Object o = LoadFile(Root + path, type) ?? Placeholder(path, type);
            if (o != null) s_Cache[key] = o;
            return o;
        }

        // The file of a path as the engine finds it: path case does not matter, and the asset keeps its own file's name.
        static string Actual(string full, string ext)
        {
            if (File.Exists(full + ext)) return full;
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return full;
            string found = Directory.GetFiles(dir, "*" + ext).FirstOrDefault(f => string.Equals(Path.GetFileName(f), Path.GetFileName(full) + ext, StringComparison.OrdinalIgnoreCase));
            return found == null ? full : found.Substring(0, found.Length - ext.Length);
        }

        static Object LoadFile(string full, Type type)
        {
            full = Actual(full, ".prefab");
            string name = Path.GetFileName(full);
            bool wantsComponent = typeof(Component).IsAssignableFrom(type);
            if ((type.IsAssignableFrom(typeof(GameObject)) || wantsComponent) && File.Exists(full + ".prefab"))
            {
                GameObject go = PrefabLoader.Parse(full + ".prefab").FirstOrDefault();
                if (go != null) go.name = name;
                return wantsComponent ? go?.GetComponent(type) : go;
            }
            if (type == typeof(RuntimeAnimatorController) && File.Exists(full + ".controller"))
                return RuntimeAnimatorController.Parse(File.ReadAllLines(full + ".controller"), name);
            if (type.IsAssignableFrom(typeof(TextAsset)))
                foreach (var ext in s_TextExt)
                    if (File.Exists(full + ext)) return new TextAsset(File.ReadAllBytes(full + ext), name);
            return null;
        }

        static Object Placeholder(string path, Type type)
        {
            if (type == typeof(Texture)) type = typeof(Texture2D);
            if (type.IsAbstract || type == typeof(Object) || type == typeof(GameObject) || type == typeof(TextAsset)
                || typeof(Component).IsAssignableFrom(type) || typeof(ScriptableObject).IsAssignableFrom(type)) return null;
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = Path.GetFileName(path);
            if (o is Sprite s) s.InitPlaceholder(o.name);
            return o;
        }

        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        public static Object[] LoadAll(string path, Type type)
        {
            string dir = (Root + path).TrimEnd('/');
            var result = new List<Object>();
            if (Directory.Exists(dir))
                foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    if (f.EndsWith(".meta", StringComparison.Ordinal)) continue;
                    string rel = f.Substring(Root.Length).Replace('\\', '/');
                    rel = rel.Substring(0, rel.Length - Path.GetExtension(rel).Length);
                    string key = rel + "|" + type.FullName;
                    if (!s_Cache.TryGetValue(key, out var o) || !Object.IsAlive(o))
                        o = LoadFile(Root + rel, type);
                    if (o != null && type.IsInstanceOfType(o) && !result.Contains(o)) { s_Cache[key] = o; result.Add(o); }
                }
            else
            {
                Object o = Load(path, type);
                if (o != null) result.Add(o);
            }
            return result.ToArray();
        }


        internal static void ClearCache() => s_Cache.Clear();
    }
}

// Stand-in for UnityEngine.SceneManagement: scenes are placeholder lists read from Application.dataPath + "/Scenes/<name>.scene".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene : IEquatable<Scene>
    {
        readonly int m_Handle;
        internal Scene(int handle) { m_Handle = handle; }

        internal SceneManager.Record Info => SceneManager.Find(m_Handle);
        public int handle => m_Handle;
        public string name => Info?.Name;

        public GameObject[] GetRootGameObjects()
        {
            int h = m_Handle;
            return GameObject.LiveObjects().Where(g => g.transform.parent == null && g.m_SceneHandle == h).ToArray();
        }
        public void GetRootGameObjects(List<GameObject> roots) { roots.Clear(); roots.AddRange(GetRootGameObjects()); }

        public static bool operator ==(Scene a, Scene b) => a.m_Handle == b.m_Handle;
        public static bool operator !=(Scene a, Scene b) => a.m_Handle != b.m_Handle;
        public bool Equals(Scene o) => m_Handle == o.m_Handle;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => m_Handle;
    }

    public static class SceneManager
    {
        internal sealed class Record
        {
            public int Handle;
            public string Name, Path;
            public bool Loaded;
        }

        const int DontDestroyHandle = -1;
        static readonly List<Record> s_Scenes = new List<Record>();
        static readonly Record s_DontDestroy = new Record { Handle = DontDestroyHandle, Name = "DontDestroyOnLoad", Loaded = true };
        static int s_NextHandle, s_Active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        internal static Record Find(int handle) =>
            handle == DontDestroyHandle ? s_DontDestroy : s_Scenes.FirstOrDefault(s => s.Handle == handle);

        static void EnsureFirst()
        {
            if (s_Scenes.Count > 0) return;
            var r = new Record { Handle = ++s_NextHandle, Name = "Main", Path = "Assets/Scenes/Main.unity", Loaded = true };
            s_Scenes.Add(r);
            s_Active = r.Handle;
        }

        public static int sceneCount { get { EnsureFirst(); return s_Scenes.Count; } }

        public static Scene GetActiveScene() { EnsureFirst(); return new Scene(s_Active); }
        public static bool SetActiveScene(Scene scene)
        {
            var r = Find(scene.handle);
            if (r == null || !r.Loaded || r.Handle == DontDestroyHandle) return false;
            Scene old = GetActiveScene();
            s_Active = r.Handle;
            activeSceneChanged?.Invoke(old, scene);
            return true;
        }

        public static Scene GetSceneAt(int index) { EnsureFirst(); return new Scene(s_Scenes[index].Handle); }
        public static Scene GetSceneByName(string name)
        {
            EnsureFirst();
            var r = s_Scenes.FirstOrDefault(s => s.Name == name || s.Path == name);
            return new Scene(r?.Handle ?? 0);
        }


        /// <summary>
        /// Accepts any name and loads an empty scene when no file is found; Unity returns null and
        /// logs an error for a scene that is not in the build.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            EnsureFirst();
            string name = Path.GetFileNameWithoutExtension(sceneName);
            var r = new Record { Handle = ++s_NextHandle, Name = name, Path = "Assets/Scenes/" + name + ".unity" };
            var op = new AsyncOperation();
            op.m_Finish = () => Load(r, mode);
            return op.Queue();
        }

        static void Load(Record r, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var old in s_Scenes.ToArray()) Unload(old);
            s_Scenes.Add(r);
            r.Loaded = true;
            if (mode == LoadSceneMode.Single) s_Active = r.Handle;
            string file = Application.dataPath + "/Scenes/" + r.Name + ".scene";
            var roots = File.Exists(file) ? PrefabLoader.Parse(file) : new List<GameObject>();
            foreach (var go in roots)
                foreach (Transform t in go.transform.SelfAndDescendants()) t.gameObject.m_IsAsset = false;
            foreach (var go in roots) go.m_SceneHandle = r.Handle;
            foreach (var go in roots) Lifecycle.Activate(go);
            sceneLoaded?.Invoke(new Scene(r.Handle), mode);
        }

        static void Unload(Record r)
        {
            foreach (var go in new Scene(r.Handle).GetRootGameObjects()) Lifecycle.DestroyNow(go);
            s_Scenes.Remove(r);
            r.Loaded = false;
            if (s_Active == r.Handle) s_Active = s_Scenes.FirstOrDefault()?.Handle ?? 0;
            sceneUnloaded?.Invoke(new Scene(r.Handle));
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var r = Find(scene.handle);
            if (r == null || r.Handle == DontDestroyHandle || s_Scenes.Count <= 1) return null;
            var op = new AsyncOperation();
            op.m_Finish = () => { if (s_Scenes.Contains(r)) Unload(r); };
            return op.Queue();
        }

        /// <summary>
        /// Any handle is stamped on the object, even of a scene that is not loaded or not valid;
        /// Unity throws for such a scene.
        /// </summary>
        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            if (go.transform.parent != null) throw new ArgumentException("Gameobject is not a root in a scene");
            go.m_SceneHandle = scene.handle;
        }

        internal static void MoveToDontDestroy(GameObject root) => root.m_SceneHandle = DontDestroyHandle;

        internal static void Clear()
        {
            s_Scenes.Clear();
            s_Active = 0;
            AsyncOperation.s_Pending.Clear();
        }
    }
}

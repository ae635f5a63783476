// Stands in for the engine's player at start: sets the data paths and creates the objects of the engine's boot scene.
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace PlayerHost
{
    public static class Boot
    {
        /// <summary>Points dataPath at the repository's Assets/ found from dir upwards, and persistentDataPath at dataDir (default: .player-data beside Assets/).</summary>
        public static void SetPaths(string dir, string dataDir = null)
        {
            var d = new DirectoryInfo(dir);
            while (d != null && !Directory.Exists(Path.Combine(d.FullName, "Assets/Resources")))
            {
                d = d.Parent;
            }
            if (d == null)
            {
                throw new DirectoryNotFoundException("no Assets/Resources above " + dir);
            }
            Application.dataPath = Path.Combine(d.FullName, "Assets");
            dataDir = dataDir ?? Path.Combine(d.FullName, ".player-data");
            Directory.CreateDirectory(dataDir);
            Application.persistentDataPath = dataDir;
        }

        /// <summary>The boot scene: each root is built inactive, then activated, so every Awake finds its children.</summary>
        public static void CreateBootObjects()
        {
            var canvas = Root("Canvas", typeof(RectTransform));
            canvas.tag = "MainCanvas";
            canvas.AddComponent<Canvas>();

            var eventSystem = Root("EventSystem");
            eventSystem.AddComponent<EventSystem>();

            var camera = Root("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();

            var boot = Root("GameBoot");
            var load = Child(boot, "Load");
            Child(load, "ProgressText", typeof(RectTransform)).AddComponent<Text>();
            Child(boot, "LoadCamera").AddComponent<Camera>();
            boot.AddComponent<GameBoot>();

            var app = Root("Application");
            app.AddComponent<PK2.Application>();

            canvas.SetActive(true);
            Canvas.ForceUpdateCanvases();
            foreach (var go in new[] { eventSystem, camera, boot, app })
            {
                go.SetActive(true);
            }
        }

        static GameObject Root(string name, params System.Type[] components)
        {
            var go = new GameObject(name, components);
            go.SetActive(false);
            return go;
        }

        static GameObject Child(GameObject parent, string name, params System.Type[] components)
        {
            var go = new GameObject(name, components);
            go.transform.SetParent(parent.transform, false);
            return go;
        }
    }
}

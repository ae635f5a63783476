using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SGF.Unity
{
    /// <summary>
    /// Runs coroutines on one hidden object that survives scene loads, so they keep going when the
    /// component that started them is disabled or destroyed.
    /// </summary>
    public class MonoHelper : MonoBehaviour
    {
        private static MonoHelper instance;

        private static MonoHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("MonoHelper");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<MonoHelper>();
                }
                return instance;
            }
        }

        public new static Coroutine StartCoroutine(IEnumerator routine)
        {
            return ((MonoBehaviour)Instance).StartCoroutine(routine);
        }

        public new static void StopCoroutine(Coroutine routine)
        {
            if (routine != null && instance != null)
                ((MonoBehaviour)instance).StopCoroutine(routine);
        }

        public static void StopCoroutine(List<Coroutine> routines)
        {
            if (routines == null)
                return;
            foreach (var routine in routines)
                StopCoroutine(routine);
        }
    }
}

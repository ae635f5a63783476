/*
 * Base for scene components that need one global instance: Instance first looks for an existing
 * component of type T, otherwise builds a "[Singleton]" GameObject and adds one.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T ms_instance = null;

    public static T Instance
    {
        get
        {
            if (ms_instance == null)
                ms_instance = Instantiate();

            return ms_instance;
        }
    }

    protected static T Instantiate()
    {
        if (ms_instance == null)
        {
            ms_instance = (T)FindObjectOfType(typeof(T));

            // With more than one in the scene, the first found is kept and nothing is created.
            if (FindObjectsOfType(typeof(T)).Length > 1)
            {
                return ms_instance;
            }

            if (ms_instance == null)
            {
                var go = new GameObject(("[Singleton]" + typeof(T).Name));

                if (go != null)
                {
                    ms_instance = go.AddComponent<T>();

                    // Initial runs only for instances created here, not for ones found in the
                    // scene.
                    ms_instance.Initial();
                }
            }
        }

        return ms_instance;
    }

    protected virtual void Initial()
    {

    }

    void Awake()
    {
        if (ms_instance == null)
            ms_instance = this as T;
    }
    /// <summary>
    /// Clears the static reference so a later Instance access searches or creates again.
    /// </summary>
    public void OnApplicationQuit()
    {
        ms_instance = null;
    }
}

using UnityEngine;

/// <summary>
/// Loads assets by resource path (relative to a Resources folder, without extension).
/// </summary>
public class ResourceManager : Singleton<ResourceManager>
{
    public T Load<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }

    public T[] LoadAll<T>(string path) where T : Object
    {
        return Resources.LoadAll<T>(path);
    }
}

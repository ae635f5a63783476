/*
 * Keeps inactive prefab instances in per-path stacks under one root object, so they can be reused
 * instead of instantiated again. Initial must run first, because Push reparents every stored
 * object under rootObject. Prepare tops up a path's stack to a requested size. Pop returns a
 * cached instance, or loads and instantiates a fresh one when the stack is empty. Push deactivates
 * an object and puts it back on its path's stack.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : Singleton<ObjectPool>
{
    private GameObject rootObject;

    /// <summary>
    /// Keyed by the prefab path that is passed to ResourceManager.Load; each stack holds
    /// deactivated instances of that prefab.
    /// </summary>
    private Dictionary<string, Stack<GameObject>> pool = new Dictionary<string, Stack<GameObject>>();

    public void Prepare(string prefabPath, int count)
    {
        if (!pool.ContainsKey(prefabPath))
        {
            pool.Add(prefabPath, new Stack<GameObject>());
        }

        // Prepare only grows the cache. If 3 are cached and count is 5, delta is 2 and two
        // instances are created; a count at or below the cached size does nothing.
        if (pool[prefabPath].Count >= count)
        {
            return;
        }

        int delta = count - pool[prefabPath].Count;
        for (int i = 0; i < delta; i++)
        {
            GameObject instance = ResourceManager.Instance.Load<GameObject>(prefabPath);
            GameObject go = Object.Instantiate(instance) as GameObject;
            Push(prefabPath, go);
        }
    }

    public void Initial()
    {
        rootObject = new GameObject("ObjectPool");
    }

    public GameObject Pop(string prefabPath)
    {
        if (pool.ContainsKey(prefabPath))
        {
            if (pool[prefabPath].Count > 0)
            {
                // A popped instance is still inactive and parented under the pool root, so the
                // caller must activate and place it.
                return pool[prefabPath].Pop();
            }
            else
            {
                GameObject instance = ResourceManager.Instance.Load<GameObject>(prefabPath);

                GameObject go = Object.Instantiate(instance) as GameObject;
                return go;
            }
        }
        else
        {
            pool.Add(prefabPath, new Stack<GameObject>());
            GameObject instance = ResourceManager.Instance.Load<GameObject>(prefabPath);
            GameObject go = Object.Instantiate(instance) as GameObject;
            return go;
        }
    }

    public int CachedCount(string prefabPath)
    {
        if (pool.ContainsKey(prefabPath))
        {
            return pool[prefabPath].Count;
        }
        else
        {
            return 0;
        }
    }

    public bool HaveCache(string prefabPath)
    {
        return CachedCount(prefabPath) > 0;
    }


    public void Push(string prefabPath, GameObject gameObject)
    {
        gameObject.SetActive(false);
        gameObject.transform.SetParent(rootObject.transform);
        if (pool.ContainsKey(prefabPath))
        {
            pool[prefabPath].Push(gameObject);
        }
        else
        {
            pool.Add(prefabPath, new Stack<GameObject>());
            pool[prefabPath].Push(gameObject);
        }
    }
}

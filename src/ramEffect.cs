using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trail behind the keeper while the fast-move skill runs: one trail object per keeper, made under
/// it on first use and then only shown and hidden.
/// </summary>
public class ramEffect : Singleton<ramEffect>
{
    private const string TrailPath = "Effects/package/ramTrail";

    private readonly Dictionary<Transform, GameObject> trails = new Dictionary<Transform, GameObject>();

    public void OpenTrailEffect(Transform target)
    {
        GameObject trail;
        if (!trails.TryGetValue(target, out trail) || trail == null)
        {
            trail = Object.Instantiate(ResourceManager.Instance.Load<GameObject>(TrailPath), target, false);
            trails[target] = trail;
        }
        trail.SetActive(true);
    }

    public void CloseTrailEffect(Transform target)
    {
        GameObject trail;
        if (trails.TryGetValue(target, out trail) && trail != null)
        {
            trail.SetActive(false);
        }
    }
}

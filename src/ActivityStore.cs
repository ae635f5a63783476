/*
 * Shows this store view only when the requested part equals its own part, and hides it for any
 * other part.
 */
using UnityEngine;

/// <summary>
/// 活动商店
/// </summary>
public class ActivityStore : MonoBehaviour, IStoreView
{
    public readonly StorePart part = StorePart.ActivityStore;

    public void OnOtherShow(StorePart part)
    {
        if(this.part == part)
        {
            gameObject.SetActive(true);
        }else
        {
            gameObject.SetActive(false);
        }
    }
}

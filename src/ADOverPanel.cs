using UnityEngine;

/// <summary>
/// The panel shown over a view after a rewarded advert; views only keep a reference to it.
/// </summary>
public class ADOverPanel : MonoBehaviour
{
}

/*
 * Base for chest widgets, with empty virtual hooks for setup, per-second ticks and state changes.
 */
using UnityEngine;

public class VC_BaseChest : MonoBehaviour {
    public const string SHOW_PARENT = "ChestsInfoShow";
    public virtual void Init()
    {

    }

    public virtual void onSecondTick(long now)
    {

    }

    public virtual void onStateUpdate(uint id, long now)
    {

    }
}

/*
 * Callback contract for animation events and for the end of a clip, identified by name.
 */
using UnityEngine;
using XLua;

public interface IAnimationCallback
{
    void OnAnimationEvent(AnimationEventParas animationEventParas);
    void OnAnimationEnd(string clipName);
}

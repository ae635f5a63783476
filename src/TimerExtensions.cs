using System;
using UnityEngine;


public static class TimerExtensions
{
    /// <summary>
    /// Add a Timer
    /// </summary>
    /// <param name="duration">Seconds</param>
    /// <param name="onComplete"></param>
    /// <param name="name"></param>
    /// <param name="onUpdate"></param>
    /// <param name="isLooped"></param>
    /// <param name="useRealTime"></param>
    public static void AttachTimer(this MonoBehaviour behaviour, float duration, Action onComplete, string name = null, Action<float> onUpdate = null, bool isLooped = false, bool useRealTime = false)
    {
        // Forwards to Timer.Register with this behaviour passed as the last argument, so callers
        // need not pass the owner themselves.
        Timer.Register(duration, onComplete, name, onUpdate, isLooped, useRealTime, behaviour);
    }

}

/*
 * Register creates a TimerManager object on first use, which is kept across scene loads, and
 * queues each new timer. Every frame the manager moves queued timers into its active list, ticks
 * each one and drops those that are done. A timer measures from startTime in game or real time.
 * When the elapsed time reaches duration, onComplete fires; a looped timer then restarts from the
 * current time, and a one-shot timer marks itself completed. Cancel and owner destruction only set
 * state; the manager removes the timer on its next frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls an action after a delay, once or in a loop, ticked every frame by a hidden manager object.
/// onUpdate gets the seconds elapsed in the current cycle. A timer with an owner stops when the
/// owner is destroyed.
/// </summary>
public class Timer
{
    public float duration { get; private set; }
    public bool isLooped { get; private set; }
    public bool usesRealTime { get; private set; }
    public string name { get; private set; }
    public bool isCompleted { get; private set; }
    public bool isCancelled { get; private set; }
    /// <summary>
    /// Owner destruction shows through Unity's null comparison on the stored reference, so such a
    /// timer becomes done without any call to Cancel.
    /// </summary>
    public bool isDone { get { return isCompleted || isCancelled || isOwnerDestroyed; } }

    private readonly Action onComplete;
    private readonly Action<float> onUpdate;
    private readonly MonoBehaviour autoDestroyOwner;
    /// <summary>
    /// Kept separately so that a timer registered without an owner never counts as owner-destroyed.
    /// </summary>
    private readonly bool hasAutoDestroyOwner;
    private float startTime;

    private static TimerManager manager;

    private Timer(float duration, Action onComplete, string name, Action<float> onUpdate, bool isLooped, bool usesRealTime, MonoBehaviour autoDestroyOwner)
    {
        this.duration = duration;
        this.onComplete = onComplete;
        this.name = name;
        this.onUpdate = onUpdate;
        this.isLooped = isLooped;
        this.usesRealTime = usesRealTime;
        this.autoDestroyOwner = autoDestroyOwner;
        hasAutoDestroyOwner = autoDestroyOwner != null;
        // Time counts from construction, before the manager first ticks the timer.
        startTime = GetWorldTime();
    }

    public static Timer Register(float duration, Action onComplete, string name = null, Action<float> onUpdate = null,
        bool isLooped = false, bool useRealTime = false, MonoBehaviour autoDestroyOwner = null)
    {
        if (manager == null)
        {
            var go = new GameObject("TimerManager");
            UnityEngine.Object.DontDestroyOnLoad(go);
            manager = go.AddComponent<TimerManager>();
        }
        var timer = new Timer(duration, onComplete, name, onUpdate, isLooped, useRealTime, autoDestroyOwner);
        manager.Add(timer);
        return timer;
    }

    public static void Cancel(Timer timer)
    {
        if (timer != null)
            timer.Cancel();
    }

    public static bool Contains(string name)
    {
        return GetTimerByName(name) != null;
    }

    /// <summary>
    /// The first running timer registered with this name, or null.
    /// </summary>
    public static Timer GetTimerByName(string name)
    {
        return manager == null ? null : manager.Find(name);
    }

    public void Cancel()
    {
        isCancelled = true;
    }

    private bool isOwnerDestroyed
    {
        get { return hasAutoDestroyOwner && autoDestroyOwner == null; }
    }

    private float GetWorldTime()
    {
        return usesRealTime ? UnityEngine.Time.realtimeSinceStartup : UnityEngine.Time.time;
    }

    private void Update()
    {
        if (isDone)
            return;
        float elapsed = GetWorldTime() - startTime;
        if (onUpdate != null)
            onUpdate(Mathf.Min(elapsed, duration));
        if (elapsed < duration)
            return;
        if (onComplete != null)
            onComplete();
        if (isLooped)
            startTime = GetWorldTime();
        else
            isCompleted = true;
    }

    private class TimerManager : MonoBehaviour
    {
        private readonly List<Timer> timers = new List<Timer>();
        private readonly List<Timer> added = new List<Timer>();

        public void Add(Timer timer)
        {
            // New timers wait in a separate list and join the active ones at the start of the next
            // manager Update, so registering from inside a callback does not change the list being
            // iterated.
            added.Add(timer);
        }

        public Timer Find(string name)
        {
            if (name == null)
                return null;
            foreach (var timer in timers)
                if (!timer.isDone && timer.name == name)
                    return timer;
            // Queued timers are searched as well, so a name is found right after Register.
            foreach (var timer in added)
                if (!timer.isDone && timer.name == name)
                    return timer;
            return null;
        }

        private void Update()
        {
            timers.AddRange(added);
            added.Clear();
            foreach (var timer in timers)
                timer.Update();
            // Done timers leave the list here, whether they completed, were cancelled or lost
            // their owner.
            timers.RemoveAll(t => t.isDone);
        }
    }
}

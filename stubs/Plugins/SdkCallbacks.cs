// Stand-in for the native side of the mobile SDKs: their answers reach the game on a later frame, on the main thread.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class SdkCallbacks : MonoBehaviour
{
    static SdkCallbacks runner;
    static readonly Queue<Action> pending = new Queue<Action>();

    /// <summary>Runs the action in the Update of the next frame.</summary>
    public static void Post(Action action)
    {
        lock (pending)
        {
            if (runner == null)
            {
                // The old runner went with its world (e.g. a test's FrameLoop.Reset): so do its answers.
                pending.Clear();
                var go = new GameObject("SdkCallbacks");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<SdkCallbacks>();
            }
            pending.Enqueue(action);
        }
    }

    void Update()
    {
        Action[] due;
        lock (pending)
        {
            due = pending.ToArray();
            pending.Clear();
        }
        foreach (var action in due)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}

/*
 * Runs one-shot delayed callbacks on the fixed tick: each added task gets a wrapper whose elapsed
 * milliseconds every OnFixedUpdate call advances by PK2.Time.DeltaTimeMs until they reach the
 * task's Duration; then the callback runs and the wrapper is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class LogicTickTaskManager : Singleton<LogicTickTaskManager>,IFixedUpdate
{
    List<TaksInnerImpl> allTasks = new List<TaksInnerImpl>();

    public void AddTask(LogicFrameTask task)
    {
        TaksInnerImpl impl = new TaksInnerImpl();
        impl.Task = task;
        allTasks.Add(impl);
    }

    public void CancelTask(LogicFrameTask task)
    {
        var removTask = allTasks.SingleOrDefault(t => t.Task == task);
        if (removTask != null)
        {
            allTasks.Remove(removTask);
        }
    }

    public void ClearAllTask()
    {
        allTasks.Clear();
    }

    public void OnFixedUpdate()
    {
        if (allTasks.Count == 0) return;
        for (int i = 0; i < allTasks.Count; i++)
        {
            TaksInnerImpl taskImpl = allTasks[i];
            // Elapsed time is checked before it is increased, so Duration 0 fires on the first
            // tick and Duration 20 with 10 ms ticks fires on the third.
            if (taskImpl.DeltaTime >= taskImpl.Task.Duration)
            {
                taskImpl.Task.Task();
                allTasks.Remove(taskImpl);
                // The list shifts left after removal, so stepping back keeps the next task from
                // being skipped.
                i--;
            }
            else
            {
                taskImpl.DeltaTime += (uint)PK2.Time.DeltaTimeMs;
            }
        }
    }
}

public class TaksInnerImpl
{
    public LogicFrameTask Task{ get; set; }

    public uint DeltaTime { get; set; }
}

public class LogicFrameTask
{
    public Action Task { get; set; }

    public uint Duration{ get; set; }

}

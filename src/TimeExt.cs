using UnityEngine;

public static class TimeExt
{

    /// <summary>
    /// Seconds since startup converted to whole milliseconds; for example, 1.2345 s gives 1234.
    /// </summary>
    public static uint GetFrameTime()
    {
        return (uint)(Time.time * 1000);
    }

}

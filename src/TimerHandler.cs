/// <summary>
/// Callback type that takes a long time value and returns nothing.
/// </summary>
public delegate void TimerHandler(long time);

/// <summary>
/// Values are explicit because they select which multi-draw rule applies.
/// </summary>
public enum KeepMode
{
    /// <summary>
    /// 常规连抽模式
    /// </summary>
    Regular = 0,
    /// <summary>
    /// 策划配置的连抽模式
    /// </summary>
    Special = 1,
    /// <summary>
    /// 无限连抽模式
    /// </summary>
    LimitLess = 2,
}

/// <summary>
/// Lamp states follow the lottery flow from entering the page through drawing to finishing.
/// </summary>
public enum LightState
{
    /// <summary>
    /// 开关
    /// </summary>
    Switch = 0,
    /// <summary>
    /// 进入页面
    /// </summary>
    Enter = 1,
    /// <summary>
    /// 开始抽奖
    /// </summary>
    BeginLottery = 2,
    /// <summary>
    /// 连抽中
    /// </summary>
    InLottery = 3,
    /// <summary>
    /// 结束抽奖
    /// </summary>
    EndLottery = 4
}

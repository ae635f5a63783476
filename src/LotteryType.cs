/// <summary>
/// Explicit values are kept; None means the screen offers no lottery.
/// </summary>
public enum LotteryType
{
    /// <summary>
    /// 钻石抽奖
    /// </summary>
    Daimond = 0,
    /// <summary>
    /// 普通抽奖
    /// </summary>
    Ordinary = 1,
    /// <summary>
    /// 无抽奖，caifudao
    /// </summary>
    None = 2,
    /// <summary>
    /// 免费抽
    /// </summary>
    Free = 3,
}

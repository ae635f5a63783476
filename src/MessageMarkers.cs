/// <summary>
/// Marks a game-core message that the sender also feeds back into its own receive path, one frame
/// ahead, instead of waiting for the server to echo it.
/// </summary>
public interface IAutoBackMessage
{
}

/// <summary>
/// Marks a game-core message that is still handled when it arrives outside a battle.
/// </summary>
public interface IDontNeedTrueSync
{
}

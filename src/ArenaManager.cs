/// <summary>
/// Shared singleton holding a nullable opponent id that callers may set or clear.
/// </summary>
public class ArenaManager : Singleton<ArenaManager>
{
    public uint? OpponentId { get; set; }

    public bool HasOpponent()
    {
        return true;
    }
}

/// <summary>
/// Two-value enum; MOVE is 0, so it is the default.
/// </summary>
public enum BaZiType
{
    MOVE, FIXED
}

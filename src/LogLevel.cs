/// <summary>
/// Log levels ordered by implicit value from None (0) through Debug (4).
/// </summary>
public enum LogLevel
{
    None,
    Error,
    Warning,
    Info,
    Debug,
}

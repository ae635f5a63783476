/// <summary>
/// Text kinds with None at zero, which is the default, and Tutorial at one.
/// </summary>
public enum TextType
{
	None = 0,
	Tutorial = 1
}

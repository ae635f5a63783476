/// <summary>
/// Toolbar placement with Top at zero, which is the default, and Bottom at one.
/// </summary>
public enum UniWebViewToolbarPosition
{
	Top = 0,
	Bottom = 1
}

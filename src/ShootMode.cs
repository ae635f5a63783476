/// <summary>
/// Three shoot modes numbered 0 to 2, with Regular as the default value.
/// </summary>
public enum ShootMode
{
	Regular = 0,
	Special = 1,
	LimitLess = 2
}

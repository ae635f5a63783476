/// <summary>
/// Two target modes; LimitLess is 1 here but 2 in ShootMode.
/// </summary>
public enum TargetMode
{
	Regular = 0,
	LimitLess = 1
}

/// <summary>
/// Internal strength levels numbered 0 to 4, with Clumsy at zero; the digit at the end of each
/// power level name equals its value.
/// </summary>
internal enum ShootStrength
{
	Clumsy = 0,
	PowerLeve1 = 1,
	PowerLevel2 = 2,
	PowerLevel3 = 3,
	PowerLevel4 = 4
}

/// <summary>
/// Player states numbered 0 to 18 in declared order: the ST_ entries follow PST_Shooting, the GK_
/// entries follow PST_GKeeping, and None is last at 18.
/// </summary>
public enum PlayerStateEnum
{
	PST_Global = 0,
	PST_MainMenu = 1,
	PST_BeIntroducing = 2,
	PST_Pairing = 3,
	PST_Shooting = 4,
	PST_ST_Ready = 5,
	PST_ST_WaitCmd = 6,
	PST_ST_Shoot = 7,
	PST_GKeeping = 8,
	PST_GK_Ready = 9,
	PST_GK_Diving = 10,
	PST_GK_DivingTakeoff = 11,
	PST_GK_DivingFly = 12,
	PST_GK_DivingLanding = 13,
	PST_RoundResult = 14,
	PST_GameResult = 15,
	Route = 16,
	EXIT = 17,
	None = 18
}

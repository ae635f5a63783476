/*
 * Enum of player data keys numbered 0 to 34 with no gaps, in Google.Protobuf C# form. Each
 * OriginalName attribute records the name used in the .proto definition. The library's JSON
 * formatter and parser use that name instead of the C# name, while the wire format carries only
 * the number.
 */
using Google.Protobuf.Reflection;

public enum PLAYER_DATA
{
	[OriginalName("PP_NICKNAME")]
	PpNickname = 0,
	[OriginalName("PP_HEADICON")]
	PpHeadicon = 1,
	[OriginalName("PP_ENERGY")]
	PpEnergy = 2,
	[OriginalName("PP_STATE")]
	PpState = 3,
	/// <summary>
	/// Two of the proto names keep mixed case, PP_DailyAward here and PP_StaiumLV further down, so
	/// their JSON text does not follow the upper-case pattern of the others.
	/// </summary>
	[OriginalName("PP_DailyAward")]
	PpDailyAward = 4,
	[OriginalName("PP_EQUIPMENTS")]
	PpEquipments = 5,
	[OriginalName("PP_FACEBOOKID")]
	PpFacebookid = 6,
	[OriginalName("PP_FANS")]
	PpFans = 7,
	[OriginalName("PP_WIN_COUNT")]
	PpWinCount = 8,
	[OriginalName("PP_LOSE_COUNT")]
	PpLoseCount = 9,
	[OriginalName("PP_IS_ROBOT")]
	PpIsRobot = 10,
	[OriginalName("PP_GENDER")]
	PpGender = 11,
	[OriginalName("PP_COIN")]
	PpCoin = 12,
	[OriginalName("PP_MEDAL")]
	PpMedal = 13,
	[OriginalName("PP_PING_LEVEL")]
	PpPingLevel = 14,
	[OriginalName("PP_ENERGY_DAOJU")]
	PpEnergyDaoju = 15,
	[OriginalName("PP_PLAYING_ROOM")]
	PpPlayingRoom = 16,
	[OriginalName("PP_ENERGY_REMAIN_TIME")]
	PpEnergyRemainTime = 17,
	[OriginalName("PP_ATTRIBUTES")]
	PpAttributes = 18,
	[OriginalName("PP_GOOGLEGAMESID")]
	PpGooglegamesid = 19,
	[OriginalName("PP_GAMECENTERID")]
	PpGamecenterid = 20,
	[OriginalName("PP_TROPHIES")]
	PpTrophies = 21,
	[OriginalName("PP_CHAMPION_TYPE")]
	PpChampionType = 22,
	[OriginalName("PP_PVE_ENERGY")]
	PpPveEnergy = 23,
	[OriginalName("PP_CURRENT_CARTAS_LEVELID")]
	PpCurrentCartasLevelid = 24,
	[OriginalName("PP_LAST_CARTAS_LEVELID")]
	PpLastCartasLevelid = 25,
	[OriginalName("PP_NATION")]
	PpNation = 26,
	[OriginalName("PP_CHANGLE_REMAIN_TIMES")]
	PpChangleRemainTimes = 27,
	[OriginalName("PP_INVITE_FIGHT_TIMES")]
	PpInviteFightTimes = 28,
	[OriginalName("PP_CARTASDATAS")]
	PpCartasdatas = 29,
	[OriginalName("PP_DIAMOND")]
	PpDiamond = 30,
	[OriginalName("PP_StaiumLV")]
	PpStaiumLv = 31,
	[OriginalName("PP_EQUIPED_COSTUME")]
	PpEquipedCostume = 32,
	[OriginalName("PP_JERSEYS")]
	PpJerseys = 33,
	/// <summary>
	/// PpEnd has the value 34, one above PpJerseys and equal to the number of entries declared
	/// before it.
	/// </summary>
	[OriginalName("PP_END")]
	PpEnd = 34
}

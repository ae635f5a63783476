/// <summary>
/// Constant widget names that, unlike the ViewID and WindowID paths, have no folder part; some
/// values carry a GW_ prefix, and FrameManageWiget keeps that spelling in both its name and its
/// value.
/// </summary>
public static class WidgetID
{
	public const string GW_None = "";
	public const string GW_ShowLoading = "GW_ShowLoading";
	public const string GW_Emotion = "GW_Emotion";
	public const string GW_ParasArea = "GW_ParasArea";
	public const string GW_ShowAttributes = "GW_ShowAttributes";
	public const string GW_GuidStart = "GW_GuidStart";
	public const string GW_QuitGuid = "GW_QuitGuid";
	public const string ScoreBoard = "ScoreBoard";
	public const string PveBaziBoard = "PveBaziBoard";
	public const string FrameManageWiget = "FrameManageWiget";
	public const string PveIntegralBoard = "PveIntegralBoard";
	public const string PveShootBoard = "PveShootBoard";
	public const string PveKeepBoard = "PveKeepBoard";
}

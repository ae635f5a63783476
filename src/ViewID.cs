/// <summary>
/// Constant string paths for views, each written as a folder and a name joined by a slash; for
/// example, MainView is Main/MainView. Because these are const, each value is copied into
/// referencing assemblies at compile time, so callers in other assemblies keep the old text after a
/// change until they are rebuilt. The numbered GameView and LocalLoopGameView entries are separate
/// paths from the unnumbered ones.
/// </summary>
public static class ViewID
{
	public const string LoadView = "Load/LoadView";
	public const string LoginView = "Load/LoginView";
	public const string MainView = "Main/MainView";
	public const string AbilitiesView = "Skill/AbilitiesView";
	public const string MatchView = "GameCore/MatchView";
	public const string RoundPreviewView = "GameCore/RoundPreviewView";
	public const string RoundResultView = "GameCore/RoundResultView";
	public const string ResultView = "GameCore/ResultView";
	/// <summary>
	/// The unnumbered LocalLoopGameView path is a prefix of the numbered ones, just as GameView's
	/// path is a prefix of GameView2 to GameView7, so a prefix match on these strings cannot tell
	/// them apart.
	/// </summary>
	public const string LocalLoopGameView = "GameCore/LocalLoopGameView";
	public const string LocalLoopGameView2 = "GameCore/LocalLoopGameView2";
	public const string LocalLoopGameView3 = "GameCore/LocalLoopGameView3";
	public const string LocalLoopGameView4 = "GameCore/LocalLoopGameView4";
	public const string LocalLoopGameView5 = "GameCore/LocalLoopGameView5";
	public const string LocalLoopGameView6 = "GameCore/LocalLoopGameView6";
	public const string LocalLoopGameView7 = "GameCore/LocalLoopGameView7";
	public const string LocalLoopGameView8 = "GameCore/LocalLoopGameView8";
	public const string GameView = "GameCore/GameView";
	public const string GameView2 = "GameCore/GameView2";
	public const string GameView3 = "GameCore/GameView3";
	public const string GameView4 = "GameCore/GameView4";
	public const string GameView5 = "GameCore/GameView5";
	public const string GameView6 = "GameCore/GameView6";
	public const string GameView7 = "GameCore/GameView7";
	public const string PveGameView6 = "GameCore/PveGameView6";
	public const string PveCourtPreview = "PVE/PveCourtPreview";
	public const string RankingView = "League/RankingView";
	public const string RankingView1 = "League/RankingView1";
	public const string StadiumsView = "GameCore/StadiumsView";
	public const string PlayerShowView = "Equipment/PlayerShowView";
	public const string EmailView = "Email/EmailView";
	/// <summary>
	/// This has the same value as MainView, Main/MainView, so a comparison against either constant
	/// matches the same view.
	/// </summary>
	public const string HeadBgView = "Main/MainView";
	public const string NewStoreView = "Store/NewStoreView";
	public const string CourtPreview = "GameCore/CourtPreview";
	public const string PlayerInfoView = "Equipment/PlayerInfoView";
	public const string JoinClubView = "Club/JoinClubView";
	public const string ClubView = "Club/ClubView";
	public const string CreatClubView = "Club/CreatClubView";
	public const string WeekLeagueResultView4 = "League/WeekLeagueResultView4";
	public const string SkillView = "Skill/SkillView";
	public const string GameRewardView = "GameReward/GameRewardView";
	/// <summary>
	/// The path spells PVESelectLevelView in capitals, unlike the constant name and the other Pve
	/// entries under the PVE folder.
	/// </summary>
	public const string PveSelectLevelView = "PVE/PVESelectLevelView";
	public const string PveLevelView = "PVE/PveLevelView";
	public const string PveResultView = "PVE/PveResultView";
}

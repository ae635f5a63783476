/// <summary>
/// Constant string paths for windows, mostly a folder and a name joined by a slash, though a few
/// entries such as Win_Mask and Win_ConfirmBox have no folder. No two constants here share a value,
/// but a value does not always repeat its constant's name; for example, Win_PlayerAttribute is
/// Equipment/AttrTipWindow. Because these are const strings, the values are copied into callers at
/// compile time.
/// </summary>
public static class WindowID
{
	/// <summary>
	/// Despite its name, this is Load/Win_Register, which is a different path from Win_Register's
	/// Register/Win_Register even though the last segment is the same.
	/// </summary>
	public const string Win_Login = "Load/Win_Register";
	/// <summary>
	/// Club/Win_CreatClub is a prefix of the Win_CreatClubSuccess and Win_CreatClubView paths, so a
	/// prefix match on it also catches those two.
	/// </summary>
	public const string Win_CreatClub = "Club/Win_CreatClub";
	public const string Win_SkipShop = "Club/Win_SkipShop";
	public const string Win_ClubChat = "Club/Win_ClubChat";
	public const string Win_MyClubPart = "Club/Win_MyClubPart";
	public const string Win_SetPart = "Club/Win_SetPart";
	public const string Win_ClubMemberInfo = "Club/Win_ClubMemberInfo";
	public const string Win_SecondConfirmWindow = "Club/Win_SecondConfirmWindow";
	public const string Win_ApplyPart = "Club/Win_ApplyPart";
	public const string Win_PresidentSetPart = "Club/Win_PresidentSetPart";
	public const string Win_OtherMemberSetPart = "Club/Win_OtherMemberSetPart";
	public const string Win_ExitSecConfirm = "Club/Win_ExitSecConfirm";
	public const string Win_Hint = "Club/Win_Hint";
	public const string Win_CreatClubSuccess = "Club/Win_CreatClubSuccess";
	public const string Win_DissoveConfirm = "Club/Win_DissoveConfirm";
	public const string Win_ClubRank = "Club/Win_ClubRank";
	public const string Win_ClubResultView = "Club/Win_ClubResultView";
	public const string Win_OtherClubPart = "Club/Win_OtherClubPart";
	/// <summary>
	/// The numbered week league result windows 1 to 4 live under WeekLeagueResult, whereas
	/// ViewID.WeekLeagueResultView4 points to League/WeekLeagueResultView4.
	/// </summary>
	public const string Win_WeekLeagueResultView1 = "WeekLeagueResult/Win_WeekLeagueResultView1";
	public const string Win_WeekLeagueResultView2 = "WeekLeagueResult/Win_WeekLeagueResultView2";
	public const string Win_WeekLeagueResultView3 = "WeekLeagueResult/Win_WeekLeagueResultView3";
	public const string Win_WeekLeagueResultView4 = "WeekLeagueResult/Win_WeekLeagueResultView4";
	public const string Win_UpdateInfo = "PlayerInfo/Win_UpdateInfo";
	public const string Win_Register = "Register/Win_Register";
	public const string Win_ChangeMedal = "PlayerInfo/Win_ChangeMedal";
	public const string Win_SecureAccount = "PlayerInfo/Win_SecureAccount";
	public const string Win_BoundFacebook = "PlayerInfo/Win_BoundFacebook";
	public const string Win_BoundGoogle = "PlayerInfo/Win_BoundGoogle";
	public const string Win_HelpShiftMenu = "HelpShift/Win_HelpShiftMenu";
	/// <summary>
	/// PlayerInfo/Win_PlayerInfoView is a separate path from ViewID.PlayerInfoView, which is
	/// Equipment/PlayerInfoView.
	/// </summary>
	public const string Win_PlayerInfoView = "PlayerInfo/Win_PlayerInfoView";
	/// <summary>
	/// Likewise, this is distinct from ViewID.CreatClubView, which is Club/CreatClubView, because
	/// of its Win_ prefix.
	/// </summary>
	public const string Win_CreatClubView = "Club/Win_CreatClubView";
	public const string Win_Chat = "Chat/Win_Chat";
	public const string Win_ChangeHint = "PlayerInfo/Win_ChangeHint";
	/// <summary>
	/// The folder segment is written Enerngy, and callers receive that text, not the constant's
	/// spelling.
	/// </summary>
	public const string Win_Energy = "Enerngy/Win_Energy";
	public const string Win_StadiumUpdate = "Stadium/Win_StadiumUpdate";
	public const string Win_CovertAccount = "PlayerInfo/Win_CovertAccount";
	public const string Win_ConfirmCovertAccount01 = "PlayerInfo/Win_ConfirmCovertAccount01";
	public const string Win_SwitchAccount = "Account/Win_SwitchAccount";
	public const string Win_DailyLogin = "DailyLogin/Win_DailyLogin";
	public const string Win_Cartas = "Cartas/Win_Cartas";
	public const string Win_RecieveGifts = "Cartas/Win_RecieveGifts";
	/// <summary>
	/// These store windows drop the Win_ prefix in their values and end in View, as in
	/// Store/ItemBuyView.
	/// </summary>
	public const string Win_ItemBuy = "Store/ItemBuyView";
	public const string Win_ChestBuy = "Store/ChestBuyView";
	public const string Win_DiscountItemBuy = "Store/DiscountItemBuyView";
	public const string Win_GiftBagBuy = "Store/GiftBagBuyView";
	public const string Win_GemOrCoinBuy = "Store/GemAndCoinBuyView";
	public const string Win_RewardResult = "GameReward/Win_RewardResult";
	public const string Win_Nation = "Settings/Win_Nation";
	/// <summary>
	/// Win_Lanuage keeps that spelling in both the constant and its value, Settings/Win_Lanuage.
	/// </summary>
	public const string Win_Lanuage = "Settings/Win_Lanuage";
	public const string Win_BoundAccountHint = "Settings/Win_BoundAccountHint";
	public const string Win_Settings = "Settings/Win_Settings";
	public const string Win_LeagueResultView = "LeagueResult/Win_LeagueResultView";
	public const string Win_TipBox = "Main/Win_TipBox";
	/// <summary>
	/// The value adds a View suffix that the constant name lacks: Store/Win_NonativiateTipView.
	/// </summary>
	public const string Win_NonativiateTip = "Store/Win_NonativiateTipView";
	public const string Win_FirstEnterLeague = "League/Win_FirstEnterLeague";
	public const string Win_Lose = "Game/Win_Lose";
	public const string Win_LeagueReward = "LeagueReward/Win_LeagueReward";
	/// <summary>
	/// The last segment of the value, Win_PingFen, differs from the constant name Win_Grading.
	/// </summary>
	public const string Win_Grading = "Grading/Win_PingFen";
	public const string Win_AskSwithAccount = "Account/Win_AskSwithAccount";
	public const string Win_ActivitiesGiftBag = "ActivitiesGiftBag/Win_ActivitiesGiftBag";
	public const string Win_TaskReward = "TaskReward/Win_TaskReward";
	public const string Win_Reconfirm1 = "TaskReward/Win_Reconfirm1";
	public const string Win_Reconfirm2 = "TaskReward/Win_Reconfirm2";
	public const string Win_Ruler = "TaskReward/Win_Ruler";
	/// <summary>
	/// This value has no folder part, unlike the entries around it.
	/// </summary>
	public const string Win_BlankScreen = "Win_BlankScreen";
	public const string Win_Lottery = "Lottery/Win_Lottery";
	/// <summary>
	/// The Equipment windows map to names ending in Window, except Win_VC_NumberShow, whose value
	/// is Equipment/VC_NumberShow; several of these names differ from their constant, as
	/// AttrTipWindow does here.
	/// </summary>
	public const string Win_PlayerAttribute = "Equipment/AttrTipWindow";
	public const string Win_GotoBuyEquip = "Equipment/BuyEquipWindow";
	public const string Win_CombineNumberResult = "Equipment/CombineNumberResultWindow";
	public const string Win_ConfirmPrintNumber = "Equipment/ConfirmPrintNumberWindow";
	public const string Win_ConfirmCostumeRenewalFeeAll = "Equipment/ConfirmCostumeRenewalFeeAllWindow";
	public const string Win_CosutmePassDueTip = "Equipment/CosutmePassDueTipWindow";
	public const string Win_EquipUpgrade = "Equipment/EquipUpgradeWindow";
	public const string Win_SelectJersey = "Equipment/SelectJerseyWindow";
	public const string Win_SelectNumber = "Equipment/SelectNumberWindow";
	public const string Win_CostumeShow = "Equipment/CostumeShowWindow";
	public const string Win_CostumePartShow = "Equipment/CostumePartShowWindow";
	public const string Win_JerseyShow = "Equipment/JerseyShowWindow";
	public const string Win_EquipShowWindow = "Equipment/EquipShowWindow";
	public const string Win_VC_NumberShow = "Equipment/VC_NumberShow";
	public const string Win_NumbersShowWindow = "Equipment/NumbersShowWindow";
	public const string Win_ReplaceNumberConfirm = "Equipment/ReplaceNumberConfirmWindow";
	public const string Win_PrintNumberConfirm = "Equipment/PrintNumberConfirmWindow";
	public const string Win_DifferentNumberConfirm = "Equipment/DifferentNumberConfirmWindow";
	public const string Win_TakeDownNumberConfirm = "Equipment/TakeDownNumberConfirmWindow";
	/// <summary>
	/// The value carries the GW_ prefix used by WidgetID values, even though the constant lives in
	/// WindowID.
	/// </summary>
	public const string Win_PromptBox = "GW_PromptBox";
	public const string Win_FingerGuid = "FingerGuid";
	public const string Win_EmptyBlock = "EmptyBlockWindow";
	public const string Win_OpenChestShow = "Chest/OpenChestShow";
	/// <summary>
	/// The value is Skill/PopUpMenu, a name not built from the constant's name.
	/// </summary>
	public const string Win_SkillPopup = "Skill/PopUpMenu";
	public const string Win_ChooseNationScrollView = "Club/ChooseNationScrollView";
	public const string Win_SecondConfirmName = "Club/SecondConfirmName";
	public const string Win_VC_ContentemailBg = "Email/VC_ContentemailBg";
	/// <summary>
	/// These two Email values start in lower case; getAttachmentShow is a prefix of
	/// getAttachmentShowAll, just as VC_toolTipImage is a prefix of VC_toolTipImageAll.
	/// </summary>
	public const string Win_GetAttachmentShowAll = "Email/getAttachmentShowAll";
	public const string Win_GetAttachmentShow = "Email/getAttachmentShow";
	public const string Win_VC_toolTipImageAll = "Email/VC_toolTipImageAll";
	public const string Win_VC_toolTipImage = "Email/VC_toolTipImage";
	public const string Win_VC_gettoolTipImage = "Email/VC_gettoolTipImage";
	/// <summary>
	/// Both Google binding windows sit under GoogleBind, while Win_BoundGoogle above is under
	/// PlayerInfo.
	/// </summary>
	public const string Win_BindGoogleTip = "GoogleBind/Win_BindGoogleTip";
	public const string Win_Bound = "GoogleBind/Win_Bound";
	/// <summary>
	/// From here on most values have no folder part; the exceptions are Win_AdsBlock, which is
	/// Ads/GlobalBlock, and Win_LeagueInstruction.
	/// </summary>
	public const string Win_ConfirmBox = "ConfirmBox";
	public const string Win_CopyDeviceTokenWindow = "CopyDeviceTokenWindow";
	public const string Win_SetDeviceTokenWindow = "SetDeviceTokenWindow";
	public const string Win_AdsBlock = "Ads/GlobalBlock";
	public const string Win_LeagueInstruction = "League/LeagueInstructionWindow";
	public const string Win_DailyLoginConfirmDouble = "Win_DailyLoginConfirmDouble";
	/// <summary>
	/// The value of Win_Mask is just Mask, with neither a folder nor the Win_ prefix.
	/// </summary>
	public const string Win_Mask = "Mask";
	public const string Win_MaintainTip = "Win_MaintainTip";
	public const string Win_CircleLoading = "Win_CircleLoading";
	public const string Win_LoginSettings = "Win_LoginSettings";
}

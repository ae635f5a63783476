// Gives each message of the schema that travels (or is dispatched) its code from OPCODE_GAME, for
// echoserver.Tool.MessageMetaInfoPool; frame-stamped match messages are game-core messages, and the
// player's own match inputs are also fed back locally (IAutoBackMessage).
using echoserver.Attributes;

namespace Pk2Proto
{
    [MessageId(OPCODE_GAME.OpSyncMovingCmd)] public sealed partial class SyncMovingCmdMsg : IGameCoreMessage, IAutoBackMessage { }
    [MessageId(OPCODE_GAME.OpSyncShootingCmd)] public sealed partial class SyncShootingCmdMsg : IGameCoreMessage, IAutoBackMessage { }
    [MessageId(OPCODE_GAME.OpSyncGkeepingCmd)] public sealed partial class SyncGKeepingCmdMsg : IGameCoreMessage, IAutoBackMessage { }
    [MessageId(OPCODE_GAME.OpUseSkill)] public sealed partial class UseSkillMsg : IGameCoreMessage { }
    [MessageId(OPCODE_GAME.OpSendemoji)] public sealed partial class EmojiMsg : IGameCoreMessage, IAutoBackMessage { }
    [MessageId(OPCODE_GAME.OpSelectedItem)] public sealed partial class SelectedItemMsg { }
    [MessageId(OPCODE_GAME.OpRoundFinished)] public sealed partial class RoundFinishedMsg { }
    [MessageId(OPCODE_GAME.OpShootingResult)] public sealed partial class ShootingResultMsg { }
    [MessageId(OPCODE_GAME.OpGkeepingResult)] public sealed partial class KeepingResultMsg : IGameCoreMessage { }
    [MessageId(OPCODE_GAME.MsgWaitKeeperResult)] public sealed partial class WaitKeeperReulstMsg : IGameCoreMessage { }
    [MessageId(OPCODE_GAME.MsgGkeeperJump)] public sealed partial class KeeperJumpMsg { }
    [MessageId(OPCODE_GAME.OpRedive)] public sealed partial class RediveMsg : IGameCoreMessage { }
    [MessageId(OPCODE_GAME.OpReadyForNextTurn)] public sealed partial class ReadyForNextTurnMsg { }
    [MessageId(OPCODE_GAME.OpStartGame)] public sealed partial class StartGameMsg { }
    [MessageId(OPCODE_GAME.OpYouWin)] public sealed partial class YouWinMsg { }
    [MessageId(OPCODE_GAME.OpYouLost)] public sealed partial class YouLoseMsg { }
    [MessageId(OPCODE_GAME.OpPlayerIntroFinished)] public sealed partial class PlayerIntroFinishedMsg { }
    [MessageId(OPCODE_GAME.OpFightstate)] public sealed partial class FightStateMsg { }
    [MessageId(OPCODE_GAME.OpRaiseMsg)] public sealed partial class RaiseMoneyMsg { }
    [MessageId(OPCODE_GAME.OpRaiseResultMsg)] public sealed partial class RaiseResultMsg { }
    [MessageId(OPCODE_GAME.OpTwoplayerping)] public sealed partial class TwoPlayerPing { }
    [MessageId(OPCODE_GAME.OpTwoplayerpong)] public sealed partial class TwoPlayerPong { }
    [MessageId(OPCODE_GAME.OpChallenge)] public sealed partial class ChallengeMsg { }
    [MessageId(OPCODE_GAME.OpCancelChallenge)] public sealed partial class CancelChallengeMsg { }
    [MessageId(OPCODE_GAME.OpChallengeCanceled)] public sealed partial class ChallengeCanceledMsg { }
    [MessageId(OPCODE_GAME.OpChallengeFail)] public sealed partial class ChallengeFailMsg { }
    [MessageId(OPCODE_GAME.OpStartInviteMatch)] public sealed partial class StartInviteMatch { }
    [MessageId(OPCODE_GAME.OpShootinfo)] public sealed partial class ShootInfo { }
    [MessageId(OPCODE_GAME.OpLeaderboard)] public sealed partial class LeaderBoardMsg { }
    [MessageId(OPCODE_GAME.MsgBallCollideInside)] public sealed partial class BallCollideInsideMsg { }
    [MessageId(OPCODE_GAME.MsgBallCollideEdge)] public sealed partial class BallCollideEdgeMsg { }
    [MessageId(OPCODE_GAME.MsgShooterWait)] public sealed partial class ShooterWaitMsg { }
    [MessageId(OPCODE_GAME.MsgBallShooted)] public sealed partial class BallShootedMsg { }
    [MessageId(OPCODE_GAME.MsgBallCloseToGoal)] public sealed partial class CloseToGoalMsg { }
    [MessageId(OPCODE_GAME.MsgKeeperReseted)] public sealed partial class KeeperResetedMsg { }
    [MessageId(OPCODE_GAME.MsgShooterStartRun)] public sealed partial class ShooterStartRunMsg { }
    [MessageId(OPCODE_GAME.MsgShooterWaiting)] public sealed partial class ShooterWaitingMsg { }
    [MessageId(OPCODE_GAME.MsgBallGoal)] public sealed partial class BallGoalMsg { }
    [MessageId(OPCODE_GAME.MsgRecievePlayerprofile)] public sealed partial class RecievePlayerprofile { }
    [MessageId(OPCODE_GAME.OpEscindex)] public sealed partial class ECSIndexes { }
    [MessageId(OPCODE_GAME.OpHeartBeat)] public sealed partial class HeartBeat { }
    [MessageId(OPCODE_GAME.OpHeartBeatBack)] public sealed partial class HeartBeatBack { }
    [MessageId(OPCODE_GAME.OpPingsMsg)] public sealed partial class Pings { }
    [MessageId(OPCODE_GAME.OpAskGameServer)] public sealed partial class RequestGameserverMsg { }
    [MessageId(OPCODE_GAME.OpPushGameServer)] public sealed partial class PushGameserverMsg { }
    [MessageId(OPCODE_GAME.OpPushPlayerData)] public sealed partial class PushPlayerDataMsg { }
    [MessageId(OPCODE_GAME.OpRequestPlayerData)] public sealed partial class RequestPlayerDataMsg { }
    [MessageId(OPCODE_GAME.OpRequestDefaultName)] public sealed partial class RequestDefaultUserName { }
    [MessageId(OPCODE_GAME.OpOldPlayer)] public sealed partial class OldPlayerMsg { }
    [MessageId(OPCODE_GAME.OpBeginnertutorialover)] public sealed partial class BeginnerTutorialOver { }
    [MessageId(OPCODE_GAME.OpChangePlayerData)] public sealed partial class ChangePlayerDataMSg { }
    [MessageId(OPCODE_GAME.OpChangeNameRemainTime)] public sealed partial class ChangeNameRemainTime { }
    [MessageId(OPCODE_GAME.OpChangeUserNation)] public sealed partial class ChangeUserNation { }
    [MessageId(OPCODE_GAME.OpChangeLanguage)] public sealed partial class ChangeLangeuageMsg { }
    [MessageId(OPCODE_GAME.OpUpdatetiredvalue)] public sealed partial class UpdateTiredValueMsg { }
    [MessageId(OPCODE_GAME.OpSwitchAccout)] public sealed partial class SwitchAccount { }
    [MessageId(OPCODE_GAME.OpBindFacebook)] public sealed partial class BindFacebookMsg { }
    [MessageId(OPCODE_GAME.OpBindGooglegameMsg)] public sealed partial class BindGooglegameMsg { }
    [MessageId(OPCODE_GAME.OpBindGooglegameResultMsg)] public sealed partial class BindGooglegameResultMsg { }
    [MessageId(OPCODE_GAME.OpGetGoogleAccountInfo)] public sealed partial class GetGoogleAccountInfo { }
    [MessageId(OPCODE_GAME.OpGetGooglegameToken)] public sealed partial class GetGoogleGameToken { }
    [MessageId(OPCODE_GAME.OpGoogleBuyItem)] public sealed partial class GoogleBuyItem { }
    [MessageId(OPCODE_GAME.OpGoogleConsumePurchase)] public sealed partial class GoogleConsumePurchase { }
    [MessageId(OPCODE_GAME.OpNewEmail)] public sealed partial class NewEmailMsg { }
    [MessageId(OPCODE_GAME.OpReadEmail)] public sealed partial class ReadEmailMsg { }
    [MessageId(OPCODE_GAME.OpDeleteEmail)] public sealed partial class DeleteEmailMsg { }
    [MessageId(OPCODE_GAME.OpGetedAttachment)] public sealed partial class GetAttachmentMsg { }
    [MessageId(OPCODE_GAME.OpTaskOnCompleting)] public sealed partial class TaskOnCompleting { }
    [MessageId(OPCODE_GAME.OpLoadstadiums)] public sealed partial class LoadStadiumsMsg { }
    [MessageId(OPCODE_GAME.OpHandlestadiummsg)] public sealed partial class HandleStadiumsMsg { }
    [MessageId(OPCODE_GAME.OpGameRewardConfig)] public sealed partial class GameRewardConfig { }
    [MessageId(OPCODE_GAME.OpGetGameReward)] public sealed partial class GetGameReward { }
    [MessageId(OPCODE_GAME.OpDoubleGameReward)] public sealed partial class DoubleGameRewardMsg { }
    [MessageId(OPCODE_GAME.OpSendGameRewardMail)] public sealed partial class SendGameRewardMail { }
    [MessageId(OPCODE_GAME.OpResetMsg)] public sealed partial class ResetMsg { }
    [MessageId(OPCODE_GAME.OpShopChsChest)] public sealed partial class ChSShopChestMsg { }
    [MessageId(OPCODE_GAME.OpItemStore)] public sealed partial class ItemStoreMsg { }
    [MessageId(OPCODE_GAME.OpShopIsItem)] public sealed partial class ISShopItemMsg { }
    [MessageId(OPCODE_GAME.OpCoinStore)] public sealed partial class CoinStoreMsg { }
    [MessageId(OPCODE_GAME.OpShopCosCoin)] public sealed partial class CoSShopCoinPackMsg { }
    [MessageId(OPCODE_GAME.OpDiamondStore)] public sealed partial class DiamondStoreMsg { }
    [MessageId(OPCODE_GAME.OpDailyStore)] public sealed partial class DailyStore { }
    [MessageId(OPCODE_GAME.OpGemOrCoinDealMsg)] public sealed partial class GemOrCoinDealMsg { }
    [MessageId(OPCODE_GAME.OpCoinPackMsg)] public sealed partial class CoinPackMsg { }
    [MessageId(OPCODE_GAME.OpFaildInfoMsg)] public sealed partial class FaildInfoMsg { }
    [MessageId(OPCODE_GAME.OpBuyFacede)] public sealed partial class BuyFacede { }
    [MessageId(OPCODE_GAME.OpBuyDiscountItemMsg)] public sealed partial class BuyDiscountItemMsg { }
    [MessageId(OPCODE_GAME.OpActivityStore)] public sealed partial class ActivityStoreMsg { }
    [MessageId(OPCODE_GAME.OpNewGiftpackageMsg)] public sealed partial class NewGiftPackageMsg { }
    [MessageId(OPCODE_GAME.OpEquipSetDyeHue)] public sealed partial class SetDyeHueMsg { }
    [MessageId(OPCODE_GAME.OpRequestEquipConfig)] public sealed partial class RequestEquipConfig { }
    [MessageId(OPCODE_GAME.OpBaseAppearanceReplace)] public sealed partial class ReplaceBaseAppearanceMsg { }
    [MessageId(OPCODE_GAME.OpReplaceCostume)] public sealed partial class ReplaceCostume { }
    [MessageId(OPCODE_GAME.OpGainCostumePart)] public sealed partial class GainCostumeFragMsg { }
    [MessageId(OPCODE_GAME.OpGainJersey)] public sealed partial class GainJerseyMsg { }
    [MessageId(OPCODE_GAME.OpJerseyNumberRecord)] public sealed partial class JerseyNumberRecordsMsg { }
    [MessageId(OPCODE_GAME.OpGainJerseyNumber)] public sealed partial class GainJerseyNumberMsg { }
    [MessageId(OPCODE_GAME.OpPrintJerseyNumber)] public sealed partial class PrintJerseyNumber { }
    [MessageId(OPCODE_GAME.OpTakeDownJerseyNumber)] public sealed partial class TakeDownJerseyNumber { }
    [MessageId(OPCODE_GAME.OpLeagueConfig)] public sealed partial class LeagueConfigsMsg { }
    [MessageId(OPCODE_GAME.OpLeaguePlaceChanged)] public sealed partial class LeagueGroupChangedMsg { }
    [MessageId(OPCODE_GAME.OpLeagueSettled)] public sealed partial class LeagueSettledMsg { }
    [MessageId(OPCODE_GAME.OpGetLeagueReward)] public sealed partial class GetLeagueReward { }
    [MessageId(OPCODE_GAME.OpLeagueLvReward)] public sealed partial class LeagueLvReward { }
    [MessageId(OPCODE_GAME.OpGetLeagueLvReward)] public sealed partial class GetLeagueLvReward { }
    [MessageId(OPCODE_GAME.OpIntegralDatas)] public sealed partial class IntegralDatas { }
    [MessageId(OPCODE_GAME.OpDissolveClub)] public sealed partial class DissolveClubMsg { }
    [MessageId(OPCODE_GAME.OpPassJoinClub)] public sealed partial class JoinClubPassMsg { }
    [MessageId(OPCODE_GAME.OpDefuseJoinClub)] public sealed partial class JoinClubDefuseMsg { }
    [MessageId(OPCODE_GAME.OpClubMatchGroup)] public sealed partial class ClubMatchGroupMsg { }
    [MessageId(OPCODE_GAME.OpInitChatMsg)] public sealed partial class InitChatMsg { }
    [MessageId(OPCODE_GAME.OpPveLevelData)] public sealed partial class PveLevelDataMsg { }
    [MessageId(OPCODE_GAME.OpPvePassLevel)] public sealed partial class PvePassLevelMsg { }
    [MessageId(OPCODE_GAME.OpPveLevelUnlocked)] public sealed partial class PveLevelUnlockedMsg { }
    [MessageId(OPCODE_GAME.OpPvePassLevelAward)] public sealed partial class PvePassLevelAwardMsg { }
    [MessageId(OPCODE_GAME.OpPveFirstPassLevelAward)] public sealed partial class PveFirstPassLevelAwardMsg { }
    [MessageId(OPCODE_GAME.OpUpgradeSkill)] public sealed partial class UpgradeSkillMsg { }
    [MessageId(OPCODE_GAME.OpChangeSkillGroove)] public sealed partial class ChangeSkillGrooveMsg { }
    [MessageId(OPCODE_GAME.OpAcquireSkills)] public sealed partial class AcquireSkillsMsg { }
    [MessageId(OPCODE_GAME.OpLoadSkills)] public sealed partial class LoadSkillMsg { }
    [MessageId(OPCODE_GAME.OpReviseSkillInfo)] public sealed partial class ReviseSkillInfoMsg { }
    [MessageId(OPCODE_GAME.OpReloadTaskMsg)] public sealed partial class ReloadTaskMsg { }
    [MessageId(OPCODE_GAME.OpGetReward)] public sealed partial class GetReward { }
    [MessageId(OPCODE_GAME.OpRefillenergy)] public sealed partial class RefillEnergy { }
    [MessageId(OPCODE_GAME.OpLotteryGetFreetimes)] public sealed partial class LotteryGetFreeTimes { }
    // Upkeep
    [MessageId(OPCODE_GAME.OpRelogin)] public sealed partial class ReloginMsg { }
    // Mail, daily login, tasks, lottery, energy
    [MessageId(OPCODE_GAME.OpShowLoginReward)] public sealed partial class ShowLoginReward { }
    // Chat, invite match
    [MessageId(OPCODE_GAME.OpOppcancelgame)] public sealed partial class OppCancelGameMsg { }
    [MessageId(OPCODE_GAME.OpOppDisconnected)] public sealed partial class OppDisconnectedMsg { }
}

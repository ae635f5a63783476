/// <summary>
/// Shared enums, interfaces and one constant used across the game: effect ids, game types and
/// phases, guide steps, and contracts for fixed-step updates, protobuf message delivery, obstacles
/// and pooled objects. EffectID values are implicit and sequential from None at 0, and EffectMax
/// comes last, so its value equals the number of effects before it. New effects added just above
/// EffectMax keep it a count.
/// </summary>
public enum EffectID
{
    None,
    CollideGoalEdge,
    CollidePlayer,
    Wave,
    GoalRegion,
    GoalUpRegion,
    GoalLeftRegion,
    GoalTopLeftRegion,
    GoalRightRegion,
    GoalTopRightRegion,
    BallTrail_01,
    ContactPoint,
    ContactPoint2,
    ContactPoint4,
    BallTrail_02,
    BananaBall,
    FireBall,
    Effect_readyfireball,
    AbilityEnabled,
    Fireworks,
    Effect_FireBall,
    Effect_Player_Xuli,
    Effect_tiqiu,
    Effect_BananaBall,
    UIClickHint,
    EffectBananaStart1,
    EffectBananaStart2,
    Effect_PowerBallStandby,
    Effect_PowerBall_InFlight,
    Effect_EnergyBar,
    Effect_SportDrink,
    Effect_TiredUp,
    Effect_StartSkill,
    Effect_NinjaSmokeShell,
    Effect_ElevatorBallStand,
    Effect_ElevatorBallFly,
    Effect_BigFan1,
    Effect_BigFan2,
    Effect_BilocationBall,
    Effect_IndictBallAcc,
    KickBall,
    starsup,
    starsTrail,
    juji,//橘子被扔到脸上后
    email_attachment,
    equip_up,
    equip_up_color_bar,
    Effect_Windproof,       //防风
    Effect_Dizzy,           //晕眩
    Effect_Lottery_Button,  //点击按钮金色眩光
    Effect_Lottery_ColoBar,  //六彩流光
    Effect_Lottery_Spark, //火花
    ShowAttrDown,
    EffectMax,
            
}

/// <summary>
/// GAME_TYPE_NONE is the last member, not zero, so default(GAME_TYPE) and any uninitialised field
/// read as GAME_QUICK_START.
/// </summary>
public enum GAME_TYPE
{
    GAME_QUICK_START,
    GAME_REPLAY,
    GAME_PVE_MODE_SHOOTING,
    GAME_PVE_MODE_KEEPING,
    GAME_PVE_MODE_FIGHT,
    GAME_PVE_MODE_TARGET,
    GAME_PVE_MODE_INTEGRAL,
    GAME_SINGLE_PLAY,
    GAME_GUID,
    GAME_TEST,
    GAME_TYPE_NONE,
}



public enum EquipInnerMsg
{
    EquipId,
    SourceId,
    ReplacedId,
    ItemId,
    AppearanceId,
}


public static class GPGSIds
{
    public const string
    achievement_xiaomengxin = "ACHIEVEMENT_ID_PLACEHOLDER";
}
/// <summary>
/// Members count up from None at 0 through GameLose at 10, which leaves Max at 11, one past the
/// last real phase.
/// </summary>
public enum GamePhase
{
    None,
    PlayerPrepare,
    PlayerGoal,
    PlayerOut,
    OpponentSave,
    OpponentPrepare,
    OpponentGoal,
    OpponentOut,
    PlayerSave,
    GameWin,
    GameLose,
    Max
}

/// <summary>
/// 游戏测试结果模式
/// </summary>
public enum GameResultCheatMode
{
    /// <summary>
    /// 正常
    /// </summary>
    Normal = 0,

    /// <summary>
    /// 总是胜利
    /// </summary>
    AlwaysWin = 1,

    /// <summary>
    /// 总是失败
    /// </summary>
    AlwaysLose = 2,
}

public enum GameState
{
    GST_Others,   // 未指定
    GST_Shooting, // 射门
    GST_GKeeping, // 守门
}

/// <summary>
/// The explicit MatchGuide = 7 skips 6, because ShowLeagueGroupGuid is implicitly 5. Members after
/// MatchGuide continue from 8 with ShowCartas, so inserting one member before MatchGuide does not
/// move the later values.
/// </summary>
public enum GuidLevel
{
    None = 0,
    EnterMainView,
    FirstEnterLeague,
    FirsMatch,
    ShowLeagueGuid,
    ShowLeagueGroupGuid,
    MatchGuide = 7,
    ShowCartas,
    RecieveCartasSkill,
    CartasDiamod,
    SelectSkill,
    UseSkill,
    UsingSkill,
    UsingSkillOver,
    GameReward,
    UnlockStadiums,
    GotoBuyChest,
    WearEquipment,
    WearEquipmentOver,
    ClubGuid,
    TaskGuidPart1,
    TaskGet,
    TaskGuidPart2,
    TaskGuidEnd,
    ContinueMatchToUnlockClub, //点击比赛并解锁俱乐部
    SwithAcount,
    Over,


}

public enum GuideType
{
    /// <summary>
    /// 未指定
    /// </summary>
    None,
    /// <summary>
    /// 主界面引导
    /// </summary>
    MainMenuGuide,
    /// <summary>
    /// 比赛模式引导
    /// </summary>
    MatchGuide,
    /// <summary>
    /// 射门模式引导
    /// </summary>
    ShootGuide,
    /// <summary>
    /// 守门模式引导
    /// </summary>
    KeepingGuide,
    /// <summary>
    /// 射门模式第二轮引导
    /// </summary>
    ShootGuideRound2,
    /// <summary>
    /// 射门模式第二轮引导
    /// </summary>
    ShootGuideRound3,
    /// <summary>
    /// 射门模式第二轮引导
    /// </summary>
    KeepGuideRound3,

    /// <summary>
    /// 主界面返回引导
    /// </summary>
    MainMenuBackGuide,

    /// <summary>
    /// 体育馆引导
    /// </summary>
    StadimGuide,

}

public enum HeadPart
{
    Skin = 0,
    Eye = 1,
    Mouth = 2,
    Tattoo = 3,
}

public interface ICollider
{
    string Name { get; set; }
    bool IsTrigger { get; set; }
}

public interface IFixedUpdate
{
    void OnFixedUpdate();
}

public interface IGameMessageReceiver
{
    void ReciveMessage(Google.Protobuf.IMessage message);
}
/// <summary>
/// Extends the protobuf message contract with a frame id that can be both read and set.
/// </summary>
public interface IGameCoreMessage : Google.Protobuf.IMessage
{
    uint FrameId { get; set; }
}

/// <summary>
/// 障碍物接口
/// </summary>
public interface IObstacle : IFixedUpdate, IGameMessageReceiver
{
    /// <summary>
    /// Obstacles are driven each fixed step through OnFixedUpdate and receive protobuf messages
    /// through ReciveMessage, in addition to Generate, which takes skill growth data, and Clear.
    /// </summary>
    void Generate(SkillGrowthData growthData);
    void Clear();
}
/// <summary>
/// Internal, so only code in the same assembly can implement or use it. OnResumeFromPool takes a
/// params object array, so it accepts any number of arguments, including none.
/// </summary>
internal interface IRecycleable
{
    void OnReleaseToPool();
    void OnResumeFromPool(params object[] paras);
}
public interface IRenderUpdate
{
    void OnRenderUpdate();
}

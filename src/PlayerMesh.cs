/// <summary>
/// Animation lookup types: AnimData marks one clip of an AnimType by a start frame and a frame
/// length, and AnimationId lists player animations by name. AnimData stores length as a byte, so it
/// holds at most 255, and startFrame as a short, so it holds at most 32767.
/// </summary>
public struct AnimData
{
    public AnimType animType;
    public byte length;
    public short startFrame;
}
/// <summary>
/// Byte-backed to match AnimData.animType. sit is 0, stand is 1 and stand_to_sit is 2, so Max is 3,
/// equal to the number of members before it.
/// </summary>
public enum AnimType : byte
{
    sit = 0,
    stand,
    stand_to_sit,
    Max,
}
/// <summary>
/// Values are implicit and sequential from Idle at 0, so inserting a member anywhere shifts the
/// value of every member after it. Any stored or serialised numbers would then point at different
/// animations.
/// </summary>
public enum AnimationId
{
    Idle,
    IdelWithBall,
    ShooterReady,
    ShooterReadyTired,
    PlayerNoMedal,

    StShootTired,
    StReadyTired,
    StWaitingFirst,
    StWating01,
    StWating02,
    StWating03,
    StWating04,
    StWatingLast,
    StShootNormal,
    StShootLow,
    StShootMedium,
    StShootHigh,
    StShootTimeup,
    StShootGkeeping,
    StShootTimeupGkeeping,
    StRoundWin01,
    StRoundWin02,
    StRoundWin03,
    StRoundWin04,
    StRoundWin05,
    StRoundWin06,
    StRoundWin07,
    StRoundWinLast,
    StFemaleRoundWin00,
    StFemaleRoundWin01,
    StFemaleRoundWin02,
    StFemaleRoundWin03,
    StFemaleRoundWin04,//女生庆祝胜利
    GkRoundWin01,
    GkRoundWin02,
    GkRoundWin03,
    GkRoundWin04,
    PlayerRoundLose01,
    PlayerRoundLose02,
    PlayerRoundLose03,
    PlayerRoundLose04,
    GkReady,
    GkShortJump,
    GkShortJumpLowNb,
    GkShortJumpLNB,
    GkShortJumpRNB,
    GkShortJUmpNB,
    GkShortJumpWB,

    GkTakeoff45,
    GkTakeoff90,
    GkTakeoff135,

    GkFlyup45,
    GkFlyup45NB,
    GkFlyup45WB,
    GkFlydown45,

    GkFlyup135,
    GkFlyup135NB,
    GkFlyup135WB,
    GkFlydown135,

    GkFly90,
    GkFly90WB,


    GkLanding_45,
    GkLanding45Roll,
    GkLanding45WB,

    GkLanding90,
    GkLanding90WB,

    GkLanding135,
    GkLanding135Roll,
    GkLanding135WB,
    PlayerGameLose01,

    PlayerGameWin01,
    PlayerGameWinLoop,
    PlayerWalkIntoFight,
    PlayerRunAway,
    PlayerShowUp00,
    PlayerShowup01,
    PlayerShowUp03,
    PlayerShowUp04,
    PlayerShowUpChange00,
    PlayerShowUpChange01,
    PlayerCupOver,
    PlayerStreak,
    Trainning,
    TrainingSucceed,
    BuySuccess,
    ShopTurnAround,
    BossChallenge,
    RandomChallenge,
    WalkIntoMatch,

    IdelFemal1,
    IdelMale1,
    IdelFemale2,
    IdelMale2,

    FreeKickWallWait,
    FreeWallJump,
    ShowUP1,
    ShowUP2,
    ShowUP3,
    ShowUP4,
    ShowUP5,
    ShowUP6,
    ShowUP7,

    GkMoveToLeft,
    GkMoveToRight,
    PlayerUseDrink,


    AjustPower,  //抬脚发力动作
    StepIn,      //上前一步动作
    StepBack,      //后退一步
    StepBackLong,   //后退3步的动作
    StepBackLongInplace,//后退3步, 原地踏步的动作

    StShootInPlace,   //右脚踏步, 左脚小范围踢球动作
    StShootInPlace2,   //左脚踏步, 右脚小范围踢球动作
    StShootPowerLowInplace,   //右脚踏步, 左脚小范围踢球动作, 力量槽动画0
    StShootPowerMediumInplace,  //右脚踏步, 左脚小范围踢球动作, 力量槽动画1
    stShootPowerHighInplace,  //右脚踏步, 左脚小范围踢球动作, 力量槽动画2
    StShootTimeUpInplace, //右脚踏步, 左脚小范围踢球动作, 时间到动画
    stSootPowerLevel3Inplace, //右脚踏步, 左脚小范围踢球动作, 力量槽动画3

    gkLanding45NBGetUp,   //保持 landing45 state
    gkLanding135NBGetUp,
    gkLandingBelow45NbGetUp,  
    gk_landingOver135NBGetUp,
    gkSaveMiddleLNbGetUp,
    gkSaveMiddleRNbGetUp,
    StreakRun,
    StreakHurt,
    MenuBallRollIn,
    MenuBallKickOut,
    ChainLock,     //连锁smoking
    Incite,     //鸡血小人
    TomatoFly,   //番茄从袋子出射
    TomatoCrack,   //番茄击碎
    Fly,     //加速Boost
    Hit,   //击打impact
    FanOn,   //风扇
    BallRollIn,    //球滚入 smashVfx
    BallKickOut,    //球打出 smashVfx
    PlayerReturns1, //首页球员回归1
    PlayerReturns2, //首页球员回归2
    PlayerReturns3, //首页球员回归3
    PlayerReturns4,   //首页球员回归
    Stopping,   //首页球员回归
    IdleWithBallNew,//首页待机动作带球
    HeadCapture,//射门时自由角度头碰

    /// <summary>
    /// Count is last, so its value equals the number of animations above it.
    /// </summary>
    Count,
};

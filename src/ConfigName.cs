/// <summary>
/// Keys of the shooter and keeper settings read through Player.GetShooterConfig / GetKeeperConfig.
/// </summary>
public static class ConfigName
{
    /// <summary>
    /// Each value is the same text as its constant's name, so passing the constant or the same
    /// literal names the same setting.
    /// </summary>
    public const string ArrowSwingSpeed = "ArrowSwingSpeed";
    public const string Att_BallSpeed_Max = "Att_BallSpeed_Max";
    public const string BallGravity = "BallGravity";
    public const string BallMaxRotateSpeed = "BallMaxRotateSpeed";
    public const string CalArrowXangleByTangent = "CalArrowXangleByTangent";
    public const string Global_ArrowSwingExAngleMax = "Global_ArrowSwingExAngleMax";
    public const string Global_ArrowSwingSpeedMax = "Global_ArrowSwingSpeedMax";
    public const string Global_BasicSwingSpeed = "Global_BasicSwingSpeed";
    public const string Global_TiredValueMax = "Global_TiredValueMax";
    public const string MaxBallSpeed_CurvCtrl = "MaxBallSpeed_CurvCtrl";
    public const string MaxHorLeftAcc = "MaxHorLeftAcc";
    public const string MaxHorRightAcc = "MaxHorRightAcc";
    public const string STResultDelay = "STResultDelay";
    public const string ShooterOperateAllTime = "ShooterOperateAllTime";
    public const string Stat_MaxReaction = "Stat_MaxReaction";
    public const string TiredValueLeapFactor = "TiredValueLeapFactor";
    /// <summary>
    /// This and the following keys start lowercase, and that casing is part of the stored text, so
    /// the literal is kept exactly as spelled.
    /// </summary>
    public const string intialArrowExtraAngle = "intialArrowExtraAngle";
    public const string maxElevationAngle = "maxElevationAngle";
    public const string minElevationAngle = "minElevationAngle";
    public const string powerAffectSpeedFactor = "powerAffectSpeedFactor";
    public const string powerMaxArrowScale = "powerMaxArrowScale";
    public const string powerMinArrowScale = "powerMinArrowScale";
}

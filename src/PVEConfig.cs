/*
 * Plain data holders for player-versus-environment rounds, with no behaviour of their own.
 * PVEBaseConfig carries the settings every mode shares: game type and mode, stadium, win and loss
 * counts, round, wind, ball, robot level and boss and skill strings. Each subclass adds the fields
 * one mode needs, such as a game time, a mode value or scoring areas.
 */
using UnityEngine;

public class PVEBaseConfig
{
    public GAME_TYPE gameType;
    public E_GAME_MODE gameMode;
    public int stadiumId;//场地ID
    public int totalNumber;
    public int desWinNumber;
    public int desLoseNumber;
    public int currentWin;
    public int currentLose;
    public int currentRound;
    public float minWind;
    public float maxWind;
    public Vector3 wind;
    public int BallIndex;
    public int robLevel;
    public int bossId;
    public string bossSkill;
    public string limitSkill;
    public string disturbSkill;
    public string randomSkill;
}

public class PVEShootConfig : PVEBaseConfig
{
    public float totalGameTime;
    public ShootMode shootMode; 
    
}

public class PVEKeepConfig : PVEBaseConfig
{
    public float totalGameTime;
    public KeepMode keepMode;
    
}

/// <summary>
/// Adds no fields, so this mode uses only the shared settings inherited from PVEBaseConfig.
/// </summary>
public class PVEFightConfig : PVEBaseConfig
{
    
}

public class PVETargetConfig : PVEBaseConfig
{
    public float totalGameTime;
    public Vector2 totalAreaNum;
    public Vector2 currentAreaNum;
    public int goalScale;
    public float baseBaziScale;
    public BaZiType baziType;
    public TargetMode targetMode;
    public bool multipleBazi;
}

public class PVEIntgralConfig : PVEBaseConfig
{
    public int desIntegral;
    public int maxIntegral;//射门区域最大积分
    public int minIntegral; //射门区域最小积分
    public float totalGameTime;
    public Vector2 totalAreaNum;
    public bool moreArea;
    public Vector2 hideArea;
    public int limitPoint;
}

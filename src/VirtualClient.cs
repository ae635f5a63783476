/*
 * Drives a computer-controlled opponent for a penalty-style match that is either shooting or
 * goalkeeping. Each incoming game message goes to ReciveMessage, which may send an emoji, switches
 * the robot's role and, at round start, either replays recorded round data or generates moves,
 * skill uses and timing. OnUpdate runs every frame and sends the shot once the frame time reaches
 * m_SendShootingCmdTime, which ReciveMessage sets. When the human shoots, the MsgBallShooted
 * branch predicts the ball's crossing point and sends a dive. All output goes through
 * m_Server.ReceiveOppMsg, except KeepingResultMsg, which is handed straight to Game. The emoji
 * tables loaded in the constructor feed GetRobotEmoJi.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Google.Protobuf.Collections;
using Google.Protobuf;
using UnityEngine;
using Random = UnityEngine.Random;
using Pk2Proto;


/// <summary>
/// Robot opponent state machine. m_GameState, the two recorded RoundData fields and useSkillID are
/// shared between ReciveMessage, which writes them, and OnUpdate, which reads them.
/// </summary>
public class VirtualClient : IGameMessageReceiver
{
    /// <summary>
    /// Cleared at the start of every keeping round in the MsgGotoFightView branch.
    /// </summary>
    List<int> m_OppItems = new List<int>();
    /// <summary>
    /// Read from keeper config in the constructor and read again before each dive decision;
    /// GetIsJumpOpp turns it into a percentage.
    /// </summary>
    float JumpOppRate;

    /// <summary>
    /// Receives every robot message built here through ReceiveOppMsg.
    /// </summary>
    private IServer m_Server;

    /// <summary>
    /// Frame time at which OnUpdate sends the shot; null means no shot is pending. It is set back
    /// to null after each send.
    /// </summary>
    uint? m_SendShootingCmdTime;
    uint? m_SendItemCmdTime;

    /// <summary>
    /// Starts as GST_Others, so OnUpdate does nothing until a start-shooting or start-goalkeeping
    /// message (or LocalTest) sets a role.
    /// </summary>
    GameState m_GameState;
    /// <summary>
    /// Reset to false when a keeping round starts and set to true once the dive command is sent;
    /// OnUpdate checks it before clearing CanReDive.
    /// </summary>
    bool m_SentGKeepingCmd;
    bool m_DecidedGKItem;

    /// <summary>
    /// Stores the server, clears the shot schedule and fills commonEmojis and aggressiveEmojis from
    /// the first and second sheets of the emoji workbook. In both sheets, row i is paired with
    /// emojiTypes[i] and column j with (GamePhase)j.
    /// </summary>
    public VirtualClient(IServer server)
    {
        m_Server = server;
        m_SendShootingCmdTime = null;
        m_SendItemCmdTime = null;
        m_GameState = GameState.GST_Others;

        // Sheet 0 feeds commonEmojis and sheet 1 feeds aggressiveEmojis; both are read with the
        // same row and column layout.
        var ds = ReadExcel.GameReadExcel("DataDesign/Emoji");
        DataTable dt = ds.Tables[0];
        DataTable dt1 = ds.Tables[1];

        JumpOppRate = Player.GetKeeperConfig<float>("RobotJumpOppRate");

        //表格中的各个阶段
        List<GamePhase> gamePhases = new List<GamePhase>();

        // Column j of a sheet maps to GamePhase j for j from 0 to 10. A "0" or "1" cell in a
        // column beyond 10 would index past this list and throw.
        for (int i = 0; i < 11; i++)
        {
            gamePhases.Add((GamePhase)i);
        }

        //emoji1为默认，不在表格中
        List<Pk2Proto.EmojiType> emojiTypes = new List<Pk2Proto.EmojiType>();
        // Index 0 is Emoji1. Index k is then the k-th non-empty name read from column 0 of sheet
        // 0, and the flag loops below use that same index for row k.
        emojiTypes.Add(Pk2Proto.EmojiType.Emoji1);

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string emoName = dt.Rows[i][0].ToString();
            if (string.IsNullOrEmpty(emoName))
            {
                continue;
            }

            // Enum.Parse throws ArgumentException when the name matches no EmojiType member, so
            // every non-empty name in column 0 must be an exact member name.
            Pk2Proto.EmojiType emojiType = (Pk2Proto.EmojiType)Enum.Parse(typeof(Pk2Proto.EmojiType), emoName);
            emojiTypes.Add(emojiType);
        }

        //1是普通表情。
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Scans every cell, including the name column. Only cells whose trimmed text is
            // exactly "0" or "1" pass the filters below.
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                string cel = dt.Rows[i][j].ToString().Trim();

                if (string.IsNullOrEmpty(cel))
                {
                    continue;
                }

                // Names, headers and any other text are skipped here, so only flag cells reach the
                // next test.
                if (cel != "0" && cel != "1")
                {
                    continue;
                }

                // A "1" adds the row's emoji to that phase's list. Lists are created only when the
                // first "1" appears, so a phase with no "1" gets no key in the dictionary.
                if (cel != "0")
                {
                    Pk2Proto.EmojiType emojiType = emojiTypes[i];
                    GamePhase phase = gamePhases[j];

                    if (!commonEmojis.ContainsKey(phase))
                    {
                        commonEmojis.Add(phase, new List<Pk2Proto.EmojiType>());
                    }

                    commonEmojis[phase].Add(emojiType);
                }
            }
        }

        //1是激进表情。
        for (int i = 0; i < dt1.Rows.Count; i++)
        {
            // Same scan for the aggressive sheet. It reuses emojiTypes built from sheet 0, so row
            // i here is still paired with emojiTypes[i].
            for (int j = 0; j < dt1.Columns.Count; j++)
            {
                string cel = dt1.Rows[i][j].ToString().Trim();

                if (string.IsNullOrEmpty(cel))
                {
                    continue;
                }

                if (cel != "0" && cel != "1")
                {
                    continue;
                }

                if (cel != "0")
                {
                    Pk2Proto.EmojiType emojiType = emojiTypes[i];
                    GamePhase phase = gamePhases[j];

                    if (!aggressiveEmojis.ContainsKey(phase))
                    {
                        aggressiveEmojis.Add(phase, new List<Pk2Proto.EmojiType>());
                    }

                    aggressiveEmojis[phase].Add(emojiType);
                }
            }
        }
    }

    /// <summary>
    /// Clears both recorded rounds. After this, MsgGotoFightView takes its generating branches
    /// instead of replaying.
    /// </summary>
    private void ResetRefData()
    {
        currentRefKeeperData = null;
        currentRefShootData = null;
    }

    /// <summary>
    /// Recorded round for the robot's shooting turn. When it is non-null, MsgGotoFightView sends
    /// its emojis and skills and OnUpdate forwards its ShootingParas in place of a generated shot.
    /// </summary>
    public Pk2Proto.RoundData currentRefShootData;
    public Pk2Proto.RoundData currentRefKeeperData;

    // 机器人最大等级
    public const float RobotMaxLevel = 50f;
    GameObject shootTargetObj;
    int randomJumpTimes;

    /// <summary>
    /// 机器人是否使用技能
    /// </summary>
    public float RobotUseSkillProbability
    {
        get
        {
            if (Singleton<Game>.Instance.GameType != default(GAME_TYPE))
            {
                return .0f;
            }

            if (Singleton<DataCenter>.Instance.MaxStaNum <= robotUseSkillMinStaId)
            {
                return .0f;
            }

            if (Player.GetOppPlayer().Profile != null && Player.GetOppPlayer().Profile.BasicData != null && Player.GetOppPlayer().Profile.BasicData.IsRobot)
            {
                // Dividing by RobotMaxLevel (a float) makes this floating-point division even
                // though RobotGrade is an integer.
                float KeeperConfigGrade = 1f * Player.GetOppPlayer().Profile.BasicData.RobotGrade / RobotMaxLevel;
                float value = 0.35f + KeeperConfigGrade / 2f;
                return value;
            }


            return .0f;
        }
    }

    /// <summary>
    /// Chosen at OpStartGame. Until then it holds the enum's default value, which GetRobotEmoJi
    /// handles with a 0.1 chance of sending.
    /// </summary>
    private RobotSendEmojiType robotSendEmojiType;
    /// <summary>
    /// Emoji lists per game phase. Only phases flagged at least once in the sheet have a key.
    /// </summary>
    Dictionary<GamePhase, List<Pk2Proto.EmojiType>> commonEmojis = new Dictionary<GamePhase, List<Pk2Proto.EmojiType>>();
    Dictionary<GamePhase, List<Pk2Proto.EmojiType>> aggressiveEmojis = new Dictionary<GamePhase, List<Pk2Proto.EmojiType>>();

    /// <summary>
    /// 机器人很可能使用的玩家技能ID列表，只要dictionary中有技能ID，就表示玩家拥有该技能
    /// </summary>
    public Dictionary<int, int> skillInfo
    {
        // Rebuilt from SkillManager's grooves on every read, so each access in the skill filters
        // below walks all grooves again. Null grooves and grooves with GrooveState 0 are skipped.
        // Both the shoot and keep skill ids map to the level returned by GetSkillInfo, and a
        // repeated id overwrites its entry with the same lookup.
        get
        {
            var ret = new Dictionary<int, int>();

            var grooves = Singleton<SkillManager>.Instance.GetGrooves();

            if (grooves != null)
            {
                foreach (var t in grooves)
                {
                    if (t == null)
                    {
                        continue;
                    }

                    if (t.GrooveState == 0)
                    {
                        continue;
                    }

                    if (t.ShootSkillId != 0)
                    {
                        if (ret.ContainsKey((int)t.ShootSkillId))
                        {
                            ret[(int)t.ShootSkillId] = Singleton<SkillManager>.Instance.GetSkillInfo(t.ShootSkillId).SkillLevel;
                        }
                        else
                        {
                            ret.Add((int)t.ShootSkillId, Singleton<SkillManager>.Instance.GetSkillInfo(t.ShootSkillId).SkillLevel);
                        }
                    }

                    if (t.KeepSkillId != 0)
                    {
                        if (ret.ContainsKey((int)t.KeepSkillId))
                        {
                            ret[(int)t.KeepSkillId] = Singleton<SkillManager>.Instance.GetSkillInfo(t.KeepSkillId).SkillLevel;
                        }
                        else
                        {
                            ret.Add((int)t.KeepSkillId, Singleton<SkillManager>.Instance.GetSkillInfo(t.KeepSkillId).SkillLevel);
                        }
                    }
                }
            }

            return ret;
        }
    }
    /// <summary>
    /// Skills are sent only when MaxStaNum is above this value for shooting, or enterStadiumId is
    /// above it for replayed keeper skills.
    /// </summary>
    byte robotUseSkillMinStaId = 1;
    /// <summary>
    /// Counts frames in a row with no usable shot direction; -1 means idle. The first failure makes
    /// it 0, so the fallback shot fires on the 12th failing frame, when it first exceeds 10. It
    /// returns to -1 after any shot is sent.
    /// </summary>
    int calShootparaTimes = -1;

    /// <summary>
    /// Must run every frame. In the shooting role it waits for the scheduled time and then sends a
    /// replayed or generated shot. In the goalkeeping role it clears the keeper's re-dive flag.
    /// </summary>
    public void OnUpdate()
    {
        switch (m_GameState)
        {
            case GameState.GST_Shooting:

                if (m_SendShootingCmdTime == null)
                {
                    return;
                }

                // A schedule in the past fires on the first update that sees it. The schedule
                // stays set until a shot is actually sent, so a failed generation is retried on
                // the next frame.
                if (Singleton<FrameManager>.Instance.GetFrameTime() >= m_SendShootingCmdTime.Value)
                {
                    RoundData shootData = this.currentRefShootData;

                    // Beginner games always generate a shot, even when recorded data exists.
                    if (shootData != null && !Singleton<Game>.Instance.IsBeginner)
                    {
                        m_Server.ReceiveOppMsg(shootData.ShootingParas);

                        m_SendShootingCmdTime = null;
                        break;
                    }

                    // Uses the shooter's profile grade, so the shooter's Profile.BasicData must be
                    // present here.
                    LoadProfileMsg OppetentProfile = Player.GetShooter().Profile;

                    SyncShootingCmdMsg message = new SyncShootingCmdMsg();
                    message.BallParams = new SShootingParams();

                    Goal goal = Goal.GetGoal();

                    uint robotGrade = OppetentProfile.BasicData.RobotGrade;

                    
                    float ballSpeedConfigMax = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
                    float ballSpeedConfigMin = Player.GetShooterConfig<float>("MinBallSpeed");

                    float ballSpeed = -1f;
                    float speedRandom = Random.Range(0f, 1f);

                    float minRateCoefficient = 0.1f;
                    float maxRateCoefficient = 2f;

                    // Maps grade 0..50 linearly to an exponent of 2..0.1. For example, grade 25
                    // gives 2 - 0.5 × 1.9 = 1.05.
                    float speedCoefficient = maxRateCoefficient - robotGrade / RobotMaxLevel * (maxRateCoefficient - minRateCoefficient);
                    // Raising a 0..1 random number to this exponent skews it: with r = 0.5,
                    // exponent 2 gives 0.25 (slow shots) and exponent 0.1 gives about 0.93 (fast
                    // shots). So higher grades shoot closer to the maximum speed.
                    ballSpeed  = ballSpeedConfigMin + Mathf.Pow(speedRandom, speedCoefficient) * (ballSpeedConfigMax - ballSpeedConfigMin);

                    //保证球速最小是1.05米每秒
                    if (ballSpeed < 1.05f)
                    {
                        ballSpeed = 1.05f;
                    }
                    bool loseFlag = false;

                    //表示机器人射门失误
                    float recoverCoefficient = (RobotMaxLevel - robotGrade) * (RobotMaxLevel - robotGrade) / (10000f);
                    recoverCoefficient += Player.GetShooterConfig<float>("ShootRobLoseProbilityOffset");
                    recoverCoefficient = Mathf.Clamp01(recoverCoefficient);
                    if (Random.Range(0f, 1f) <= recoverCoefficient)
                    {
                        loseFlag = true;
                    }

                    // The spread passed to GenerateGoalInnerPos uses the same grade-skewed random
                    // as speed, plus a config offset, clamped to 0..1.
                    float ballPosRange = Mathf.Pow(Random.Range(0f, 1f), speedCoefficient);
                    ballPosRange += Player.GetShooterConfig<float>("ShootRobDesPosOffset");
                    ballPosRange = Mathf.Clamp01(ballPosRange);
                    Vector3 ballPos = AITool.GenerateGoalInnerPos(ballPosRange);

                    if (!loseFlag)
                    {
                        ballPos = AITool.GenerateGoalInnerPos(ballPosRange);
                    }
                    else
                    {
                        // On a miss, 20% of shots aim at a random point on the post and the rest
                        // at an outer position with spread 1.2.
                        if (Random.Range(0f, 1f) > 0.8f)
                        {
                            ballPos = goal.GetRandPosOnPole();
                        }
                        else
                        {
                            ballPosRange = 1.2f;
                            ballPos = AITool.GenerateGoalOuterPos(ballPosRange);
                        }
                    }



                    //机器人是否使用香蕉球
                    float rotSpeed = 0f;
                    //香蕉球概率
                    float banSpeed = (float)robotGrade * 1.7f / 100f;

                    if (Singleton<Game>.Instance.IsBeginner)
                    {
                        banSpeed = 0f;
                    }

                    // Curve chance is grade × 0.017, so grade 50 gives 0.85. A skill id of 3
                    // remembered from MsgGotoFightView forces a curve whatever the roll.
                    if (Random.Range(0f, 1f) < banSpeed || useSkillID == 3)
                    {
                        float maxRotSpeed = Player.GetShooterConfig<float>("RotSpeed_Max");
                        // The lower spin bound grows with grade and with the share of maximum
                        // speed used. For example, grade 50 at full speed gives 0.85 ×
                        // RotSpeed_Max.
                        float minRotSpeed = (float)robotGrade * 1.7f / 100f * maxRotSpeed * ballSpeed / ballSpeedConfigMax;
                        rotSpeed = minRotSpeed + (maxRotSpeed - minRotSpeed) * Random.Range(0f, 1f);
                        // Spin sign is reversed for targets with positive y, so the curve bends
                        // toward the target's side.
                        if (ballPos.y > 0f)
                        {
                            rotSpeed *= -1;
                        }
                    }

                    // Wind is added to the spin even when no curve was chosen.
                    rotSpeed += Court.GetCourt().WinDir.x;

                    // Candidate launch vectors come from direct flights plus flights that bounce
                    // once; both lists are merged before filtering.
                    List<Vector3> ShootList = AITool.CalcSpeedDirection(ballPos - Ball.GetBall().GetPosition(), ballSpeed, rotSpeed, Player.GetShooterConfig<float>("BallGravity"));
                    List<Vector3> ShootList2 = AITool.CalSpeedDirectionWithReboundOnce(ballPos - Ball.GetBall().GetPosition(), ballSpeed, rotSpeed, Player.GetShooterConfig<float>("BallGravity"));
                    ShootList.AddRange(ShootList2);

                    List<Vector3> ShootList3 = new List<Vector3>();

                    // A candidate is kept only if its horizontal (x, z) direction is within 60° of
                    // +x and its (y, x) direction is within 45° of the ball-to-keeper vector.
                    foreach (var v in ShootList)
                    {
                        Vector2 curVec = new Vector2(v.x, v.z);
                        Vector2 axisVec = new Vector2(1f, 0f);
                        if (Vector2.Angle(curVec, axisVec) > 60f)
                        {
                            continue;
                        }

                        Vector2 curVec1 = new Vector2(v.y, v.x);
                        Vector3 tempV = goal.GetKeeperPos() - Ball.GetBall().GetPosition();
                        Vector2 curVec2 = new Vector2(tempV.y, tempV.x);
                        if (Vector2.Angle(curVec1, curVec2) > 45f)
                        {
                            continue;
                        }

                        ShootList3.Add(v);
                    }

                    // With no candidate the method returns and leaves the schedule set, so the
                    // next frame tries again with fresh random values.
                    if (ShootList3.Count == 0)
                    {
                        calShootparaTimes++;
                        if (calShootparaTimes > 10)
                        {
                            // Fallback shot: a unit direction toward a random inner goal position,
                            // the real ballSpeed and no spin. The normal path instead sends Speed
                            // 1 with the candidate vector; MsgBallShooted multiplies Speed by
                            // Direction to get the initial velocity.
                            Vector3 pos = AITool.GenerateGoalInnerPos(Random.Range(0f, 1f));
                            Vector3 ballPosition = Ball.GetBall().GetPosition();
                            Vector3 sp = (pos - ballPosition).normalized;

                            message.BallParams.Direction.Add(sp.x);
                            message.BallParams.Direction.Add(sp.y);
                            message.BallParams.Direction.Add(sp.z);
                            message.BallParams.Speed = ballSpeed;
                            message.BallParams.RotSpeed = 0f;
                            // The shot is stamped to run two frames after the current one.
                            message.FrameId = Singleton<FrameManager>.Instance.FrameId + 2;
                            m_Server.ReceiveOppMsg(message);

                            m_SendShootingCmdTime = null;
                            calShootparaTimes = -1;
                        }
                        return;
                    }

                    // Wind is cleared only when a candidate is chosen; the fallback path leaves
                    // WinDir as it is.
                    Court.GetCourt().WinDir = Vector3.zero;

                    int randomIndex = Random.Range(0, ShootList3.Count);
                    Vector3 ballDir = ShootList3[randomIndex];

                    message.BallParams.Direction.Add(ballDir.x);
                    message.BallParams.Direction.Add(ballDir.y);
                    message.BallParams.Direction.Add(ballDir.z);
                    message.BallParams.Speed = 1f;
                    message.BallParams.RotSpeed = rotSpeed;
                    message.FrameId = Singleton<FrameManager>.Instance.FrameId + 2;
                    m_Server.ReceiveOppMsg(message);

                    m_SendShootingCmdTime = null;
                    calShootparaTimes = -1;
                    break;
                }
                break;
            // Whichever inner branch runs, CanReDive ends up false while no dive has been sent
            // this round.
            case GameState.GST_GKeeping:
                if (Player.GetKeeper().CanReDive)
                {
                    if (!m_SentGKeepingCmd)
                    {
                        if (Singleton<Game>.Instance.IsBeginner)
                        {
                            Player.GetKeeper().CanReDive = false;
                            break;
                        }

                        if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_REPLAY)
                        {
                            Player.GetKeeper().CanReDive = false;
                            break;
                        }

                        Player.GetKeeper().CanReDive = false;

                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 判断目标点是否合适
    /// </summary>
    private bool WhetherTargetValid(Vector3 target, float speed, float rotSpeed, float gravity)
    {
        float xp, xv, zp, zv, rp, rv, g;
        xp = target.x;
        xv = speed;
        zp = target.y;
        zv = target.z;
        rp = target.sqrMagnitude;
        rv = -rotSpeed / 1000 / 1000;
        g = -gravity;

        float a, b, c;
        a = rv * rv + g * g;
        b = -4 * (rv * zp + g * zv + xv * xv);
        c = 4 * rp;

        float delta = b * b - 4 * a * c;

        if (delta < 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 接受客户端消息
    /// </summary>
    /// <param name="message"></param>
    public void ReciveMessage(IMessage message)
    {
        OPCODE_GAME messageID = message.OpCode();

        var emojiMsg = this.GetRobotEmoJi(message, robotSendEmojiType);
        if (emojiMsg != null)
        {
            m_Server.ReceiveOppMsg(emojiMsg);
        }

        switch (messageID)
        {
            case OPCODE_GAME.OpStartGame:
                // Splits the emoji personality 60% Common, 10% Aggressive and 30% Conversable.
                // Only Aggressive switches to the aggressive table in GetRobotEmoJi.
                float rate = Random.Range(0f, 1f);
                if (rate < 0.6f)
                {
                    robotSendEmojiType = RobotSendEmojiType.Common;
                }
                else if (rate >= 0.6 && rate < 0.7f)
                {
                    robotSendEmojiType = RobotSendEmojiType.Aggressive;
                }
                else
                {
                    robotSendEmojiType = RobotSendEmojiType.Conversable;
                }
                break;
            case OPCODE_GAME.MsgGotoFightView:

                // Start of a round. The role set earlier by OpStartShooting or OpStartGoalkeeping
                // decides which branch runs.
                randomJumpTimes = 0;

                // In local tests the robot takes the opposite role to the local player's game
                // mode.
                if (Constants.LocalTest)
                {
                    if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
                    {
                        m_GameState = GameState.GST_GKeeping;
                    }
                    else
                    {
                        m_GameState = GameState.GST_Shooting;
                    }
                }

                if (m_GameState == GameState.GST_Shooting)
                {
                    RoundData shootData = this.currentRefShootData;
                    if (shootData == null)
                    {
                        // Unity's integer Range excludes the upper bound, so the delay is 2000 to
                        // 5999 added to GetFrameTime(); the match guide fixes it at 2000.
                        int timeValue = Random.Range(2000, 6000);
                        if (Archive.GetGuidLevel() == GuidLevel.MatchGuide)
                        {
                            timeValue = 2000;
                        }
                        m_SendShootingCmdTime = Singleton<FrameManager>.Instance.GetFrameTime() + (uint)timeValue;

                        // The skill list holds non-item skills with TurnType 1 or 0 that the
                        // player owns according to skillInfo. The skill's FrameId is an absolute
                        // frame between FrameRate and 2 × FrameRate (60 to 120 at 60 fps), not an
                        // offset from the current frame.
                        if (Random.Range(0f, 1f) < RobotUseSkillProbability && (!Singleton<Game>.Instance.IsBeginner))
                        {
                            List<Skill> allPlayerSkills = Singleton<SkillManager>.Instance.allSkills.Where(s => (s.TurnType == 1 || s.TurnType == 0) && (!s.IsItemSKill) && skillInfo.ContainsKey(s.SkillID)).ToList();

                            Skill useSkill = null;
                            if (allPlayerSkills.Count > 0)
                            {
                                useSkill = allPlayerSkills[Random.Range(0, allPlayerSkills.Count)];
                            }

                            if (useSkill != null)
                            {
                                UseSkillMsg useSkillMsg = new UseSkillMsg();
                                useSkillMsg.SkillId = useSkill.SkillID;
                                useSkillMsg.SkillLevel = skillInfo[useSkill.SkillID];
                                uint frameRate = Singleton<FrameManager>.Instance.FrameRate;
                                useSkillMsg.FrameId = (uint)Random.Range(frameRate, frameRate * 2f);

                                m_Server.ReceiveOppMsg(useSkillMsg);

                                // OnUpdate reads this id when deciding on a curve. If the
                                // probability roll fails, the id keeps its value from earlier
                                // rounds.
                                useSkillID = useSkill.SkillID;
                           }
                           else {
                                useSkillID = -1;
                           }
                        }


                    }
                    else
                    {
                        // Replay branch: the recorded shot is normalized and scheduled for the
                        // current frame time, so the next OnUpdate forwards it.
                        m_GameState = GameState.GST_Shooting;

                        // Order matters. MaxValue and 0 both become FrameRate × 5 (300 at 60 fps),
                        // and any value above 600, including FrameRate × 5 when FrameRate exceeds
                        // 120, becomes 240.
                        if (shootData.ShootingParas.FrameId == ulong.MaxValue)
                        {
                            shootData.ShootingParas.FrameId = Singleton<FrameManager>.Instance.FrameRate * 5;
                        }

                        if (shootData.ShootingParas.FrameId > 10 * 60)
                        {
                            shootData.ShootingParas.FrameId = 4 * 60;
                        }

                        if (shootData.ShootingParas.FrameId == 0)
                        {
                            shootData.ShootingParas.FrameId = Singleton<FrameManager>.Instance.FrameRate * 5;
                        }

                        m_SendShootingCmdTime = Singleton<FrameManager>.Instance.GetFrameTime();
                        // The recorded kick spot replaces the game's ball position so the replayed
                        // shot starts from the same spot.
                        Singleton<Game>.Instance.BallPosIndex = (int)shootData.KickSpot;

                        for (int index = 0; index < shootData.UseEmojis.Count; index++)
                        {
                            EmojiMsg roundEmojiMsg = shootData.UseEmojis[index];
                            m_Server.ReceiveOppMsg(roundEmojiMsg);
                        }

                        if (shootData.ShooteruseSkillMsgs != null && Singleton<DataCenter>.Instance.MaxStaNum > robotUseSkillMinStaId)
                        {
                            foreach (var usm in shootData.ShooteruseSkillMsgs)
                            {
                                m_Server.ReceiveOppMsg(usm);
                            }
                        }
                    }
                }
                else
                {
                    // Resets the per-round keeper flags before any dive can be sent for this
                    // round.
                    m_SentGKeepingCmd = false;
                    m_DecidedGKItem = false;
                    m_OppItems.Clear();

                    RoundData keeperData = this.currentRefKeeperData;

                    // Replay branch: recorded emojis, movement steps and, if enterStadiumId
                    // allows, keeper skills are forwarded unchanged.
                    if (keeperData != null)
                    {
                        Singleton<Game>.Instance.BallPosIndex = (int)keeperData.KickSpot;

                        for (int index = 0; index < keeperData.UseEmojis.Count; index++)
                        {
                            EmojiMsg roundEmojiMsg = keeperData.UseEmojis[index];
                            m_Server.ReceiveOppMsg(roundEmojiMsg);
                        }

                        for (int index = 0; index < keeperData.MoveSteps.Count; index++)
                        {
                            var moveMsg = keeperData.MoveSteps[index];
                            m_Server.ReceiveOppMsg(moveMsg);
                        }

                        if (keeperData.KeeperuseSkillMsgs != null && Singleton<DataCenter>.Instance.enterStadiumId > robotUseSkillMinStaId)
                        {
                            foreach (var usm in keeperData.KeeperuseSkillMsgs)
                            {
                                m_Server.ReceiveOppMsg(usm);
                            }
                        }
                    }
                    else
                    {
                        // Beginner rounds return here, so no moves, skills or KeepingResultMsg are
                        // produced for them.
                        if (Singleton<Game>.Instance.IsBeginner)
                        {
                            return;
                        }
                        // Kick spot 3 gets no side step. Other spots step right when BallPosIndex
                        // is above 3 and left when it is below 3.
                        if (Singleton<Game>.Instance.BallPosIndex != 3)
                        {
                            if (Random.Range(0f, 0.65f) <= 0.65f)
                            {

                                float KeeperMoveSpeed = Player.GetKeeperConfig<float>("KeeperMoveSpeed");
                                float KeeperMoveStep = Player.GetKeeperConfig<float>("KeeperMoveStep");
                                // Frames needed for one step. For example, step 1, speed 2 and
                                // FrameLength 0.05 give 1 / 0.1 = 10 frames.
                                int messageCount = Mathf.RoundToInt(KeeperMoveStep / (KeeperMoveSpeed * Singleton<FrameManager>.Instance.FrameLength));
                                int moveNumber = Random.Range(0, 3);
                                // The first step starts 0 to 2 seconds' worth of frames after the
                                // current frame.
                                uint startID = Singleton<FrameManager>.Instance.FrameId + (uint)(Random.Range(0f, 2f) * Singleton<FrameManager>.Instance.FrameRate);
                                for (int i = 0; i < moveNumber; i++)
                                {
                                    SyncMovingCmdMsg moveMsg = new SyncMovingCmdMsg();
                                    moveMsg.Direction = Singleton<Game>.Instance.BallPosIndex > 3 ? SyncMovingCmdMsg.Types.Direction.Right : SyncMovingCmdMsg.Types.Direction.Left;
                                    moveMsg.StepCount = 1;
                                    // moveNumber is 0, 1 or 2, so at most two steps are sent. The
                                    // second waits for the first step's frames plus 5 more.
                                    if (i == 0)
                                        moveMsg.FrameId = startID;
                                    else
                                        moveMsg.FrameId = startID + (uint)messageCount + 5;

                                    m_Server.ReceiveOppMsg(moveMsg);
                                }


                            }

                        }

                        if (Random.Range(0f, 1f) < RobotUseSkillProbability)
                        {
                            // Keeper skills are non-item skills with TurnType 2 or 0 owned by the
                            // player. FrameId is again an absolute frame between FrameRate and 2 ×
                            // FrameRate.
                            List<Skill> allPlayerSkills = Singleton<SkillManager>.Instance.allSkills.Where(s => (s.TurnType == 2 || s.TurnType == 0) && (!s.IsItemSKill) && skillInfo.ContainsKey(s.SkillID)).ToList();

                            Skill useSkill = null;
                            if (allPlayerSkills.Count > 0)
                            {
                                useSkill = allPlayerSkills[Random.Range(0, allPlayerSkills.Count)];
                            }
                            if (useSkill != null)
                            {
                                UseSkillMsg useSkillMsg = new UseSkillMsg();
                                useSkillMsg.SkillId = useSkill.SkillID;
                                useSkillMsg.SkillLevel = skillInfo[useSkill.SkillID];
                                uint frameRate = Singleton<FrameManager>.Instance.FrameRate;
                                useSkillMsg.FrameId = (uint)Random.Range(frameRate, frameRate * 2f);
                                m_Server.ReceiveOppMsg(useSkillMsg);
                            }
                        }
                    }
                    // Sent directly to Game for both replayed and generated non-beginner keeping
                    // rounds, stamped at absolute frame FrameRate × 5.
                    KeepingResultMsg keepingResultMsg = new KeepingResultMsg();
                    keepingResultMsg.FrameId = Singleton<FrameManager>.Instance.FrameRate * 5;
                    Singleton<Game>.Instance.ReciveMessage(keepingResultMsg);
                }

                break;
            case OPCODE_GAME.OpChangeRobotTarget:
                ClientInnerMsg cimsg = (ClientInnerMsg)message;
                float temX = cimsg.Get<float>("x");
                float temY = cimsg.Get<float>("y");
                float temZ = cimsg.Get<float>("z");

                break;
            case OPCODE_GAME.OpStartShooting:
                m_GameState = GameState.GST_Shooting;
                break;
            case OPCODE_GAME.OpStartGoalkeeping:
                m_GameState = GameState.GST_GKeeping;
                break;
            // The human has shot. The robot predicts where the ball crosses its line, adds
            // grade-based errors and sends a timed dive. This is skipped while the robot is
            // shooting or during replays.
            case OPCODE_GAME.MsgBallShooted:
                if (m_GameState == GameState.GST_Shooting)
                {
                    return;
                }

                if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_REPLAY)
                {
                    return;
                }

                SyncGKeepingCmdMsg gkcm = new SyncGKeepingCmdMsg();
                ClientInnerMsg ballmsg = (ClientInnerMsg)message;
                SShootingParams shootingpara = ballmsg.Get<SShootingParams>("para");

                // Spin gives a sideways y acceleration scaled by 1e-6, and gravity acts on z,
                // which is treated as height here.
                Vector3 acceleration = new Vector3(0, -shootingpara.RotSpeed / 1000f / 1000f, -Player.GetShooterConfig<float>("BallGravity"));
                float speed = shootingpara.Speed;
                Vector3 sdirection = new Vector3(shootingpara.Direction[0], shootingpara.Direction[1], shootingpara.Direction[2]);

                Vector3 initspeed = speed * sdirection;
                float initkeeperPosx = Player.GetKeeper().GetPosition().x;
                Vector3 initBallPos = Ball.GetBall().GetPosition();
                // The distance runs from the ball to a plane 50 units (the value of RobotMaxLevel)
                // short of the keeper's x. tt is the time to cover it at constant x speed; the
                // frame calculation below divides it by 1000, treating it as milliseconds.
                float deltaD = initkeeperPosx - RobotMaxLevel - initBallPos.x;
                float tt = deltaD / initspeed.x;
                Vector3 hitPos = initBallPos + initspeed * tt + acceleration * tt * tt / 2;
                float deltaTT = tt;
                int angleTimes = 0;
                // While the predicted height is below the floor, one bounce arc of 2·vz/|az| is
                // taken off the time, vertical speed is damped by the rebound factor and the
                // height is recomputed. After 1000 rounds the height is forced to 0.
                while (hitPos.z < 0f)
                {
                    deltaTT -= -2 * initspeed.z / acceleration.z;
                    initspeed.z = Mathf.Abs(initspeed.z * Player.GetShooterConfig<float>("FloorReboundDecayZ"));
                    hitPos.z = initBallPos.z + initspeed.z * deltaTT + acceleration.z * deltaTT * deltaTT / 2;
                    angleTimes++;
                    if (angleTimes > 1000)
                    {
                        hitPos.z = 0;
                        break;
                    }
                }

                // The dive target is pinned to the keeper's own x.
                hitPos.x = initkeeperPosx;
                LoadProfileMsg KeeperProfile = Player.GetKeeper().Profile;
				// A missing keeper profile counts as grade 1; any grade is clamped to 1..50 before
				// the lookups below.
				int grade = 0;
				if (KeeperProfile != null && KeeperProfile.BasicData != null) {
					grade = (int)KeeperProfile.BasicData.RobotGrade;
				}
				else {
					grade = 1;
				}

				grade = (int)Mathf.Clamp ((float)grade, 1, RobotMaxLevel);
                
                int basicDevineTime = Player.GetKeeperConfig<int>("RobReflexMin") + grade * Player.GetKeeperConfig<int>("RobReflexStep");
                if (basicDevineTime < Player.GetKeeperConfig<int>("RobReflexMax"))
                {
                    basicDevineTime = Player.GetKeeperConfig<int>("RobReflexMax");
                }

                // Position error is AccuracyMin + grade × AccuracyStep, raised to at least
                // RobAccuracyMax. For example, with Min 40, Step -1 and Max 5, grade 20 gives 20
                // and grade 50 gives 5.
                int devineRan = Player.GetKeeperConfig<int>("RobAccuracyMin") + grade * Player.GetKeeperConfig<int>("RobAccuracyStep");
                if (devineRan < Player.GetKeeperConfig<int>("RobAccuracyMax"))
                {
                    devineRan = Player.GetKeeperConfig<int>("RobAccuracyMax");
                }

                // Timing error follows the same pattern with the Timing config keys.
                int timeDevine = Player.GetKeeperConfig<int>("RobTimingMin") + grade * Player.GetKeeperConfig<int>("RobTimingStep");
                if (timeDevine < Player.GetKeeperConfig<int>("RobTimingMax"))
                {
                    timeDevine = Player.GetKeeperConfig<int>("RobTimingMax");
                }

                bool usePerfectAI = Player.GetMyConfig<bool>("UsePerfectAI");

                // A shot with Strength -1 removes both position and timing error.
                if (shootingpara.Strength == -1)
                {
                    devineRan = 0;
                    timeDevine = 0;
                }

                if (!Player.GetKeeperConfig<bool>("RobotKeeperUseRandomOffset") || usePerfectAI)
                {
                    devineRan = 0;
                }

                // For a positive spread, y is pushed outward by an integer in [0, devineRan):
                // added when y is positive and subtracted otherwise. Height gets a float offset in
                // [-devineRan, devineRan) from the modulo of a large random number.
                if (devineRan != 0)
                {
                    float randomRange = 0;
                    if (devineRan > 0)
                        randomRange = Random.Range(0, devineRan);
                    else
                        randomRange = Random.Range(0f, float.MaxValue) % (devineRan * 2) - devineRan;

                    float ran2 = Random.Range(0f, float.MaxValue) % (devineRan * 2) - devineRan;
                    if (hitPos.y > 0)
                    {
                        hitPos.y = hitPos.y + randomRange;
                    }
                    else
                    {
                        hitPos.y = hitPos.y - randomRange;
                    }
                    hitPos.z = hitPos.z + ran2;
                }

                // Grades 1–10 give step 0 and grades 41–50 give step 4, so after the clamp the
                // else branch does not run. Scales are interpolated between config keys ending in
                // step×10 and (step+1)×10. For example, grade 15 with Scale1 = 1 and Scale2 = 0.5
                // gives 1 - 4 × 0.05 - 0.05 = 0.75.
                int levelStep = (grade - 1) / 10;

                float posScale = 1f;
                float timeScale = 1f;
                if (levelStep <= 4)
                {
                    float Scale1 = Player.GetKeeperConfig<float>("RobKeepPosOffsetScale" + levelStep + "0");
                    float Scale2 = Player.GetKeeperConfig<float>("RobKeepPosOffsetScale" + (levelStep + 1) + "0");
                    float temp2 = (Scale1 - Scale2) / 10;
                    posScale = Scale1 - (grade - 1) % 10 * temp2 - temp2;

                    float tScale1 = Player.GetKeeperConfig<float>("RobKeepTimeOffsetScale" + levelStep + "0");
                    float tScale2 = Player.GetKeeperConfig<float>("RobKeepTimeOffsetScale" + (levelStep + 1) + "0");
                    float tempt2 = (tScale1 - tScale2) / 10;
                    timeScale = tScale1 - (grade - 1) % 10 * tempt2 - tempt2;
                }
                else
                {
                    Debug.LogError("rob level error");
                }

                float AccuracyOffsetBySkill = Player.GetKeeperConfig<float>("RobAccuracyOffsetBySkill");
                int accuracyMin = Player.GetKeeperConfig<int>("RobAccuracyMin");
                int accuracyMax = Player.GetKeeperConfig<int>("RobAccuracyMax");
                int accuracyDetla = Mathf.Abs(accuracyMin - accuracyMax);
                // With probability RobAccuracyOffsetBySkill the robot dives to the mirrored side.
                if (UnityEngine.Random.Range(0f, 1f) < AccuracyOffsetBySkill)
                    hitPos.y = -hitPos.y;

                JumpOppRate = Player.GetKeeperConfig<float>("RobotJumpOppRate");
                // A second independent mirror; when both fire they cancel and the original side is
                // kept.
                if (Player.GetKeeperConfig<bool>("IsJumpOpp") && GetIsJumpOpp(grade))
                {
                    hitPos.y = -hitPos.y;
                }

                // A fake target from a thrown item overrides the prediction when the ball is still
                // under 1400 from the goal and another jump roll passes. Converting Vector4 to
                // Vector3 drops w.
                float ballArriveGoalTime = AITool.GetBallArriveGoalTime(Ball.GetBall().m_initSpeed);
                if ((ThrowItem.fakeBallTarget != Vector4.zero) && ballArriveGoalTime < 1400 && GetIsJumpOpp(grade))
                {
                    hitPos = ThrowItem.fakeBallTarget;
                }

                float t = 0f;
                SyncGKeepingCmdMsg keepMessage = new SyncGKeepingCmdMsg();
                // The dive lists are pre-sized to 3, 3 and 2 zeros before GetDiveParams2 fills
                // them; it also writes the dive lead time into t.
                keepMessage.KeepParams = new SGKeepingParams();
                SGKeepingParams robotDiveParams = keepMessage.KeepParams;
                robotDiveParams.Velocity.Add(0.0f);
                robotDiveParams.Velocity.Add(0.0f);
                robotDiveParams.Velocity.Add(0.0f);
                robotDiveParams.Direction.Add(0.0f);
                robotDiveParams.Direction.Add(0.0f);
                robotDiveParams.Direction.Add(0.0f);
                robotDiveParams.Touch.Add(0.0f);
                robotDiveParams.Touch.Add(0.0f);
                Player.GetKeeper().GetDiveParams2(hitPos, robotDiveParams, ref t);

                // The timing error is symmetric in [-timeDevine, timeDevine) when both skill
                // offsets are about zero, and otherwise lies in [0, timeDevine). Subtracting a
                // positive error shrinks t and so delays the dive frame.
                if (timeDevine != 0 && !Singleton<Game>.Instance.IsBeginner && Player.GetKeeperConfig<bool>("RobotKeeperUseRandomOffset") && !usePerfectAI)
                {
                    float diveTimingError = 0;

                    float TimingOffsetBySkill = Player.GetKeeperConfig<float>("RobTimingOffsetBySkill");
                    float AccuracyOffsetTBySkill = Player.GetKeeperConfig<float>("RobAccuracyOffsetBySkill");

                    if (Math.Abs(TimingOffsetBySkill) < 0.001f && Math.Abs(AccuracyOffsetTBySkill) < 0.001f)
                    {
                        diveTimingError = Random.Range(0f, float.MaxValue) % (timeDevine * 2) - timeDevine;

                    }
                    else
                    {
                        diveTimingError = Random.Range(0f, timeDevine);
                    }

                    t -= diveTimingError;
                }


                float TimingOffsetBySkill2 = Player.GetKeeperConfig<float>("RobTimingOffsetBySkill");
                int timingMin = Player.GetKeeperConfig<int>("RobTimingMin");
                int timingMax = Player.GetKeeperConfig<int>("RobTimingMax");
                int timeDetla = Mathf.Abs(timingMin - timingMax);
                int skillTimingOffset = (int)(timeDetla * TimingOffsetBySkill2 * timeScale);
                // Milliseconds until the dive turned into frames. For example, tt 800, t 300,
                // offset 0 and 60 fps give 500 / 1000 × 60 = 30 frames ahead.
                float temp = ((tt - t + skillTimingOffset) / 1000f * Singleton<FrameManager>.Instance.FrameRate);
                keepMessage.FrameId = (uint)Mathf.CeilToInt(Singleton<FrameManager>.Instance.FrameId + temp);

                if (Singleton<Game>.Instance.IsBeginner)
                {
                    // Beginners dive after a third of the computed delay, truncated instead of
                    // rounded up.
                    keepMessage.FrameId = (uint)(Singleton<FrameManager>.Instance.FrameId + temp / 3);
                }

                // A dive that would land on or before the current frame is moved to 10 frames
                // ahead.
                if (keepMessage.FrameId <= Singleton<FrameManager>.Instance.FrameId)
                {
                    keepMessage.FrameId = (uint)(Singleton<FrameManager>.Instance.FrameId + 10);
                }


                m_Server.ReceiveOppMsg(keepMessage);
                // Marks the dive as sent so OnUpdate leaves CanReDive alone for the rest of the
                // round.
                m_SentGKeepingCmd = true;
                break;
        }
    }

    private int useSkillID = -1;
    float robotUseItemProbility = 0.05f;


    /// <summary>
    /// Runs the keeper's dive computation for pos with the same pre-sized parameter layout as the
    /// MsgBallShooted path; nothing is sent to m_Server.
    /// </summary>
    public void SetTargetPos(Vector3 pos)
    {
        float t = 0f;
        SyncGKeepingCmdMsg keepMessage = new SyncGKeepingCmdMsg();
        keepMessage.KeepParams = new SGKeepingParams();
        SGKeepingParams robotDiveParams = keepMessage.KeepParams;
        robotDiveParams.Velocity.Add(0.0f);
        robotDiveParams.Velocity.Add(0.0f);
        robotDiveParams.Velocity.Add(0.0f);
        robotDiveParams.Direction.Add(0.0f);
        robotDiveParams.Direction.Add(0.0f);
        robotDiveParams.Direction.Add(0.0f);
        robotDiveParams.Touch.Add(0.0f);
        robotDiveParams.Touch.Add(0.0f);
        Player.GetKeeper().GetDiveParams2(pos, robotDiveParams, ref t);
    }

    GameObject predictPos;

    /// <summary>
    /// Chance in percent is JumpOppRate × 100 minus the level, checked against an integer from 0 to
    /// 100. For example, rate 0.6 and level 20 give 40, so draws 0–39 pass: 40 of 101 draws, about
    /// 39.6%.
    /// </summary>
    bool GetIsJumpOpp(int robotLv)
    {
        float probility = JumpOppRate * 100f - robotLv;
        float random = Random.Range(0, 101);
        if (random < probility)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns null for the two PVE modes and for opcodes without a phase. It sends with chance 0.1
    /// for the default personality and 0.2 otherwise. Emoji frames are the current frame plus
    /// FrameRate times 2–3 when shooting starts, 1–2 on a win, and 2 for the other phases.
    /// </summary>
    private Pk2Proto.EmojiMsg GetRobotEmoJi(IMessage msg,RobotSendEmojiType robotEmojiType)
    {
        if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_TARGET || Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_INTEGRAL)
        {
            return null;
        }

        Dictionary<GamePhase, List<Pk2Proto.EmojiType>> dic = commonEmojis;
        if (robotEmojiType == RobotSendEmojiType.Aggressive)
        {
            dic = aggressiveEmojis;
        }

        float roll = 0;
        if(robotEmojiType == default(RobotSendEmojiType))
        {
            roll = 0.1f;
        }
        else if(robotEmojiType == RobotSendEmojiType.Aggressive)
        {
            roll = 0.2f;
        }
        else
        {
            roll = 0.2f;
        }

        if (Random.Range(0f,1f) > roll)
        {
            return null;
        }

        GamePhase gamePhase = GamePhase.None;
        OPCODE_GAME messageID = msg.OpCode();

        EmojiMsg emojimsg = new EmojiMsg();

        float min = 2f;
        float max = 3f;

        switch (messageID)
        {
            case OPCODE_GAME.OpStartShooting:
                gamePhase = GamePhase.PlayerPrepare;
                emojimsg.FrameId = Singleton<FrameManager>.Instance.FrameId + (uint)((float)Singleton<FrameManager>.Instance.FrameRate * UnityEngine.Random.Range(min, max));
                break;

            case OPCODE_GAME.OpStartGoalkeeping:
                gamePhase = GamePhase.OpponentPrepare;
                emojimsg.FrameId = Singleton<FrameManager>.Instance.FrameId + (uint)((float)Singleton<FrameManager>.Instance.FrameRate * UnityEngine.Random.Range(min, min));
                break;

            case OPCODE_GAME.OpRoundFinished:
                RoundFinishedMsg finishedMsg = (RoundFinishedMsg)msg;

                // IsShooter reads the role held before this message is processed. The phase
                // depends on whether the round was a goal, the keeper holds the ball, or neither.
                if (IsShooter)
                {
                    if (finishedMsg.RoundRet.IsGoal)
                    {
                        gamePhase = GamePhase.PlayerGoal;
                    }
                    else if (Ball.GetBall().holdingByKeeper)
                    {
                        gamePhase = GamePhase.OpponentSave;
                    }
                    else
                        gamePhase = GamePhase.PlayerOut;
                }
                else
                {
                    if (finishedMsg.RoundRet.IsGoal)
                    {
                        gamePhase = GamePhase.OpponentGoal;
                    }
                    else if (Ball.GetBall().holdingByKeeper)
                    {
                        gamePhase = GamePhase.PlayerSave;
                    }
                    else
                        gamePhase = GamePhase.OpponentOut;
                }

                uint time0 = (uint)((float)Singleton<FrameManager>.Instance.FrameRate * UnityEngine.Random.Range(min, min));
                emojimsg.FrameId = Singleton<FrameManager>.Instance.FrameId + time0;
                break;

            case OPCODE_GAME.OpYouLost:
                gamePhase = GamePhase.GameLose;
                uint time1 = (uint)((float)Singleton<FrameManager>.Instance.FrameRate * UnityEngine.Random.Range(min, min));
                emojimsg.FrameId = Singleton<FrameManager>.Instance.FrameId + time1;
                break;
            case OPCODE_GAME.OpYouWin:
                gamePhase = GamePhase.GameWin;
                uint time2 = (uint)((float)Singleton<FrameManager>.Instance.FrameRate * UnityEngine.Random.Range(1f, 2f));
                emojimsg.FrameId = Singleton<FrameManager>.Instance.FrameId + time2;
                break;
        }

        if (gamePhase == GamePhase.None)
        {
            return null;
        }

        // A phase with no flagged emoji in the chosen sheet has no key, and this indexer then
        // throws KeyNotFoundException.
        List<Pk2Proto.EmojiType> validEmojiTypes = dic[gamePhase];

        Pk2Proto.EmojiType code = validEmojiTypes.RandomGet<Pk2Proto.EmojiType>();
        emojimsg.Emoji = code;

        return emojimsg;
    }

    /// <summary>
    /// IsKeeper is true both while goalkeeping and in GST_Others.
    /// </summary>
    private bool IsShooter { get { return m_GameState == GameState.GST_Shooting; } }
    private bool IsKeeper { get { return !IsShooter; } }
}

/*
 * Runs a local alternating shoot-and-keep match against a robot opponent, with index 0 for the
 * local player and 1 for the opponent in every array. SetConfig copies the config into Game,
 * builds the robot profile and resets scores and shot counts. ReceiveMsg scores only the result
 * that matches the current shooter and reports both totals to Game as a RoundFinishedMsg. On a
 * ready-for-next-turn message, tryTurnToNextTurn either ends the match, once one side can no
 * longer be caught, or swaps the shooter and reloads the game view in shooting or goalkeeping
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Google.Protobuf;
using Pk2Proto;

public class PveFightSever : Singleton<PveFightSever>
{

    public PVEBaseConfig PveBaseConfig;

    /// <summary>
    /// Shots each side gets before extra turns start, taken from totalNumber.
    /// </summary>
    private int m_RoundCount;
    private int m_currShooter;              //当前是哪个人射击
    /// <summary>
    /// Goal totals, incremented only for the side whose shot went in.
    /// </summary>
    private int[] m_score = new int[2];

    //记录 一个人一局射击了多少次
    private int[] m_ShootTimes = new int[2];

    //每局游戏结束后自己的等待时间
    private float waitTime = 0.5f;

    //游戏初始化一些配置
    public void SetConfig(PVEBaseConfig baseConfig)
    {
        // Must run before any ReceiveMsg call, because it resets the shooter to 0 and clears both
        // arrays; the first ready-for-next-turn after it therefore flips the shooter to 1 and
        // counts one opponent shot.
        this.PveBaseConfig = baseConfig;
        Game.Instance.GameMode = baseConfig.gameMode;
        Game.Instance.GameType = baseConfig.gameType;
        Game.Instance.BallPosIndex = baseConfig.BallIndex;
        Game.Instance.myWindDirection = baseConfig.wind;
        // A fresh, empty profile is flagged as a robot with its grade from robLevel, and the same
        // object is assigned to the opponent player, so later edits to OppPlayerMsg show on that
        // player too.
        DataCenter.Instance.OppPlayerMsg = new Pk2Proto.LoadProfileMsg(); //对方
        DataCenter.Instance.OppPlayerMsg.BasicData = new PlayerData();
        Player.GetOppPlayer().Profile = DataCenter.Instance.OppPlayerMsg;
        DataCenter.Instance.OppPlayerMsg.BasicData.IsRobot = true;
        DataCenter.Instance.OppPlayerMsg.BasicData.RobotGrade = (uint)baseConfig.robLevel;

        this.m_RoundCount = PveBaseConfig.totalNumber;
        this.m_currShooter = 0;
        this.m_score = new int[2];
        this.m_ShootTimes = new int[2];
    }

    //收到消息（进球还是不进球）在这里处理游戏逻辑
    public void ReceiveMsg(IMessage msg)
    {
        OPCODE_GAME mType = msg.OpCode();
        switch (mType)
        {
            case OPCODE_GAME.OpGkeepingResult:
                {
                    // A keeping result only scores while the opponent is shooting (index 1), so a
                    // goal here adds to the opponent's total; at other times it is ignored.
                    Pk2Proto.KeepingResultMsg rt = msg as Pk2Proto.KeepingResultMsg;
                    //是否进球
                    if (m_currShooter == 1)
                    {
                        //射门的人得分
                        Pk2Proto.RoundFinishedMsg msgRet = new RoundFinishedMsg();
                        msgRet.RoundRet = new RoundResult();
                        msgRet.RoundRet.IsGoal = rt.IsGoal;
                        if (msgRet.RoundRet.IsGoal)
                        {
                            this.m_score[m_currShooter] += 1;
                        }
                        // Both totals go out on every round, so Game always receives absolute
                        // scores rather than a change.
                        msgRet.RoundRet.MyScore = (uint)this.m_score[0];
                        msgRet.RoundRet.OppScore = (uint)this.m_score[1];
                        Game.Instance.ReciveMessage(msgRet);
                    }
                }
                break;
            //射击
            case OPCODE_GAME.OpShootingResult:
                {
                    // Mirror of the keeping case: a shooting result only counts while the local
                    // player (index 0) is shooting, and a goal adds to score 0.
                    Pk2Proto.ShootingResultMsg rt = msg as Pk2Proto.ShootingResultMsg;
                    //是否进球
                    if (m_currShooter == 0)
                    {
                        //射门的人得分
                        Pk2Proto.RoundFinishedMsg msgRet = new RoundFinishedMsg();
                        msgRet.RoundRet = new RoundResult();
                        msgRet.RoundRet.IsGoal = rt.IsGoal;
                        if (msgRet.RoundRet.IsGoal)
                        {
                            this.m_score[m_currShooter] += 1;
                        }
                        msgRet.RoundRet.MyScore = (uint)this.m_score[0];
                        msgRet.RoundRet.OppScore = (uint)this.m_score[1];
                        Game.Instance.ReciveMessage(msgRet);
                    }
                }
                break;
            //下一回合开始比赛
            case OPCODE_GAME.OpReadyForNextTurn:
                {
                    tryTurnToNextTurn();
                }
                break;
        }

    }

    //进行下一回合
    private void tryTurnToNextTurn()
    {
        //判断是否结束
        //谁先发球
        int myLimiteTimes = m_RoundCount > m_ShootTimes[0] ? m_RoundCount - m_ShootTimes[0] : (m_ShootTimes[1] > m_ShootTimes[0] ? 1 : 0);    //我是否还有可能
        // Each limit is the number of goals a side can still add: its remaining regulation shots,
        // or after those, 1 if the other side has shot more (one catch-up shot owed), else 0.
        // Example with m_RoundCount 5: shots [3,3] and scores [3,0] give an opponent limit of 2,
        // and 3 > 0+2 ends the match; shots [5,5] with scores [2,2] give both limits 0, so play
        // continues turn by turn until one side leads after equal shots.
        int oppLimiteTimes = m_RoundCount > m_ShootTimes[1] ? m_RoundCount - m_ShootTimes[1] : (m_ShootTimes[1] < m_ShootTimes[0] ? 1 : 0);  //对方是否还有可能

        //我的得分大于对方的总可达到得分,对方大于我
        //比赛结束
        if (m_score[0] > m_score[1] + oppLimiteTimes || m_score[1] > m_score[0] + myLimiteTimes)
        {
            // Only reached when one side leads by more than the other can still score, so the
            // scores can never be tied here.
            onMatchOver();
        }
        //比赛还在继续
        else
        {
            // The shooter is swapped before its shot count is raised, so m_ShootTimes counts the
            // shot about to be taken.
            m_currShooter = m_currShooter == 0 ? 1 : 0;
            m_ShootTimes[m_currShooter]++;
            if (m_currShooter == 0)
            {
                // Both branches reload the same view with the mutated config; only the mode
                // differs, and the ball index goes back to 1 for every turn.
                this.PveBaseConfig.gameMode = E_GAME_MODE.EGM_SHOOTING;
                this.PveBaseConfig.BallIndex = 1;
                Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", PveBaseConfig);

            }
            else
            {
                this.PveBaseConfig.gameMode = E_GAME_MODE.EGM_GOALKEEPING;
                this.PveBaseConfig.BallIndex = 1;
                Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", PveBaseConfig);
            }
        }
    }

    //比赛结束
    void onMatchOver()
    {
        if (m_score[0] > m_score[1])
        {
            this.ResultFun(true);
        }
        else
        {
            this.ResultFun(false);
        }
    }


    public void ResultFun(bool youWin)
    {
        // The result view opens waitTime (0.5 s) later and receives youWin as its first parameter,
        // which PveResultView reads.
        Timer.Register(waitTime, () =>
        {
            Singleton<ViewManager>.Instance.SwitchView("PVE/PveResultView", youWin);
        });
    }
}

/*
 * Applies the client-side rules of the PVE target game, with the same structure as the shooting
 * game's flow. A shot counts as a hit when any collision trigger recorded on the ball has a name
 * containing "bazi", rather than by the goal flag. Regular mode allows a fixed number of shots. In
 * LimitLess mode, a looping one-second timer started by StartGame advances Game.totalGameTime and
 * reports a loss when time runs out. ResultFun switches to the result view after a half-second
 * delay.
 */
using UnityEngine;
using Pk2Proto;
using System.Linq;
using Google.Protobuf;
using System;

public class PveTargetSever : Singleton<PveTargetSever>
{
    /// <summary>
    /// Holds both the level settings and the live counters currentRound and currentWin, which
    /// ReceiveMsg changes.
    /// </summary>
    public PVETargetConfig PveBaseConfig;
    public void SetConfig(PVETargetConfig baseConfig)
    {
        PveBaseConfig = baseConfig;
        Singleton<Game>.Instance.GameMode = baseConfig.gameMode;
        Singleton<Game>.Instance.GameType = baseConfig.gameType;
        Singleton<Game>.Instance.BallPosIndex = baseConfig.BallIndex;
        Singleton<Game>.Instance.myWindDirection = baseConfig.wind;

        Singleton<DataCenter>.Instance.OppPlayerMsg = new LoadProfileMsg();
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData = new PlayerData();
        Player.GetOppPlayer().Profile = Singleton<DataCenter>.Instance.OppPlayerMsg;

        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.IsRobot = true;
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.RobotGrade = (uint)baseConfig.robLevel;
    }

    public void ReceiveMsg(IMessage msg)
    {
        OPCODE_GAME code = msg.OpCode();

        switch (code)
        {
            case OPCODE_GAME.OpShootingResult:

                var ret = msg as ShootingResultMsg;

                PveBaseConfig.currentRound++;

                // Ordinal Contains is case-sensitive, so only names with lower-case "bazi" count
                // as hits.
                var list = Ball.GetBall().GetAllCollideTrigger();

                bool isBazi = list.Any(s => s.Contains("bazi"));

                // Dispatched before currentWin is updated, so a listener reading currentWin at
                // this point sees the count from before this shot.
                ClientInnerMsg innerMsg = new ClientInnerMsg(OPCODE_GAME.MsgShootingResult);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(innerMsg);

                switch (PveBaseConfig.targetMode)
                {
                    case TargetMode.Regular:

                        if (isBazi)
                        {
                            PveBaseConfig.currentWin += 1;
                        }


                        // The win test comes first, then an early loss when the hits still needed
                        // exceed the shots left. Example: desWinNumber 2, totalNumber 4, round 3
                        // with 0 hits: 2 > 1, so it is a loss.
                        if (PveBaseConfig.currentWin >= PveBaseConfig.desWinNumber)
                        {
                            ResultFun(true);
                        }
                        else if (PveBaseConfig.desWinNumber - PveBaseConfig.currentWin > PveBaseConfig.totalNumber - PveBaseConfig.currentRound)
                        {
                            ResultFun(false);
                        }
                        else
                        {
                            if (PveBaseConfig.currentRound < PveBaseConfig.totalNumber)
                            {
                                RoundFinishedMsg rdMsg = new RoundFinishedMsg();
                                rdMsg.RoundRet = new RoundResult();

                                // The goal flag reported to Game mirrors the target hit, not
                                // ret.IsGoal.
                                if (isBazi)
                                {
                                    rdMsg.RoundRet.IsGoal = true;
                                }
                                else
                                {
                                    rdMsg.RoundRet.IsGoal = false;
                                }
                                rdMsg.RoundRet.MyScore = (uint)PveBaseConfig.currentWin;
                                Singleton<Game>.Instance.ReciveMessage(rdMsg);
                            }
                            else
                            {
                                ResultFun(false);
                            }
                        }
                        break;
                    case TargetMode.LimitLess:

                        if (isBazi)
                        {
                            PveBaseConfig.currentWin += 1;
                        }

                        // A win counts only while time remains. A hit arriving at or after the
                        // limit produces neither a win nor a RoundFinishedMsg, leaving the
                        // time-out to CalculateFun. Cancelling the timer stops CalculateFun from
                        // also reporting a loss.
                        if (PveBaseConfig.currentWin >= PveBaseConfig.desWinNumber && Singleton<Game>.Instance.totalGameTime < PveBaseConfig.totalGameTime)
                        {
                            if (timer != null)
                            {
                                timer.Cancel();
                            }
                            ResultFun(true);
                        }
                        else
                        {
                            if (Singleton<Game>.Instance.totalGameTime < PveBaseConfig.totalGameTime)
                            {
                                RoundFinishedMsg rdMsg = new RoundFinishedMsg();
                                rdMsg.RoundRet = new RoundResult();
                                if (isBazi)
                                {
                                    rdMsg.RoundRet.IsGoal = true;
                                }
                                else
                                {
                                    rdMsg.RoundRet.IsGoal = false;
                                }
                                rdMsg.RoundRet.MyScore = (uint)PveBaseConfig.currentWin;
                                Singleton<Game>.Instance.ReciveMessage(rdMsg);
                            }
                        }
                        break;
                }

                break;
        }

    }
    public void StartGame()
    {

        // Only LimitLess mode registers the one-second clock.
        if (PveBaseConfig.targetMode != TargetMode.LimitLess)
        {
            return;
        }

        timer = Timer.Register(1.0f, CalculateFun, isLooped: true);
    }

    public void CalculateFun()
    {
        // Counts seconds into the shared Game.totalGameTime, which this method does not reset. The
        // tick that reaches the limit reports the loss and cancels the timer.
        Singleton<Game>.Instance.totalGameTime++;

        if (Singleton<Game>.Instance.totalGameTime >= PveBaseConfig.totalGameTime && !sendMsg)
        {
            sendMsg = true;
            ResultFun(false);

            if (timer != null)
            {
                timer.Cancel();
            }
        }
    }

    float waitTime = 0.5f;
    bool sendMsg;
    Timer timer;
    public void ResultFun(bool youWin)
    {
        sendMsg = false;

        // The view is checked only when scheduling. The delayed callback switches to the result
        // view unconditionally, passing youWin.
        if (Singleton<ViewManager>.Instance.CurrentViewID != "PVE/PveResultView")
        {
            Timer.Register(waitTime, () =>
           {
               Singleton<ViewManager>.Instance.SwitchView("PVE/PveResultView", youWin);
           });
        }
    }
}

/*
 * Applies the client-side rules of the PVE shooting game. SetConfig stores the level config,
 * copies its mode, type, ball index and wind into Game, and installs a robot opponent profile.
 * ReceiveMsg handles each OpShootingResult: it counts the round and updates wins according to the
 * shoot mode. It then dispatches MsgShootingResult for the UI, and either ends the game through
 * ResultFun or hands Game a RoundFinishedMsg so play continues. In LimitLess mode, StartGame runs
 * a looping one-second timer whose CalculateFun advances Game.totalGameTime and reports a loss
 * when time runs out.
 */
using UnityEngine;
using Pk2Proto;
using Google.Protobuf;

public class PveShootingSever : Singleton<PveShootingSever>
{
    /// <summary>
    /// Besides the level settings, this object carries the live counters currentRound, currentWin
    /// and currentLose. They are changed here and read by PveShootBoard, and they start from
    /// whatever the supplied config holds.
    /// </summary>
    public PVEShootConfig PveBaseConfig;
    public void SetConfig(PVEShootConfig baseConfig)
    {
        PveBaseConfig = baseConfig;
        Singleton<Game>.Instance.GameMode = baseConfig.gameMode;
        Singleton<Game>.Instance.GameType = baseConfig.gameType;
        Singleton<Game>.Instance.BallPosIndex = baseConfig.BallIndex;
        Singleton<Game>.Instance.myWindDirection = baseConfig.wind;

        // A fresh opponent profile is created on each call, and the opponent Player is pointed at
        // that same object. The IsRobot and RobotGrade writes below are therefore seen through
        // both references.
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

                // The round is counted before the checks below, so "shots left" there is
                // totalNumber minus currentRound, including this shot.
                PveBaseConfig.currentRound++;

                switch (PveBaseConfig.shootMode)
                {
                    case ShootMode.Regular:

                        if (ret.IsGoal)
                        {
                            PveBaseConfig.currentWin += 1;
                        }
                        // Dispatched after the win count changes but before the outcome is
                        // decided, so the board shows the new count even on the deciding shot.
                        ClientInnerMsg innerMsg = new ClientInnerMsg(OPCODE_GAME.MsgShootingResult);
                        Singleton<MessageDispatcher>.Instance.DispatchMessage(innerMsg);

                        // The win test comes first. Next, the game is lost early if the wins still
                        // needed exceed the shots left. Example: desWinNumber 3, totalNumber 5,
                        // after round 4 with 1 win: 3-1=2 > 5-4=1, so it is a loss without a fifth
                        // shot.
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
                                // Play continues: Game receives this shot's goal flag and the
                                // running win count as the score.
                                RoundFinishedMsg rdMsg = new RoundFinishedMsg();
                                rdMsg.RoundRet = new RoundResult();
                                rdMsg.RoundRet.IsGoal = ret.IsGoal;
                                rdMsg.RoundRet.MyScore = (uint)PveBaseConfig.currentWin;
                                Singleton<Game>.Instance.ReciveMessage(rdMsg);
                            }
                            else
                            {
                                ResultFun(false);
                            }
                        }
                        break;

                    // Special mode needs consecutive goals. A miss adds to currentLose and resets
                    // currentWin to 0, so goal, goal, miss leaves currentWin at 0, and the
                    // early-loss test then measures the remaining streak against shots left.
                    case ShootMode.Special:

                        if (ret.IsGoal)
                        {
                            PveBaseConfig.currentWin += 1;
                        }else{
                            PveBaseConfig.currentLose ++;
                            PveBaseConfig.currentWin = 0;
                        }
                        innerMsg = new ClientInnerMsg(OPCODE_GAME.MsgShootingResult);
                        Singleton<MessageDispatcher>.Instance.DispatchMessage(innerMsg);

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
                                rdMsg.RoundRet.IsGoal = ret.IsGoal;
                                rdMsg.RoundRet.MyScore = (uint)PveBaseConfig.currentWin;
                                Singleton<Game>.Instance.ReciveMessage(rdMsg);
                            }
                            else
                            {
                                ResultFun(false);
                            }
                        }
                        break;
                    // LimitLess mode has no shot limit; the clock decides. A win cancels the timer
                    // so CalculateFun cannot also report a loss. Once time is used up, no
                    // RoundFinishedMsg is sent here, and the time-out result is left to
                    // CalculateFun.
                    case ShootMode.LimitLess:

                        if (ret.IsGoal)
                        {
                            PveBaseConfig.currentWin += 1;
                        }
                        innerMsg = new ClientInnerMsg(OPCODE_GAME.MsgShootingResult);
                        Singleton<MessageDispatcher>.Instance.DispatchMessage(innerMsg);

                        if (PveBaseConfig.currentWin >= PveBaseConfig.desWinNumber)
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
                                rdMsg.RoundRet.IsGoal = ret.IsGoal;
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

        // Only LimitLess mode uses a clock. Other modes return without registering one and leave
        // the timer field as it was.
        if (PveBaseConfig.shootMode != ShootMode.LimitLess)
        {
            return;
        }

        timer = Timer.Register(1.0f, CalculateFun, isLooped: true);
    }

    public void CalculateFun()
    {
        // Counts whole seconds into the shared Game.totalGameTime, which VC_CountDown also reads.
        // This method does not reset it. With totalGameTime 30, the 30th tick reports the loss.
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

    /// <summary>
    /// Delay, in seconds, before the result view is shown.
    /// </summary>
    float waitTime = 0.5f;
    bool sendMsg;
    Timer timer;
    public void ResultFun(bool youWin)
    {
        sendMsg = false;

        // The view is checked both before scheduling and inside the delayed callback. A second
        // result arriving within the half second, such as a final win and a time-out, then does
        // nothing once the result view is current.
        if (Singleton<ViewManager>.Instance.CurrentViewID != "PVE/PveResultView")
        {
            Timer.Register(waitTime, () =>
           {
               if (Singleton<ViewManager>.Instance.CurrentViewID != "PVE/PveResultView")
               {
                   // youWin is passed to the result view as its parameter.
                   Singleton<ViewManager>.Instance.SwitchView("PVE/PveResultView", youWin);
               }
           });
        }
    }
}

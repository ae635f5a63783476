/*
 * Scores the goalkeeping PVE modes. SetConfig copies the config into Game and builds a robot
 * opponent. Each keeping result counts a round, updates wins and losses by keepMode, dispatches an
 * inner MsgShootingResult for PveKeepBoard, and then declares a win, a loss, or sends Game a
 * RoundFinishedMsg for the next shot. Regular and Special are limited by rounds and by losses, and
 * Special needs an unbroken run of saves; LimitLess is limited by the one-second timer that
 * StartGame starts. ResultFun opens PveResultView after a short delay.
 */
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;

public class PveKeepingSever : Singleton<PveKeepingSever>
{

    public PVEKeepConfig PveBaseConfig;

    public float totalGameTime;
    /// <summary>
    /// Set by CalculateFun before it reports a timeout and cleared again by ResultFun; the
    /// LimitLess branch sends the next shot only while it is false.
    /// </summary>
    private bool sendMsg = false;
    private Timer timer;
    private float waitTime = 0.5f;
    //游戏初始化一些配置
    public void SetConfig(PVEKeepConfig baseConfig)
    {
        // Unlike the other modes, the ball position index is not copied into Game here.
        this.PveBaseConfig = baseConfig;
        Game.Instance.GameMode = baseConfig.gameMode;
        Game.Instance.GameType = baseConfig.gameType;
        Game.Instance.myWindDirection = baseConfig.wind;
        DataCenter.Instance.OppPlayerMsg = new Pk2Proto.LoadProfileMsg(); //对方
        DataCenter.Instance.OppPlayerMsg.BasicData = new PlayerData();
        Player.GetOppPlayer().Profile = DataCenter.Instance.OppPlayerMsg;
        DataCenter.Instance.OppPlayerMsg.BasicData.IsRobot = true;
        DataCenter.Instance.OppPlayerMsg.BasicData.RobotGrade = (uint)baseConfig.robLevel;

    }


    //收到消息（进球还是不进球）在这里处理游戏逻辑
    public void ReceiveMsg(IMessage msg)
    {
        OPCODE_GAME mType = msg.OpCode();
        switch (mType)
        {
            case OPCODE_GAME.OpGkeepingResult:
                {
                    // The round is counted before the mode switch, so every check below sees the
                    // round just played.
                    Pk2Proto.KeepingResultMsg rt = msg as Pk2Proto.KeepingResultMsg;
                    //进行局数加一
                    PveBaseConfig.currentRound += 1;
                    //普通生存模式
                    switch (PveBaseConfig.keepMode)
                    {
                        case KeepMode.Regular:
                            //守门员：进球就算我方输了,没进球就算赢了
                            if (rt.IsGoal == false)
                            {
                                // A save (no goal) is a win for the local keeper; a goal conceded
                                // is a loss.
                                this.PveBaseConfig.currentWin += 1;
                            }
                            else
                            {
                                this.PveBaseConfig.currentLose++;
                            }

                            #region 修复接下来的动作
                            // Dispatched before the end checks, so the board also updates on the
                            // deciding shot.
                            Pk2Proto.ClientInnerMsg fixMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgShootingResult);
                            Singleton<MessageDispatcher>.Instance.DispatchMessage(fixMsg);
                            #endregion
                            //是否比赛结束
                            if (this.PveBaseConfig.currentWin >= this.PveBaseConfig.desWinNumber)
                            {
                                this.ResultFun(true);
                            }
                            else if (this.PveBaseConfig.desWinNumber - this.PveBaseConfig.currentWin > this.PveBaseConfig.totalNumber - this.PveBaseConfig.currentRound)
                            {
                                // Lost once the wins still needed exceed the rounds left. Example
                                // with desWinNumber 5 and totalNumber 8: after round 5 with 2
                                // wins, 3 needed and 3 left continues; a goal in round 6 leaves 3
                                // needed against 2 left, which loses.
                                this.ResultFun(false);
                            }
                            else
                            {
                                if (PveBaseConfig.currentLose < PveBaseConfig.desLoseNumber)
                                {
                                    //进行下一局射击
                                    Pk2Proto.RoundFinishedMsg msgRet = new RoundFinishedMsg();
                                    msgRet.RoundRet = new RoundResult();
                                    // The next round carries this shot's goal flag and the win
                                    // count as MyScore; the opponent score is not set.
                                    msgRet.RoundRet.IsGoal = rt.IsGoal;
                                    msgRet.RoundRet.MyScore = (uint)this.PveBaseConfig.currentWin;

                                    Game.Instance.ReciveMessage(msgRet);
                                }
                                else
                                {
                                    // Losses have reached desLoseNumber; with 3, the third goal
                                    // conceded ends the match.
                                    this.ResultFun(false);
                                }
                            }
                            break;
                        // Saves must come in an unbroken run: a goal resets currentWin to 0, and
                        // the round check below then uses that reset count. For example, with
                        // desWinNumber 5 and totalNumber 10, a goal in round 7 needs 5 against 3
                        // rounds left, which loses.
                        case KeepMode.Special:
                            if (rt.IsGoal == false)
                            {
                                this.PveBaseConfig.currentWin += 1;
                            }
                            else
                            {
                                this.PveBaseConfig.currentLose++;
                                //有一个进球,直接把赢的局数清零
                                this.PveBaseConfig.currentWin = 0;
                            }

                            #region 修复接会的动作
                            Pk2Proto.ClientInnerMsg fixMsg2 = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgShootingResult);
                            Singleton<MessageDispatcher>.Instance.DispatchMessage(fixMsg2);
                            #endregion
                            //是否比赛结束
                            if (this.PveBaseConfig.currentWin >= this.PveBaseConfig.desWinNumber)
                            {
                                this.ResultFun(true);
                            }
                            else if (this.PveBaseConfig.desWinNumber - this.PveBaseConfig.currentWin > this.PveBaseConfig.totalNumber - this.PveBaseConfig.currentRound)
                            {
                                this.ResultFun(false);
                            }
                            else
                            {

                                if (PveBaseConfig.currentLose < PveBaseConfig.desLoseNumber)
                                {
                                    //进行下一局射击
                                    Pk2Proto.RoundFinishedMsg msgRet = new RoundFinishedMsg();
                                    msgRet.RoundRet = new RoundResult();
                                    msgRet.RoundRet.IsGoal = rt.IsGoal;
                                    msgRet.RoundRet.MyScore = (uint)this.PveBaseConfig.currentWin;

                                    Game.Instance.ReciveMessage(msgRet);
                                }
                                else
                                {
                                    this.ResultFun(false);
                                }
                            }

                            break;
                        //守门员：无限挑战
                        case KeepMode.LimitLess:
                            //进球就算我方输了,没进球就算赢了
                            if (rt.IsGoal == false)
                            {
                                // Goals are not counted as losses in this mode; only reaching
                                // desWinNumber or the timer ends the match.
                                this.PveBaseConfig.currentWin += 1;
                            }

                            #region  修复守门员的动作
                            Pk2Proto.ClientInnerMsg fixMsg3 = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgShootingResult);
                            Singleton<MessageDispatcher>.Instance.DispatchMessage(fixMsg3);
                            #endregion

                            //是否比赛结束
                            if (this.PveBaseConfig.currentWin >= this.PveBaseConfig.desWinNumber)
                            {
                                // Cancelling the timer keeps CalculateFun from later reporting a
                                // timeout loss after this win.
                                if (timer != null)
                                {
                                    timer.Cancel();
                                }
                                this.ResultFun(true);
                            }
                            else
                            {
                                //如果已经消耗的时间小于总的时间,继续比赛
                                if (Game.Instance.totalGameTime < PveBaseConfig.totalGameTime && sendMsg == false)
                                {
                                    //进行下一局射击
                                    Pk2Proto.RoundFinishedMsg msgRet = new RoundFinishedMsg();
                                    msgRet.RoundRet = new RoundResult();
                                    msgRet.RoundRet.IsGoal = rt.IsGoal;
                                    msgRet.RoundRet.MyScore = (uint)this.PveBaseConfig.currentWin;

                                    // Sent only while time remains; otherwise nothing is sent and
                                    // CalculateFun reports the loss.
                                    Game.Instance.ReciveMessage(msgRet);
                                }
                            }
                            break;
                    }
                }
                break;
        }
    }

    public void StartGame()
    {
        //如果不是无限挑战模式，不必执行计时函数
        if (this.PveBaseConfig.keepMode != KeepMode.LimitLess)
        {
            // Regular and Special are limited by rounds, not time, so no timer starts for them.
            return;
        }
        // Repeats every second; the handle is kept so that a LimitLess win can cancel it.
        timer = Timer.Register(1, CalculateFun, null, null, true);
    }

    //一秒钟调用一次的计时函数
    public void CalculateFun()
    {
        // Game.totalGameTime is shared with the integral mode and is not reset by this class.
        Game.Instance.totalGameTime++;
        Debug.LogError(Game.Instance.totalGameTime);
        //如果比赛已经结束
        if (Game.Instance.totalGameTime >= PveBaseConfig.totalGameTime && sendMsg == false)
        {
            // Unlike the integral mode's strict check, this uses >=, so with totalGameTime 60 the
            // loss fires on the tick that reaches 60.
            this.sendMsg = true;
            this.ResultFun(false);
            //如果定时器已经结束
            if (timer != null)
            {
                timer.Cancel();
            }
        }
    }

    public void ResultFun(bool youWin)
    {
        this.sendMsg = false;
        // Checked now and again when the delayed callback runs, so a result and a timeout that
        // both arrive within the 0.5 s wait open the result view only once.
        if (Singleton<ViewManager>.Instance.CurrentViewID != "PVE/PveResultView")
        {
            Timer.Register(waitTime, () =>
            {
                if (Singleton<ViewManager>.Instance.CurrentViewID != "PVE/PveResultView")
                    Singleton<ViewManager>.Instance.SwitchView("PVE/PveResultView", youWin);
            });
        }


    }

}

/*
 * Scores the integral PVE mode. SetConfig copies the config into Game and builds a robot opponent.
 * Each shooting result counts a round and, if the ball touched any trigger whose name contains
 * "Integral", a win; it then dispatches an inner MsgShootingResult so the board refreshes. The
 * match is won once currentWin reaches desWinNumber; otherwise, while time remains, a
 * RoundFinishedMsg asks Game for the next shot. StartGame starts a one-second repeating timer
 * whose CalculateFun declares a loss once Game.totalGameTime passes the configured total.
 */
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;

public class PveIntegralSever : Singleton<PveIntegralSever>
{

    public PVEIntgralConfig PveBaseConfig;
    /// <summary>
    /// Set by CalculateFun before it reports a timeout and cleared again by ResultFun.
    /// </summary>
    private bool sendMsg = false;
    private Timer timer;
    private float waitTime = 0.5f;
    //游戏初始化一些配置
    public void SetConfig(PVEIntgralConfig baseConfig)
    {
        // Round, win and elapsed-time counters are not reset here; the config's currentRound and
        // currentWin and Game.totalGameTime are used as they stand.
        this.PveBaseConfig = baseConfig;
        Game.Instance.GameMode = baseConfig.gameMode;
        Game.Instance.GameType = baseConfig.gameType;
        Game.Instance.BallPosIndex = baseConfig.BallIndex;
        Game.Instance.myWindDirection = baseConfig.wind;
        DataCenter.Instance.OppPlayerMsg = new Pk2Proto.LoadProfileMsg(); //对方
        DataCenter.Instance.OppPlayerMsg.BasicData = new PlayerData();
        Player.GetOppPlayer().Profile = DataCenter.Instance.OppPlayerMsg;
        DataCenter.Instance.OppPlayerMsg.BasicData.IsRobot = true;
        DataCenter.Instance.OppPlayerMsg.BasicData.RobotGrade = (uint)baseConfig.robLevel;

    }

    public void ReceiveMsg(IMessage msg)
    {
        switch (msg.OpCode())
        {
            case OPCODE_GAME.OpShootingResult:
                {
                    Pk2Proto.ShootingResultMsg rt = msg as Pk2Proto.ShootingResultMsg;
                    // The round is counted before any outcome check; PveIntegralBoard treats
                    // currentRound 0 as the start of a new match.
                    this.PveBaseConfig.currentRound += 1;
                    List<string> collideTrigger = Ball.GetBall().GetAllCollideTrigger();
                    collideTrigger.ForEach(s =>
                    {
                        Debug.LogError(s);
                    });
                    // Any() counts a shot once however many Integral triggers it touched, so two
                    // such triggers on one shot still add only 1.
                    var result = collideTrigger.Any(s => s.Contains("Integral"));
                    if (result)
                    {
                        this.PveBaseConfig.currentWin += 1;
                    }

                    // Dispatched before the end checks, so the board also updates on the deciding
                    // shot.
                    Pk2Proto.ClientInnerMsg fixMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgShootingResult);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(fixMsg);

                    //如果胜局数超过预期胜局数，则比赛结束
                    if (this.PveBaseConfig.currentWin >= this.PveBaseConfig.desWinNumber)
                    {

                        if (timer != null)
                        {
                            timer.Cancel();
                        }
                        this.ResultFun(true);
                    }
                    else
                    {
                        //如果已经消耗的时间小于总的时间,继续比赛
                        if (Game.Instance.totalGameTime < this.PveBaseConfig.totalGameTime)
                        {
                            // Only reached while time remains; once time is up, no message is sent
                            // and the timer's CalculateFun reports the loss.
                            Pk2Proto.RoundFinishedMsg msgRet = new RoundFinishedMsg();
                            msgRet.RoundRet = new RoundResult();
                            if (result)
                            {
                                msgRet.RoundRet.IsGoal = true;
                            }
                            else
                            {
                                msgRet.RoundRet.IsGoal = false;
                            }

                            msgRet.RoundRet.MyScore = (uint)this.PveBaseConfig.currentWin;
                            Game.Instance.ReciveMessage(msgRet);
                        }
                    }
                }
                break;
        }
    }

    public void StartGame()
    {
        // The handle is kept so that a win can cancel the ticking before it reports a timeout.
        timer = Timer.Register(1, CalculateFun, null, null, true);

    }

    //一秒钟调用一次的计时函数
    public void CalculateFun()
    {
        // Game.totalGameTime counts whole seconds of ticks; it is shared with the keeping mode.
        Game.Instance.totalGameTime++;
        //如果比赛已经结束
        if (Game.Instance.totalGameTime > PveBaseConfig.totalGameTime && sendMsg == false)
        {
            // The check is strictly greater, so with totalGameTime 60 the loss fires on the tick
            // that reaches 61.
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
        // Checked now and again when the delayed callback runs, so a win and a timeout that both
        // arrive within the 0.5 s wait switch to the result view only once.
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

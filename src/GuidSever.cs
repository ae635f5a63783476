/*
 * Runs a scripted tutorial of numbered rounds against a robot opponent: rounds 1 to 4 make the
 * local player shoot and rounds 5 to 7 make them keep goal. SetConfig picks the game mode from the
 * static round counter on ViewOperateGuidBase, then Initital rebuilds the robot profile, places
 * the ball, players and camera on dummies chosen by the ball position index, and posts a start
 * message and a switch to the fight view. ReceiveMsg starts new turns on intro and ready messages.
 * It judges shooting and keeping results after a 1.3 s timer, reports success or failure, advances
 * or repeats the round and calls SetConfig again. Reaching round 8 hands off to StartThrMatch, and
 * every timer registered here goes into timeList so SKipFun can cancel them together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GuidSever : Singleton<GuidSever>
{
    /// <summary>
    /// Pending delayed callbacks from ReceiveMsg and StartThrMatch. SKipFun cancels and clears them
    /// so no round callback fires after the tutorial is left. Timers that have already fired are
    /// not removed, so the list keeps growing across rounds until then.
    /// </summary>
    public List<Timer> timeList = new List<Timer>();

    /// <summary>
    /// Ball, players and goal are fetched lazily in Initital from EntityManager and reused on later
    /// calls; each is looked up again only while it is still null.
    /// </summary>
    private Ball ball;

    private Player myPlayer;

    private Player oppPlayer;

    private Goal goal;

    public  bool ground1IsFarst ;

    public GuidSever()
    {
    }

    /// <summary>
    /// Maps the static tutorial round to a game mode: 1 to 4 are shooting and 5 to 7 are
    /// goalkeeping. A round outside 1 to 7 matches no case and leaves GameMode unchanged. Both
    /// result paths return before reaching here when the round becomes 8. The tutorial game type is
    /// set before Initital because Initital reads the mode to build the scene.
    /// </summary>
    public void SetConfig()
    {
        switch (ViewOperateGuidBase.Round)
        {
            case 1:
            case 2:
            case 3:
            case 4:
                Singleton<Game>.Instance.GameMode = E_GAME_MODE.EGM_SHOOTING;
                break;

            case 5:
            case 6:
            case 7:
                Singleton<Game>.Instance.GameMode = E_GAME_MODE.EGM_GOALKEEPING;
                break;


        }

        Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_GUID;
        Initital();
    }



    /// <summary>
    /// Rebuilds the whole scene for the current round. GameMode and BallPosIndex must already be
    /// set, because the dummy names below are built from them and the branch taken depends on the
    /// mode. It runs again after every judged result, so it must tolerate repeated calls.
    /// </summary>
    private void Initital()
    {
        // A new opponent profile is created on each call and assigned to the opponent Player
        // before its robot fields (robot flag, nickname, grade 1) are filled in.
        Singleton<DataCenter>.Instance.OppPlayerMsg = new LoadProfileMsg();
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData = new PlayerData();
        Player.GetOppPlayer().Profile = Singleton<DataCenter>.Instance.OppPlayerMsg;

        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.IsRobot = true;
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Nickname = "Christina";
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.RobotGrade = 1;
        

        if (myPlayer == null)
        {
            myPlayer = (Player)EntityManager.Instance.GetEntity(Etype.MyPlayer);
        }

        if (oppPlayer == null)
        {
            oppPlayer = (Player)EntityManager.Instance.GetEntity(Etype.OppPlayer);
        }

        if (goal == null)
        {
            goal = (Goal)EntityManager.Instance.GetEntity(Etype.Goal);
        }

        if (ball == null)
        {
            ball = (Ball)EntityManager.Instance.GetEntity(Etype.Ball);
        }

        // Copies the opponent's head image onto the ScoreBoard widget. First throws if no
        // VC_HeadSculpture child has the OppSculpture type, so the ScoreBoard must already exist
        // with that child.
        Transform scoreBoard = Singleton<ViewManager>.Instance.GetWidget("ScoreBoard");
        VC_HeadSculpture[] headsSculptures = scoreBoard.GetComponentsInChildren<VC_HeadSculpture>();
        var oppSculpture =
            headsSculptures.First(s => s.headSculptureType == VC_HeadSculpture.HeadSculptureTye.OppSculpture);
        oppSculpture.SetHeadSculpture(HeadSculpture.Instance.oppHeadRt);


        // Dummy names are built by appending BallPosIndex, e.g. index 3 gives DummyBall3,
        // DummyShoot3 and DummyShootCamera3. Enum.Parse throws if no such member exists, so the
        // index must match a defined dummy.
        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            ball.DummyType = (Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType),
                "DummyBall" + Singleton<Game>.Instance.BallPosIndex);
            ball.ResetBallState();
            myPlayer.IsKeeper = false;
            myPlayer.DummyType = (Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType),
                "DummyShoot" + Singleton<Game>.Instance.BallPosIndex);
            CameraManager.Instance.ShootCameraDummyType = (Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType),
                "DummyShootCamera" + Singleton<Game>.Instance.BallPosIndex);
            CameraManager.Instance.ResetCameraState(CameraManager.CameraType.ShootCamera);
            goal.SetTransparent(1);
            myPlayer.ResetShooter();
            myPlayer.SetTransparent(1);

            // The robot keeps goal from the fixed DummyGK spot while the local player shoots.
            oppPlayer.IsKeeper = true;
            oppPlayer.DummyType = Dummys.DummyType.DummyGK;
            oppPlayer.ResetKeeper();
            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.ShootCamera);

            Goal.GetGoal().ShowNetBack();
        }
        else
        {
            ball.DummyType = (Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType),
                "DummyBall" + Singleton<Game>.Instance.BallPosIndex);
            ball.ResetBallState();

            goal.SetTransparent(0);

            oppPlayer.IsKeeper = false;
            oppPlayer.DummyType = (Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType),
                "DummyShootGkSide" + Singleton<Game>.Instance.BallPosIndex);
            oppPlayer.ResetShooter();

            myPlayer.IsKeeper = true;
            myPlayer.DummyType = Dummys.DummyType.DummyGK;
            myPlayer.ResetKeeper();

            CameraManager.Instance.ResetCameraState(CameraManager.CameraType.KeeperCamera);
            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.KeeperCamera);

            Goal.GetGoal().HideNetBack();
        }

        ball.transform.Find("Arrows").gameObject.SetActive(false);

        myPlayer.SetTransparent(1);
        oppPlayer.SetTransparent(1);

        // Stadium data is requested only while DataCenter has none; the reply is not waited for
        // here.
        if (Singleton<DataCenter>.Instance.AllStadiumsData == null)
        {
            LoadStadiumsMsg msg = new LoadStadiumsMsg();
            Singleton<Game>.Instance.SendExternalMsg(msg);
        }

        AnimationManager.Instance.NeedUpdateMyAnimtion = true;
        AnimationManager.Instance.NeedUpdateOppAnimation = true;

        // The first turn after each SetConfig starts with ShooterPos 3, while later turns from
        // tryTurnToNextTurn use a random position.
        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            StartShootingMsg startMsg = new StartShootingMsg();
            startMsg.ShooterPos = 3;
            Singleton<Game>.Instance.ReciveMessage(startMsg);
        }
        else
        {
            StartKeepingMsg startMsg = new StartKeepingMsg();
            startMsg.ShooterPos = 3;
            Singleton<Game>.Instance.ReciveMessage(startMsg);
        }

        
        // The switch to the fight view is queued after the start message, so the turn is already
        // set up when the view opens.
        ClientInnerMsg innerMsg = new ClientInnerMsg(OPCODE_GAME.MsgGotoFightView);
        Singleton<Game>.Instance.ReciveMessage(innerMsg);
    }

    /// <summary>
    /// Handles game messages during the tutorial and ignores any opcode not listed. The result
    /// handlers defer their work to timers, so the round counter and the scene change 1.3 s after
    /// the message arrives, not at once.
    /// </summary>
    public void ReceiveMsg(Google.Protobuf.IMessage msg)
    {
        OPCODE_GAME opcode = msg.OpCode();
        
        switch (opcode)
        {
            case OPCODE_GAME.OpPlayerIntroFinished:
                tryTurnToNextTurn();
                break;

                // 门将监听
            case OPCODE_GAME.OpGkeepingResult:
                KeepingResultMsg keepResultMsg = msg as KeepingResultMsg;
                // After 1.3 s the save is judged. For the keeper a conceded goal is a failure: the
                // round is marked failed, a blank screen is laid over the canvas and the same
                // round replays. A save marks success and moves the round up by one. Unlike the
                // shooting path, RoundFinishedMsg is sent in both cases.
                Timer timerKeepingResult = Timer.Register(1.3f, () =>
                {
                    // While Win_FAQ.isFAQ is set, the GW_QuitGuid widget is closed now and shown
                    // again one second later by its own tracked timer.
                    if (Win_FAQ.isFAQ)
                    {
                        Singleton<ViewManager>.Instance.CloseWidget("GW_QuitGuid");
                        Timer timer = Timer.Register(1,()=>
                        {
                            Singleton<ViewManager>.Instance.ShowWidget("GW_QuitGuid");
                        });
                        timeList.Add(timer);
                    }
                    
                    RoundFinishedMsg roundFinishedMsg = new RoundFinishedMsg();
                    roundFinishedMsg.RoundRet = new RoundResult();
                    roundFinishedMsg.RoundRet.IsGoal = keepResultMsg.IsGoal;
                    if (keepResultMsg.IsGoal)
                    {
                        ClientInnerMsg showStartMsg = new ClientInnerMsg(OPCODE_GAME.MsgShowStart);
                        showStartMsg.Put("Index", ViewOperateGuidBase.Round);
                        showStartMsg.Put("Success",false);
                        Singleton<MessageDispatcher>.Instance.DispatchMessage(showStartMsg);

                        // A new blank-screen instance is created from the loaded prefab and set as
                        // the last Canvas child so it draws on top of the other UI.
                        GameObject blankScreenObj = ResourceManager.Instance.Load<GameObject>("Win_BlankScreen");
                        GameObject blankScreen = GameObject.Instantiate(blankScreenObj);
                        blankScreen.transform.SetParent(GameObject.Find("Canvas").transform, false);
                        blankScreen.transform.localScale = Vector3.one;
                        blankScreen.transform.ResetZ();
                        blankScreen.transform.SetAsLastSibling();

                        Singleton<Game>.Instance.ReciveMessage(roundFinishedMsg);
                    }
                    else
                    {
                        ClientInnerMsg showStartMsg = new ClientInnerMsg(OPCODE_GAME.MsgShowStart);
                        showStartMsg.Put("Index", ViewOperateGuidBase.Round);
                        showStartMsg.Put("Success",true);
                        Singleton<MessageDispatcher>.Instance.DispatchMessage(showStartMsg);

                        // guidRound goes back to 0 whenever Round advances. A save in round 7
                        // makes Round 8, which ends the tutorial through StartThrMatch and returns
                        // before RoundFinishedMsg and SetConfig run.
                        ViewOperateGuidBase.Round++;
                        ViewOperateGuidBase.guidRound = 0;
                        if (ViewOperateGuidBase.Round==8)
                        {
                            StartThrMatch();
                            return;
                        }
                        Singleton<Game>.Instance.ReciveMessage(roundFinishedMsg);
                    }

                    // Runs on both replay and advance, so Initital rebuilds the scene for
                    // whichever round is now current.
                    SetConfig();
                });
                timeList.Add(timerKeepingResult);
                
                break;

                // 射门者监听
            case OPCODE_GAME.OpSyncShootingCmd:
                // Shot strength is checked only in round 2. The touch factor is converted to a
                // speed, scaled and compared with VC_OperateGuide2.maxSpeed. A speed below that
                // maximum shows a red cross and, after 2 s, reloads the round under a blank
                // screen. Otherwise only a green cross is shown here.
                if (ViewOperateGuidBase.Round == 2)
                {
                    var synMsg = msg as SyncShootingCmdMsg;
                    float ballSpeed = Ball.GetBall().TouchFactorToSpeed(synMsg.BallParams.Strength)*36;
                    
                    if (ballSpeed<VC_OperateGuide2.maxSpeed)
                    {
                        ClientInnerMsg innerMsg = new ClientInnerMsg(OPCODE_GAME.MsgRedCross);
                        Singleton<MessageDispatcher>.Instance.DispatchMessage(innerMsg);
                        Timer timer = Timer.Register(2, () =>
                        {
                            if (Win_FAQ.isFAQ)
                            {
                                Singleton<ViewManager>.Instance.CloseWidget("GW_QuitGuid");
                                Timer timer1 = Timer.Register(1,()=>
                                {
                                    Singleton<ViewManager>.Instance.ShowWidget("GW_QuitGuid");
                                });
                                timeList.Add(timer1);
                            }
                            
                            GameObject blankScreenObj = ResourceManager.Instance.Load<GameObject>("Win_BlankScreen");
                            GameObject blankScreen = GameObject.Instantiate(blankScreenObj);
                            blankScreen.transform.SetParent(GameObject.Find("Canvas").transform, false);
                            blankScreen.transform.localScale = Vector3.one;
                            blankScreen.transform.ResetZ();
                            blankScreen.transform.SetAsLastSibling();
                            
                            SetConfig();
               
                        });
                        timeList.Add(timer);
                    }
                    else
                    {
                        ClientInnerMsg innerMsg = new ClientInnerMsg(OPCODE_GAME.MsgGreenCross);
                        Singleton<MessageDispatcher>.Instance.DispatchMessage(innerMsg);
                    }

                }

                break;

            case OPCODE_GAME.OpShootingResult:
                ShootingResultMsg shootResultMsg = msg as ShootingResultMsg;
                var isWin = false;

                // After 1.3 s the shot is judged by round. Round 3 needs a goal with
                // ball.isDropBall set, round 4 needs a goal with a non-zero ballAccrSpeed, and any
                // other round just needs a goal. A goal without the required ball effect in rounds
                // 3 and 4 counts as a failure.
                Timer timerShootResult = Timer.Register(1.3f, () =>
                {
                    if (Win_FAQ.isFAQ)
                    {
                        Singleton<ViewManager>.Instance.CloseWidget("GW_QuitGuid");
                        Timer timer = Timer.Register(1,()=>
                        {
                            Singleton<ViewManager>.Instance.ShowWidget("GW_QuitGuid");
                            
                        });
                        timeList.Add(timer);
                    }
                    
                    RoundFinishedMsg roundFinishedMsg = new RoundFinishedMsg();
                    roundFinishedMsg.RoundRet = new RoundResult();
                    roundFinishedMsg.RoundRet.IsGoal = shootResultMsg.IsGoal;

                    if (ViewOperateGuidBase.Round == 3)
                    {
                        if (shootResultMsg.IsGoal && ball.isDropBall)
                        {
                            isWin = true;
                        }
                    }
                    else if (ViewOperateGuidBase.Round == 4)
                    {
                        if (shootResultMsg.IsGoal && Ball.GetBall().ballAccrSpeed != 0)
                        {
                            isWin = true;
                        }
                    }
                    else if (shootResultMsg.IsGoal)
                    {
                        isWin = true;
                    }


                    if (isWin)
                    {
                        ClientInnerMsg showStartMsg = new ClientInnerMsg(OPCODE_GAME.MsgShowStart);
                        showStartMsg.Put("Index", ViewOperateGuidBase.Round);
                        showStartMsg.Put("Success",true);
                        Singleton<MessageDispatcher>.Instance.DispatchMessage(showStartMsg);

                        // Success in round 1 jumps two rounds, e.g. 1 goes straight to 3, so round
                        // 2 is not reached from here. Success in round 4 gives 5, so the following
                        // SetConfig switches to goalkeeping.
                        if (ViewOperateGuidBase.Round == 1)
                        {
                            ViewOperateGuidBase.Round += 2;
                        }
                        else
                        {
                            ViewOperateGuidBase.Round++;
                        }
                        ViewOperateGuidBase.guidRound = 0;
                        if (ViewOperateGuidBase.Round==8)
                        {
                            StartThrMatch();
                            return;
                        }
                        Singleton<Game>.Instance.ReciveMessage(roundFinishedMsg);
                    }
                    else
                    {
                        ClientInnerMsg showStartMsg = new ClientInnerMsg(OPCODE_GAME.MsgShowStart);
                        showStartMsg.Put("Index", ViewOperateGuidBase.Round);
                        showStartMsg.Put("Success",false);
                        Singleton<MessageDispatcher>.Instance.DispatchMessage(showStartMsg);

                        GameObject blankScreenObj = ResourceManager.Instance.Load<GameObject>("Win_BlankScreen");
                        GameObject blankScreen = GameObject.Instantiate(blankScreenObj);
                        blankScreen.transform.SetParent(GameObject.Find("Canvas").transform, false);
                        blankScreen.transform.localScale = Vector3.one;
                        blankScreen.transform.ResetZ();
                        blankScreen.transform.SetAsLastSibling();
                    }

                    SetConfig();
                });
                timeList.Add(timerShootResult);
                
                break;

            // 轮次结束
            case OPCODE_GAME.OpReadyForNextTurn:
                tryTurnToNextTurn();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Starts another turn in the current mode. The integer form of Random.Range excludes its upper
    /// bound, so ShooterPos is a random value from 1 to 5.
    /// </summary>
    private void tryTurnToNextTurn()
    {
        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            var msg = new StartShootingMsg();
            msg.ShooterPos = UnityEngine.Random.Range(1, 6);
            Singleton<Game>.Instance.ReciveMessage(msg);
        }
        else
        {
            var msg = new StartKeepingMsg();
            msg.ShooterPos = UnityEngine.Random.Range(1, 6);
            Singleton<Game>.Instance.ReciveMessage(msg);
        }
    }


    /// <summary>
    /// Leaves the tutorial for the main view. It clears the beginner flag, switches to the
    /// quick-start game type and stores guide levels (FirstEnterLeague, then
    /// Win_FAQ.beforeGuidLevel). It also clears the FAQ flag, cancels and empties every pending
    /// timer, and closes the tutorial widgets and the ScoreBoard.
    /// </summary>
    private void SKipFun()
    {
        Singleton<Game>.Instance.IsBeginner = false;
        Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_QUICK_START;
        Archive.SetGuidLevel(GuidLevel.FirstEnterLeague);
        Archive.SetGuidLevel(Win_FAQ.beforeGuidLevel);
        Win_FAQ.isFAQ = false;
        timeList.ForEach(t =>
        {
            t.Cancel();
        });
        timeList.Clear();
        Singleton<ViewManager>.Instance.CloseWidget("GW_GuidStart");
        Singleton<ViewManager>.Instance.CloseWidget("GW_QuitGuid");
        Singleton<ViewManager>.Instance.CloseWidget("ScoreBoard");
        Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
    }
    
    /// <summary>
    /// Called once Round reaches 8. After 2.5 s it takes the full SKipFun exit while in the FAQ
    /// flow. Otherwise it clears the beginner flag, sets quick-start and FirstEnterLeague, switches
    /// to the main view and closes only GW_GuidStart, leaving timeList as it is.
    /// </summary>
    private void StartThrMatch()
    {
        Timer t = Timer.Register(2.5f, () =>
        {
            if (Win_FAQ.isFAQ)
            {
                SKipFun();
            }
            else
            {
                Singleton<Game>.Instance.IsBeginner = false;
                Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_QUICK_START;
                Archive.SetGuidLevel(GuidLevel.FirstEnterLeague);
                Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
                Singleton<ViewManager>.Instance.CloseWidget("GW_GuidStart");
            }
                
        });
        timeList.Add(t);
    }
    
    /// <summary>
    /// Clears both players' round results, forces shooting mode and reruns Initital. It then sends
    /// PlayerIntroFinishedMsg through SendExternalMsg and shows the ScoreBoard.
    /// </summary>
    void MatchFun()
    {
        Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
        Singleton<Game>.Instance.GetMyRoundResult().Clear();
        Singleton<Game>.Instance.GetOppRoundResult().Clear();
        Singleton<Game>.Instance.GameMode = E_GAME_MODE.EGM_SHOOTING;
        Initital();
        PlayerIntroFinishedMsg msg = new PlayerIntroFinishedMsg();
        Singleton<Game>.Instance.SendExternalMsg(msg);
        Singleton<ViewManager>.Instance.ShowWidget("ScoreBoard");
        Singleton<ViewManager>.Instance.CloseWidget("GW_GuidStart");
    }


}

/// <summary>
/// Plain data holder of tutorial match settings: game type and mode, stadium, ball index, robot
/// level and boss id, with no behaviour of its own.
/// </summary>
public class GuidBaseConfig
{
    public GAME_TYPE gameType;
    public E_GAME_MODE gameMode;
    public int stadiumId;
    public int BallIndex;
    public int robLevel;
    public int bossId;
}

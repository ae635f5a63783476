/*
 * Game is a singleton that sits between the network client, the frame manager, the local servers
 * and the views. Incoming messages enter through ReciveMessage, which lets FrameManager handle
 * them first; DispatchMsg then rebuilds round results and scores, sets ball position and wind, and
 * switches views. Outgoing messages go through SendExternalMsg, which picks a route by GameType:
 * in quick start they go over the network with frame stamps and a cache that waits for the
 * profile, and in single-play, PVE or guide modes they go to local server objects. GameBoot loads
 * the Art, GameDesign and Logic scenes additively and then calls Game.Initial before Game.Login.
 * Login's coroutine later calls GameBoot.DestroyLoad.
 */
using System.Collections;
using System.Collections.Generic;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using System.Linq;
using static Test;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game : Singleton<Game>, IGameMessageReceiver, IFixedUpdate, IRenderUpdate
{
    /// <summary>
    /// SendExternalMsg uses this local server only when GameType is GAME_SINGLE_PLAY. It is created
    /// once with the singleton and kept across games.
    /// </summary>
    SinglePlayerSever singerServer = new SinglePlayerSever();
    public GAME_TYPE GameType { get; set; }
    public float totalGameTime { get; set; }
    public bool AleradyEnterGame { get; set; }

    public bool IsInviteFight;
    public int ReplayCount;
    public bool HavePlayOnce = false;

    public E_GAME_MODE GameMode { get; set; }
    public bool IsBeginner { get; set; }
    public bool WinGame { get; set; }

    /// <summary>
    /// GameBoot.Leave calls this before Login. It adds ReciveMessage to NetClient.GetMessage, so
    /// calling it twice would subscribe twice and every network message would be handled twice.
    /// IsBeginner is true only while the archive reports no registration.
    /// </summary>
    public void Initial()
    {
        Constants.LocalTest = GameConfigurations.Instance.GetMyConfig<bool>("LocalTest");
        BallPosIndex = 1;

        IsBeginner = !Archive.IsRegistered();
        NetClient.Instance.GetMessage += ReciveMessage;
    }

    /// <summary>
    /// Holds one bool per round of my results, in round order. SetMyCurRoundGoal appends here
    /// without touching MyScore. Only the fight-state message in DispatchMsg recomputes the score
    /// from this list.
    /// </summary>
    private List<bool> myRoundResluts = new List<bool>();

    private List<bool> oppRoundResluts = new List<bool>();

    public void SetMyCurRoundGoal(bool goal)
    {
        myRoundResluts.Add(goal);
    }

    /// <summary>
    /// Returns the stored list itself, not a copy, so a caller that changes it changes the game's
    /// results.
    /// </summary>
    public List<bool> GetMyRoundResult()
    {
        return myRoundResluts;
    }

    public uint MyScore { get; set; }

    public uint OppScore { get; set; }

    internal List<bool> GetOppRoundResult()
    {
        return oppRoundResluts;
    }

    internal void SetOppCurRoundGoal(bool goal)
    {
        oppRoundResluts.Add(goal);
    }

    Transform canvas;

    Transform Canvas
    {
        get
        {
            // The canvas is found by name on first use and cached. If no active object named
            // Canvas exists, reading .transform throws.
            return canvas ?? (canvas = GameObject.Find("Canvas").transform);
        }
    }

    Text myCenterScore;

    Text MyCenterScore
    {
        get
        {
            // The text is found by a recursive child search under the canvas on first use, then
            // reused.
            if (myCenterScore == null)
            {
                myCenterScore = Canvas.transform.FindChildRecursive("MyCenterScore").GetComponent<Text>();
            }
            return myCenterScore;
        }
    }

    Text oppCenterScore;

    Text OppCenterScore
    {
        get
        {
            if (oppCenterScore == null)
            {
                oppCenterScore = Canvas.transform.FindChildRecursive("OppCenterScore").GetComponent<Text>();
            }
            return oppCenterScore;
        }
    }

    public bool IsIingTutorial;
    /// <summary>
    /// Does nothing while a tutorial is already running. Setting GameType to single play makes
    /// SendExternalMsg send to singerServer, not the network. View caching is turned off for the
    /// tutorial, and stored guide progress is cleared before the profile request.
    /// </summary>
    public void StartBeginerTutorial()
    {
        if (IsIingTutorial)
        {
            return;
        }

        ViewManager.Instance.NeedCacheView = false;

        IsIingTutorial = true;
        Instance.GameType = GAME_TYPE.GAME_SINGLE_PLAY;
        Instance.IsBeginner = true;

        ViewComponetGuideBase.ClearHaveGuided();
        ProfilerManager.Instance.RequestMyProfile();
    }

    /// <summary>
    /// Undoes StartBeginerTutorial. Clearing the opponent's BasicData makes the robot checks in
    /// DispatchMsg and SendExternalMsg fail from then on. GameType is set back to quick start
    /// before BeginnerTutorialOver is sent, so that message takes the network branch and not the
    /// local server.
    /// </summary>
    public void StopBeginerTutorial()
    {
        IsIingTutorial = false;
        Instance.GameType = GAME_TYPE.GAME_QUICK_START;
        Player.GetOppPlayer().Profile.BasicData = null;
        Instance.IsBeginner = false;
        ViewManager.Instance.NeedCacheView = true;
        DataCenter.Instance.RecordEvent(RecordEventType.GameTutorialOver);

        var endMsg = new BeginnerTutorialOver();
        SendExternalMsg(endMsg);
    }

    /// <summary>
    /// Resets both result lists and both scores together, so the lists and the scores agree at
    /// zero.
    /// </summary>
    public void ClearRoundResult()
    {
        myRoundResluts.Clear();
        oppRoundResluts.Clear();

        MyScore = 0;
        OppScore = 0;
    }

    /// <summary>
    /// Set by the start-shooting and start-keeping messages. A position of 0 becomes 3, and the
    /// value is forced to 3 whenever the ArbitrarilyBall config is off or the player is a beginner.
    /// </summary>
    public int BallPosIndex { get; set; }

    /// <summary>
    /// This property has only a setter and stores nothing. Each assignment dispatches a MsgLoading
    /// inner message whose "isload" entry carries the assigned value.
    /// </summary>
    public bool IsLoading
    {
        set
        {
            if (value)
            {
                var loadMsg = new ClientInnerMsg(OPCODE_GAME.MsgLoading);
                loadMsg.Put("isload", true);
                MessageDispatcher.Instance.DispatchMessage(loadMsg);
            }
            else
            {
                var notLoadMsg = new ClientInnerMsg(OPCODE_GAME.MsgLoading);
                notLoadMsg.Put("isload", false);
                MessageDispatcher.Instance.DispatchMessage(notLoadMsg);
            }
        }
    }

    public bool needWaitNextTurn = false;
    /// <summary>
    /// Replaced at the start of every shooting or keeping round. It falls back to Vector3.zero when
    /// the message has no wind and is copied to the court's WinDir.
    /// </summary>
    public Vector3 myWindDirection;

    /// <summary>
    /// FrameManager sees the message first. When it returns true, the message is not dispatched
    /// here. SendExternalMsg also calls this for locally echoed messages, so echoes take the same
    /// path as server messages.
    /// </summary>
    public void ReciveMessage(IMessage message)
    {
        if (FrameManager.Instance.ReceiveMessage(message))
        {
            return;
        }

        DispatchMsg(message);
    }

    /// <summary>
    /// PK2.Time is updated before anything else. The robot agent also gets each server message
    /// while the opponent is a robot, except in replays. The default case and the shooting,
    /// keeping, win and lose cases pass the message on to MessageDispatcher; the other cases
    /// consume it.
    /// </summary>
    public void DispatchMsg(IMessage message)
    {
        PK2.Time.ReciveMessage(message);

        var oppPlayer = Player.GetOppPlayer();
        if (oppPlayer
            && oppPlayer.Profile.BasicData != null
            && oppPlayer.Profile.BasicData.IsRobot
            && GameType != GAME_TYPE.GAME_REPLAY)
        {
            RobotServerAgent.Instance.ReceiveServerMsg(message);
        }

        switch (message.OpCode())
        {
            case OPCODE_GAME.OpFightstate:
                {
                    var state = message as FightStateMsg;

                    var myID = DataCenter.Instance.MyPlayerMsg.BasicData.Id;

                    if (state.PLayer1Id == myID)
                    {
                        myRoundResluts.Clear();
                        oppRoundResluts.Clear();
                        foreach (var one in state.Player1RoundResults)
                        {
                            myRoundResluts.Add(one);
                            // The score is recounted after every add, so at the end it equals the
                            // number of goals. Both branches update the scores the same way.
                            MyScore = (uint)myRoundResluts.Count(r => r == true);
                        }
                        foreach (var one in state.Player2RoundResults)
                        {
                            oppRoundResluts.Add(one);
                            OppScore = (uint)oppRoundResluts.Count(r => r == true);
                        }
                    }
                    else
                    {
                        myRoundResluts.Clear();
                        oppRoundResluts.Clear();
                        foreach (var one in state.Player2RoundResults)
                        {
                            myRoundResluts.Add(one);
                            MyScore = (uint)myRoundResluts.Count(r => r == true);
                        }
                        foreach (var one in state.Player1RoundResults)
                        {
                            oppRoundResluts.Add(one);
                            OppScore = (uint)oppRoundResluts.Count(r => r == true);
                        }
                    }
                }
                break;
            // The shooter round entity is generated only outside the tutorial. Example: ShooterPos
            // 5 with ArbitrarilyBall on and a registered player keeps BallPosIndex at 5.
            // ShooterPos 0, or ArbitrarilyBall off, gives 3.
            case OPCODE_GAME.OpStartShooting:
                if (!Instance.IsIingTutorial)
                {
                    EntityGenerator.Instance.MyShootRound();
                }

                var msg = message as StartShootingMsg;
                BallPosIndex = msg.ShooterPos;

                if (BallPosIndex == 0)
                {
                    BallPosIndex = 3;
                }

                var _5poskick = GameConfigurations.Instance.GetMyConfig<bool>("ArbitrarilyBall");
                if (!_5poskick || IsBeginner)
                {
                    BallPosIndex = 3;
                }

                if (msg.MyWindDir != null)
                {
                    var x = msg.MyWindDir.X;
                    var y = msg.MyWindDir.Y;
                    var z = msg.MyWindDir.Z;

                    myWindDirection = new Vector3(x, y, z);
                }
                else
                {
                    myWindDirection = Vector3.zero;
                }

                Court.GetCourt().WinDir = myWindDirection;

                // The mode is set and the view is switched before the message is re-dispatched.
                // PVE game types use GameView6; every other type shows the round preview.
                Instance.GameMode = E_GAME_MODE.EGM_SHOOTING;
                if (GameTypeManager.Instance.AnyPveGameType)
                {
                    ViewManager.Instance.SwitchView("GameCore/GameView6");
                }
                else
                {
                    ViewManager.Instance.SwitchView("GameCore/RoundPreviewView");
                }

                MessageDispatcher.Instance.DispatchMessage(message);
                break;
            // Mirrors the shooting case with the keeping round and mode, using the same ball
            // position, wind and view rules. The only difference is that GameMode is set before
            // the ball position is read.
            case OPCODE_GAME.OpStartGoalkeeping:
                if (!Instance.IsIingTutorial)
                {
                    EntityGenerator.Instance.MyKeepRound();
                }
                Instance.GameMode = E_GAME_MODE.EGM_GOALKEEPING;

                var msg1 = message as StartKeepingMsg;
                BallPosIndex = msg1.ShooterPos;
                if (BallPosIndex == 0)
                {
                    BallPosIndex = 3;
                }

                var keeperPos5 = GameConfigurations.Instance.GetMyConfig<bool>("ArbitrarilyBall");
                if (!keeperPos5 || IsBeginner)
                {
                    BallPosIndex = 3;
                }

                if (msg1.MyWindDir != null)
                {
                    var x = msg1.MyWindDir.X;
                    var y = msg1.MyWindDir.Y;
                    var z = msg1.MyWindDir.Z;

                    myWindDirection = new Vector3(x, y, z);
                }
                else
                {
                    myWindDirection = Vector3.zero;
                }

                Court.GetCourt().WinDir = myWindDirection;

                if (GameTypeManager.Instance.AnyPveGameType)
                {
                    ViewManager.Instance.SwitchView("GameCore/GameView6");
                }
                else
                {
                    ViewManager.Instance.SwitchView("GameCore/RoundPreviewView");
                }

                MessageDispatcher.Instance.DispatchMessage(message);
                break;
            // WinGame is set before ResultView opens and before the message is dispatched.
            case OPCODE_GAME.OpYouWin:
                WinGame = true;
                ViewManager.Instance.SwitchView("GameCore/ResultView");
                MessageDispatcher.Instance.DispatchMessage(message);
                break;
            case OPCODE_GAME.OpYouLost:
                WinGame = false;
                ViewManager.Instance.SwitchView("GameCore/ResultView");
                MessageDispatcher.Instance.DispatchMessage(message);
                break;
            // Goes back to the main view with the "OppCancelGame" argument and does not forward
            // the message.
            case OPCODE_GAME.OpOppcancelgame:
                ViewManager.Instance.SwitchView("Main/MainView", "OppCancelGame");
                break;     
            case OPCODE_GAME.OpSwitchAccout:
                var response = message as SwitchAccount;
                // On success, the device token and league archive flags are stored first.
                // SwitchAccount then disconnects and reconnects, and the switch-account window is
                // closed. On failure, an alert shows the TXT_00487 text.
                if (response.Sucess)
                {
                    Tool.SetDeviceToken(response.DeviceToken);
                    Archive.SetFirstEnterLeagueGroup();
                    Archive.SetHaveEnterLeague();
                    SwitchAccount();
                    ViewManager.Instance.CloseWindow("Account/Win_SwitchAccount");
                }
                else
                {
                    var title = (string)TextManager.Instance["TXT_00487"];
                    MessageBox.ShowAlertBox(title, string.Empty, true);
                }
                break;
            case OPCODE_GAME.OpEscindex:

                var ecsIndexMsg = message as ECSIndexes;
                ECSIndexHelper.Instance.SetEcxIndex(ecsIndexMsg);
                break;
            // The stadium id is cast to int and stored in DataCenter before MatchView opens with
            // the "inviteChangle" argument.
            case OPCODE_GAME.OpStartInviteMatch:
                var msgInvite = message as StartInviteMatch;
                DataCenter.Instance.enterStadiumId = (int)msgInvite.StadiumId;
                ViewManager.Instance.SwitchView("GameCore/MatchView", "inviteChangle");
                break;
            default:
                MessageDispatcher.Instance.DispatchMessage(message);
                break;
        }
    }

    /// <summary>
    /// The view coroutine runs only while AleradyEnterGame is false. The application is marked
    /// initialised either way.
    /// </summary>
    public void Login()
    {
        if (!AleradyEnterGame)
            SGF.Unity.MonoHelper.StartCoroutine(GoView());
        PK2.Application.Instance.Initial = true;
    }

    /// <summary>
    /// View setup waits one frame. The second yield leaves one frame between switching to the load
    /// view and destroying the boot loading objects.
    /// </summary>
    private IEnumerator GoView()
    {
        yield return null;
        ViewManager.Instance.Initial();
        ViewManager.Instance.SwitchView("Load/LoadView");
        yield return null;
        GameBoot.Instance.DestroyLoad();
    }

    /// <summary>
    /// Each fixed step pumps the network client and the connection before FrameManager ticks.
    /// </summary>
    public void OnFixedUpdate()
    {
        NetClient.Instance.OnFixedUpdate();
        Connection.Instance.OnFixedUpdate();
        FrameManager.Instance.OnFixUpdate();
    }

    /// <summary>
    /// View, camera and data-center updates are skipped while the application is in the background.
    /// </summary>
    public void OnRenderUpdate()
    {
        if (PK2.Application.Instance.ApplicationState == PK2.ApplicationState.InBackground)
        {
            return;
        }
        ViewManager.Instance.OnRenderUpdate();
        CameraManager.Instance.OnRenderUpdate();

        DataCenter.Instance.OnRenderUpdate();
    }

    /// <summary>
    /// Raised with every outgoing message before any routing, in all game types, replay included.
    /// </summary>
    public event global::System.Action<IMessage> HookMsg;

    /// <summary>
    /// Quick-start messages sent before the profile has loaded wait here. They go out in insertion
    /// order on the next send after the profile arrives, or through PushCachedMsg.
    /// </summary>
    private List<IMessage> cachedMsgs = new List<IMessage>();

    /// <summary>
    /// Sends the held messages in order and empties the list. It does not check HaveGetMyProfile.
    /// </summary>
    public void PushCachedMsg()
    {
        if (cachedMsgs.Count > 0)
        {
            foreach (var one in cachedMsgs)
            {
                NetClient.Instance.Send(one);
            }
            cachedMsgs.Clear();
        }
    }

    /// <summary>
    /// Call this when you want to send a message to the server.
    /// </summary>
    /// <param name="msg">TO SERVER MESSAGES</param>
    public void SendExternalMsg(IMessage msg)
    {
        if (HookMsg != null) HookMsg(msg);

        var oppPlayer = Player.GetOppPlayer();
        // A game-core message that is also auto-back is stamped for the next frame and fed
        // straight into ReciveMessage as a local echo; it is still sent to the server below. A
        // game-core message that is not auto-back is stamped FrameRate/4 frames ahead, for example
        // FrameId 100 and FrameRate 40 give 110.
        if (GameType == GAME_TYPE.GAME_QUICK_START)
        {
            if ((msg as IGameCoreMessage) != null && (msg as IAutoBackMessage) != null)
            {
                (msg as IGameCoreMessage).FrameId = FrameManager.Instance.FrameId + 1;
                Game.Instance.ReciveMessage(msg as IGameCoreMessage);
            }

            if ((msg as IGameCoreMessage) != null && (msg as IAutoBackMessage) == null)
            {
                (msg as IGameCoreMessage).FrameId = FrameManager.Instance.FrameId + FrameManager.Instance.FrameRate / 4;
            }

            if (oppPlayer != null
                && oppPlayer.Profile.BasicData != null
                && oppPlayer.Profile.BasicData.IsRobot)
            {
                RobotServerAgent.Instance.ReceiveMyMsg(msg);
            }

            // Login and profile loading must go out before the profile exists, because every other
            // message waits for HaveGetMyProfile.
            if (msg.OpCode() == OPCODE_GAME.OpLogin || msg.OpCode() == OPCODE_GAME.OpLoadProfile)
            {
                NetClient.Instance.Send(msg);
                return;
            }

            // Once the profile is loaded, the current message is sent before any older cached
            // ones, so the first send after loading reorders them.
            if (ProfilerManager.Instance.HaveGetMyProfile)
            {
                NetClient.Instance.Send(msg);

                if (cachedMsgs.Count > 0)
                {
                    foreach (var one in cachedMsgs)
                    {
                        NetClient.Instance.Send(one);
                    }
                    cachedMsgs.Clear();
                }
            }
            else
            {
                cachedMsgs.Add(msg);
            }

        }
        else if (GameType == GAME_TYPE.GAME_REPLAY)
        {

        }
        else if (GameType == GAME_TYPE.GAME_SINGLE_PLAY)
        {
            // Local modes echo auto-back game-core messages the same way as quick start. They hand
            // every message to the robot agent without the robot-opponent check, then to the
            // mode's own local server.
            if ((msg as IGameCoreMessage) != null && (msg as IAutoBackMessage) != null)
            {
                (msg as IGameCoreMessage).FrameId = FrameManager.Instance.FrameId + 1;
                Game.Instance.ReciveMessage(msg as IGameCoreMessage);
            }

            RobotServerAgent.Instance.ReceiveMyMsg(msg);
            singerServer.ReceiveMsg(msg);
        }
        else if (GameType == GAME_TYPE.GAME_PVE_MODE_SHOOTING)
        {
            if ((msg as IGameCoreMessage) != null && (msg as IAutoBackMessage) != null)
            {
                (msg as IGameCoreMessage).FrameId = FrameManager.Instance.FrameId + 1;
                Game.Instance.ReciveMessage(msg as IGameCoreMessage);
            }

            RobotServerAgent.Instance.ReceiveMyMsg(msg);

            PveShootingSever.Instance.ReceiveMsg(msg);
        }
        else if (GameType == GAME_TYPE.GAME_PVE_MODE_KEEPING)
        {
            if ((msg as IGameCoreMessage) != null && (msg as IAutoBackMessage) != null)
            {
                (msg as IGameCoreMessage).FrameId = FrameManager.Instance.FrameId + 1;
                Game.Instance.ReciveMessage(msg as IGameCoreMessage);
            }

            RobotServerAgent.Instance.ReceiveMyMsg(msg);

            PveKeepingSever.Instance.ReceiveMsg(msg);
        }
        else if (GameType == GAME_TYPE.GAME_PVE_MODE_FIGHT)
        {
            if ((msg as IGameCoreMessage) != null && (msg as IAutoBackMessage) != null)
            {
                (msg as IGameCoreMessage).FrameId = FrameManager.Instance.FrameId + 1;
                Game.Instance.ReciveMessage(msg as IGameCoreMessage);
            }

            RobotServerAgent.Instance.ReceiveMyMsg(msg);

            PveFightSever.Instance.ReceiveMsg(msg);
        }
        else if (GameType == GAME_TYPE.GAME_PVE_MODE_TARGET)
        {
            if ((msg as IGameCoreMessage) != null && (msg as IAutoBackMessage) != null)
            {
                (msg as IGameCoreMessage).FrameId = FrameManager.Instance.FrameId + 1;
                Game.Instance.ReciveMessage(msg as IGameCoreMessage);
            }

            RobotServerAgent.Instance.ReceiveMyMsg(msg);

            PveTargetSever.Instance.ReceiveMsg(msg);
        }
        else if (GameType == GAME_TYPE.GAME_PVE_MODE_INTEGRAL)
        {
            if ((msg as IGameCoreMessage) != null && (msg as IAutoBackMessage) != null)
            {
                (msg as IGameCoreMessage).FrameId = FrameManager.Instance.FrameId + 1;
                Game.Instance.ReciveMessage(msg as IGameCoreMessage);
            }

            RobotServerAgent.Instance.ReceiveMyMsg(msg);

            PveIntegralSever.Instance.ReceiveMsg(msg);
        }
        else if (GameType == GAME_TYPE.GAME_GUID)
        {
            // In the guide type, the message goes to GuidSever. Any game type not handled here
            // gets only the HookMsg call.
            if ((msg as IGameCoreMessage) != null && (msg as IAutoBackMessage) != null)
            {
                (msg as IGameCoreMessage).FrameId = FrameManager.Instance.FrameId + 1;
                Game.Instance.ReciveMessage(msg as IGameCoreMessage);
            }

            RobotServerAgent.Instance.ReceiveMyMsg(msg);
            GuidSever.Instance.ReceiveMsg(msg);
        }
    }

    /// <summary>
    /// Picks the loop view from the stored shoot version 1 to 7. Any other value, including 0 or
    /// anything above 7, opens LocalLoopGameView8. The params are passed through unchanged.
    /// </summary>
    public void SwitchLocalShootView(params object[] paras)
    {
        var curShootVersion = Archive.GetShootVersion();
        if (curShootVersion == 1)
        {
            ViewManager.Instance.SwitchView("GameCore/LocalLoopGameView", paras);
        }
        else if (curShootVersion == 2)
        {
            ViewManager.Instance.SwitchView("GameCore/LocalLoopGameView2", paras);
        }
        else if (curShootVersion == 3)
        {
            ViewManager.Instance.SwitchView("GameCore/LocalLoopGameView3", paras);
        }
        else if (curShootVersion == 4)
        {
            ViewManager.Instance.SwitchView("GameCore/LocalLoopGameView4", paras);
        }
        else if (curShootVersion == 5)
        {
            ViewManager.Instance.SwitchView("GameCore/LocalLoopGameView5", paras);
        }
        else if (curShootVersion == 6)
        {
            ViewManager.Instance.SwitchView("GameCore/LocalLoopGameView6", paras);
        }
        else if (curShootVersion == 7)
        {
            ViewManager.Instance.SwitchView("GameCore/LocalLoopGameView7", paras);
        }
        else
        {
            ViewManager.Instance.SwitchView("GameCore/LocalLoopGameView8", paras);
        }
    }

    /// <summary>
    /// Automatic reconnect is turned off before disconnecting. HaveGetMyProfile is reset, so
    /// quick-start sends are cached until the new profile arrives. MsgBeforeSwitchAccount is
    /// dispatched before Connect, letting listeners react before the new connection starts.
    /// </summary>
    public void SwitchAccount()
    {
        IsLoading = true;
        Connection.Instance.needReconnect = false;
        Connection.Instance.DisConnect();
        ProfilerManager.Instance.HaveGetMyProfile = false;

        var sendChangeMsg = new ClientInnerMsg(OPCODE_GAME.MsgBeforeSwitchAccount);
        MessageDispatcher.Instance.DispatchMessage(sendChangeMsg);

        Connection.Instance.Connect();
        Archive.SetSwitchAccount();
    }
}

/// <summary>
/// GameBoot lives on the boot object and owns the loading screen and camera until Game's GoView
/// destroys them.
/// </summary>
public class GameBoot : MonoBehaviour
{
    private bool firstSceneLoadOver;
    private bool secondSceneLoadOver;
    private bool thirdSceneLoadOver;

    private GameObject loadObj;

    private Text progressText;

    public static GameBoot Instance;

    public Camera loadCamera;

    /// <summary>
    /// Publishes the static Instance and activates the "Load" and "LoadCamera" children. It throws
    /// if either child is missing.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        loadObj = transform.Find("Load").gameObject;
        loadCamera = transform.Find("LoadCamera").GetComponent<Camera>();
        loadObj.gameObject.SetActive(true);
        loadCamera.gameObject.SetActive(true);
    }

    AsyncOperation loadArtOperation;
    AsyncOperation loadGameDesignOperation;
    AsyncOperation loadlogicOperation;
    private bool startLoad;
    private float progress;

    /// <summary>
    /// In the editor, the scenes are expected to be open already. Fewer than four loaded scenes
    /// stops the boot; otherwise progress is advanced three times to match the three scene loads of
    /// a build.
    /// </summary>
    public void Boot()
    {
        progressText = loadObj.transform.FindChildRecursive("ProgressText").GetComponent<Text>();
        progressText.text = (string)TextManager.Instance["TXT_00399"];

        if (Application.isEditor)
        {
            if (SceneManager.sceneCount < 4)
            {
                return;
            }

            LoadProgress.Instance.MoveForward();
            LoadProgress.Instance.MoveForward();
            LoadProgress.Instance.MoveForward();

            Dummys.Instance.Initial();

            Leave();
        }
        else
        {
            StartCoroutine(LoadAllScenes());
        }
    }

    /// <summary>
    /// All three additive loads start before the first yield, so they run at the same time. The
    /// coroutine then waits for them in order, advancing progress once per scene. Dummys is
    /// initialised only after the Logic scene has finished.
    /// </summary>
    private IEnumerator LoadAllScenes()
    {
        loadArtOperation = SceneManager.LoadSceneAsync(Constants.ArtSceneName, LoadSceneMode.Additive);
        loadGameDesignOperation = SceneManager.LoadSceneAsync("GameDesign", LoadSceneMode.Additive);
        loadlogicOperation = SceneManager.LoadSceneAsync("Logic", LoadSceneMode.Additive);

        startLoad = true;
        yield return loadArtOperation;
        LoadProgress.Instance.MoveForward();
        yield return loadGameDesignOperation;
        LoadProgress.Instance.MoveForward();
        yield return loadlogicOperation;
        LoadProgress.Instance.MoveForward();

        Dummys.Instance.Initial();

        Leave();
    }

    /// <summary>
    /// Making the art scene active means GameObjects created afterwards belong to it. Initial must
    /// come before Login so the network handler is registered before the game starts.
    /// </summary>
    private void Leave()
    {
        var artScene = SceneManager.GetSceneByName(Constants.ArtSceneName);
        SceneManager.SetActiveScene(artScene);

        Game.Instance.Initial();
        Game.Instance.Login();
    }

    /// <summary>
    /// Called from Game's GoView one frame after the load view appears. It removes the loading
    /// object, this component and the loading camera's object.
    /// </summary>
    public void DestroyLoad()
    {
        Destroy(loadObj);
        Destroy(this);
        Destroy(loadCamera.gameObject);
    }
}

/*
 * Sets up a local practice session for shooting or goalkeeping. On initialization it wires the UI
 * controls and picks between replaying a frame buffer loaded from a file path and starting a fresh
 * single-play session. It also builds a robot opponent profile and places the ball, players, goal
 * and camera for the current game mode and ball position index. When given an AutoKickConfig, it
 * schedules an automatic shot or keeper skill through the logic tick task manager, and a later
 * goal-result message schedules a restart, so the session repeats by itself. Restart and switch
 * both dispatch a round-animation message before asking Game to rebuild the local shoot view, and
 * static fields carry the robot level, manual power and reaction values across those rebuilds.
 */
using static Dummys;
using Pk2Proto;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using Google.Protobuf;
using System.IO;
using Input = UnityEngine.Input;
using UnityEngine.EventSystems;

public class LocalShootTest : ViewComponetBase, ICanvasRaycastFilter
{
    
    /// <summary>
    /// The label text of this button is its toggle state: OnRelay compares it against "回放" to
    /// decide which way to flip ball.Replay.
    /// </summary>
    private Button isRelay = null;
    private InputField reactionNeedInput = null;
    private InputField myReactionInput = null;
    private Button restart = null;
    private Button switchBtn = null;
    /// <summary>
    /// When non-empty, Intial loads the frame buffer from this path and enters replay mode. The
    /// file name must contain "rep" followed by an integer, which becomes the ball position index.
    /// </summary>
    private static string replayPath = string.Empty;
    private Button replayBtn;
    private Camera uiCamera;
    /// <summary>
    /// Set only in replay mode; while set, IsRaycastLocationValid passes UI raycasts only inside
    /// this rect, and while null every raycast passes.
    /// </summary>
    private RectTransform noBlockRect;
    private AutoKickConfig autoKickConfig;
    /// <summary>
    /// Static so the chosen level survives the view being rebuilt by Reset or Switch; it starts at
    /// 1.
    /// </summary>
    private static int robLevel = 1;
    private InputField robotLevelInput;
    private Slider manualPowerSlider;
   [HideInInspector]
    public static float manualPower =0;
    /// <summary>
    /// These reaction values are static so the version-6 input fields are refilled with the last
    /// entered values after a rebuild.
    /// </summary>
    private static int s_reactionNeed = 400;
    private static int s_myreaction = 400;
    /// <summary>
    /// Created once and reused on later auto shots to mark where the shot is aimed.
    /// </summary>
    private static GameObject shootTargetObj = null;
    public override void Intial(params object[] paras)
    {
        Singleton<ViewManager>.Instance.ShowWidget("ScoreBoard");
        base.Intial();
       
        // Only a non-replay session opens a new timestamped log folder. The log file is named
        // after the rounds played so far, for example 2 own plus 1 opponent results gives
        // "round-3.txt".
        if (string.IsNullOrEmpty(LocalShootTest.replayPath))
        {
            Singleton<SimpleLog>.Instance.ConfigLogDir(Path.Combine(Singleton<SimpleLog>.Instance.LogRootDir, System.DateTime.Now.ToString("yyyyMMdd-hhmmss")));
            Singleton<SimpleLog>.Instance.CreateLog($"round-{Singleton<Game>.Instance.GetMyRoundResult().Count + Singleton<Game>.Instance.GetOppRoundResult().Count}.txt");
        }
        restart = transform.FindChildRecursive("Restart").GetComponent<Button>();
        switchBtn = transform.FindChildRecursive("Switch").GetComponent<Button>();
        replayBtn = transform.FindChildRecursive("Replay").GetComponent<Button>();
        robotLevelInput = transform.FindChildRecursive("RobotLevel").GetComponent<InputField>();
        manualPowerSlider = transform.Find("manualPower").GetComponent<Slider>();
        // The value is assigned before the listener is added, so restoring it does not call back
        // into manualPower.
        manualPowerSlider.value = manualPower;
        manualPowerSlider.onValueChanged.AddListener((float f) =>
        {
            manualPower = f;
        }
        );
        replayBtn.onClick.AddListener(OnReplay); 
        robotLevelInput.onValueChanged.AddListener(OnRobotLevelChanged);
        robotLevelInput.text = robLevel.ToString();
        uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        if (!string.IsNullOrEmpty(LocalShootTest.replayPath))
        {
            
            Singleton<FrameManager>.Instance.RevertBufferFromFile(LocalShootTest.replayPath);
            replayBtn.GetComponentInChildren<Text>().text = "Replaying";
            Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_REPLAY;
            noBlockRect = replayBtn.GetComponent<RectTransform>();
            var fileName = Path.GetFileNameWithoutExtension(LocalShootTest.replayPath);
            // For example, a file named "shot_rep5" gives IndexOf("rep")+3 pointing at "5", so
            // BallPosIndex becomes 5; anything after "rep" that is not an integer makes int.Parse
            // throw.
            Singleton<Game>.Instance.BallPosIndex = int.Parse(fileName.Substring(fileName.IndexOf("rep") + 3));
        }
        else
        {
            Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_SINGLE_PLAY;
            Singleton<FrameManager>.Instance.Reset();
            noBlockRect = null;
        }
        // A config in the first parameter turns on automatic play. Non-keep mode schedules
        // AutoShooot and keep mode schedules AutoKeep, both with Duration 300.
        if(paras.Length>0 && paras[0] is AutoKickConfig)
        {
            this.autoKickConfig=paras[0] as AutoKickConfig;
            if (!this.autoKickConfig.IsKeepMode)
            {
                Singleton<LogicTickTaskManager>.Instance.AddTask(new LogicFrameTask()
                {
                    Duration = 300,
                    Task = AutoShooot
                }
                );
            }
            else
            {
                 // Setting goalkeeping here, before the GameMode == NONE check below, keeps that
                 // check from replacing it with shooting.
                 Singleton<Game>.Instance.GameMode = E_GAME_MODE.EGM_GOALKEEPING;
                Singleton<LogicTickTaskManager>.Instance.AddTask(new LogicFrameTask()
                {
                    Duration = 300,
                    Task = AutoKeep
                }
                );
            }
        }
        else
        {
            autoKickConfig = null;
        }
        
        // Clearing the listeners first stops handlers from piling up if Intial runs again on the
        // same buttons.
        restart.onClick.RemoveAllListeners();
        restart.onClick.AddListener(OnRestart);
        switchBtn.onClick.RemoveAllListeners();
        switchBtn.onClick.AddListener(SwitchPlayer);
        // A new opponent profile is created on every Intial and marked as a robot with the current
        // robLevel. The opponent Player's Profile is the same object, so later grade edits through
        // OnRobotLevelChanged reach it.
        Singleton<DataCenter>.Instance.OppPlayerMsg = new LoadProfileMsg();
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData = new PlayerData();
        Player.GetOppPlayer().Profile = Singleton<DataCenter>.Instance.OppPlayerMsg;
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.IsRobot = true;
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.RobotGrade = (uint)robLevel;
        // Shooting is the default only when no mode has been chosen yet, such as by the keep-mode
        // branch above or by Switch.
        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.NONE)
        {
            Singleton<Game>.Instance.GameMode = E_GAME_MODE.EGM_SHOOTING;
        }
        if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_TYPE_NONE)
        {
            Singleton<Game>.Instance.BallPosIndex = 3;
        }
        isRelay = transform.FindChildRecursive("IsReplay").GetComponent<Button>();
        // The label starts from ball.Replay so the text-based toggle in OnRelay matches the ball's
        // actual state.
        isRelay.GetComponentInChildren<Text>().text = ball.Replay ? "取消回放" : "回放";
        isRelay.onClick.RemoveAllListeners();
        isRelay.onClick.AddListener(OnRelay);
        Singleton<DataCenter>.Instance.enterStadiumId = 1;
        // The reaction inputs are looked up and hooked up only for shoot version 6; otherwise
        // those fields stay null and OnChangeReaction is never registered.
        if (Archive.GetShootVersion() == 6)
        {
           reactionNeedInput = transform.FindChildRecursive("ReactionNeeded").GetComponent<InputField>();
           myReactionInput = transform.FindChildRecursive("MyReaction").GetComponent<InputField>();
           reactionNeedInput.text = s_reactionNeed.ToString();
           myReactionInput.text = s_myreaction.ToString();
           myReactionInput.onValueChanged.AddListener(OnChangeReaction);
           reactionNeedInput.onValueChanged.AddListener(OnChangeReaction);
        }
      
        // 根据游戏类型切换相机
        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING) 
        { 
            //射门模式
            ball.DummyType = (DummyType)System.Enum.Parse(typeof(DummyType), "DummyBall"+Singleton<Game>.Instance.BallPosIndex);
            // The ball is reset after its DummyType is chosen, so it is placed at the dummy for
            // the current BallPosIndex.
            ball.ResetBallState();
            myPlayer.IsKeeper = false;
            // Dummy names are built from the index, for example BallPosIndex 3 gives DummyShoot3
            // and DummyShootCamera3. Enum.Parse throws if no DummyType member has that name.
            myPlayer.DummyType = (DummyType)System.Enum.Parse(typeof(DummyType), "DummyShoot" + Singleton<Game>.Instance.BallPosIndex);
            CameraManager.Instance.ShootCameraDummyType = (DummyType)System.Enum.Parse(typeof(DummyType), "DummyShootCamera" + Singleton<Game>.Instance.BallPosIndex);
            CameraManager.Instance.ResetCameraState(CameraManager.CameraType.ShootCamera);            
            goal.SetTransparent(1);
            myPlayer.ResetShooter();
            myPlayer.SetTransparent(1);
            oppPlayer.IsKeeper = true;
            oppPlayer.DummyType = DummyType.DummyGK;
            oppPlayer.ResetKeeper();
            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.ShootCamera);
            Goal.GetGoal().ShowNetBack();
        }
        else 
        {
            //扑救模式
            ball.DummyType = (DummyType)System.Enum.Parse(typeof(DummyType), "DummyBall" + Singleton<Game>.Instance.BallPosIndex);
            ball.ResetBallState();
            goal.SetTransparent(0);
            oppPlayer.IsKeeper = false;
            // In goalkeeping mode the opponent shoots from the GkSide dummy for this index, while
            // the local player takes the fixed keeper dummy.
            oppPlayer.DummyType = (DummyType)System.Enum.Parse(typeof(DummyType), "DummyShootGkSide" + Singleton<Game>.Instance.BallPosIndex);
            oppPlayer.ResetShooter();
            myPlayer.IsKeeper = true;
            myPlayer.DummyType = DummyType.DummyGK;
            myPlayer.ResetKeeper();
            CameraManager.Instance.ResetCameraState(CameraManager.CameraType.KeeperCamera);            
            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.KeeperCamera);
            Goal.GetGoal().HideNetBack();
        }
        //隐藏箭头
        ball.transform.Find("Arrows").gameObject.SetActive(false);
        myPlayer.SetTransparent(1);
        oppPlayer.SetTransparent(1);
        // If stadium data is not loaded yet, it is requested; the OpLoadstadiums reply makes
        // ReciveMessage recalculate both players' abilities.
        if (Singleton<DataCenter>.Instance.AllStadiumsData == null)
        {
            LoadStadiumsMsg msg1 = new LoadStadiumsMsg();
            Singleton<Game>.Instance.SendExternalMsg(msg1);
        }
        // Game is told to go to the fight view only after every object and camera above has been
        // placed.
        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgGotoFightView);
        Singleton<Game>.Instance.ReciveMessage(msg);
    }

    /// <summary>
    /// Casts the configured skill for the local keeper. The level is clamped to 1..MaxLevel, so
    /// SkillLv 0 becomes 1, and 9 becomes 5 when MaxLevel is 5.
    /// </summary>
    private void AutoKeep()
    {
       
        var  config = this.autoKickConfig;
        var skill = Singleton<SkillManager>.Instance.GetSkillById(config.SkillId);
        int lvl= config.SkillLv;
        
        int skillLvl = UnityEngine.Mathf.Clamp(lvl,1,skill.MaxLevel);
        Singleton<SkillManager>.Instance.UseAbility(skill.SkillID, skillLvl, SkillUser.MyPlayer);
    }

    private void OnRobotLevelChanged(string arg0)
    {
        // int.Parse throws on empty or non-numeric text, for example when the field is cleared
        // before a new number is typed.
        robLevel =int.Parse(arg0);
        if (Singleton<DataCenter>.Instance.OppPlayerMsg == null)
        {
            return;
        }
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.RobotGrade = (uint)robLevel;
    }

    private void OnReplay()
    {

    }
    private void SwitchPlayer()
    { 
      Switch();
    }
    /// <summary>
    /// The auto config is passed on to Reset, which forwards it to SwitchLocalShootView, so the
    /// rebuilt session can keep playing automatically.
    /// </summary>
    private void OnRestart()
    {
        if (this.autoKickConfig != null)
        {
            this.Reset(autoKickConfig);
        }
        else
        {
            this.Reset();
        }
    }
    /// <summary>
    /// Both fields are read whichever one changed. An empty field sends 0 to AjustReaction but
    /// leaves its static value as it was, for example "" and "350" give AjustReaction(0, 350) with
    /// s_reactionNeed unchanged.
    /// </summary>
    private void OnChangeReaction(string arg0)
    {
        var reactionNeed = reactionNeedInput.text;
        var myReaction = myReactionInput.text;
        int rN = 0;
        int mR = 0;
        if (!string.IsNullOrEmpty(reactionNeed))
        {
            rN = int.Parse(reactionNeed);
            s_reactionNeed = rN;
        }
        if (!string.IsNullOrEmpty(myReaction))
        {
            mR =int.Parse(myReaction);
            s_myreaction = mR;
        }
        this.GetComponetInView<VC_Shooting6>().AjustReaction(rN, mR);
    }
    private void OnRelay()
    {
        if (isRelay.GetComponentInChildren<Text>().text.Equals("回放"))
        {
            ball.Replay = true;
            isRelay.GetComponentInChildren<Text>().text = "取消回放";
        }
        else
        {
            ball.Replay = false;
            isRelay.GetComponentInChildren<Text>().text = "回放";
        }
        
        
        
    }
 
    /// <summary>
    /// The base class handles the message first. A goal result in auto mode schedules OnRestart
    /// with Duration 1000, which closes the automatic shoot-and-restart loop.
    /// </summary>
    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);

        OPCODE_GAME opCode = message.OpCode();

        switch (opCode)
        {
            case OPCODE_GAME.OpLoadstadiums:
                {
                    myPlayer.RecalBaseAbilities();
                    oppPlayer.RecalBaseAbilities();
                }
                break;
            case OPCODE_GAME.MsgLocalGetGoalResult:
                {
                    if (this.autoKickConfig != null)
                    {
                        Singleton<LogicTickTaskManager>.Instance.AddTask(new LogicFrameTask()
                        {
                            Duration = 1000,
                            Task = OnRestart
                        });
                    }
                }
                break;
            default:
                break;
        }

    }
    

    /// <summary>
    /// Casts the configured skill the same way AutoKeep does, then picks a random point inside the
    /// goal and searches for a launch direction that reaches it at ball_speed under the configured
    /// gravity.
    /// </summary>
    private void AutoShooot()
    {

        var config = this.autoKickConfig;
        var skill = Singleton<SkillManager>.Instance.GetSkillById(config.SkillId);
        int lvl = config.SkillLv;
        int skillLvl = UnityEngine.Mathf.Clamp(lvl, 1, skill.MaxLevel);
        Singleton<SkillManager>.Instance.UseAbility(skill.SkillID, skillLvl, SkillUser.MyPlayer);

        float power = 1f;
        float minBallSpeed = Player.GetShooterConfig<float>("MinBallSpeed");
        float speed_max = Player.GetShooterConfig<float>("Att_BallSpeed_Max");

        float ball_Acceleration = speed_max;
        float ball_speed = 0f;
        if (power <= 0f)
        {
            ball_speed = minBallSpeed;
        }
        else if (power > 1f)
        {
            ball_speed = ball_Acceleration;
        }
        else
        {
            ball_speed = (ball_Acceleration - minBallSpeed) * power + minBallSpeed;
        }
        float g = Player.GetShooterConfig<float>("BallGravity");
        Vector3 target = AITool.GenerateGoalInnerPos(UnityEngine.Random.Range(0, 1f)); //咱们的目标位置
        //根据现有起球速度，求球的运行方向
        ball_speed = 2f;
        if (shootTargetObj == null)
        {
            shootTargetObj= GameObject.CreatePrimitive(PrimitiveType.Sphere);
        }
        // The marker sphere is moved to the chosen target so it can be seen in the scene.
        shootTargetObj.transform.position = target.ToUnityVector3();
        // CalcSpeedDirection is given the vector from the ball to the target, and returns
        // candidate launch directions that are filtered below.
        List<Vector3> c = AITool.CalcSpeedDirection(target - Ball.GetBall().GetPosition(), ball_speed, 0, g); //求解方向
        
        List<Vector3> d = new List<Vector3>();
        foreach (var var in c)
        {
            Vector2 v1 = new Vector2(var.x, var.z);
            Vector2 innerV1 = new Vector2(1, 0);
            // In the horizontal x-z plane, directions more than 60 degrees from +x are dropped.
            if (Vector2.Angle(v1, innerV1) > 60f) //剔除水平方向夹角大于60度的方向。
            {
                continue;
            }
            // The vertical test compares the (y, x) components against the same components of the
            // ball-to-keeper offset, and drops anything more than 45 degrees off.
            Vector2 v2 = new Vector2(var.y, var.x);
            Vector3 offset = goal.GetKeeperPos() - Ball.GetBall().GetPosition();
            Vector2 innerV2 = new Vector2(offset.y, offset.x);  //剔除垂直方向夹角大于45度的方向。
            if (Vector2.Angle(v2, innerV2) > 45f)
            {
                continue;
            }
           
            d.Add(var);
        }
        // If no candidate passes both filters, the round is restarted at once instead of shooting.
        if(d.Count<=0)
        {
            Debug.LogError("no nono");
            OnRestart();
            return;
        }
        Vector3 shootDir = d.RandomGet<Vector3>();
        // The shot is sent after Duration 3000, using the chosen direction captured by the lambda
        // with speed 1 and no spin.
        Singleton<LogicTickTaskManager>.Instance.AddTask(new LogicFrameTask()
        {
            Duration = 3000,
            Task = () =>
            {
                SyncShootingCmdMsg msg = new SyncShootingCmdMsg();
                msg.BallParams = new SShootingParams();
                msg.BallParams.Direction.Add(shootDir.x);
                msg.BallParams.Direction.Add(shootDir.y);
                msg.BallParams.Direction.Add(shootDir.z);
                msg.BallParams.Speed = 1f;
                msg.BallParams.RotSpeed = 0;
                Singleton<Game>.Instance.SendExternalMsg(msg);
            }
        }
        );
  
    }

    /// <summary>
    /// Skill effects are reverted and the shoot camera is reset before Game rebuilds the view, and
    /// paras is forwarded unchanged.
    /// </summary>
    public void Reset(params object[] paras)
    {
        NotifyRevertSkill();
        //射门模式
        CameraManager.Instance.ShooterCameraFreedom = false;       
        CameraManager.Instance.ResetCameraState(CameraManager.CameraType.ShootCamera);
        Singleton<Game>.Instance.SwitchLocalShootView(paras);
    }

    /// <summary>
    /// Flips between shooting and goalkeeping and sets ShooterOperateAllTime to 0 for keeping or 15
    /// for shooting. It then rebuilds the view without parameters.
    /// </summary>
    private void Switch()
    {
        NotifyRevertSkill();
        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            Singleton<Game>.Instance.GameMode = E_GAME_MODE.EGM_GOALKEEPING;
            GameConfigurations.Instance.SetMyBaseConfig("ShooterOperateAllTime", 0);
        }
        else
        {
            Singleton<Game>.Instance.GameMode = E_GAME_MODE.EGM_SHOOTING;
            GameConfigurations.Instance.SetMyBaseConfig("ShooterOperateAllTime", 15);
        }
        CameraManager.Instance.ShooterCameraFreedom = false;
        CameraManager.Instance.ResetCameraState(CameraManager.CameraType.ShootCamera);

        Singleton<Game>.Instance.SwitchLocalShootView();

    }

    void Update()
    {
        //用于测试的重开功能
        if (Input.GetKeyDown(KeyCode.R))
        {
            this.Reset();
        }
        //用于测试的切换射门与拦截的功能
        if (Input.GetKeyDown(KeyCode.S))
        {
            Switch();
        }
    }

    private void NotifyRevertSkill()
    {
        // 通知技能退出,比如停止原来的慢动作
        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgPlayRoundAnimation);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
    }

    /// <summary>
    /// A UI raycast filter: it checks against uiCamera rather than the passed eventCamera, and
    /// accepts everything when no rect is set.
    /// </summary>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        if (noBlockRect == null)
        {
            return true;
        }
        bool rect = RectTransformUtility.RectangleContainsScreenPoint(noBlockRect, sp, uiCamera);
        return rect;
    }
}
/// <summary>
/// An edit-mode helper that renames the dummy children of each numbered child so their suffixes
/// match that child's index.
/// </summary>
[ExecuteInEditMode]
public class AutoChangeAriBallDummyName : MonoBehaviour
{
    /// <summary>
    /// Hides every direct child when the component wakes.
    /// </summary>
    private void Awake()
    {
        foreach (Transform r in transform)
        {
            r.gameObject.SetActive(false);
        }

    }
    private void Update()
    {
        // Outside the editor or in play mode the component destroys itself, so the renaming runs
        // only while editing.
        if (Application.isEditor == false || Application.isPlaying)
        {
            Destroy(this);
            return;
        }
        Transform tRoot = this.transform;
        if (tRoot == null)
        {
            return;
        }
        foreach (Transform r in tRoot.transform)
        {
            // Names of 9 characters or fewer are skipped. The text after the first 9 characters
            // must parse as an integer, for example a 9-character prefix followed by "12" gives
            // index 12.
            if (string.IsNullOrEmpty(r.gameObject.name) || r.gameObject.name.Length <= 9)
            {
                continue;
            }
            //"DummyAria0"
            string v = r.gameObject.name.Substring(9);
            int index;
            if (int.TryParse(v, out index))
            {
                // Each of the three children is found by its name prefix and renamed with the
                // parsed index; missing ones are left alone.
                var tCamera = r.GetChild(t => t.name.StartsWith("DummyShootCamera"));
                var tBall = r.GetChild(t => t.name.StartsWith("DummyBall"));
                var tGk = r.GetChild(t => t.name.StartsWith("DummyShootGkSide"));
                if (tCamera != null)
                {
                    tCamera.name = "DummyShootCamera" + index;
                }
                if (tBall != null)
                {
                    tBall.name = "DummyBall" + index;
                }

                if (tGk != null)
                {
                    tGk.name = "DummyShootGkSide" + index;
                }
            }


        }

    }
}

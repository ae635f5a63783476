/*
 * Controls every scene camera for the shooting and goalkeeping modes: it keeps a list of cameras
 * gathered at Start, turns them on and off by matching each GameObject name to a CameraType name,
 * and moves the shoot, keeper and replay views each render frame. Start fills the name map and the
 * camera list and leaves only UICamera enabled. Lookups such as SwitchCamera, OpenCamera and
 * GetCamera depend on both being filled. OnRenderUpdate runs the keeper, shoot and replay updates,
 * which read flags (FollowBall, StopMoveShootCamera, stopMoveKeeprCamera, startReplayCamera,
 * ShooterCameraFreedom) that ReciveMessage sets as game opcodes arrive. Property getters cache
 * each found camera or Animator in a private field.
 */
using System.Collections.Generic;
using Pk2Proto;
using UnityEngine;
using System.Linq;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Google.Protobuf;
/// <summary>
/// Start publishes the component through the static Instance, so Instance stays null until Start
/// has run. As an IGameMessageReceiver it changes camera state in ReciveMessage.
/// </summary>
public class CameraManager : MonoBase, IGameMessageReceiver
{
    public static CameraManager Instance;

    /// <summary>
    /// Maps each CameraType to its enum identifier, so a scene camera is found only if its
    /// GameObject is named exactly like the enum value. The map is filled in Start, and before then
    /// the indexer in every lookup throws KeyNotFoundException.
    /// </summary>
    Dictionary<CameraType, string> cameraToName = new Dictionary<CameraType, string>();
    /// <summary>
    /// Start overwrites whatever was serialized here with every Camera found in the scene except
    /// ones named LoadCamera. AddCamera appends later cameras without duplicates.
    /// </summary>
    [SerializeField]
    private List<Camera> allCamera;
    /// <summary>
    /// SwitchCamera sets this to the last requested camera it found. No other method here changes
    /// it.
    /// </summary>
    public Camera CurrentCamera;

    /// <summary>
    /// Set true when MsgGkeeperJump arrives. Nothing in this class sets it back to false.
    /// </summary>
    public bool receiveKeeperJump = false;
    #region 镜头枚举类型.
    public enum FreedomCameraState
    {
        GkFinish,          //守门镜头结束的镜头状态.
        StFinish,         //射门镜头结束的镜头状态.
    }
    public enum CameraType
    {
        None = 0,
        /// <summary>
        /// 射门镜头.
        /// </summary>
        ShootCamera,
        /// <summary>
        /// 守门镜头.
        /// </summary>
        KeeperCamera,
        /// <summary>
        /// UI显示镜头.
        /// </summary>
        UICamera,
        /// <summary>
        /// 预览镜头.
        /// </summary>
        PreviewCamera,
        /// <summary>
        /// 玩家Miniplayer镜头.
        /// </summary>
        MyPlayerCamera,
        /// <summary>
        /// 对方玩家Miniplayer镜头.
        /// </summary>
        OppPlayerCamera,
        /// <summary>
        /// 背面3D镜头.
        /// </summary>
        Back3DCamera,
        /// <summary>
        /// 高多边形镜头.
        /// </summary>
        HighPolyCamera,
        /// <summary>
        /// 自由镜头.
        /// </summary>
        FreedomCamera,
        /// <summary>
        /// 宝箱特写镜头.
        /// </summary>
        ChestCamera,
        /// <summary>
        /// 风镜头 ,唯一不带CinemachineBrain组件的镜头.
        /// </summary>
        WindCamera,
        /// <summary>
        /// 录像直线镜头.
        /// </summary>
        ReplayCamera,
        /// <summary>
        /// 录像曲线镜头1
        /// </summary>
        ReplayCamera1,
        /// <summary>
        /// 录像曲线镜头2
        /// </summary>
        ReplayCamera2,
        /// <summary>
        /// 录像曲线镜头3
        /// </summary>
        ReplayCamera3,
        /// <summary>
        /// 录像曲线镜头4
        /// </summary>
        ReplayCamera4,
        /// <summary>
        /// 录像曲线镜头5
        /// </summary>
        ReplayCamera5,
        /// <summary>
        /// 比赛镜头.
        /// </summary>
        MatchCamera,
        /// <summary>
        /// 铺线镜头.
        /// </summary>
        LineCamera,
        /// <summary>
        /// 抽奖镜头
        /// </summary>
        LotteryCamera,
    }

    public enum ShootCameraState
    {
        DefaultState = 0,
        ShootCameraFadeIn = 1,
        LgReplay2 = 2,
        ShootCameraFollowBall = 3,
        GkFinish = 4,
        LgReplay3 = 5,
        StFinish = 6,
        PlayerWin = 7,
        LgReplay1 = 8,
        PlayerLose = 9,
    }
    /// <summary>
    /// 正在使用的镜头列表
    /// </summary>
    private List<Camera> curSceneCams = new List<Camera>();
    #endregion

    /// <summary>
    /// Rebuilds the shared curSceneCams list on every read, so each caller gets the same List
    /// instance and its contents change on the next read. A camera is included only if it is
    /// enabled, its own GameObject is active (activeSelf, not activeInHierarchy), and it is tagged
    /// 3DSceneCamera.
    /// </summary>
    public List<Camera> CurSceneCameras
    {
        get {
            curSceneCams.Clear();
            for (int i = 0; i < allCamera.Count; i++)
            {
                Camera tmp = allCamera[i];
                if (tmp.enabled && tmp.gameObject.activeSelf && tmp.gameObject.CompareTag("3DSceneCamera"))
                {
                    curSceneCams.Add(tmp);
                }
            }
            return curSceneCams;
        }
    }
    /// <summary>
    /// 切换镜头.
    /// </summary>
    /// <param name="cameras">Cameras.</param>
    public void SwitchCamera(params CameraType[] cameras)
    {
        // The first pass disables every enabled camera except those named UICamera and WindCamera,
        // so those two keep whatever enabled state they already had.
        foreach (Camera c in allCamera)
        {
            if (c.name != "UICamera")
            {
                if (c.enabled)
                {
                    if (c.name != CameraType.WindCamera.ToString())
                    {
                        c.enabled = false;
                    }
                }
            }
        }

        // Each requested camera is then enabled, and CurrentCamera ends as the last one found. For
        // example, SwitchCamera(ReplayCamera3, UICamera) leaves CurrentCamera pointing at the UI
        // camera.
        foreach (CameraType needOpenCamera in cameras)
        {
            // SingleOrDefault throws InvalidOperationException if two registered cameras share the
            // name. A type with no matching camera yields null and is skipped.
            Camera needOpen = allCamera.SingleOrDefault(c => c.name.Equals(cameraToName[needOpenCamera]));
            if (needOpen != null)
            {
                needOpen.enabled = true;
                CurrentCamera = needOpen;
            }
        }
    }

    /// <summary>
    /// Enables one camera without disabling others or changing CurrentCamera. A type with no
    /// matching camera does nothing.
    /// </summary>
    public void OpenCamera(CameraType cameraType)
    {
        Camera needOpen = allCamera.SingleOrDefault(c => c.name.Equals(cameraToName[cameraType]));
        if (needOpen != null)
        {
            needOpen.enabled = true;
        }
    }

    /// <summary>
    /// A camera counts as open only when the component is enabled and its GameObject is active in
    /// the hierarchy. A type with no matching camera reads as closed.
    /// </summary>
    public bool IsCameraOpen(CameraType cameraType)
    {
        Camera needOpen = allCamera.SingleOrDefault(c => c.name.Equals(cameraToName[cameraType]));
        if (needOpen != null)
        {
            return needOpen.enabled && needOpen.gameObject.activeInHierarchy;
        }
        return false;
    }

    /// <summary>
    /// Disables one camera and leaves CurrentCamera unchanged. Unmatched types are ignored.
    /// </summary>
    public void CloseCamera(CameraType cameraType)
    {
        Camera needOpen = allCamera.SingleOrDefault(c => c.name.Equals(cameraToName[cameraType]));
        if (needOpen != null)
        {
            needOpen.enabled = false;
        }
    }

    /// <summary>
    /// Cameras already in the list are ignored, so repeated registration keeps one entry.
    /// </summary>
    public void AddCamera(Camera c)
    {
        if (!allCamera.Contains(c))
        {
            allCamera.Add(c);
        }
    }

    /// <summary>
    /// Unlike SwitchCamera, this also disables UICamera and WindCamera.
    /// </summary>
    public void CloseAllCamera()
    {
        allCamera.ForEach(c => c.enabled = false);
    }

    public Camera GetCamera(CameraType cameraType)
    {
        // Unity makes destroyed objects compare equal to null, so destroyed cameras are pruned
        // here before the name lookup. The other lookup methods do not prune.
        allCamera.RemoveAll(c => c == null);
        Camera needOpen = allCamera.SingleOrDefault(c => c.name.Equals(cameraToName[cameraType]));
        return needOpen;
    }

    /// <summary>
    /// Treats the camera's current vertical field of view as if it were set up for the reference
    /// aspect. It converts that to a horizontal angle with tan(h/2) = tan(v/2) × refAspect, then
    /// back to a vertical angle for the real screen aspect, so horizontal coverage stays fixed.
    /// Example: 60° with 16/9 reference on a 4/3 screen gives tan30 0.577 × 1.778 = 1.026, divided
    /// by 1.333 = 0.770, so 2·atan(0.770) ≈ 75.2°. Because it reads the current value, calling it
    /// twice on one camera compounds the change.
    /// </summary>
    public void ChangeCameraFovByResolution(Camera camera)
    {
        float refAspect = Constants.RefResolutionWidth / Constants.RefResolutinHeight;
        float angle = camera.fieldOfView * Mathf.Deg2Rad;
        float newFov = 2 * Mathf.Atan(Mathf.Tan(angle / 2) * refAspect);
        float curAspect = (float)Screen.width / Screen.height;
        float newFov2 = 2 * Mathf.Atan(Mathf.Tan(newFov / 2) / curAspect);
        camera.fieldOfView = newFov2 * Mathf.Rad2Deg;
    }

    bool shooterCameraFreedom = false;

    Animator shooteCameraAnimator;

    /// <summary>
    /// Set true by MsgBallShooted outside goalkeeping and false by OpStartShooting or a non-extra
    /// replay start. UpdateShootCamera moves nothing while it is false.
    /// </summary>
    bool FollowBall;
    /// <summary>
    /// Set by MsgBallCloseToGoal and by a hard goal in MsgLocalGetGoalResult, and cleared by
    /// OpStartShooting and extra replays. While it is true the shoot camera holds still.
    /// </summary>
    bool StopMoveShootCamera;
    /// <summary>
    /// Turning freedom on disables the shoot camera's Animator so scripted motion stops, then
    /// records initialOffset from the current ball and keeper. UpdateShootCamera measures later
    /// movement from that moment. Turning it off re-enables the Animator.
    /// </summary>
    public bool ShooterCameraFreedom
    {
        get { return shooterCameraFreedom; }
        set
        {
            ShooterCameraAnimator.enabled = !value;
            shooterCameraFreedom = value;
            if (value)
            {
                ShooterCameraAnimator.enabled = false;
                SetInitialOffset();
            }
        }
    }

    /// <summary>
    /// Fetches the Animator from the shoot camera once and caches it in shooterCameraAnimator. The
    /// cache is refetched only after that Animator is destroyed.
    /// </summary>
    Animator ShooterCameraAnimator
    {
        get
        {
            if (shooterCameraAnimator == null)
            {
                shooterCameraAnimator = GetCamera(CameraType.ShootCamera).GetComponent<Animator>();
            }
            return shooterCameraAnimator;
        }
    }


    /// <summary>
    /// Looks up the shoot camera once and caches it. Other methods read the shootCamera field
    /// directly and rely on this getter having run first.
    /// </summary>
    public Camera ShootCamera
    {
        get
        {
            if (shootCamera == null)
            {
                shootCamera = GetCamera(CameraType.ShootCamera);
            }
            return shootCamera;
        }
    }

    /// <summary>
    /// Cached like ShootCamera. UpdateKeeperCamera reads the keeperCamera field only after touching
    /// this property.
    /// </summary>
    public Camera KeeperCamera
    {
        get
        {
            if (keeperCamera == null)
            {
                keeperCamera = GetCamera(CameraType.KeeperCamera);
            }
            return keeperCamera;
        }

    }

    #region 生命周期
    private void Start()
    {
        Instance = this;

        // Every enum value, None included, gets an entry named after itself.
        foreach (CameraType cameraType in System.Enum.GetValues(typeof(CameraType)))
        {
            cameraToName.Add(cameraType, cameraType.ToString());
        }

        //显示所有的节点,方便找.
        List<Transform> allTransform = transform.GetChilds(t => t != null);
        // FindObjectsOfType skips inactive objects, so every child returned by GetChilds is
        // activated first to make cameras under this object findable.
        allTransform.ForEach(c => c.gameObject.SetActive(true));

        allCamera = FindObjectsOfType<Camera>().ToList();
        
        // Stepping i back after RemoveAt keeps the index on the element that moved into the
        // removed slot, so consecutive LoadCamera entries are all removed.
        for (int i = 0; i < allCamera.Count; i++)
        { 
            if (allCamera[i].gameObject.name == "LoadCamera")
            {
                allCamera.RemoveAt(i);
                i--;
            }
        }
        // Every camera is activated but disabled, leaving only UICamera rendering. First throws
        // InvalidOperationException if no camera named UICamera or WindCamera exists.
        allCamera.ForEach(c => c.gameObject.SetActive(true));
        allCamera.ForEach(c => c.enabled = false);
        allCamera.First(c => c.name.Equals("UICamera")).enabled = true;
        allCamera.First(c => c.name.Equals(CameraType.WindCamera.ToString())).enabled = false;
    }

    /// <summary>
    /// Projects the camera-to-ball vector onto the camera-to-goalkeeper direction, then replaces y
    /// with camera height minus ball height. Example: camera (0,2,0), keeper (0,1,20), ball
    /// (1,0,5): the vector is (1,-2,5) and the direction (0,-1,20). The dot product 102 over 401
    /// scales the direction to about (0,-0.254,5.087), and y becomes 2, so initialOffset ≈
    /// (0,2,5.087).
    /// </summary>
    private void SetInitialOffset()
    {
        Transform goalkeeperTrans = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyGK, null);

        // The ShootCamera property here fills the shootCamera field that the following lines read
        // directly, so this line must come first.
        Vector3 shootCameraToGoalkeeperDir = goalkeeperTrans.position - ShootCamera.transform.position;
        Ball ball = (Ball)EntityManager.Instance.GetEntity(Pk2Proto.Etype.Ball);
        Vector3 ballPos = ball.transform.position;
        Vector3 shootCameraPos = shootCamera.transform.position;
        Vector3 ballToCamera = ballPos - shootCameraPos;
        //stuff about projection

        Vector3 initialOffsetProjectedToGoalkeeperDir = Vector3.Project(ballToCamera, shootCameraToGoalkeeperDir);

        initialOffset = initialOffsetProjectedToGoalkeeperDir;

        float shootCameraHeight = shootCamera.transform.position.y;
        float ballHeight = ball.transform.position.y;

        float heightOffset = shootCameraHeight - ballHeight;

        initialOffset = new Vector3(initialOffset.x, heightOffset, initialOffset.z);
    }

    /// <summary>
    /// Runs the keeper, shoot and replay updates in that order. Each one returns early unless its
    /// own mode or flag applies.
    /// </summary>
    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();
        UpdateKeeperCamera();
        UpdateShootCamera();
        UpdateReplayCamera();
    }

    /// <summary>
    /// Does nothing until ShowReplayCamera sets startReplayCamera. Curve cameras 3 to 5 turn to
    /// face the ball each frame, while 1 and 2 keep their own orientation.
    /// </summary>
    private void UpdateReplayCamera()
    {
        if (startReplayCamera)
        {
            if (replayCameraType == CameraType.ReplayCamera)
            {
                if (Ball.GetBall().BallState != BallState.Ready)
                {
                    if (Game.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
                    {
                        // The camera is placed with last frame's offset before the offset is
                        // updated, so each change shows one frame later.
                        ReplayCamera.transform.position = Ball.GetBall().transform.position + replayCameraOffset;

                        Vector3 currentCamera = Vector3.ProjectOnPlane(replayCameraOffset, Vector3.up);

                        // The value -1, set by ShowReplayCamera, means the back distance is taken
                        // from the current horizontal offset on this frame.
                        if (currentBackDis == -1)
                        {
                            currentBackDis = currentCamera.magnitude;
                        }
                        // Horizontal distance shrinks 3 units per second within [4, 10], and
                        // height falls 1 unit per second within [0.5, 2.5]. Example: from 10 back
                        // and 2.5 high, after 1 s the offset is 7 back and 1.5 high.
                        currentBackDis -= Time.deltaTime * backDecreaseVecl;

                        currentBackDis = Mathf.Clamp(currentBackDis, minBackDis, maxBackDis);

                        currentCamera = currentCamera.normalized * currentBackDis;

                        currentHeight -= Time.deltaTime;

                        currentHeight = Mathf.Clamp(currentHeight, minHeight, initalHeight);

                        replayCameraOffset = currentCamera + Vector3.up * currentHeight;
                        rotateTotalTime += Time.deltaTime;
                        Vector3 dirToBall = Ball.GetBall().transform.position - replayCamera.transform.position;
                        Quaternion rotation = Quaternion.LookRotation(dirToBall);
                        // Using deltaTime as the Slerp fraction closes about 1/60 of the remaining
                        // angle per frame at 60 fps, so the turn toward the ball eases in.
                        replayCamera.transform.rotation = Quaternion.Slerp(replayCamera.transform.rotation, rotation, Time.deltaTime);

                    }
                    else if (replayCameraType != CameraType.ReplayCamera1 && replayCameraType != CameraType.ReplayCamera2)
                    {
                        ReplayCamera.transform.LookAt(Ball.GetBall().transform.position);
                    }
                }
            }
            else if (replayCameraType != CameraType.ReplayCamera1 && replayCameraType != CameraType.ReplayCamera2)
            {
                ReplayCamera.transform.LookAt(Ball.GetBall().transform.position);
            }
        }
    }
    #endregion
    Camera shootCamera;
    Camera keeperCamera;
    Animator keeperCameraAnimator;

    /// <summary>
    /// 射门模式时守门员Dummy节点.
    /// </summary>
    public Dummys.DummyType ShootCameraDummyType;

    /// <summary>
    /// Shoot-camera following stops once the ball's z passes NetMaxZ minus this. For example, a net
    /// max z of 30 stops following beyond z 20.
    /// </summary>
    float shootCameraFollowBallMaxGoalOffset = 10.0f;

    /// <summary>
    /// The value -1 in both fields means "not yet measured". OpStartShooting restores it each
    /// round.
    /// </summary>
    float lastScreenOffsetY = -1;
    float ballCameraOffsetY = -1;

    Vector3 shootCameraPos;

    /// <summary>
    /// Replay follow state. currentHeight starts at initalHeight and falls toward minHeight, while
    /// the back distance runs from maxBackDis down to minBackDis at backDecreaseVecl units per
    /// second.
    /// </summary>
    float currentHeight;
    const float minHeight = 0.5f;
    float initalHeight = 2.5f;
    const float maxBackDis = 10.0f;
    const float minBackDis = 4.0f;
    float currentBackDis = -1;
    const float backDecreaseVecl = 3.0f;
    float rotateTotalTime = 0;
    #region 录像放大

    Camera replayCamera;

    Transform goalCenter;

    bool startReplayCamera = false;
    Vector3 replayCameraOffset;

    public void ShowReplayCamera()
    {
        if (goalCenter == null)
        {
            // The goal's child named GoalCenter is cached on first use and is the target the
            // straight replay camera turns toward.
            goalCenter = Goal.GetGoal().transform.Find("GoalCenter");
        }
        // Built once. replayBallIndex lists which ball position indices suit each curve camera,
        // and ballIndexToCamera inverts it. Index 3 maps to all five curve cameras, while index 1
        // maps only to ReplayCamera2 and ReplayCamera4. Indices 1 to 10 are covered, and any other
        // BallPosIndex throws KeyNotFoundException below.
        if (replayBallIndex == null)
        {
            replayBallIndex = new Dictionary<CameraType, List<int>>();
            replayBallIndex.Add(CameraType.ReplayCamera1, new List<int> { 3, 4, 5, 8, 9, 10 });
            replayBallIndex.Add(CameraType.ReplayCamera2, new List<int> { 1, 2, 3, 6, 7, 8 });
            replayBallIndex.Add(CameraType.ReplayCamera3, new List<int> { 3, 4, 5, 8, 9, 10 });
            replayBallIndex.Add(CameraType.ReplayCamera4, new List<int> { 1, 2, 3, 6, 7, 8 });
            replayBallIndex.Add(CameraType.ReplayCamera5, new List<int> { 2, 3, 4, 7, 8, 9 });
            ballIndexToCamera = new Dictionary<int, List<CameraType>>();
            foreach (var kvp in replayBallIndex)
            {
                foreach (var ballIndex in kvp.Value)
                {
                    if (!ballIndexToCamera.ContainsKey(ballIndex))
                    {
                        ballIndexToCamera.Add(ballIndex, new List<CameraType>());
                    }
                    ballIndexToCamera[ballIndex].Add(kvp.Key);
                }
            }
        }

        // RandomGet picks one camera type from those suited to the current ball position.
        replayCameraType = ballIndexToCamera[Singleton<Game>.Instance.BallPosIndex].RandomGet<CameraType>();

        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING)
        {
            while (replayCameraType == CameraType.ReplayCamera)
            {
                replayCameraType = ballIndexToCamera[Singleton<Game>.Instance.BallPosIndex].RandomGet<CameraType>();
            }
        }

        startReplayCamera = true;
        Ball replayBall = Ball.GetBall();
        Goal curGoal = Goal.GetGoal();
        curGoal.ShowNetBack();
        // Assigning the field directly makes the ReplayCamera property return this camera rather
        // than one cached for an earlier type.
        replayCamera = CameraManager.Instance.GetCamera(replayCameraType);
        // Leaves only the chosen replay camera and the UI camera enabled, with WindCamera
        // untouched.
        CameraManager.Instance.SwitchCamera(replayCameraType, CameraType.UICamera);
        // The straight camera starts maxBackDis behind the ball along the keeper-to-ball line at
        // initalHeight. The direction is normalized before y is zeroed, so a direction of
        // (0,0.6,0.8) becomes (0,0,0.8) and the camera sits 8 units back, not 10.
        if (replayCameraType == CameraType.ReplayCamera)
        {
            if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
            {
                Vector3 goalKeeperPos = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyGK).transform.position;
                Vector3 ballPos = replayBall.transform.position;
                Vector3 dirToShooer = ballPos - goalKeeperPos;
                dirToShooer.Normalize();
                dirToShooer = new Vector3(dirToShooer.x, 0, dirToShooer.z);
                currentHeight = initalHeight;
                currentBackDis = -1;
                rotateTotalTime = 0;
                replayCamera.transform.position = replayBall.transform.position + dirToShooer * maxBackDis + Vector3.up * initalHeight;
                replayBall.CloseTrail();
            }
        }
        else
        {
            if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
            {
                replayBall.CloseTrail();
            }
        }
        // Aims at the ball, then turns 10% at a time toward the goal centre. This stops once the
        // ball's screen y is at most a quarter of the screen height or the rotation is within 1°
        // of the goal view, all within this one call. The resulting camera-minus-ball offset seeds
        // UpdateReplayCamera.
        if (replayCameraType == CameraType.ReplayCamera)
        {
            Quaternion rotation = Quaternion.LookRotation(goalCenter.transform.position - replayCamera.transform.position);
            replayCamera.transform.LookAt(replayBall.transform.position);
            Vector2 screePos = replayCamera.WorldToScreenPoint(replayBall.transform.position);
            while (screePos.y > Screen.height / 4f)
            {
                replayCamera.transform.rotation = Quaternion.Lerp(replayCamera.transform.rotation, rotation, 0.1f);
                screePos = replayCamera.WorldToScreenPoint(replayBall.transform.position);
                if (Quaternion.Angle(replayCamera.transform.rotation, rotation) < 1)
                {
                    break;
                }
            }
            replayCameraOffset = replayCamera.transform.position - replayBall.transform.position;
        }
        // StopReplayCamera clears this again.
        replayBall.InterpolateInView = true;
    }

    /// <summary>
    /// Halts replay updates and disables only the current replay camera. No other camera is
    /// re-enabled here.
    /// </summary>
    public void StopReplayCamera()
    {
        startReplayCamera = false;
        CloseCamera(replayCameraType);
        Ball.GetBall().InterpolateInView = false;
    }

    Dictionary<CameraType, List<int>> replayBallIndex;
    Dictionary<int, List<CameraType>> ballIndexToCamera;
    CameraType replayCameraType;
    
    public Camera ReplayCamera
    {
        get
        {
            if (replayCamera == null)
            {
                replayCamera = CameraManager.Instance.GetCamera(replayCameraType);
            }
            return replayCamera;
        }
    }

    #endregion

    #region 指向射手拍摄相机
    /// <summary>
    /// Number of the last LgReplay clip played, or -1 if none yet. The next pick must differ from
    /// it.
    /// </summary>
    int lastRelayNum = -1;
    /// <summary>
    /// Runs only in shooting mode with freedom on, the ball followed, and movement not stopped.
    /// </summary>
    void UpdateShootCamera()
    {
        if (Game.Instance.GameMode != E_GAME_MODE.EGM_SHOOTING)
        {
            return;
        }
        if (!ShooterCameraFreedom)
        {
            return;
        }
        if (!FollowBall)
        {
            return;
        }
        if (StopMoveShootCamera)
        {
            return;
        }
        Transform goalkeeperTrans = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyGK);

        Vector3 dir = goalkeeperTrans.position - ShootCamera.transform.position;
        Ball ball = (Ball)EntityManager.Instance.GetEntity(Pk2Proto.Etype.Ball);

        Vector3 ballToCamera = ball.transform.position - shootCamera.transform.position;
        // Despite the name, this is the camera-to-ball vector projected onto the camera-to-keeper
        // line, computed as in SetInitialOffset. Its x and z drive sideways and forward motion.
        Vector3 heightOffset = Vector3.Project(ballToCamera, dir);

        if (ball.transform.position.z > NetMaxZ - shootCameraFollowBallMaxGoalOffset)
        {
            return;
        }

        Vector3 ballScreenPos = shootCamera.WorldToScreenPoint(ball.transform.position);

        // Computed in integer arithmetic: a screen 1080 high gives 1080/7 = 154, times 2 = 308
        // pixels.
        float heightCenter = Screen.height / 7 * 2;
        // Pixels the ball sits above that line, floored at 0.
        float screenOffsetY = ballScreenPos.y - heightCenter < 0 ? 0 : ballScreenPos.y - heightCenter;
        // The first time this value changes between frames, initialOffset.y is rebased to the
        // current camera-minus-ball height, which makes ballCameraOffsetY 0. From then on it is
        // initialOffset.y minus the current gap. Example: a gap of 2 at rebasing and 0.5 now gives
        // 1.5, so the camera target rises 1.5.
        if (lastScreenOffsetY != -1 && lastScreenOffsetY != screenOffsetY && ballCameraOffsetY == -1)
        {
            initialOffset = new Vector3(initialOffset.x, shootCamera.transform.position.y - ball.transform.position.y, initialOffset.z);
            ballCameraOffsetY = initialOffset.y - (shootCamera.transform.position.y - ball.transform.position.y);
        }
        lastScreenOffsetY = screenOffsetY;
        if (ballCameraOffsetY != -1)
        {
            ballCameraOffsetY = initialOffset.y - (shootCamera.transform.position.y - ball.transform.position.y);
        }
        float _forwardOffset = heightOffset.z - initialOffset.z;



        // Only a positive rise lifts the camera, so zero, negative or unmeasured values leave the
        // height alone.
        float finalOffsetY = 0;
        if (ballCameraOffsetY == -1)
        {
            finalOffsetY = 0;
        }
        if (ballCameraOffsetY < 0 && ballCameraOffsetY != -1)
        {
            finalOffsetY = 0;
        }
        if (ballCameraOffsetY > 0)
        {
            finalOffsetY = ballCameraOffsetY;
        }

        // Negative forward offsets are dropped, so the camera only advances toward the goal.
        _forwardOffset = _forwardOffset > 0 ? _forwardOffset : 0;

        // The target is built from the camera's current position, so the offsets are reapplied on
        // every frame they stay non-zero.
        Vector3 shootCameraTargetPos = ShootCamera.transform.position + new Vector3(heightOffset.x - initialOffset.x, finalOffsetY, _forwardOffset);
        shootCameraPos = shootCameraTargetPos;

        float moveLimit = 20;
        // x is clamped to ±20. Lerp with 0.1 then covers 10% of the remaining distance per frame.
        shootCameraPos = new Vector3(Mathf.Clamp(shootCameraPos.x, -moveLimit, moveLimit), shootCameraPos.y, shootCameraPos.z);
        ShootCamera.transform.position = Vector3.Lerp(shootCamera.transform.position, shootCameraPos, 0.1f);
    }

    float netMaxZ = -1f;
    /// <summary>
    /// Reads the net dummy's renderer bounds once and caches them. Later movement of the net is not
    /// reflected.
    /// </summary>
    float NetMaxZ
    {
        get
        {
            if (netMaxZ == -1f)
            {
                netMaxZ = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyNet).GetComponent<Renderer>().bounds.max.z;
            }
            return netMaxZ;
        }
    }
    #endregion

    #region 守门镜头
    /// <summary>
    /// Starts true and is cleared only by MsgBallShooted in goalkeeping mode. While it is true,
    /// UpdateKeeperCamera skips reframing around the ball.
    /// </summary>
    public bool stopMoveKeeprCamera = true;

    float backNetMaxTransparent = 0.5f;
    /// <summary>
    /// In goalkeeping mode the camera's x slides toward the keeper's boot centre plus
    /// keeperCameraInitOffset.x, moving 10% per frame whenever it is more than 0.1 units off. Its y
    /// and z stay fixed.
    /// </summary>
    void UpdateKeeperCamera()
    {
        if (Game.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING)
        {
            Vector3 dummyCenterPos = Singleton<Dummys>.Instance.GetDummyCenterPos(Dummys.DummyType.DummyBoot, Player.GetKeeper().transform);
            Vector3 position = KeeperCamera.transform.position;
            Vector3 newPos = new Vector3(keeperCameraInitOffset.x + dummyCenterPos.x, position.y, position.z);
            if (Mathf.Abs(position.x - newPos.x) > 0.1f)
            {
                KeeperCamera.transform.position = Vector3.Lerp(KeeperCamera.transform.position, newPos, 0.1f);
            }

            if (needDrawLine)
            {
                DrawDebugLine();
            }



            if (IsCameraOpen(CameraType.KeeperCamera))
            {
                // Measures the horizontal angle between the camera's forward direction and -x. At
                // 90° the back net is opaque, at 135° or more it reaches 0.5, and 112.5° gives
                // 0.25. Replay games always use the maximum.
                float angleToHorizontalX = Vector2.Angle(new Vector2(keeperCamera.transform.forward.x, keeperCamera.transform.forward.z), new Vector2(-1, 0));

                float maxTransparent = backNetMaxTransparent;
                float targetTransparent = ((angleToHorizontalX - 90) / 45) * maxTransparent;
                targetTransparent = Mathf.Clamp(targetTransparent, 0, maxTransparent);
                Goal.GetGoal().SetBackTransparent(targetTransparent);
                if (Game.Instance.GameType == GAME_TYPE.GAME_REPLAY)
                {
                    Goal.GetGoal().SetBackTransparent(maxTransparent);
                }
            }
            else
            {
                Goal.GetGoal().SetBackTransparent(backNetMaxTransparent);
            }
            if (stopMoveKeeprCamera)
            {
                return;
            }

            AjustKeepCamera();
        }
        else
        {
            // Outside goalkeeping the back net is kept at maximum transparency whenever a goal
            // exists.
            if (Goal.GetGoal() != null)
            {
                Goal.GetGoal().SetBackTransparent(backNetMaxTransparent);
            }
        }

    }

    /// <summary>
    /// Treats the middle 60% of the screen on each axis as a dead zone. If the ball lies outside
    /// it, the aim point moves from the screen centre by the overshoot and the camera looks at that
    /// point. Example: 1920 wide with the ball at x 200 gives a border of 384, so the aim x is 960
    /// − 184 = 776.
    /// </summary>
    private void AjustKeepCamera()
    {
        int screenWidth = Screen.width;
        int screenHeight = Screen.height;

        int wideth1 = (int)(screenWidth / 5f);
        int wideth2 = (int)(screenWidth / 5f * 4f);

        int height1 = (int)(screenHeight / 5f);
        int height2 = (int)(screenHeight / 5f * 4f);

        Vector2 ballScreenPos = KeeperCamera.WorldToScreenPoint(Ball.GetBall().transform.position);
        if (ballScreenPos.x > wideth1 && ballScreenPos.x < wideth2 && ballScreenPos.y > height1 && ballScreenPos.y < height2)
        {
            return;
        }
        Ball ball = Ball.GetBall();
        float centerX = screenWidth / 2f;
        float centerY = screenHeight / 2f;
        float dist = KeeperCamera.transform.position.z - ball.transform.position.z;
        if (ballScreenPos.x < wideth1)
        {
            centerX -= wideth1 - ballScreenPos.x;
        }
        if (ballScreenPos.x > wideth2)
        {
            centerX += ballScreenPos.x - wideth2;
        }
        if (ballScreenPos.y < height1)
        {
            centerY -= height1 - ballScreenPos.y;
        }
        if (ballScreenPos.y > height2)
        {
            centerY += ballScreenPos.y - height2;
        }
        // Depth is the camera-to-ball z difference, so the aim point lies roughly at the ball's
        // distance.
        Vector3 newTargetPos = KeeperCamera.ScreenToWorldPoint(new Vector3(centerX, centerY, dist));
        KeeperCamera.transform.LookAt(newTargetPos);
    }


    /// <summary>
    /// Draws two closed rectangles with line renderers, instantiated from GamePlay/Line on first
    /// use. The outer one covers the keeper's dive reach scaled by Att_LeapingScale. The inner one
    /// covers ShortJumpWidth centred on the keeper, from GKTargetMinY up to GKStandingHeight.
    /// </summary>
    private void DrawDebugLine()
    {
        float att_LeapingScale = Player.GetKeeperConfig<float>("Att_LeapingScale");

        Vector3 keeperPos = Player.GetKeeper().GetPosition();

        float minY = Player.GetKeeperConfig<float>("GKTargetMinY");
        float maxY = Player.GetKeeperConfig<float>("GKTargetMaxY");

        float minX = Player.GetKeeperConfig<float>("GKTargetMinX") * att_LeapingScale + keeperPos.y;
        float maxX = Player.GetKeeperConfig<float>("GKTargetMaxX") * att_LeapingScale + keeperPos.y;

        if (keeperOuterLine == null)
        {
            GameObject line = ResourceManager.Instance.Load<GameObject>("GamePlay/Line");
            GameObject keeperLine = GameObject.Instantiate(line);
            keeperLine.name = "goaloutline";
            keeperOuterLine = keeperLine.GetComponent<LineRenderer>();
            keeperOuterLine.startColor = Color.red;
            keeperOuterLine.endColor = Color.red;
            keeperOuterLine.startWidth = 0.05f;
            keeperOuterLine.endWidth = 0.05f;
        }
        if (keeperInnerLine == null)
        {
            GameObject line = ResourceManager.Instance.Load<GameObject>("GamePlay/Line");
            GameObject keeperLine = GameObject.Instantiate(line);
            keeperLine.name = "goalinnerline";
            keeperInnerLine = keeperLine.GetComponent<LineRenderer>();
            keeperInnerLine.material.color = Color.yellow;
            keeperInnerLine.startColor = Color.yellow;
            keeperInnerLine.endColor = Color.yellow;
            keeperInnerLine.startWidth = 0.05f;
            keeperInnerLine.endWidth = 0.05f;
        }
        // The second component holds the sideways limits and the third the height limits.
        // ToUnityVector3 converts each point before it is drawn.
        Vector3 t1 = new Vector3(keeperPos.x, maxX, maxY);
        Vector3 t2 = new Vector3(keeperPos.x, minX, maxY);
        Vector3 b1 = new Vector3(keeperPos.x, maxX, minY);
        Vector3 b2 = new Vector3(keeperPos.x, minX, minY);

        // Five points, with the first repeated last, close the rectangle.
        List<Vector3> outerPos = new List<Vector3>();
        outerPos.Add(CoordinateSysExt.ToUnityVector3(t1));
        outerPos.Add(CoordinateSysExt.ToUnityVector3(t2));
        outerPos.Add(CoordinateSysExt.ToUnityVector3(b2));
        outerPos.Add(CoordinateSysExt.ToUnityVector3(b1));
        outerPos.Add(CoordinateSysExt.ToUnityVector3(t1));

        keeperOuterLine.positionCount = outerPos.Count;
        keeperOuterLine.SetPositions(outerPos.ToArray());

        float lenght = Player.GetKeeperConfig<float>("ShortJumpWidth") / 2;
        float gkStandingHeight = Player.GetKeeperConfig<float>("GKStandingHeight");
        float gkTargetMinY = minY;

        float minYHeight = gkStandingHeight;
        float minYWidth = keeperPos.y - lenght;
        float maxYWidth = keeperPos.y + lenght;
        Vector3 innerT1 = new Vector3(keeperPos.x, maxYWidth, minYHeight);
        Vector3 innerT2 = new Vector3(keeperPos.x, minYWidth, minYHeight);
        Vector3 innerB1 = new Vector3(keeperPos.x, maxYWidth, gkTargetMinY);
        Vector3 innerB2 = new Vector3(keeperPos.x, minYWidth, gkTargetMinY);

        List<Vector3> innerPos = new List<Vector3>();
        innerPos.Add(CoordinateSysExt.ToUnityVector3(innerT1));
        innerPos.Add(CoordinateSysExt.ToUnityVector3(innerT2));
        innerPos.Add(CoordinateSysExt.ToUnityVector3(innerB2));
        innerPos.Add(CoordinateSysExt.ToUnityVector3(innerB1));
        innerPos.Add(CoordinateSysExt.ToUnityVector3(innerT1));
        keeperInnerLine.positionCount = innerPos.Count;
        keeperInnerLine.SetPositions(innerPos.ToArray());
    }

    [System.NonSerialized]
    public bool needDrawLine = false;
    LineRenderer keeperOuterLine;
    LineRenderer keeperInnerLine;
    Vector3 initialOffset;
    Animator shooterCameraAnimator;

    /// <summary>
    /// Cached like ShooterCameraAnimator, but from the keeper camera.
    /// </summary>
    Animator KeeperCameraAnimator
    {
        get
        {
            if (keeperCameraAnimator == null)
            {
                keeperCameraAnimator = GetCamera(CameraType.KeeperCamera).GetComponent<Animator>();
            }
            return keeperCameraAnimator;
        }
    }

    /// <summary>
    /// 根据设备还原镜头状态.
    /// </summary>
    /// <param name="cameraType">Camera type.</param>
    public void ResetCameraState(CameraType cameraType)
    {
        // For ShootCamera, the camera is parented under the child named DummyShootCamera. That
        // parent is moved onto the dummy chosen by ShootCameraDummyType, and the field of view is
        // copied from that dummy's Camera, so the dummy must carry one. The camera's local pose is
        // then zeroed. For KeeperCamera, the camera snaps onto the keeper-camera dummy and records
        // its offset from the goalkeeper dummy.
        switch (cameraType)
        {
            case CameraType.ShootCamera:
                Transform dummyShootCamera = Singleton<Dummys>.Instance.GetDummyTransform(ShootCameraDummyType);
                ShootCamera.transform.SetParent(transform.Find(Dummys.DummyType.DummyShootCamera.ToString()));
                ShootCamera.transform.parent.transform.position = dummyShootCamera.position;
                ShootCamera.transform.parent.transform.rotation = dummyShootCamera.rotation;
                ShootCamera.fieldOfView = dummyShootCamera.GetComponent<Camera>().fieldOfView;
                ShooterCameraAnimator.enabled = false;
                ShootCamera.transform.localPosition = Vector3.zero;
                ShootCamera.transform.localRotation = Quaternion.identity;
                break;

            case CameraType.KeeperCamera:
                Transform dummyKeeperCamera = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyKeeperCamera);
                KeeperCamera.transform.SetParent(dummyKeeperCamera);
                KeeperCamera.transform.localPosition = Vector3.zero;
                KeeperCamera.transform.localRotation = Quaternion.identity;
                // UpdateKeeperCamera adds this offset's x to the keeper's position. For example,
                // 0.5 here with the keeper later at x 2 slides the camera to 2.5.
                keeperCameraInitOffset = KeeperCamera.transform.position - Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyGK).position;
                AjustKeepCamera();
                break;
            default:
                break;

        }
    }

    Vector3 keeperCameraInitOffset;
    #endregion

    #region 抽奖镜头

    private Camera lotteryCamera;

    /// <summary>
    /// Looks up the lottery camera once and caches it.
    /// </summary>
    public Camera LotteryCamera
    {
        get
        {if (lotteryCamera == null)
            {
                lotteryCamera = GetCamera(CameraType.LotteryCamera);
            }
            return lotteryCamera;
        }
    }

    #endregion

    public void ReciveMessage(IMessage message)
    {
        switch ((OPCODE_GAME)message.OpCode())
        {
            // In goalkeeping mode the shot releases the keeper camera. Otherwise the shoot camera
            // starts following from a freshly measured offset.
            case OPCODE_GAME.MsgBallShooted:
                if (Game.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING)
                {
                    stopMoveKeeprCamera = false;
                }
                else
                {
                    FollowBall = true;
                    SetInitialOffset();
                }
                break;
            case OPCODE_GAME.MsgShooterStartRun:
                ClientInnerMsg runMsg = message as ClientInnerMsg;
                bool replay = runMsg.Get<bool>("replay");
                if (replay)
                {
                    // An extra replay reuses free following, and the flag is cleared so only one
                    // replay takes this path.
                    if (FrameManager.Instance.NeedExtraReplay)
                    {
                        //显示追踪镜头.
                        ResetCameraState(CameraType.ShootCamera);
                        ShooterCameraAnimator.enabled = false;
                        this.StopMoveShootCamera = false;
                        SetInitialOffset();
                        FrameManager.Instance.NeedExtraReplay = false;
                    }
                    else
                    {
                        FollowBall = false;

                        ResetCameraState(CameraType.ShootCamera);
                        ShooterCameraAnimator.enabled = true;
                        ShooterCameraAnimator.enabled = true;
                        // Random.Range with ints returns 1 to 4. With BallPosIndex above 5, a draw
                        // of 3 becomes clip LgReplay0.
                        if (lastRelayNum == -1)
                        {
                            lastRelayNum = UnityEngine.Random.Range(1, 5);
                            if (Game.Instance.BallPosIndex > 5 && lastRelayNum == 3)
                            {
                                lastRelayNum = 0;
                            }
                            ShooterCameraAnimator.Play("LgReplay" + lastRelayNum);
                        }
                        else
                        {
                            int momo = lastRelayNum;
                            // Redraws until the number differs from the last clip. If the last one
                            // was remapped to 0, the first draw always ends the loop.
                            while (momo == lastRelayNum)
                            {
                                momo = UnityEngine.Random.Range(1, 5);

                            }
                            lastRelayNum = momo;
                            if (Game.Instance.BallPosIndex > 5 && lastRelayNum == 3)
                            {
                                lastRelayNum = 0;
                            }
                            ShooterCameraAnimator.Play("LgReplay" + lastRelayNum);
                        }
                    }

                }
                break;
            case OPCODE_GAME.MsgGkeeperJump:
                receiveKeeperJump = true;
                break;
            // Resets per-round shoot state and hides the debug lines before a new shooting round.
            case OPCODE_GAME.OpStartShooting:
                FollowBall = false;
                this.StopMoveShootCamera = false;
                lastScreenOffsetY = -1;
                ballCameraOffsetY = -1;
                needDrawLine = false;
                Goal.GetGoal().SetBackTransparent(backNetMaxTransparent);
                if (keeperOuterLine != null)
                {
                    keeperOuterLine.gameObject.SetActive(false);
                }
                if (keeperInnerLine != null)
                {
                    keeperInnerLine.gameObject.SetActive(false);
                }
                break;
            // Freezes both the shoot and keeper cameras once the ball nears the goal.
            case OPCODE_GAME.MsgBallCloseToGoal:
                StopMoveShootCamera = true;
                stopMoveKeeprCamera = true;
                break;
            case OPCODE_GAME.MsgShootReplay:
                ClientInnerMsg replayMsg = message as ClientInnerMsg;
                bool p = replayMsg.Get<bool>("replay");
                // A replay message turns freedom off, which re-enables the shoot camera's
                // Animator. A normal shot turns it on.
                ShooterCameraFreedom = !p;
                break;
            case OPCODE_GAME.MsgGotoFightView:
                needDrawLine = Game.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING;
                needDrawLine = false;
                break;
            case OPCODE_GAME.MsgKeeperJumped:
                needDrawLine = false;
                break;
            // Shows the debug lines again and disables the keeper camera's Animator so script code
            // controls it.
            case OPCODE_GAME.OpStartGoalkeeping:
                needDrawLine = false;
                if (keeperOuterLine != null)
                {
                    keeperOuterLine.gameObject.SetActive(true);
                }
                if (keeperInnerLine != null)
                {
                    keeperInnerLine.gameObject.SetActive(true);
                }
                KeeperCameraAnimator.enabled = false;
                break;
            case OPCODE_GAME.MsgPlayRoundAnimation:
                stopMoveKeeprCamera = true;
                KeeperCameraAnimator.enabled = false;
                break;
            case OPCODE_GAME.MsgLocalGetGoalResult:
                if (Game.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING)
                {
                    Ball ball = Ball.GetBall();
                    // Scales ball speed by 72. For example, a magnitude of 1.2 gives 86.4, which
                    // is above 80, so a goal that fast plays the shake clip on the keeper camera's
                    // parent Animator.
                    float speed = ball.Speed.magnitude * 2 * 36f;
                    if (ball.BallResult == BallResult.Goal && speed > 80)
                    {
                        keeperCameraAnimator.transform.parent.GetComponent<Animator>().Play("KeeperCameraShake", 0, 0f);
                        StopMoveShootCamera = true;
                    }
                }
                //需要震动.
                break;
        }
    }
}

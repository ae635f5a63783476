/*
 * Represents one of the two players (the local one or the opponent) as either goalkeeper or
 * shooter. It turns screen touches into keeper dive parameters: the swipe is raycast onto the goal
 * plane, clamped to the keeper's reach and converted into a projectile velocity, then sent as a
 * SyncGKeepingCmdMsg. DiveByParas takes a finished set of keeping parameters and dispatches a
 * KeeperJumpMsg. Per-player config reads and writes are routed to the local or opponent store
 * according to the entity type. ApplyAttributes turns attribute stats into derived config values,
 * and the reset methods place the player on dummy transforms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Player : BasePlayer
{
    /// <summary>
    /// Role flag for this player; IsShooter is its negation, so each player is always exactly one
    /// of keeper or shooter.
    /// </summary>
    public bool IsKeeper;
    public bool IsShooter => !IsKeeper;
    /// <summary>
    /// Awake replaces this with an empty message, so role and robot checks do not meet a null
    /// Profile before real data is assigned.
    /// </summary>
    public Pk2Proto.LoadProfileMsg Profile { get; set; }

    public static TrailRenderer TrailRenderer => BasePlayer.trailRenderer;

    /// <summary>
    /// Reports false while BasicData is missing instead of reading the robot flag.
    /// </summary>
    public bool IsRobot => Profile.BasicData != null && Profile.BasicData.IsRobot;
    public bool IsSuccessfulShoot { get; set; }
    public float ShootStrength { get; set; }
    public bool CanReDive
    {
        get { return canRedive; }
        set { canRedive = value; }
    }
    /// <summary>
    /// Backing field for CanReDive; starts false.
    /// </summary>
    bool canRedive = false;

    /// <summary>
    /// Static lookup caches shared by all instances; once a non-null entity is found it is reused
    /// instead of being fetched again.
    /// </summary>
    static Player oppPlayer = null;
    static Player myPlayer = null;

    IKTest ikTest;
    
    /// <summary>
    /// Raised by DiveByParas with the incoming parameters, before the KeeperJumpMsg is dispatched.
    /// </summary>
    public System.Action<Pk2Proto.SGKeepingParams> OnKeeping;

    /// <summary>
    /// Set by DiveByParas to whatever parameters it received, which can be null.
    /// </summary>
    [CanBeNull] private Pk2Proto.SGKeepingParams lastKeepingParams;

    GameObject click3dPos;
    /// <summary>
    /// Static debug marker shared by GetDiveParams and GetDiveParams2; whichever runs first decides
    /// whether it is a plain sphere or the loaded prefab.
    /// </summary>
    static GameObject divePoint;
    static GameObject realPos;
    static GameObject fixHorPoint;

    /// <summary>
    /// Cleared by DiveByParas once a dive is applied; NonSerialized keeps Unity from saving it with
    /// the component.
    /// </summary>
    [NonSerialized] public bool haveOperateChance = true;

    private void Awake()
    {
        // The base setup runs first, and then Profile is set to an empty message.
        base.Awake();
        
        Profile = new LoadProfileMsg();
    }

    public static Player GetOppPlayer()
    {
        // Looks the entity up only while the cache is empty, so a null result is retried on the
        // next call.
        if (oppPlayer == null)
        {
            oppPlayer = (Player) EntityManager.Instance.GetEntity(Etype.OppPlayer);
        }

        return oppPlayer;
    }

    public E_PING_LEVEL GetPingLevel()
    {
        // Falls back to Epl5 when no profile data has arrived.
        if (Profile == null || Profile.BasicData == null)
            return E_PING_LEVEL.Epl5;

        return Profile.BasicData.PingLevel;
    }

    public static Player GetMyPlayer()
    {
        if (myPlayer == null)
        {
            myPlayer = (Player)EntityManager.Instance.GetEntity(Etype.MyPlayer);
        }

        return myPlayer;
    }

    public IKTest IKTest
    {
        get
        {
            // Searches the children, including inactive ones (the true argument); if none is
            // found, adds an IKTest to the model. The result is cached either way.
            if (ikTest == null)
            {
                ikTest = GetComponentInChildren<IKTest>(true);
                if (ikTest == null)
                {
                    ikTest = GetModel().gameObject.AddComponent<IKTest>();
                }
            }

            return ikTest;
        }
    }

    public T GetConfig<T>(string key)
    {
        // Any entity type other than MyPlayer reads the opponent's store.
        if (IsMyPlayer())
        {
            return GameConfigurations.Instance.GetMyConfig<T>(key);
        }
        else
        {
            return GameConfigurations.Instance.GetOppConfig<T>(key);
        }
    }

    public void SetConfig(string key, object val)
    {
        if (IsMyPlayer())
        {
            GameConfigurations.Instance.SetMyConfig(key, val);
        }
        else
        {
            GameConfigurations.Instance.SetOppConfig(key, val);
        }
    }

    /// <summary>
    /// These static helpers first find the player holding the role and then route by that player's
    /// side. For example, when the local player is keeper, GetKeeperConfig reads the local config.
    /// </summary>
    public static T GetShooterConfig<T>(string key)
    {
        return GetShooter().GetConfig<T>(key);
    }

    public static void SetShooterConfig(string key, object val)
    {
        GetShooter().SetConfig(key, val);
    }
    public static void SetKeeperConfig(string key, object val)
    {
        GetKeeper().SetConfig(key, val);
    }

    /// <summary>
    /// Unlike the role-based helpers, these go straight to one side's store whatever the roles are.
    /// </summary>
    public static void SetMyConfig(string key, object val)
    {
        GameConfigurations.Instance.SetMyConfig(key, val);
    }

    public static T GetMyConfig<T>(string key)
    {
        return GameConfigurations.Instance.GetMyConfig<T>(key);
    }
    
    public static void SetOppConfig(string key, object val)
    {
        GameConfigurations.Instance.SetOppConfig(key, val);
    }

    public static T GetOppConfig<T>(string key)
    {
        return GameConfigurations.Instance.GetOppConfig<T>(key);
    }

    public static T GetKeeperConfig<T>(string key)
    {
        return GetKeeper().GetConfig<T>(key);
    }

    public Pk2Proto.PushPlayerDataMsg PlayerData { get; set; }

    public void ResetKeeper()
    {
        // The keeper is repositioned before its state machine is reset; ResetShooter does the same
        // two steps in the opposite order.
        ResetPosAndRotation();
        StateMachine.ResetStateMachineState();
    }

    public void ResetShooter()
    {
        StateMachine.ResetStateMachineState();
        ResetPosAndRotation();
    }

    /// <summary>
    /// Count of KeeperHaveGetResult polls since the last Shoot().
    /// </summary>
    int _retryTime;

    public void Shoot()
    {
        // Restarts the poll count used by KeeperHaveGetResult before the ball is launched.
        _retryTime = 0;
        this.Ball.Shoot();
    }    

    public void Shoot(SShootingParams paras)
    {
        // Only hands the parameters to the ball; the parameterless Shoot() performs the launch.
        this.Ball.SetShootingParams(paras);
    }

    public SGKeepingParams LastKeepingParams
    {
        get { return lastKeepingParams; }
    }

    protected override void SetAnimationClip(string animationName, bool autoPlay)
    {
        base.SetAnimationClip(animationName, autoPlay);
        // Any clip whose name contains "WB" attaches the ball to this player's holding dummy.
        if (animationName.Contains("WB"))
        {
            this.Ball.SetHoldingDummy(this);
        }
    }

    public void DiveByParas(Pk2Proto.SGKeepingParams keepingParas)
    {
        // Scale is fixed at 1, so the dispatched jump uses the parameters unscaled.
        var msg = new KeeperJumpMsg();
        msg.KeepParas = keepingParas;
        msg.Scale = 1;
        
        OnKeeping?.Invoke(keepingParas);

        // Listeners of OnKeeping and of the dispatched message see the parameters before
        // lastKeepingParams is updated.
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
        
        lastKeepingParams = keepingParas;
        haveOperateChance = false;
        // Fatigue is charged here only when the opponent is a robot, and it goes to OppTiredValue.
        // Null parameters have already been dispatched and stored by this point.
        if (GetOppPlayer().IsRobot)
        {
            if (keepingParas == null) return;
            if (keepingParas.Velocity == null || !keepingParas.Velocity.Any()) return;
            var maxLeaping = GetKeeperConfig<float>("Att_GKLeaping_Max");
            var tiredFactor = GetKeeperConfig<float>("TiredValueLeapFactor");
            var velocity = new Vector3(keepingParas.Velocity[0], keepingParas.Velocity[1], keepingParas.Velocity[2]);
            // Fatigue grows with the squared launch speed relative to the maximum leap. For
            // example, velocity (0, 3, 4) has sqrMagnitude 25; with maxLeaping 5 the ratio is
            // 25/5/5 = 1, so the tired factor is added once.
            Singleton<DataCenter>.Instance.OppTiredValue += velocity.sqrMagnitude / maxLeaping / maxLeaping * tiredFactor;
        }
    }

    /// <summary>
    /// Works from a touch trail in screen pixels. It picks the first point that falls in a zone
    /// around and above the keeper on screen, pairs it with the last point, and turns that pair
    /// into dive parameters. It charges local fatigue and sends the parameters to the game. An
    /// empty list or a trail whose only match is its last point sends nothing.
    /// </summary>
    public void DiveByTouch(List<Vector2> ges)
    {
        if (ges != null)
        {
            // Works on a copy, so the y flip below does not change the caller's list.
            List<Vector2> savedList = ges.ToList();

            Ball ball = (Ball)EntityManager.Instance.GetEntity(Etype.Ball);
            List<Vector2> filterList = new List<Vector2>();

            Vector3 keeperPosVec = GetKeeper().transform.position;
            Vector2 keeperPosViewport = (Vector2)CameraManager.Instance.GetCamera(CameraManager.CameraType.KeeperCamera).WorldToScreenPoint(keeperPosVec);
            // WorldToScreenPoint counts y from the bottom; flipping gives a top-down y that
            // matches the flipped touches.
            keeperPosViewport = new Vector2(keeperPosViewport.x, Screen.height - keeperPosViewport.y);

            // The accepted zone spans a quarter screen width on either side of the keeper and half
            // a screen height above it. For example, on 1920x1080 that is ±480 px horizontally and
            // up to 540 px above.
            float range_hor = Screen.width / 2f;
            float range_ver = Screen.height / 2f;

            for (int i = 0; i < savedList.Count; i++)
            {
                // Converts every touch to top-down y so it can be compared with the keeper's
                // flipped screen position.
                savedList[i] = new Vector2(savedList[i].x, Screen.height - savedList[i].y);
            }

            // Starts at -1 and is incremented before each test. If nothing matches, the loop ends
            // with Count-1; for an empty list it stays -1, which also equals Count-1.
            int chooseIndex = -1;
            foreach (var touch in savedList)
            {
                chooseIndex++;
                // In top-down coordinates, touch.y <= keeper y means the touch is at or above the
                // keeper on screen.
                if (Math.Abs(touch.x - keeperPosViewport.x) <= range_hor / 2f &&
                    touch.y <= keeperPosViewport.y && touch.y >= keeperPosViewport.y - range_ver)
                {
                    break;
                }
            }

            // Also rejects the case where the trail's last point is the first match, because start
            // and end would then be the same point.
            if (chooseIndex != savedList.Count - 1)
            {
                filterList.Add(new Vector2(savedList[chooseIndex].x, savedList[chooseIndex].y));
                filterList.Add(new Vector2(savedList.Last().x, savedList.Last().y));

                // Protobuf repeated fields start empty, and the dive conversion writes Direction,
                // Velocity and Touch by index, so the slots must exist first.
                SGKeepingParams keepParams = new SGKeepingParams();
                keepParams.Direction.Add(0);
                keepParams.Direction.Add(0);
                keepParams.Direction.Add(0);
                keepParams.Velocity.Add(0);
                keepParams.Velocity.Add(0);
                keepParams.Velocity.Add(0);
                keepParams.Touch.Add(0);
                keepParams.Touch.Add(0);
                CnvTouchPointToDiveParams(filterList, keepParams);

                var maxLeaping = GetKeeperConfig<float>("Att_GKLeaping_Max");
                var tiredFactor = GetKeeperConfig<float>("TiredValueLeapFactor");
                var velocity = new Vector3(keepParams.Velocity[0], keepParams.Velocity[1], keepParams.Velocity[2]);
                // Uses the same fatigue formula as DiveByParas, but this path charges the local
                // player's tired value.
                Singleton<DataCenter>.Instance.MyTiredValue += velocity.sqrMagnitude / maxLeaping / maxLeaping * tiredFactor;

                SyncGKeepingCmdMsg msg = new SyncGKeepingCmdMsg();
                msg.KeepParams = keepParams;
                // The parameters are only sent out here; this method does not dispatch a
                // KeeperJumpMsg or set lastKeepingParams.
                Singleton<Game>.Instance.SendExternalMsg(msg);
                
                Debug.Log("send keeping params");
                
            }
        }
    }

    /// <summary>
    /// 只用于表现层,判断是否在线（还有掉线状态）
    /// </summary>
    public bool IsOnline
    {
        get
        {
            // Reads the online state from the DataCenter message for this side, not from Profile.
            // A robot counts as online only once that message and its BasicData exist.
            if (IsMyPlayer())
            {
                if (Singleton<DataCenter>.Instance.MyPlayerMsg == null ||
                    Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData == null)
                {
                    return false;
                }

                if (IsRobot)
                {
                    return true;
                }

                return Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.IsOnline;
            }
            else
            {
                if (Singleton<DataCenter>.Instance.OppPlayerMsg == null ||
                    Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData == null)
                {
                    return false;
                }

                if (IsRobot)
                {
                    return true;
                }

                return Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.IsOnline;
            }
        }
    }

    public bool IsMyPlayer()
    {
        return this.GetEntityType() == Pk2Proto.Etype.MyPlayer;
    }

    public bool IsOppPlayer()
    {
        return this.GetEntityType() == Pk2Proto.Etype.OppPlayer;
    }

    /// <summary>
    /// A single list is reused as the answer in PvE target and integral modes, so the player has no
    /// polygon colliders there.
    /// </summary>
    List<Polygon2D> emptyColliders = new List<Polygon2D>();
    public override List<Polygon2D> GetAllPolygonColliders()
    {
        if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_TARGET ||
            Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_INTEGRAL)
        {
            return emptyColliders;
        }

        // A shooter uses the base colliders. A keeper's polygons are rebuilt from the current
        // clip, animation progress, position and rotation, so they follow the dive pose.
        if (IsShooter)
        {
            return base.GetAllPolygonColliders();
        }
        else
        {
            return PlayerColliderHelper.Instacne.GetPlayerColliders(GetAnimationCurrentClipId(), StateMachine.GetAnimationPercent(), GetPosition(), GetRotation());
        }
    }

    /// <summary>
    /// The touches come in top-down screen coordinates and are flipped back for ScreenPointToRay.
    /// The start point is the keeper when first equals last, as in a click; otherwise it is the
    /// start touch's hit on GoalPlane. The end touch is always raycast.
    /// </summary>
    private void CnvTouchPointToDiveParams(List<Vector2> touch, SGKeepingParams paras)
    {
        Vector3 keeperPos = GetKeeper().GetPosition();
        Vector3 startPoint3D = Vector3.zero;
        Vector3 diveTarget3D = Vector3.zero;

        Camera cam = CameraManager.Instance.GetCamera(CameraManager.CameraType.KeeperCamera);
        if (touch.First() == touch.Last()) {
        	startPoint3D = keeperPos;
        }
        else {
	        Ray startRay = cam.ScreenPointToRay(new Vector3(touch.First().x, Screen.height - touch.First().y));
	        RaycastHit[] starthits = Physics.RaycastAll(startRay);
	        // Single needs exactly one hit whose transform is named GoalPlane; zero or several
	        // such hits throw.
	        var st = starthits.Single( t => t.transform.name == "GoalPlane");
	        startPoint3D = (st.point).ToMyVector3();
	
        }
        
        Ray startDiveRay = cam.ScreenPointToRay(new Vector3(touch.Last().x, Screen.height - touch.Last().y));
        RaycastHit[] enddhits = Physics.RaycastAll(startDiveRay);
        var ed = enddhits.Single(t => t.transform.name == "GoalPlane");
        diveTarget3D = (ed.point).ToMyVector3();

        float diveHeightScale = GetKeeperConfig<float>("Att_LeapingScale");

        Vector3 clampDir = diveTarget3D - startPoint3D;
        // Scales the swipe vector and lays it from the keeper, so the target is relative to the
        // keeper, not the absolute touch. For example, start (0, 0, 100) and end (0, 200, 150)
        // with scale 1.2 give an offset of (0, 240, 60) from keeperPos.
        Vector3 clampPos = clampDir * diveHeightScale + keeperPos;
        float time = 0;
        // The flight time filled in by GetDiveParams is not used by this caller.
        GetDiveParams(clampPos, paras, ref time);
    }

    public override List<Box> GetAllBoxColliders()
    {
        // Clearing empties the list handed out by the previous call before a new list replaces it,
        // so callers holding an older result see it emptied.
        if (allBoxs != null)
        {
            allBoxs.Clear();
        }

        allBoxs = PlayerColliderHelper.Instacne.GetBoxPlayerColliders(this.GetAnimationCurrentClipId(), StateMachine.GetAnimationPercent(), GetPosition(), GetRotation());
        return allBoxs;
    }

    /// <summary>
    /// Variant dive solver using the same coordinates: y is lateral, z is height, and x is forced
    /// to the keeper's depth. It adds an AI move-mode sidestep, and for long dives it pulls the
    /// target back by a fixed 133 units, with a 25.8 sideways push for wide dives.
    /// </summary>
    public void GetDiveParams2(Vector3 touch3D, SGKeepingParams ret, ref float time)
    {
        Player keeper = GetKeeper();

        // 载入外部参数
        float gravity = keeper.GetGravity();
        Vector3 keeperPos = keeper.GetPosition();
        Goal target = Goal.GetGoal();

        // 获取外部变量
        float diveHeightScale = GetKeeperConfig<float>("Att_LeapingScale");
        float yOriginOffset = GetKeeperConfig<float>("GKTargetMinY");
        float maxDi = GetKeeperConfig<float>("GKTargetMaxY") * diveHeightScale;
        float maxDitargetz = GetKeeperConfig<float>("GKTargetMaxX") * diveHeightScale + keeperPos.y;
        float minDitargetz = GetKeeperConfig<float>("GKTargetMinX") * diveHeightScale + keeperPos.y;
        float shortJumpWidth = (GetKeeperConfig<float>("ShortJumpWidth")) / 2;
        float keeperHeight = GetKeeperConfig<float>("GKStandingHeight");

        // Flattens the target into the keeper's own depth plane so the dive is purely lateral and
        // vertical.
        touch3D.x = keeperPos.x;

        // 引用的Lambda表达式，非内联;
        Func<float, float, float> AddUpendLine = (float AddHeight, float _gravity) =>
        {
            return Mathf.Sqrt(2 * AddHeight / _gravity) * 2;
        };

        // 判断一个比较重要的分界线，是近跳还是远跳
        if (Math.Abs(touch3D.y - keeperPos.y) < shortJumpWidth && touch3D.z < keeperHeight)
        {
            if (!Constants.UseAIMoveMode)
            {
                if (Math.Abs(touch3D.y - keeperPos.y) > 90.0f)
                {
                    // Offsets beyond 90 lengthen the hop time by 50, and smaller ones shorten it
                    // by 50.
                    time = AddUpendLine(Ball.BallRadius / 2, keeper.GetGravity()) + 50;
                }
                else
                {
                    time = AddUpendLine(Ball.BallRadius / 2, keeper.GetGravity()) - 50;
                }
                ret.Velocity[0] = 0;
                // The lateral speed covers the offset in exactly `time`. A vertical speed of
                // g*time/2 returns the keeper to launch height at the same moment.
                ret.Velocity[1] = (touch3D.y - keeperPos.y) / time;
                ret.Velocity[2] = keeper.GetGravity() * time / 2;
                ret.Direction[0] = 0;
                ret.Direction[1] = 0;
                ret.Direction[2] = 1;
                ret.Touch[0] = touch3D.y - keeperPos.y;
                ret.Touch[1] = touch3D.z;
                ret.IsShortJump = true;
            }
            else
            {
                if (touch3D.y > keeperPos.y)
                {
                    // In AI move mode the keeper sidesteps instead of hopping: the time is the
                    // move clip's length in milliseconds, the vertical speed is zero and the
                    // direction is lateral.
                    float ClipLength = AnimationManager.Instance.GetClipLength(
                        GetKeeper().animator, AnimationId.GkMoveToRight);
                    time = ClipLength * 1000;
                    ret.Velocity[0] = 0;
                    ret.Velocity[1] = (touch3D.y - keeperPos.y) / time;
                    ret.Velocity[2] = 0;
                    ret.Direction[0] = 0;
                    ret.Direction[1] = 1;
                    ret.Direction[2] = 0;
                    ret.Touch[0] = touch3D.y - keeperPos.y;
                    ret.Touch[1] = touch3D.z;
                }
                else
                {
                    float ClipLength = AnimationManager.Instance.GetClipLength(
                        GetKeeper().animator, AnimationId.GkMoveToLeft);
                    time = ClipLength * 1000;
                    ret.Velocity[0] = 0;
                    ret.Velocity[1] = (touch3D.y - keeperPos.y) / time;
                    ret.Velocity[2] = 0;
                    ret.Direction[0] = 0;
                    ret.Direction[1] = 1;
                    ret.Direction[2] = 0;
                    ret.Touch[0] = touch3D.y - keeperPos.y;
                    ret.Touch[1] = touch3D.z;
                }

                ret.IsShortJump = true;
            }
        }
        else
        {
            ret.IsShortJump = false;

            // 控制DI范围
            if (touch3D.z < yOriginOffset) {
                touch3D.z = yOriginOffset;
            }

            if (touch3D.z > maxDi) {
                touch3D.z = maxDi;
            }

            if (touch3D.y < minDitargetz) {
                touch3D.y = minDitargetz;
            }

            if (touch3D.y > maxDitargetz) {
                touch3D.y = maxDitargetz;
            }
            
            ret.Touch[0] = touch3D.y - keeperPos.y;
            ret.Touch[1] = touch3D.z;

            // 计算偏移

            float yLength = 133f;
            float clampRange = 25.8f;
            // Moves the target yLength units back toward the keeper along the keeper-to-target
            // line. For example, a target 333 units away becomes a point 200 units from the
            // keeper.
            Vector3 diveConnerActual = keeperPos + (touch3D - keeperPos) - ((touch3D - keeperPos).normalized * yLength);

            // Lateral offsets of 200 or more get a further 25.8-unit push perpendicular to the
            // point, signed by the dive side.
            if (Math.Abs(touch3D.y - keeperPos.y) >= 200f) {
                if (touch3D.y > keeperPos.y) {
                    diveConnerActual += clampRange * Vector3.Cross(diveConnerActual.ToUnityVector3(), Vector3.back).ToMyVector3().normalized;
                }
                else {
                    diveConnerActual -= clampRange * Vector3.Cross(diveConnerActual.ToUnityVector3(), Vector3.back).ToMyVector3().normalized;
                }
            }

            // Keeps the aimed point at least 1 unit high.
            if (diveConnerActual.z < 1.0f) {
                diveConnerActual.z = 1.0f;
            }

            if (divePoint == null) {
                divePoint = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                divePoint.transform.localScale = Vector3.one * 0.1f;
                divePoint.name = "divePoint";
                divePoint.gameObject.SetActive(false);
            }
            divePoint.transform.position = touch3D.ToUnityVector3();
            // tan(π/4) = 1, which is a 45° minimum launch slope.
            float tantheta = (float)Math.Tan(Math.PI * 0.25);

            float D_xy = (new Vector2(diveConnerActual.x, diveConnerActual.y) - new Vector2(keeperPos.x, keeperPos.y)).magnitude;
            // First tries the launch whose apex is exactly at the point's height; if that launch
            // is flatter than 45°, it switches to a 45° launch through the same point.
            Vector2 DVectorConer = GetVelocity_ByHeight(D_xy, diveConnerActual.z - keeperPos.z, gravity, out time);

            if (DVectorConer.y < DVectorConer.x * tantheta) {
                DVectorConer = GetVelocity_ByAngle(D_xy, diveConnerActual.z - keeperPos.z, gravity, tantheta, out time);
            }

        	Vector3 dir =
        		new Vector3((diveConnerActual.x - keeperPos.x) / D_xy * DVectorConer.x,
        		            (diveConnerActual.y - keeperPos.y) / D_xy * DVectorConer.x,
        		            DVectorConer.y);

        	ret.Velocity[0] = 0;
        	ret.Velocity[1] = dir.y;
        	ret.Velocity[2] = dir.z;

        	// In this variant Direction is the keeper-to-point offset, whereas GetDiveParams
        	// stores the point-to-touch offset.
        	Vector3 PA = diveConnerActual - keeperPos;
        	ret.Direction[0] = PA.x;
        	ret.Direction[1] = PA.y;
        	ret.Direction[2] = PA.z;
        }
    }

    public float MoveSpeed { get; set; }

    /// <summary>
    /// Converts a 3D target relative to the goal into keeper launch parameters, writing into
    /// pre-sized repeated fields. Short hops solve a symmetric jump. Full dives shrink the target
    /// toward the origin, clamp it, pull it back toward the keeper by a distance that grows with
    /// reach, and solve a projectile to that point. The leftover offset is stored as Direction and
    /// the flight time goes to `time`.
    /// </summary>
    public void GetDiveParams(Vector3 touch3D, SGKeepingParams ret, ref float time)
    {
        // In debug mode a marker prefab shows the incoming target.
        if (Constants.DebugMode)
        {
            if (divePoint == null)
            {
                GameObject DivePointPrefab = ResourceManager.Instance.Load<GameObject>("GamePlay/DivePoint");
                divePoint = GameObject.Instantiate(DivePointPrefab);
                divePoint.name = "ClampPos";
            }

            divePoint.transform.position = touch3D.ToUnityVector3();

        }

        Player keeper = GetKeeper();

        // 载入外部参数
        float gravity = keeper.GetGravity();
        Vector3 keeperPos = keeper.GetPosition();
        Goal target = Goal.GetGoal();
        touch3D.x = keeperPos.x;

        // 获取外部变量
        float diveHeightScale = GetKeeperConfig<float>("Att_LeapingScale");
        float yOriginOffset = GetKeeperConfig<float>("GKTargetMinY");
        float maxDi = GetKeeperConfig<float>("GKTargetMaxY") * diveHeightScale;
        float maxDitargetz = GetKeeperConfig<float>("GKTargetMaxX") * diveHeightScale + keeperPos.y;
        float minDitargetz = GetKeeperConfig<float>("GKTargetMinX") * diveHeightScale + keeperPos.y;
        float shortJumpWidth = GetKeeperConfig<float>("ShortJumpWidth") / 2;
        float keeperHeight = GetKeeperConfig<float>("GKStandingHeight");
        // tan 45° = 1, the minimum launch slope for full dives.
        float eular45tan = (float)Math.Tan((Math.PI * 45.0) / 180.0);

        // 引用的Lambda表达式，非内联;
        Func<float, float, float> AddUpendLine = (float AddHeight, float _gravity) =>
        {
            return Mathf.Sqrt(2 * AddHeight / _gravity) * 2;
        };

        // 判断一个比较重要的分界线，是近跳还是远跳
        if (Math.Abs(touch3D.y - keeperPos.y) < shortJumpWidth && touch3D.z < keeperHeight)
        {
            if (Math.Abs(touch3D.y - keeperPos.y) > 90.0f)
            {
                time = AddUpendLine(Ball.BallRadius / 2, keeper.GetGravity()) + 50;
            }
            else
            {
                time = AddUpendLine(Ball.BallRadius / 2, keeper.GetGravity()) - 50;
            }
            ret.Velocity[0] = 0;
            ret.Velocity[1] = (touch3D.y - keeperPos.y) / time;
            ret.Velocity[2] = keeper.GetGravity() * time / 2f;
            ret.Direction[0] = 0;
            ret.Direction[1] = 0;
            ret.Direction[2] = 1;
            ret.Touch[0] = touch3D.y - keeperPos.y;
            ret.Touch[1] = touch3D.z;
            ret.IsShortJump = true;
        }
        else
        {

            // 对触点进行收缩, 用极坐标收缩
            var radiusYZ = Math.Abs(touch3D.y);

            // Moves the target 50 units toward the origin along its own (y, z) direction. For
            // example, y 300 and z 400 give a ratio of 4/3, so deltaHrz = sqrt(2500/(25/9)) = 30
            // and deltaVert = 40, moving the target to (270, 360). With z <= 0 only the height
            // drops, by 50.
            if (radiusYZ > shortJumpWidth)
            {
                var len = 50;

                float deltaHrz, deltaVert;

                if (touch3D.z <= 0) {
                    deltaVert = len;
                    deltaHrz = 0;
                }
                else {
                    deltaHrz = (float)Math.Sqrt(len * len / (touch3D.z * touch3D.z / (radiusYZ * radiusYZ) + 1));
                    deltaVert = deltaHrz * touch3D.z / radiusYZ;
                }

                // Subtracts toward zero on either side, so left and right targets both shrink
                // inward.
                touch3D.y -= touch3D.y > 0 ? deltaHrz : -deltaHrz;
                touch3D.z -= deltaVert;
            }

            ret.IsShortJump = false;

            // Same clamping as the variant: height between GKTargetMinY and GKTargetMaxY*scale,
            // lateral within the scaled offsets from the keeper.
            if (touch3D.z < yOriginOffset) {
                touch3D.z = yOriginOffset;
            }

            if (touch3D.z > maxDi) {
                touch3D.z = maxDi;
            }

            if (touch3D.y < minDitargetz) {
                touch3D.y = minDitargetz;
            }

            if (touch3D.y > maxDitargetz) {
                touch3D.y = maxDitargetz;
            }

            ret.Touch[0] = touch3D.y - keeperPos.y;
            ret.Touch[1] = touch3D.z;

            // 计算偏移

            Vector3 D = target.MaxEdge;
            Vector3 A = target.MinEdge;

            if (Constants.DebugMode)
            {
                if (divePoint == null)
                {
                    GameObject DivePointPrefab = ResourceManager.Instance.Load<GameObject>("GamePlay/DivePoint");
                    divePoint = GameObject.Instantiate(DivePointPrefab);
                    divePoint.name = "ClampPos";
                }

                divePoint.transform.position = touch3D.ToUnityVector3();

            }
            float yLength = GetKeeperConfig<float>("GKSpreadHeight");
            float min = Math.Min(shortJumpWidth, yLength);
            // Half the goal's diagonal in the y-z plane, measured between its min and max edges;
            // this is where the pull-back reaches its full length.
            float newYLength = UnityEngine.Vector2.Distance(new UnityEngine.Vector2(A.y, A.z), new UnityEngine.Vector2(D.y, D.z)) / 2f;
            float A1 = min;
            float A2 = yLength;

            float angleArc;

            float distance = (touch3D - keeperPos).magnitude;
            // The pull-back distance is min up to distance min, rises linearly to GKSpreadHeight
            // at half the diagonal, and stays there beyond it. For example, with min 100,
            // half-diagonal 300, spread 150 and distance 200: (100/200)*50 + 100 = 125. If half
            // the diagonal is not above min, the middle branch cannot be reached, so its divisor
            // is never zero or negative.
            if (distance <= min)
            {
                angleArc = A1;
            }
            else if (distance < newYLength)
            {
                angleArc = (distance - min) / (newYLength - min) * (A2 - A1) + A1;
            }
            else
            {
                angleArc = A2;
            }

            // A pull-back longer than the reach itself is cut to half the distance, so the aimed
            // point stays between the keeper and the touch.
            if (angleArc > distance)
            {
                angleArc = distance / 2f;
            }

            // Moves the target toward the keeper by exactly angleArc along the keeper-to-target
            // line.
            Vector3 diveConnerActual = touch3D - ((angleArc / distance) * (touch3D - keeperPos));
            if (Constants.DebugMode)
            {
                if (realPos == null)
                {
                    GameObject RealPosPrefab = ResourceManager.Instance.Load<GameObject>("GamePlay/DivePoint");
                    realPos = GameObject.Instantiate(RealPosPrefab);
                    realPos.name = "RealPos";
                    realPos.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                }
                realPos.transform.position = diveConnerActual.ToUnityVector3();
            }
            float D_xy = (new Vector2(diveConnerActual.x, diveConnerActual.y) - new Vector2(keeperPos.x, keeperPos.y)).magnitude;
            // Same rule as the variant: aim for an apex at the point's height, and switch to a 45°
            // launch if that would be flatter.
            Vector2 DVectorConer = GetVelocity_ByHeight(D_xy, diveConnerActual.z - keeperPos.z, gravity, out time);

            if (DVectorConer.y < DVectorConer.x * eular45tan)
            {
                DVectorConer = GetVelocity_ByAngle(D_xy, diveConnerActual.z - keeperPos.z, gravity, eular45tan, out time);
            }

            Vector3 dir =
                new Vector3((diveConnerActual.x - keeperPos.x) / D_xy * DVectorConer.x, (diveConnerActual.y - keeperPos.y) /
                            D_xy * DVectorConer.x, DVectorConer.y);

            ret.Velocity[0] = 0;
            ret.Velocity[1] = dir.y;
            ret.Velocity[2] = dir.z;

            // Direction points from the reached point to the clamped target and has length
            // angleArc.
            Vector3 PA = touch3D - diveConnerActual;
            ret.Direction[0] = PA.x;
            ret.Direction[1] = PA.y;
            ret.Direction[2] = PA.z;
        }
    }

    /// <summary>
    /// Projectile with launch slope tanA passing through horizontal distance D and height H: vx² =
    /// G·D²/(2(D·tanA − H)). For example, D 200, H 100, G 0.01 and tanA 1 give vx = vy ≈ 1.414 and
    /// t ≈ 141.4. A real result needs D·tanA &gt; H.
    /// </summary>
    Vector2 GetVelocity_ByAngle(float D, float H, float G, float tanA, out float t)
    {
        Vector2 V0 = new Vector2();

        V0.x = (float)Math.Sqrt(G * D * D / (D * tanA - H) / 2);
        V0.y = V0.x * tanA;

        t = D / V0.x;
        return V0;
    }

    /// <summary>
    /// t is the time to rise H and stop under G, so the apex lands at height H. The vertical speed
    /// is G·t and the horizontal speed covers D in t. For example, H 100 and G 0.02 give t = 100
    /// and vy = 2; D = 200 gives vx = 2.
    /// </summary>
    Vector2 GetVelocity_ByHeight(float D, float H, float G, out float t)
    {
        t = (float)Math.Sqrt(2 * H / G);
        return new Vector2(D / t, G * t);
    }

    public static Player GetKeeper()
    {
        // Not cached: the roles are re-read on every call. The opponent is returned whenever the
        // local player is missing or not the keeper.
        Player player = (Player)EntityManager.Instance.GetEntity(Etype.MyPlayer);
        if (player != null && player.IsKeeper)
        {
            return player;
        }
        else
        {
            Player oppPlayer = (Player)EntityManager.Instance.GetEntity(Etype.OppPlayer);
            return oppPlayer;
        }
    }

    public static Player GetShooter()
    {
        // Mirror of GetKeeper: the opponent is returned whenever the local player is missing or is
        // the keeper.
        Player player = (Player)EntityManager.Instance.GetEntity(Etype.MyPlayer);
        if (player != null && !player.IsKeeper)
        {
            return player;
        }
        else
        {
            Player oppPlayer = (Player)EntityManager.Instance.GetEntity(Etype.OppPlayer);
            return oppPlayer;
        }
    }

    public SShootingParams CalShootParas(Vector2 touchPoint, float touchSpeedFactor, Vector3 ballForward, bool kickCal = false)
    {
        // The ball's converter fills Direction by index, so three slots are added first.
        SShootingParams paras = new SShootingParams();
        paras.Direction.Add(0);
        paras.Direction.Add(0);
        paras.Direction.Add(0);
        Ball.CnvTouchsToSpeed(touchPoint, touchSpeedFactor, paras, ballForward, kickCal);
        return paras;
    }

    public SShootingParams CalShootParas(List<TouchRecord> m_TouchTrack)
    {
        SShootingParams paras = new SShootingParams();
        paras.Direction.Add(0);
        paras.Direction.Add(0);
        paras.Direction.Add(0);

        bool IsBackWard = false;

        // With a null track, the parameters come back with a zeroed direction. The backward flag
        // the converter reports is not passed on.
        if (m_TouchTrack != null)
            Ball.CnvTouchsToSpeed(m_TouchTrack, paras, ref IsBackWard);
        return paras;
    }

    public override Pk2Proto.Etype GetEntityType()
    {
        // IsMyPlayer, IsOppPlayer and the config routing all depend on this value.
        return PlayerType;
    }

    public float GetGravity()
    {
        if (IsMyPlayer())
        {
            // PlayerGravity is written by ApplyAttributes from the diving stat.
            return GameConfigurations.Instance.GetMyConfig<float>("PlayerGravity");
        }
        else
        {
            return GameConfigurations.Instance.GetOppConfig<float>("PlayerGravity");
        }
    }

    public Dummys.DummyType DummyType { get; set; }

    public override Animator Animator
    {
        get
        {
            if (animator == null)
            {
                animator = GetModel().GetComponent<Animator>();
                if (animator != null)
                {
                    // The animator is disabled the first time it is fetched from the model.
                    animator.enabled = false;
                }
            }
            return animator;
        }
    }
    public void ResetPosAndRotation()
    {
        // Keeper: reset the model, stand on its dummy, face the ball dummy, go idle, zero motion
        // and announce KeeperResetedMsg. Shooter: face along its dummy's forward, stand on it,
        // play the ready clip, then reset the model.
        if (IsKeeper)
        {
            Goal goal = (Goal)EntityManager.Instance.GetEntity(Etype.Goal);
            ResetModel();
            Transform keeper = Singleton<Dummys>.Instance.GetDummyTransform(DummyType);
            SetPosition(keeper.GetPosition());
            var ballIndex = Dummys.DummyType.DummyBall3;
            if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
            {
                // In shooting mode the ball dummy is chosen by name; for example, BallPosIndex 2
                // selects DummyBall2. Enum.Parse throws if no member has that name.
                ballIndex = (Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType), "DummyBall" + Singleton<Game>.Instance.BallPosIndex);
            }
            Vector3 targetBallPos = Singleton<Dummys>.Instance.GetDummyTransform(ballIndex).GetPosition();
            Vector3 AKeeperPos = GetPosition();
            Vector3 AB = targetBallPos -
                         AKeeperPos; //AB相减得到方向向量，那么点B+y*AB是B所在直线延长线上的点，如果y为负数，那么方向相反，注意，AB是归一化之后的向量，否则距离则为y
            AB = new Vector3(AB.x, AB.y, 0); //直接截断z得到XY方向向量，与站在水平面不同
            // The rotation turns the model's +x axis toward the ball dummy.
            Quaternion rotation = Quaternion.FromToRotation(Vector3.right, Singleton<Dummys>.Instance.GetDummyTransform(ballIndex).position - this.transform.position);
            Quaternion inverse = rotation.ToMyRotation();
            SetRotation(inverse);
            this.SetAnimationClip(AnimationId.Idle, true, -1f, null, true);

            Speed = Vector3.zero;
            Acceleration = Vector3.zero;

            KeeperResetedMsg msg = new KeeperResetedMsg();
            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
        }
        else
        {
            Transform ty = Singleton<Dummys>.Instance.GetDummyTransform(DummyType);

            // Rotation is cleared to identity before the facing from the dummy's forward is
            // applied.
            SetRotation(Quaternion.identity);
            var inverse = (Quaternion.FromToRotation(Vector3.right, ty.forward).ToMyRotation());
            SetRotation(inverse);

            SetPosition(ty.GetPosition());
            this.SetAnimationClip(AnimationId.ShooterReady, true, -1f, null, true);
            ResetModel();
        }
    }

    /// <summary>
    /// Moves the player back onto its dummy without touching rotation, animation or motion.
    /// </summary>
    public void ResetPosition()
    {
        ResetModel();
        Transform ty = Singleton<Dummys>.Instance.GetDummyTransform(DummyType);
        SetPosition(ty.GetPosition());
    }

    public bool IsGKeeping
    {
        get
        {
            // Decided from the game mode and side rather than IsKeeper: in goalkeeping mode the
            // local player keeps, and in shooting mode the opponent does.
            return Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING && this.PlayerType == Etype.MyPlayer ||
                Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING && this.PlayerType == Etype.OppPlayer;
        }
    }

    public bool IsShooting
    {
        get
        {
            return Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING && this.PlayerType == Etype.MyPlayer ||
                Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING && this.PlayerType == Etype.OppPlayer;
        }
    }

    public void DiveByClick(Vector2 screenPos)
    {
        // Flips to top-down y, as DiveByTouch does, because the conversion flips it back.
        screenPos = new Vector2(screenPos.x, Screen.height - screenPos.y);
        List<Vector2> filterList = new List<Vector2>();
        // The point is added twice so that first equals last, which makes the conversion start the
        // dive from the keeper's position. Unlike DiveByTouch, no fatigue is charged here.
        filterList.Add(new Vector2(screenPos.x, screenPos.y));
        filterList.Add(new Vector2(screenPos.x, screenPos.y));

        SGKeepingParams keepParams = new SGKeepingParams();
        keepParams.Direction.Add(0);
        keepParams.Direction.Add(0);
        keepParams.Direction.Add(0);
        keepParams.Velocity.Add(0);
        keepParams.Velocity.Add(0);
        keepParams.Velocity.Add(0);
        keepParams.Touch.Add(0);
        keepParams.Touch.Add(0);
        CnvTouchPointToDiveParams(filterList, keepParams);

        SyncGKeepingCmdMsg msg = new SyncGKeepingCmdMsg();
        msg.KeepParams = keepParams;
        Singleton<Game>.Instance.SendExternalMsg(msg);
 
    }

    public bool KeeperHaveGetResult()
    {
        bool retVal = false;

        // Post-increment: after Shoot() resets the count, the first three polls return false and
        // the fourth and later return true.
        retVal = _retryTime++ > 2;

        // Once a result is reported, any slow motion is restored to normal speed.
        if (retVal && Time.timeScale < 1f)
        {
            Time.timeScale = 1f;
        }

        return retVal;

    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        // The base class handles the message first; this override only adds handling for two
        // opcodes.
        base.ReciveMessage(message);

        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgOppPlayerDataChanged:
                // The model is rebuilt only on the opponent's instance, only when equipment is
                // among the changed properties, and not while MatchView is the current view.
                if (PlayerType == Etype.OppPlayer)
                {
                    var propertyMsg = message as ClientInnerMsg;
                    var changedProperties = propertyMsg.Get<List<PLAYER_DATA>>("propties");

                    if (!changedProperties.Contains(PLAYER_DATA.PpEquipments))
                    {
                        return;
                    }

                    if (Singleton<ViewManager>.Instance.CurrentViewID == "GameCore/MatchView")
                    {
                        return;
                    }

                    List<EquipingData> oppEquipingData;
                    List<JerseyRecord> oppJerseys;
                    UsingBaseAppearance oppBaseAppearance = null;
                    Singleton<DataCenter>.Instance.GetOppAppearance(out oppEquipingData, out oppJerseys,
                        out oppBaseAppearance);
                    EquipedAppearanceData oppEquipedAppearance = new EquipedAppearanceData();
                    EquipedAppearanceDataExtensions.FromEquipedAppearancesData(oppEquipedAppearance,
                        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.EquipedCostume, oppBaseAppearance
                        , oppEquipingData, oppJerseys,
                        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.Gender == "male");

                    GameObject oppModel =
                        EntityGenerator.Instance.OppPlayer(oppEquipedAppearance, false);
                    oppModel.name = "oppPlayerModel";

                    // The freshly generated model replaces the current one.
                    ChangeModel(oppModel, false);
                }

                break;
            case OPCODE_GAME.MsgHaveModelPropetyChanged:
                var msg = (message as ClientInnerMsg);
                var name = msg.Get<string>("name");

                if (name.Equals("myplayer"))
                {
                    var scale_pre = msg.Get<Vector3>("preScale");
                    var scale_now = msg.Get<Vector3>("nowScale");
                    // Scale changes on "myplayer" apply only while the local player is keeping.
                    // They resize the collider helper, and the model fades to half alpha when the
                    // x scale differs from 1 by more than 0.1. For example, 1.2 fades it and 1.05
                    // leaves it opaque.
                    if (GetMyPlayer().IsKeeper)
                    {
                        PlayerColliderHelper.Instacne.Scale = scale_now;

                        if (Mathf.Abs(scale_now.x - 1) > 0.1f)
                        {
                            GetMyPlayer().SetTransparent(0.5f);
                        }
                        else
                        {
                            GetMyPlayer().SetTransparent(1f);
                        }
                    }
                }

                // A left-hand scale from either player is copied onto the collider helper's hand
                // bone.
                if (name.Equals("myplayer.bip01lhand") || name.Equals("oppplayer.bip01lhand"))
                {
                    var scale_now = msg.Get<Vector3>("nowScale");
                    //修改PlayerCollideHelp中的手的大小
                    PlayerColliderHelper.Instacne.transform.FindChildRecursive("Bip01 L Hand").localScale = scale_now;
                }
                break;
        }
    }

    /// <summary>
    /// 重新计算基础的能力参数
    /// </summary>
    public void RecalBaseAbilities()
    {
        // Writes go to this side's base config, and the Stat_ values are copied from the
        // attributes before the derived values are recomputed.
        System.Action<string, object> SetConfig2;

        if (PlayerType == Etype.MyPlayer)
        {
            SetConfig2 = GameConfigurations.Instance.SetMyBaseConfig;
        }
        else
        {
            SetConfig2 = GameConfigurations.Instance.SetOppBaseConfig;
        }

        if (PlayerType == Etype.MyPlayer)
        {
            ApplyAttributes(Singleton<DataCenter>.Instance.MyAttributes, SetConfig2, true);
        }
        else
        {
            ApplyAttributes(Singleton<DataCenter>.Instance.OppAttributes, SetConfig2, true);
        }
    }

    public void RecalEnhancedAbiliteis()
    {
        // Writes go to this side's current config. The Stat_ values are not copied, so the derived
        // values come from whatever stats GetConfig currently returns.
        System.Action<string, object> SetConfig2;

        if (PlayerType == Etype.MyPlayer)
        {
            SetConfig2 = GameConfigurations.Instance.SetMyConfig;
        }
        else
        {
            SetConfig2 = GameConfigurations.Instance.SetOppConfig;
        }

        if (PlayerType == Etype.MyPlayer)
        {
            ApplyAttributes(Singleton<DataCenter>.Instance.MyAttributes, SetConfig2);
        }
        else
        {
            ApplyAttributes(Singleton<DataCenter>.Instance.OppAttributes, SetConfig2);
        }
    }

    void ApplyAttributes(FinalAttr myAttributes, System.Action<string, object> SetConfig, bool needRemapAttributes = false)
    {
        // normalize is 1, so every division by it leaves the value unchanged.
        var normalize = 1f;
        // 如果进行重映射
        if (needRemapAttributes) {
        	SetConfig("Stat_Power", myAttributes.Power / normalize);
        	SetConfig("Stat_Reaction", myAttributes.Reaction / normalize);
        	SetConfig("Stat_Accuracy", myAttributes.Accuracy / normalize);
        	// Some stat keys are fed from differently named attributes: LeftCurl fills Stat_Curve,
        	// BallHolding fills Stat_Defense and InitialPassion fills Stat_Agility.
        	SetConfig("Stat_Curve", myAttributes.LeftCurl / normalize);
        	SetConfig("Stat_RightCurl", myAttributes.RightCurl / normalize);
        	SetConfig("Stat_Elevation", myAttributes.Elevation / normalize);
        	SetConfig("Stat_Sidestep", myAttributes.SideStep / normalize);
        	SetConfig("Stat_Diving", myAttributes.Diving / normalize);
        	SetConfig("Stat_Defense", myAttributes.BallHolding / normalize);
        	SetConfig("Stat_Endurance", myAttributes.Endurance / normalize);
        	SetConfig("Stat_PassionIncrease", myAttributes.PassionIncrease / normalize);
        	SetConfig("Stat_Agility", myAttributes.InitialPassion / normalize);
        }
        

        //射门属性
        var ballSpeedMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_BallSpeedMax");
        var ballSpeedMin = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_BallSpeedMin");
        var BasicSwingSpeed = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_BasicSwingSpeed");
        var ArrowSwingSpeedMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_ArrowSwingSpeedMax");
        var maxPowerTooHighAngle =
            GameConfigurations.Instance.GetMyBaseConfig<float>("Global_SkewingAngleMax");
        var minPowerTooHighAngle =
            GameConfigurations.Instance.GetMyBaseConfig<float>("Global_SkewingAngleMin");
        var curlMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_LeftCurlMax");
        var rcurlMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_RightCurlMax");
        var elevationMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_ElevationMax");
        var elevationMin = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_ElevationMin");
        //守门属性
        var sidestepSpeedMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_SideStepSpeedMax");
        var divingMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_GKLeapingMaxScale");
        var divingMin = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_GKLeapingMinScale");
        var gravityMin = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_PlayerGravityMin");
        var gravityMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_PlayerGravityMax");
        //其他能力属性
        var maxarrowang = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_ArrowSwingExAngleMax");
        var tiredValueMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_TiredValueMax");
        var initialpassionMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_InitialPassionMax");
        var ballLosePercentageMax =
            GameConfigurations.Instance.GetMyBaseConfig<float>("Global_BallLosePercentageMax");
        var ballLosePercentageMin =
            GameConfigurations.Instance.GetMyBaseConfig<float>("Global_BallLosePercentageMin");


        var powerScaleMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_PowerSliderScaleMax");
        var powerScaleMin = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_PowerSliderScaleMin");
        var ballWeightMin = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_BallWeightMin");
        var ballWeightMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_BallWeightMax");

        var sidestepSpeedMin = GameConfigurations.Instance.GetMyConfig<float>("Global_SideStepSpeedMin");

        var curlMin = GameConfigurations.Instance.GetMyConfig<float>("Global_LeftCurlMin");
        var rcurlMin = GameConfigurations.Instance.GetMyConfig<float>("Global_RightCurlMin");

        var basicAgilityTargetOffset = GameConfigurations.Instance.GetMyConfig<float>("Global_TargetOffsetMin");
        var extraAgilityTargetOffset = GameConfigurations.Instance.GetMyConfig<float>("Global_TargetOffsetMax");

        var basicEnduranceAnimationSpeed =
            GameConfigurations.Instance.GetMyConfig<float>("Global_AnimationRateMin");
        var extraEnduranceAnimationSpeed =
            GameConfigurations.Instance.GetMyConfig<float>("Global_AnimationRateMax");

        var basicDefenseColliderSize =
            GameConfigurations.Instance.GetMyConfig<float>("Global_CollisionFactorMin");
        var extraDefenseColliderSize = GameConfigurations.Instance.GetMyConfig<float>("Global_CollisionFactorMax");


        // Each max here normalizes its stat; power is divided by Stat_MaxPower.
        float maxDef = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxPower") / normalize;
        float maxRec = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxReaction") / normalize;
        float maxAcc = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxAccuracy") / normalize;
        float maxCurve = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxCurve") / normalize;
        float maxRC = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxRightCurl") / normalize;
        float maxEl = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxElevation") / normalize;
        float maxSS = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxSidestep") / normalize;
        float maxDf = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxDiving") / normalize;
        float maxGH = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxDefense") / normalize;
        float maxAgi = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxAgility") / normalize;


        // The stats are read back through GetConfig from this player's current store as ints. They
        // are divided by float maxima below, so no integer division occurs.
        var power = GetConfig<int>("Stat_Power");
        var reaction = GetConfig<int>("Stat_Reaction");
        var accu = GetConfig<int>("Stat_Accuracy");
        var curve = GetConfig<int>("Stat_Curve");
        var rcurve = GetConfig<int>("Stat_RightCurl");
        var elevation = GetConfig<int>("Stat_Elevation");
        var sideStep = GetConfig<int>("Stat_Sidestep");
        var divingVal = GetConfig<int>("Stat_Diving");
        var strongHand = GetConfig<int>("Stat_Defense");
        var endurance = GetConfig<int>("Stat_Endurance");
        var ballAid = GetConfig<int>("Stat_PassionIncrease");
        var agilityVal = GetConfig<int>("Stat_Agility");

        #region 射门能力配置

        // Linear mapping from stat to range. For example, speeds 20–40 with power 50 out of 100
        // give 30.
        var bsSpeed = ballSpeedMin + (power / maxDef) * (ballSpeedMax - ballSpeedMin);
        SetConfig("Att_BallSpeed_Max", bsSpeed);

        // enterStadiumId counts from 1, so it is shifted to a zero-based index; an id of 0 would
        // fall outside the list.
        var stadium = Singleton<DataCenter>.Instance.AllStadiumsData.Stadiums[Singleton<DataCenter>.Instance.enterStadiumId - 1];
        // A shortfall of reaction below the stadium's requirement and accumulated fatigue both
        // speed up the aim-arrow swing, and the result is clamped between the basic and maximum
        // speeds. For example, a base of 1, max 3, a 20-point shortfall out of 100 (0.6) and
        // fatigue adding 1 give 2.6. The fatigue term reads MyTiredValue for either side.
        var arrSwingSpeed = BasicSwingSpeed + ((long)stadium.ReactionNeeded - reaction) / maxRec * ArrowSwingSpeedMax +
            Singleton<DataCenter>.Instance.MyTiredValue / tiredValueMax * maxarrowang;
        arrSwingSpeed = Mathf.Clamp(arrSwingSpeed, BasicSwingSpeed, ArrowSwingSpeedMax);
        SetConfig("ArrowSwingSpeed", arrSwingSpeed);

        // Better accuracy lowers the skew angle, moving from the maximum at 0 to the minimum at
        // full accuracy.
        var powerTooHighAngle = maxPowerTooHighAngle -
            (accu / maxAcc) * (maxPowerTooHighAngle - minPowerTooHighAngle);
        SetConfig("PowerTooHighSkewingAngle", powerTooHighAngle);

        var maxCurveAngle = curlMin + (curve / maxCurve) * (curlMax - curlMin);
        SetConfig("MaxHorLeftAcc", maxCurveAngle);

        var rMaxCurveAngle = rcurlMin + (rcurve / maxRC) * (rcurlMax - rcurlMin);
        SetConfig("MaxHorRightAcc", rMaxCurveAngle);

        var maxElevationAngle = elevationMin + (elevation / maxEl) * (elevationMax - elevationMin);
        SetConfig("maxElevationAngle", maxElevationAngle);

        #endregion

        #region 守门能力配置

        var keeperMoveSpeed = sidestepSpeedMin + (sideStep / maxSS) * (sidestepSpeedMax - sidestepSpeedMin);
        // Each sidestep is taken as lasting 0.6, so the move speed is the step size divided by it.
        // For example, a step of 60 gives a speed of 100.
        var timeForOneStep = 0.6f;
        var speed2 = keeperMoveSpeed / timeForOneStep;
        SetConfig("KeeperMoveSpeed", speed2);
        SetConfig("KeeperMoveStep", keeperMoveSpeed);

        // The diving stat drives both the leap scale used by the dive solvers and the keeper's
        // gravity, so both change together.
        var leaping = divingMin + (divingVal / maxDf) * (divingMax - divingMin);
        SetConfig("Att_LeapingScale", leaping);

        var gravity = gravityMin + (divingVal / maxDf) * (gravityMax - gravityMin);
        SetConfig("PlayerGravity", gravity);

        // A full holding stat gives a loss chance of 0; a stat of 0 gives the maximum.
        var bloodGain = (1 - (strongHand / maxGH)) * ballLosePercentageMax;
        SetConfig("BallLosePercentage", bloodGain);

        // The interpolation runs inverted: full reaction lands on the basic offset and zero
        // reaction on the extra one. The stored value is divided by 100.
        var targetOffsetMax = Mathf.Lerp(
            basicAgilityTargetOffset, extraAgilityTargetOffset,
            1 - (reaction / maxRec));
        SetConfig("BallOffset", targetOffsetMax / 100);
        // Agility interpolates the get-up animation speed between the endurance minimum and
        // maximum.
        var diveAnimationSpeed =
            Mathf.Lerp(basicEnduranceAnimationSpeed, extraEnduranceAnimationSpeed, agilityVal / maxAgi);

        SetConfig("AnimationGetUpSpeed", diveAnimationSpeed);

        // The holding stat also scales the keeper's collider size between its minimum and maximum.
        var diveCollider = Mathf.Lerp(basicDefenseColliderSize, extraDefenseColliderSize,
                                                strongHand / maxGH);
        SetConfig("KeeperColliderSize", diveCollider);

        #endregion
    }
}

using System;
using System.Collections.Generic;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;

/// <summary>
/// The ball in play, in the game's axes (x toward the goal, y to the left, z up), centimetres and
/// milliseconds. A shot starts at Direction * Speed under the acceleration (0, -RotSpeed / 1e6,
/// -BallGravity), bounces on the floor (FloorReboundDecayZ), hits the colliders of the other
/// entities, and is a goal when it crosses the goal mouth; the net cage then keeps it in.
/// </summary>
public class Ball : Entity
{
    const float RollDeceleration = 0.0002f;
    const float RestSpeed = 0.01f;
    const float CloseToGoalDistance = 200f;
    const uint MaxFlyTime = 4000;
    const int StationaryMs = 150;
    const int SwipeTimeOutMs = 900;
    const float SwipeFullPowerMs = 300f;
    const float SwipeMaxYaw = 45f;

    enum ShotKind { Straight, Curve, Drop }

    public float BallRadius = 11f;
    public BallState BallState { get; private set; }
    public BallResult BallResult { get; private set; }
    public SShootingParams m_initSpeed = NewParams();
    public event Action<SShootingParams> shooted;
    public uint? LastShootTime { get; set; }
    public Dummys.DummyType DummyType { get; set; }
    public float TouchSpeedFactor { get; set; }
    public bool Replay { get; set; }
    public bool DetachFromPhysisUpdate { get; set; }
    public bool holdingByKeeper;
    public bool CollideHand { get; set; }
    public bool CollideKeeper { get; set; }
    public string CollideTecArea { get; private set; }
    public bool BallIntersetPlayerVolume { get; private set; }
    public bool isDropBall;
    public float ballAccrSpeed;

    SShootingParams pendingParams;
    SShootingParams lastShotParams;
    int shootDelayFrames;
    Transform model;
    Transform holdDummy;
    uint flyTime;
    bool inGoal;
    bool onFloor;
    bool closeToGoalSent;
    readonly List<string> collideTriggers = new List<string>();
    readonly List<Vector3> flightLog = new List<Vector3>();
    readonly List<ShotKind> myGoalsInMatch = new List<ShotKind>();

    public override Etype GetEntityType()
    {
        return Etype.Ball;
    }

    public static Ball GetBall()
    {
        return (Ball)EntityManager.Instance.GetEntity(Etype.Ball);
    }

    static SShootingParams NewParams()
    {
        var p = new SShootingParams();
        p.Direction.Add(0);
        p.Direction.Add(0);
        p.Direction.Add(0);
        return p;
    }

    static float Gravity
    {
        get { return Player.GetShooterConfig<float>("BallGravity"); }
    }

    public Transform GetModel()
    {
        return model;
    }

    /// <summary>
    /// The new model becomes the visible child; an old model still under the ball is destroyed.
    /// </summary>
    public void ChangeModel(GameObject newModel, bool notify = true)
    {
        if (model != null && model.gameObject != newModel && model.parent == transform)
        {
            Destroy(model.gameObject);
        }
        model = newModel.transform;
        model.SetParent(transform, false);
        model.localPosition = Vector3.zero;
        model.gameObject.SetActive(true);
        if (notify)
        {
            Singleton<MessageDispatcher>.Instance.DispatchMessage(new ClientInnerMsg(OPCODE_GAME.MsgBallModelChanged));
        }
    }

    public void CloseTrail()
    {
        foreach (var trail in GetComponentsInChildren<TrailRenderer>(true))
        {
            trail.enabled = false;
        }
    }

    public void ClearLogBuffer()
    {
        flightLog.Clear();
    }

    /// <summary>
    /// Starts a new match: forgets the shots of the last one and puts the ball on its dummy.
    /// </summary>
    public void ResetPosAndState(bool interpolate)
    {
        myGoalsInMatch.Clear();
        InterpolateInView = interpolate;
        ResetBallState();
    }

    public void ResetBallState()
    {
        Transform dummy = Singleton<Dummys>.Instance.GetDummyTransform(DummyType);
        if (dummy != null)
        {
            SetPosition(dummy.GetPosition());
        }
        Speed = Vector3.zero;
        Acceleration = Vector3.zero;
        rotateSpeed = Quaternion.identity;
        BallState = BallState.Ready;
        BallResult = BallResult.Unknow;
        pendingParams = null;
        LastShootTime = null;
        holdingByKeeper = false;
        holdDummy = null;
        DetachFromPhysisUpdate = false;
        CollideHand = false;
        CollideKeeper = false;
        CollideTecArea = null;
        BallIntersetPlayerVolume = false;
        isDropBall = false;
        ballAccrSpeed = 0;
        inGoal = false;
        onFloor = false;
        closeToGoalSent = false;
        flyTime = 0;
        collideTriggers.Clear();
        Goal goal = Goal.GetGoal();
        if (goal != null)
        {
            Vector3 min = goal.MinEdge, max = goal.MaxEdge;
            float left = Mathf.Max(min.y, max.y), right = Mathf.Min(min.y, max.y), top = Mathf.Max(min.z, max.z);
            float back = Mathf.Max(min.x, max.x), floor = Mathf.Min(min.z, max.z);
            cageBoundary = new WorldSquare(new Vector3(back, left, top), new Vector3(back, right, top),
                new Vector3(back, right, floor), new Vector3(back, left, floor));
        }
    }

    /// <summary>
    /// The shot waits until Shoot; delayFrames holds it back that many ticks after Shoot. The shot's
    /// time (LastShootTime) is taken here, when the shooter's command sets it (VC_Shooting7 marks the
    /// ball shot there), before the kick animation meets the ball.
    /// </summary>
    public void SetShootingParams(SShootingParams paras, int delayFrames = 0)
    {
        pendingParams = paras;
        LastShootTime = Tool.GetFrameTime();
        shootDelayFrames = delayFrames;
        m_initSpeed = paras;
    }

    public bool HasShootingParams()
    {
        return pendingParams != null;
    }

    /// <summary>
    /// Launches the pending shot; with Replay set, the previous shot is repeated.
    /// </summary>
    public void Shoot()
    {
        SShootingParams p = Replay && lastShotParams != null ? lastShotParams : pendingParams;
        if (p == null)
        {
            return;
        }
        pendingParams = null;
        lastShotParams = p;
        m_initSpeed = p;
        holdingByKeeper = false;
        holdDummy = null;
        // the listeners (the guides) may set the shot before it flies
        if (shooted != null)
        {
            shooted(p);
        }
        if (p.Speed == 0)
        {
            // held back by a guide (the keeper's first lesson): the ball stays on its spot
            return;
        }
        Speed = new Vector3(p.Direction[0], p.Direction[1], p.Direction[2]) * p.Speed;
        ballAccrSpeed = -p.RotSpeed / 1000f / 1000f;
        Acceleration = new Vector3(0, ballAccrSpeed, -Gravity);
        BallState = BallState.Flying;
        BallResult = BallResult.Unknow;
        flyTime = 0;
        onFloor = false;
        flightLog.Clear();
        var msg = new ClientInnerMsg(OPCODE_GAME.MsgBallShooted);
        msg.Put("para", p);
        // through the game, so that a robot keeper (RobotServerAgent) hears of the shot and dives
        Singleton<Game>.Instance.ReciveMessage(msg);
    }

    public void SetHoldingDummy(Player player)
    {
        holdDummy = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyBall, player.transform) ?? player.transform;
        holdingByKeeper = player.IsKeeper;
        Speed = Vector3.zero;
        Acceleration = Vector3.zero;
        rotateSpeed = Quaternion.identity;
        if (BallState != BallState.Ready)
        {
            SetResult(BallResult.Fail);
        }
        BallState = BallState.BeHold;
        SetPosition(holdDummy.GetPosition());
    }

    /// <summary>
    /// Lets a held ball drop under gravity; false when nobody held it.
    /// </summary>
    public bool ReleaseFromHoldingState()
    {
        if (!holdingByKeeper)
        {
            return false;
        }
        holdingByKeeper = false;
        holdDummy = null;
        BallState = BallState.Release;
        Speed = Vector3.zero;
        Acceleration = new Vector3(0, 0, -Gravity);
        onFloor = false;
        return true;
    }

    public List<string> GetAllCollideTrigger()
    {
        return collideTriggers;
    }

    public bool IsOnlyDropBallInMarth()
    {
        return IsOnly(ShotKind.Drop);
    }

    public bool IsOnlyCurveBallInMarth()
    {
        return IsOnly(ShotKind.Curve);
    }

    public bool IsOnlyStraightBallInMarth()
    {
        return IsOnly(ShotKind.Straight);
    }

    bool IsOnly(ShotKind kind)
    {
        return myGoalsInMatch.Count > 0 && myGoalsInMatch.TrueForAll(k => k == kind);
    }

    /// <summary>
    /// Linear from MinBallSpeed at 0 to Att_BallSpeed_Max * maxSpeedFactor at 1 (cm/ms).
    /// </summary>
    public float TouchFactorToSpeed(float factor, float maxSpeedFactor = 1f)
    {
        float min = Player.GetShooterConfig<float>("MinBallSpeed");
        float max = Player.GetShooterConfig<float>("Att_BallSpeed_Max") * maxSpeedFactor;
        return min + (max - min) * factor;
    }

    /// <summary>
    /// touchPoint is where the foot meets the ball (-1..1 from its centre): lower lifts the shot
    /// between min- and maxElevationAngle, off-centre gives side spin up to MaxHorLeftAcc or
    /// MaxHorRightAcc. The arrow gives the heading; an over-powered real kick is skewed.
    /// </summary>
    public void CnvTouchsToSpeed(Vector2 touchPoint, float touchSpeedFactor, SShootingParams paras, Vector3 ballForward, bool kickCal)
    {
        Vector3 heading = ballForward.ToMyVector3();
        heading.z = 0;
        if (kickCal && touchSpeedFactor > 1f)
        {
            float skew = Player.GetShooterConfig<float>("PowerTooHighSkewingAngle") * Mathf.Clamp01(touchSpeedFactor - 1f);
            heading = Turn(heading, UnityEngine.Random.Range(-skew, skew));
        }
        heading.Normalize();
        float touchX = Mathf.Clamp(touchPoint.x, -1f, 1f);
        float touchY = Mathf.Clamp(touchPoint.y, -1f, 1f);
        float elevation = Mathf.Lerp(Player.GetShooterConfig<float>("minElevationAngle"),
            Player.GetShooterConfig<float>("maxElevationAngle"), (1f - touchY) / 2f) * Mathf.Deg2Rad;
        Vector3 dir = heading * Mathf.Cos(elevation) + Vector3.forward * Mathf.Sin(elevation);
        float maxAcc = Player.GetShooterConfig<float>(touchX > 0 ? "MaxHorLeftAcc" : "MaxHorRightAcc");
        paras.Direction.Clear();
        paras.Direction.Add(dir.x);
        paras.Direction.Add(dir.y);
        paras.Direction.Add(dir.z);
        paras.Speed = TouchFactorToSpeed(touchSpeedFactor);
        paras.RotSpeed = -touchX * maxAcc * 1000f;
        TouchSpeedFactor = touchSpeedFactor;
        m_initSpeed = paras;
    }

    /// <summary>
    /// A swipe (screen y downward): its speed gives the power, its side angle turns the shot off
    /// the line to the keeper, its bow gives the spin and its length the lift.
    /// </summary>
    public void CnvTouchsToSpeed(List<TouchRecord> track, SShootingParams paras, ref bool isBackWard)
    {
        TouchRecord begin = track[0], end = track[track.Count - 1];
        Vector2 chord = new Vector2(end.posX - begin.posX, begin.posY - end.posY);
        isBackWard = chord.y <= 0;
        float length = Mathf.Max(chord.magnitude, 1f);
        float time = Mathf.Max(end.time - begin.time, 1);
        float bow = 0;
        foreach (var p in track)
        {
            Vector2 off = new Vector2(p.posX - begin.posX, begin.posY - p.posY);
            float side = (off.x * chord.y - off.y * chord.x) / length;
            if (Mathf.Abs(side) > Mathf.Abs(bow))
            {
                bow = side;
            }
        }
        float factor = Mathf.Clamp01(length / Screen.height * SwipeFullPowerMs / time);
        Vector3 toKeeper = Goal.GetGoal().GetKeeperPos() - GetPosition();
        toKeeper.z = 0;
        float yaw = Mathf.Clamp(Mathf.Atan2(chord.x, Mathf.Abs(chord.y)) * Mathf.Rad2Deg, -SwipeMaxYaw, SwipeMaxYaw);
        Vector2 touch = new Vector2(Mathf.Clamp(-2f * bow / length, -1f, 1f), Mathf.Clamp(1f - 2f * chord.y / Screen.height, -1f, 1f));
        CnvTouchsToSpeed(touch, factor, paras, Turn(toKeeper, yaw).ToUnityVector3(), false);
    }

    /// <summary>
    /// Turns a game-axes heading to the right (toward -y) by degrees.
    /// </summary>
    static Vector3 Turn(Vector3 v, float degrees)
    {
        float a = degrees * Mathf.Deg2Rad;
        return new Vector3(v.x * Mathf.Cos(a) + v.y * Mathf.Sin(a), v.y * Mathf.Cos(a) - v.x * Mathf.Sin(a), v.z);
    }

    /// <summary>
    /// Walks a swipe from its first record until it stops longer than StationaryMs or runs past
    /// SwipeTimeOutMs; firstChangePoint is where it first turns back on x or y (else the end).
    /// </summary>
    public bool GetSampledTouchPoints(List<TouchRecord> touches, out bool isInterruptByTimeOut, out bool isInterruptByStationaryOut,
        TouchRecord lastPoint, TouchRecord beginPoint, TouchRecord firstChangePoint)
    {
        isInterruptByTimeOut = false;
        isInterruptByStationaryOut = false;
        if (touches == null || touches.Count == 0)
        {
            return false;
        }
        Copy(touches[0], beginPoint);
        Copy(touches[0], lastPoint);
        int dirX = 0, dirY = 0, count = 1;
        bool changed = false;
        for (int i = 1; i < touches.Count; i++)
        {
            TouchRecord prev = touches[i - 1], p = touches[i];
            if (p.time - beginPoint.time > SwipeTimeOutMs)
            {
                isInterruptByTimeOut = true;
                break;
            }
            if (p.time - prev.time > StationaryMs)
            {
                isInterruptByStationaryOut = true;
                break;
            }
            int sx = Math.Sign(p.posX - prev.posX), sy = Math.Sign(p.posY - prev.posY);
            if (!changed && ((sx != 0 && dirX != 0 && sx != dirX) || (sy != 0 && dirY != 0 && sy != dirY)))
            {
                changed = true;
                Copy(prev, firstChangePoint);
            }
            dirX = sx != 0 ? sx : dirX;
            dirY = sy != 0 ? sy : dirY;
            Copy(p, lastPoint);
            count++;
        }
        if (!changed)
        {
            Copy(lastPoint, firstChangePoint);
        }
        return count > 1;
    }

    static void Copy(TouchRecord from, TouchRecord to)
    {
        to.posX = from.posX;
        to.posY = from.posY;
        to.time = from.time;
    }

    public override void OnFixedUpdate()
    {
        if (DetachFromPhysisUpdate)
        {
            return;
        }
        if (BallState == BallState.BeHold)
        {
            if (holdDummy != null)
            {
                SetPosition(holdDummy.GetPosition());
            }
            return;
        }
        if (BallState == BallState.Ready || (Speed == Vector3.zero && Acceleration == Vector3.zero))
        {
            return;
        }
        if (shootDelayFrames > 0)
        {
            shootDelayFrames--;
            return;
        }
        UpdateEntity();
        flyTime += PK2.Time.DeltaTimeMs;
        flightLog.Add(m_position);
        if (!inGoal)
        {
            CollideEntities();
            CheckGoalPlane();
        }
        else
        {
            CheckCollideGoal(BallRadius);
        }
        CheckFloor();
        if (BallResult == BallResult.Unknow && flyTime > MaxFlyTime)
        {
            SetResult(BallResult.Fail);
        }
    }

    void SetResult(BallResult result)
    {
        if (BallResult != BallResult.Unknow)
        {
            return;
        }
        BallResult = result;
        if (BallState == BallState.Flying)
        {
            BallState = BallState.Done;
        }
        Player shooter = Player.GetShooter();
        if (result == BallResult.Goal && shooter != null && shooter.IsMyPlayer())
        {
            myGoalsInMatch.Add(isDropBall ? ShotKind.Drop : m_initSpeed.RotSpeed != 0 ? ShotKind.Curve : ShotKind.Straight);
        }
    }

    /// <summary>
    /// Below the floor the ball bounces up with FloorReboundDecayZ of its fall speed; once that is
    /// too small to leave the floor for a tick it rolls, slowing by RollDeceleration, and stops.
    /// </summary>
    void CheckFloor()
    {
        if (!onFloor)
        {
            if (m_position.z >= BallRadius || speed.z > 0)
            {
                return;
            }
            float bounce = Mathf.Abs(speed.z) * Player.GetShooterConfig<float>("FloorReboundDecayZ");
            SetPosition(new Vector3(m_position.x, m_position.y, BallRadius));
            if (bounce > Gravity * PK2.Time.DeltaTimeMs)
            {
                Speed = new Vector3(speed.x, speed.y, bounce);
                return;
            }
            onFloor = true;
            Acceleration = Vector3.zero;
        }
        float horizontal = new Vector2(speed.x, speed.y).magnitude;
        float slowed = horizontal - RollDeceleration * PK2.Time.DeltaTimeMs;
        if (slowed > RestSpeed)
        {
            Speed = new Vector3(speed.x, speed.y, 0) * (slowed / horizontal);
            return;
        }
        Speed = Vector3.zero;
        rotateSpeed = Quaternion.identity;
        SetResult(BallResult.Fail);
        if (BallState == BallState.Release)
        {
            BallState = BallState.Done;
        }
    }

    /// <summary>
    /// A goal is a crossing of the front plane of the net inside the posts and under the bar.
    /// </summary>
    void CheckGoalPlane()
    {
        Goal goal = Goal.GetGoal();
        if (goal == null)
        {
            return;
        }
        float planeX = goal.GetPlaneX();
        if (!closeToGoalSent && m_position.x >= planeX - CloseToGoalDistance)
        {
            closeToGoalSent = true;
            Singleton<MessageDispatcher>.Instance.DispatchMessage(new CloseToGoalMsg());
        }
        if (oldPosition.x >= planeX || m_position.x < planeX)
        {
            return;
        }
        Vector3 hit = Vector3.Lerp(oldPosition, m_position, (planeX - oldPosition.x) / (m_position.x - oldPosition.x));
        Vector3 min = goal.MinEdge, max = goal.MaxEdge;
        bool inside = hit.y > Mathf.Min(min.y, max.y) + BallRadius && hit.y < Mathf.Max(min.y, max.y) - BallRadius
            && hit.z < Mathf.Max(min.z, max.z) - BallRadius;
        if (!inside)
        {
            SetResult(BallResult.Fail);
            return;
        }
        inGoal = true;
        isDropBall = speed.z < 0;
        var msg = new BallGoalMsg();
        AddPoint(msg.HitPoint, hit);
        SetResult(BallResult.Goal);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
    }

    static void AddPoint(Google.Protobuf.Collections.RepeatedField<float> field, Vector3 p)
    {
        field.Add(p.x);
        field.Add(p.y);
        field.Add(p.z);
    }

    /// <summary>
    /// Each collider is a polygon in the y-z plane at x = rect[0]; it is hit when the ball's
    /// centre crosses that plane this tick within a radius of the polygon. A face hit sends the
    /// ball back (ReboundSpeedX), an edge hit deflects it; triggers are only recorded.
    /// </summary>
    void CollideEntities()
    {
        Player keeper = Player.GetKeeper();
        Player shooter = Player.GetShooter();
        var messages = new List<IMessage>();
        bool bounced = false;
        var e = EntityManager.Instance.GetEntityEnumerator();
        while (e.MoveNext() && !bounced)
        {
            Entity other = e.Current.Value;
            if (other == this || other == null || other == shooter)
            {
                continue;
            }
            foreach (var poly in other.GetAllPolygonColliders())
            {
                float px = poly.rect.Count > 6 ? poly.rect[0] : float.NaN;
                if (!((oldPosition.x - px) * (m_position.x - px) <= 0) || oldPosition.x == m_position.x)
                {
                    continue;
                }
                Vector3 hit = Vector3.Lerp(oldPosition, m_position, (px - oldPosition.x) / (m_position.x - oldPosition.x));
                bool inside;
                Vector2 normal;
                if (!HitPolygon(new Vector2(hit.y, hit.z), poly.rect, out inside, out normal))
                {
                    continue;
                }
                if (poly.IsTrigger)
                {
                    collideTriggers.Add(poly.Name);
                    if (e.Current.Key == Etype.Goal && string.IsNullOrEmpty(CollideTecArea) && poly.Name.StartsWith("col_trigger"))
                    {
                        CollideTecArea = poly.Name;
                    }
                    messages.Add(InsideMsg(e.Current.Key, poly.Name, hit));
                    continue;
                }
                if (other == keeper)
                {
                    CollideKeeper = true;
                    CollideHand |= poly.Name.Contains("hand");
                }
                if (inside)
                {
                    m_position = new Vector3(px - Mathf.Sign(speed.x) * BallRadius, hit.y, hit.z);
                    Speed = new Vector3(speed.x * Player.GetShooterConfig<float>("ReboundSpeedX"), speed.y, speed.z);
                    messages.Add(InsideMsg(e.Current.Key, poly.Name, hit));
                }
                else
                {
                    Vector2 v = new Vector2(speed.y, speed.z);
                    float along = Vector2.Dot(v, normal);
                    if (along < 0)
                    {
                        v -= 2f * along * normal;
                    }
                    Speed = new Vector3(speed.x, v.x, v.y);
                    var edge = new BallCollideEdgeMsg { Who = e.Current.Key };
                    AddPoint(edge.HitPoint, hit);
                    messages.Add(edge);
                }
                bounced = true;
                break;
            }
        }
        if (bounced && speed.x <= 0)
        {
            SetResult(BallResult.Fail);
        }
        if (keeper != null && !BallIntersetPlayerVolume)
        {
            var sphere = new Sphere { Center = m_position, Radius = BallRadius };
            Vector3 n = Vector3.zero, contact = Vector3.zero;
            BallIntersetPlayerVolume = keeper.GetAllBoxColliders().Exists(b => IntersectSphereBox(sphere, b, ref n, ref contact));
        }
        messages.ForEach(m => Singleton<MessageDispatcher>.Instance.DispatchMessage(m));
    }

    static IMessage InsideMsg(Etype who, string where, Vector3 hit)
    {
        var msg = new BallCollideInsideMsg { Who = who, Where = where };
        AddPoint(msg.HitPoint, hit);
        return msg;
    }

    /// <summary>
    /// Circle of BallRadius against the convex hull of the rect's (y, z) points: inside when the
    /// centre is in the hull, else the unit normal from the nearest edge point to the centre.
    /// </summary>
    bool HitPolygon(Vector2 c, List<float> rect, out bool inside, out Vector2 normal)
    {
        var pts = new List<Vector2>();
        for (int i = 1; i + 1 < rect.Count; i += 2)
        {
            pts.Add(new Vector2(rect[i], rect[i + 1]));
        }
        pts.Sort((a, b) => a.x != b.x ? a.x.CompareTo(b.x) : a.y.CompareTo(b.y));
        var hull = new List<Vector2>();
        for (int pass = 0; pass < 2; pass++)
        {
            int start = hull.Count;
            for (int i = 0; i < pts.Count; i++)
            {
                Vector2 p = pts[pass == 0 ? i : pts.Count - 1 - i];
                while (hull.Count >= start + 2 && Cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 0)
                {
                    hull.RemoveAt(hull.Count - 1);
                }
                hull.Add(p);
            }
            hull.RemoveAt(hull.Count - 1);
        }
        inside = hull.Count >= 3;
        float best = float.MaxValue;
        normal = Vector2.zero;
        for (int i = 0; i < hull.Count; i++)
        {
            Vector2 a = hull[i], b = hull[(i + 1) % hull.Count];
            inside &= Cross(a, b, c) >= 0;
            Vector2 ab = b - a;
            float t = ab.sqrMagnitude > 0 ? Mathf.Clamp01(Vector2.Dot(c - a, ab) / ab.sqrMagnitude) : 0;
            Vector2 off = c - (a + ab * t);
            if (off.sqrMagnitude < best)
            {
                best = off.sqrMagnitude;
                normal = off.normalized;
            }
        }
        return inside || best < BallRadius * BallRadius;
    }

    static float Cross(Vector2 o, Vector2 a, Vector2 b)
    {
        return (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);
    }
}

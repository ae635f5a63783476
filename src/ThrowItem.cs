/*
 * Moves a thrown item under constant acceleration and turns its collisions into hit messages. It
 * counts a hit only when the item strikes an entity of its target type. Setup stores the target
 * and flight time and resets the state. A normal item throws at once. An item whose EntityType
 * name contains "fakeball" gets a random launch, is hidden, and waits for MsgBallShooted before
 * Throw runs. Throw turns AITool's solution into Speed and Acceleration. Each OnFixedUpdate then
 * handles floor rebounds, moves the item and tests it against other entities' polygon colliders.
 * After four rebounds it stops. Reset clears the state and removes the item from EntityManager.
 */
using System;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;

public class ThrowItem : Entity
{
    public ThrowItem() { }

    /// <summary>
    /// Supplies the skill id, user and hash code written into the hit messages.
    /// </summary>
    public Skill belongedSkillID;
    public Vector3 target;
    public bool isItemCollider;

    public float ThrowItemFlyTime { get; set; }
    public Etype EntityType { get; set; }

    public float Radius { get; set; }

    /// <summary>
    /// Only a collision with an entity of this type is treated as a hit.
    /// </summary>
    Etype targetEtype;
    /// <summary>
    /// Set by Throw; OnFixedUpdate returns immediately until then.
    /// </summary>
    bool startFly = false;
    const int maxReboundTimes = 4; //最大反弹次数

    /// <summary>
    /// Incremented by ReBoundDetection at each floor contact; reaching maxReboundTimes stops the
    /// item.
    /// </summary>
    int currentReboundTime;

    public override Etype GetEntityType()
    {
        return EntityType;
    }

    bool isFakeBall = false;

    /// <summary>
    /// Once true, OnFixedUpdate returns early; set after the rebound limit is reached.
    /// </summary>
    public bool NeedStop
    {
        get;
        set;
    }

    /// <summary>
    /// Gates both UpdateEntity and collision testing in OnFixedUpdate; cleared after the target
    /// type is hit.
    /// </summary>
    bool needCollideTest;

    public void Setup(Vector3 targetPos,
        float flyTime,
        Etype targetEntitytype,
        Skill belongedSkillID)
    {
        target = targetPos;
        ThrowItemFlyTime = flyTime;
        targetEtype = targetEntitytype;
        startFly = false;
        needCollideTest = false;
        NeedStop = false;
        this.belongedSkillID = belongedSkillID;
        currentReboundTime = 0;
        isFakeBall = EntityType.ToString().ToLower().Contains("fakeball");
        if (isFakeBall)
        {
            // The y bounds are plus and minus MinEdge.y of the goal. maxP and minP are the y
            // velocities that reach them from the ball's y in the flight time. For example,
            // MinEdge.y 3, ball y 0 and flight time 2 give 1.5 and -1.5.
            var maxSpeed = Goal.GetGoal().MinEdge.y;
            var min = -maxSpeed;
            Vector3 pos = Ball.GetBall().GetPosition();
            var offset = maxSpeed - pos.y;
            var maxP = offset / ThrowItemFlyTime;
            offset = min - pos.y;
            var minP = offset / ThrowItemFlyTime;
            var liveBall = 0.0f;

            // Rerolls until the random y velocity differs from the current Speed.y by at least 0.4
            // of the range. With the 1.5 and -1.5 above, that is 1.2.
            do
            {
                liveBall = UnityEngine.Random.Range(maxP, minP);

            } while (Mathf.Abs(Speed.y - liveBall) < 0.4 * Mathf.Abs(maxP - minP));
           
            var FirstPos = this.Speed;
            FirstPos.y = liveBall;
            // x is nudged by 0.1, and z is copied from the third direction component of the real
            // ball's initial shooting parameters.
            FirstPos.x += 0.1f;
            FirstPos.z = Ball.GetBall().m_initSpeed.Direction[2];
            this.Speed = FirstPos;
            SyncShootingCmdMsg _shootingCmd = new SyncShootingCmdMsg();
            SShootingParams _initSpeed = new SShootingParams();

            _initSpeed.Direction.Add(this.Speed.x);
            _initSpeed.Direction.Add(this.Speed.y);
            _initSpeed.Direction.Add(this.Speed.z);
            _initSpeed.Speed = 1;

            _shootingCmd.BallParams = _initSpeed;
            //计算落点
            var BallHitpod = AITool.GetBallHitPos(_shootingCmd);
            // fakeBallTarget is static, so every ThrowItem shares this predicted landing point,
            // and any Reset zeroes it for all of them.
            fakeBallTarget = BallHitpod;
            // The fake item stays hidden until Throw activates it.
            gameObject.SetActive(false);
        }
        // A fake item is thrown later, when ReciveMessage gets MsgBallShooted.
        if (!isFakeBall)
        {
            Throw();
        }
    }
    public static Vector4 fakeBallTarget;

    public void RefreshCurve(
        Vector3 targetPos)
    {
        target = targetPos;
        // Recomputes the motion from startPosition to the new target with a height of 1000 and
        // assigns the result to speed.
        Vector4 initMoveParm = AITool.CalSpeedByTimeAndHeight(
            targetPos - startPosition,
            ThrowItemFlyTime,
            1000, 0);
        speed = initMoveParm;
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);

        // The base handler runs first; only MsgBallShooted starts the throw.
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgBallShooted:
                Throw();
                break;
            default:
                break;
        }
    }

    public void Throw()
    {
        if (isFakeBall)
        {
            gameObject.SetActive(true);
        }
        isItemCollider = Player.GetMyConfig<bool>("ItemColliderCheck");
        Vector3 tmpTarget = target;
        // A zero target means none was given, so a random point inside the goal is used instead.
        if (tmpTarget == Vector3.zero)
        {
            tmpTarget = AITool.GenerateGoalInnerPos(UnityEngine.Random.Range(0, 1f));
        }
        Vector3 targetVec = tmpTarget - GetPosition();
        float maxHeight = 1000;
        // A fake item takes its flight time and maximum height from the real ball's initial
        // shooting parameters, and the target offset's z is replaced by that height.
        if (isFakeBall)
        {
            ThrowItemFlyTime = AITool.GetBallArriveGoalTime(Ball.GetBall().m_initSpeed);
            maxHeight = AITool.GetBallToMaxHegiht(Ball.GetBall().m_initSpeed);
            targetVec.z = maxHeight;
        }
        Vector4 initMoveParm = AITool.CalSpeedByTimeAndHeight(
            targetVec,
            ThrowItemFlyTime,
            maxHeight, 0);
        // The xyz of the solution become the velocity, and its w becomes the z acceleration.
        Speed = initMoveParm;
        Acceleration = new Vector3(0, 0,
            initMoveParm.w);
        // A fake item rerolls its y velocity the same way Setup does. It then has its z
        // acceleration replaced by the keeper's BallGravity config, negated.
        if (isFakeBall)
        {
            float maxSpeed = Goal.GetGoal().MinEdge.y;
          
            var min = -maxSpeed;
            Debug.LogError(" min  " + Goal.GetGoal().MinEdge.ToUnityVector3().x + " y: " + Goal.GetGoal().MinEdge.ToUnityVector3().y + " z: " + Goal.GetGoal().MinEdge.ToUnityVector3().z );
            Debug.LogError(" max  " + Goal.GetGoal().MaxEdge.ToUnityVector3().x + " y: " + Goal.GetGoal().MaxEdge.ToUnityVector3().y + " z: " + Goal.GetGoal().MaxEdge.ToUnityVector3().z);
            Vector3 pos = Ball.GetBall().GetPosition();
            var offset = maxSpeed - pos.y;
            var maxP = offset / ThrowItemFlyTime;
            offset = min - pos.y;
            var minP = offset / ThrowItemFlyTime;
            var liveBall = UnityEngine.Random.Range(maxP, minP);
            Debug.LogError(" speed_y  " + liveBall);
            do
            {
                liveBall = UnityEngine.Random.Range(maxP, minP);

            } while (Mathf.Abs(Speed.y - liveBall) < 0.4 * Mathf.Abs(maxP - minP));
           
            var FirstPos = this.Speed;
            FirstPos.y = liveBall;
            FirstPos.x += 0.1f;
            FirstPos.z = Ball.GetBall().m_initSpeed.Direction[2];
            
            this.Speed = FirstPos;
            SyncShootingCmdMsg _shootingCmd = new SyncShootingCmdMsg();
            SShootingParams _initSpeed = new SShootingParams();

            _initSpeed.Direction.Add(this.Speed.x);
            _initSpeed.Direction.Add(this.Speed.y);
            _initSpeed.Direction.Add(this.Speed.z);
            _initSpeed.Speed = 1;

            _shootingCmd.BallParams = _initSpeed;
            //计算落点
            var BallHitpod = AITool.GetBallHitPos(_shootingCmd);
            Acceleration = new Vector3(0, 0,
                  -Player.GetKeeperConfig<float>("BallGravity")); 

        }
        // Rotation speed restarts at identity for each throw; ReBoundDetection halves it on floor
        // contact.
        rotateSpeed = Quaternion.identity;

        needCollideTest = true;
        startFly = true;
    }

    Vector3 GetFakeBallTargetGoal(Vector3 velocity, Vector3 acceleration)
    {
        float endX = Goal.GetGoal().MinEdge.x; //定点
        // Predicts where the item reaches x = MinEdge.x - 50. For example, an offset of 20 at
        // velocity x 10 gives endTime 2, and position follows p + v t + a t²/2. While z is below
        // 0, flyTime loses one arc time, -2 vz / az. The z velocity is then damped by
        // FloorReboundDecayZ and z is recomputed. After 1000 passes z is forced to 0. The returned
        // x is MinEdge.x itself.
        float offsetX = endX - 50 - transform.position.x; //求X方向距离
        float endTime = offsetX / velocity.x; //求以当前初速度走offsetX要多久
        Vector3 eqnPostion = transform.position + velocity * endTime +
                             acceleration * endTime * endTime / 2; //带入Z轴加速度方程求endTime时Z方向的位移
        float flyTime = endTime;
        int whiteTrueCount = 0;

        //z轴小于0代表轨迹与地面相交，更改初速度z与加速度z继续计算

        while (eqnPostion.z < 0)
        {
            flyTime -= (-2 * velocity.z) / acceleration.z;
            velocity.z = Mathf.Abs(velocity.z * GameConfigurations.Instance.GetOppConfig<float>("FloorReboundDecayZ"));
            eqnPostion.z = transform.position.z + velocity.z * flyTime + acceleration.z * flyTime * flyTime / 2;
            whiteTrueCount++;
            if (whiteTrueCount > 1000)
            {
                eqnPostion.z = 0;
                break;
            }
        }

        eqnPostion.x = endX;
        return eqnPostion;
    }

    public override void OnFixedUpdate()
    {
        if (!startFly)
        {
            return;
        }

        if (NeedStop)
        {
            return;
        }

        // On the fourth rebound a fake item is put at local y 0 with a fixed tilt, and the item
        // stops for good.
        if (currentReboundTime >= maxReboundTimes)
        {
            if (isFakeBall)
            {
                var p = transform.localPosition;
                transform.localPosition = new Vector3(p.x, 0, p.z);
                transform.localRotation = Quaternion.Euler(-26.12f, 0, 0);
            }
            NeedStop = true;
            return;
        }
        // Rebounds are handled before the needCollideTest check, so they are still detected after
        // a target hit.
        if (isFakeBall)
        {
            ReBoundDetection();
        }

        // UpdateEntity runs only while needCollideTest is set, so after a target hit this method
        // no longer calls it.
        if (!needCollideTest)
        {
            return;
        }

        UpdateEntity();

        var enumerator = EntityManager.Instance.GetEntityEnumerator();
        while (enumerator.MoveNext())
        {
            // Entries keyed as the ball are never collision-tested against this item.
            if (enumerator.Current.Key == Etype.Ball)
            {
                continue;
            }
            var type = enumerator.Current.Key;
            var otherPolygon = enumerator.Current.Value.GetAllPolygonColliders();
            foreach (var polygon in otherPolygon)
            {
                bool penetrated =
                    false; //false 弹飞  true 穿透
                Vector3 collidePoint = Vector3.zero;
                Vector3 collideNormal;
                var collide = Collide(polygon, Radius, ref penetrated, ref collidePoint, out collideNormal);
                // For a non-player entity, speed is zeroed when the item is inside the boundary
                // and CheckCollideGoal(0.5) holds. This is tested for each of that entity's
                // polygons, whether or not Collide reported contact.
                if (type != Etype.MyPlayer && type != Etype.OppPlayer && type != Etype.Ball && CheckIsInBoundary() &&
                    CheckCollideGoal(0.5f))
                {
                    Speed = new Vector3(0, 0, 0);
                }
                // A hit sends MsgThrowItemHit with the skill id and the thrower's id, which is the
                // local id or the opponent's by SkillUser. Skill ids 4, 9 and 21 each also send a
                // message carrying the skill hash code.
                if (collide && type == targetEtype)
                {
                    var hitEvent = new ClientInnerMsg(OPCODE_GAME.MsgThrowItemHit);
                    hitEvent.Put("SkillId", belongedSkillID.SkillID);
                    hitEvent.Put("playerid",
                        belongedSkillID.SkillUser == SkillUser.MyPlayer
                            ? DataCenter.Instance.MyId
                            : DataCenter.Instance.OppPlayerMsg.BasicData.Id);
                    MessageDispatcher.Instance.DispatchMessage(hitEvent);

                    switch (belongedSkillID.SkillID)
                    {
                        case 4: //小装置技能，存测试用
                            var friendlyAiBounceHitEvent = new ClientInnerMsg(OPCODE_GAME.MsgThrowItemHit);
                            friendlyAiBounceHitEvent.Put("SkillHashCode", belongedSkillID.SkillHashCode);
                            MessageDispatcher.Instance.DispatchMessage(friendlyAiBounceHitEvent);
                            break;
                        case 9:
                            var loveShacklesHit= new ClientInnerMsg(OPCODE_GAME.MsgThrowLoveShacklesHit);
                            loveShacklesHit.Put("SkillHashCode", belongedSkillID.SkillHashCode);
                            MessageDispatcher.Instance.DispatchMessage(loveShacklesHit);
                            break;
                        case 21:
                            var jumpOppHit = new ClientInnerMsg(OPCODE_GAME.MsgThrowJumpOppHit);
                            jumpOppHit.Put("SkillHashCode", belongedSkillID.SkillHashCode);
                            MessageDispatcher.Instance.DispatchMessage(jumpOppHit);//扔物品砸中对手
                            break;
                    }
                    // Clearing this ends collision testing from the next fixed update on.
                    needCollideTest = false;
                }
            }
        }
    }

    void ReBoundDetection() //落地反弹处理
    {
        // The floor is at z = Radius, where the item's surface touches z 0. Contact clamps the
        // item there, halves the rotation angles and counts a rebound.
        if (GetPosition().z < Radius)
        {
            SetPosition(new Vector3(GetPosition().x, GetPosition().y, Radius));
            Vector3 eulerAngle = CoordinateSysExt.ToUnityRotation(rotateSpeed).eulerAngles;
            eulerAngle *= 0.5f;
            rotateSpeed = CoordinateSysExt.ToMyRotation(Quaternion.Euler(eulerAngle));
            currentReboundTime++;
            // Velocity is reflected only when the previous position was above the floor. For
            // example, Speed.z -4 with a decay of 0.5 becomes 2, and Acceleration.y is scaled by
            // the same factor.
            if (oldPosition.z > Radius)
            {
                Speed = new Vector3(Speed.x, Speed.y,
                    Math.Abs(Speed.z * Player.GetShooterConfig<float>("FloorReboundDecayZ")));
                Acceleration = new Vector3(Acceleration.x, Acceleration.y * Player.GetShooterConfig<float>("FloorReboundDecayZ"), Acceleration.z);
            }
        }
    }


    public void Reset()
    {
        // Zeroing the static target affects every ThrowItem, not only this one.
        fakeBallTarget = Vector4.zero;
        startFly = false;
        needCollideTest = false;
        NeedStop = false;

        EntityManager.Instance.RemoveEntity(this);
    }
}

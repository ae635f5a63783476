/*
 * Flies the ball from a start point toward an end point and reports arrival once through the
 * OnArriveEndPos callback. SetUp must run first: it fetches the ball, stores both points, resets
 * the flags and registers a 0.025 timer whose callback is Update. StartFly places the ball, asks
 * AITool for launch directions, keeps the first that passes two angle checks and shoots it. Update
 * then steps the ball's physics itself and fires the callback on arrival. Stop cancels the timer.
 */
using UnityEngine;
using System.Collections.Generic;
using Pk2Proto;
using System;

/// <summary>
/// 球飞特定点，用于结算中的随机红包
/// </summary>
public class FlyABall: Singleton<FlyABall>
{
    bool intialed = false;
    Ball ball;
    Vector3 startPos;
    Vector3 endPos;
    float speed;
    public Action OnArriveEndPos;
    Timer updateTimer;
    bool isFlying;
    /// <summary>
    /// Every firing path in Update checks and sets this flag, so OnArriveEndPos runs at most once
    /// per SetUp.
    /// </summary>
    bool haveFireEvent = false;
    bool arriveWithoutFlying;
    public void SetUp(Vector3 startPos, Vector3 endPos, float maxSpeed = 3.0f)
    {
        ball = Ball.GetBall();
        speed = maxSpeed;
        this.startPos = startPos.ToMyVector3();
        this.endPos = endPos.ToMyVector3();
        intialed = true;
        haveFireEvent = false;
        isFlying = false;
        arriveWithoutFlying = false;
        // Cancelling the earlier timer first keeps a repeated SetUp from leaving two timers both
        // calling Update.
        if (updateTimer!=null)
        {
            Timer.Cancel(updateTimer);
        }
        updateTimer = Timer.Register(0.025f, Update, "GameReWard", null, true, false, null);
    }
    /// <summary>
    /// 开始飞球
    /// </summary>
    public void StartFly()
    {
        // StartFly does nothing until SetUp has run at least once.
        if (!intialed)
        {
            return;
        }
        ball.SetPosition(startPos);
        List<Vector3> optimalV = AITool.CalcSpeedDirection(endPos - startPos, speed, 0f, Player.GetShooterConfig<float>("BallGravity"));
       

        List<Vector3> correctVectors = new List<Vector3>();
        //角度矫正
        foreach (var item in optimalV)
        {
            var func1 = new UnityEngine.Vector2(item.x, item.z);
            var func2 = new Vector2(1f, 0);
            // Compares the horizontal (x, z) part of a candidate with the +x axis and drops
            // candidates more than 60 degrees off.
            var angle1 = UnityEngine.Vector2.Angle(func1, func2);
            if (angle1 > 60)
            {
                continue;
            }
            // Compares the candidate's (y, x) pair with the (y, x) pair of the offset from the
            // ball, which is at startPos here, and drops candidates more than 45 degrees apart.
            var func3 = new UnityEngine.Vector2(item.y, item.x);
            var offsetPos = endPos - Ball.GetBall().GetPosition();
            var func4 = new Vector2(offsetPos.y, offsetPos.x);
            var angle2 = Vector2.Angle(func3, func4);
            if (angle2 > 45)
            {
                continue;
            }
            correctVectors.Add(item);
        }
        // Reports arrival without flying if no solution passes both angle checks, on the next tick,
        // once the caller has set OnArriveEndPos.
        if (correctVectors.Count == 0)
        {
            arriveWithoutFlying = true;
            return;
        }
        // Candidates are used in the order AITool returned them, so the first survivor wins.
        var finalVector = correctVectors[0];
        SShootingParams initSpeed = new SShootingParams();
        initSpeed.Direction.Add(finalVector.x);
        initSpeed.Direction.Add(finalVector.y);
        initSpeed.Direction.Add(finalVector.z);
        initSpeed.Speed = 1;
        ball.SetShootingParams(initSpeed, 0);
        ball.Shoot();
        isFlying = true;
    }
    private void Update()
    {
        if (arriveWithoutFlying && OnArriveEndPos != null && !haveFireEvent)
        {
            haveFireEvent = true;
            OnArriveEndPos();
        }
        if (isFlying)
        {
            // The ball only advances here, on timer ticks, so it freezes once Stop cancels the
            // timer.
            ball.OnFixedUpdate();
            if(Vector3.Distance(ball.transform.position, endPos.ToUnityVector3())<0.5f&&OnArriveEndPos!=null
                &&!haveFireEvent)
            {
                OnArriveEndPos();
                haveFireEvent = true;
            }

            // A ball that reaches the Done state also counts as arrived, even if it never came
            // within 0.5 of the end point.
            if (ball.BallState == BallState.Done && OnArriveEndPos != null && !haveFireEvent)
            {
                OnArriveEndPos();
                haveFireEvent = true;
            }
        }
    }
    public void Stop()
    {
        if (updateTimer!=null)
        {
            Timer.Cancel(updateTimer);
        }
        isFlying = false;
    }
}

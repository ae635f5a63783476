/*
 * Ends once the ball has moved far enough along z from its serve dummy toward the goal. Apply
 * reads DistanceToGoal from my player's config, takes the goal position and the serve dummy for
 * the current BallPosIndex, and computes the threshold dis. OnFixedUpdate then compares the ball's
 * z travel against it on every step.
 */
using System;
using UnityEngine;
using Google.Protobuf;
using Pk2Proto;

/// <summary>
/// 球从发球位置移动的距离达到(1-DistanceToGoal)倍的发球点到球门距离时结束
/// </Summary>
public class MDistanceDelegate : MechanismBase
{
    /// <summary>
    /// 与球门的距离
    /// </summary>
    float distanceToGoal;

    /// <summary>
    /// 球门的坐标
    /// </summary>
    Vector3 goalPos;

    /// <summary>
    /// 球的发球位置
    /// </summary>
    Vector3 initalPos;

    float dis;

    public MDistanceDelegate() : base()
    {

    }

    protected override void Apply()
    {
        base.Apply();

        distanceToGoal = myPlayer.GetConfig<float>("DistanceToGoal");

        goalPos = Goal.GetGoal().GetPosition().ToUnityVector3();

        IsOver = false;

        // The dummy type name is DummyBall followed by the index, and an index with no matching
        // enum value throws.
        initalPos = Singleton<Dummys>.Instance.GetDummyTransform((Dummys.DummyType)Enum.Parse(typeof(Dummys.DummyType), "DummyBall" + Singleton<Game>.Instance.BallPosIndex), null).position;

        // For example, a serve z of 0, a goal z of 40 and a DistanceToGoal of 0.25 give dis = 0.75
        // × 40 = 30, so the mechanism ends after 30 units of travel along z.
        dis = (1f - distanceToGoal) * Mathf.Abs(initalPos.z - goalPos.z);

    }

    public override void OnFixedUpdate()
    {
        if (!IsOver)
        {
            var ballPos = Ball.GetBall().GetPosition().ToUnityVector3();
            if (Mathf.Abs(ballPos.z - initalPos.z) >= dis)
            {
                IsOver = true;
            }
        }
    }

    /// <summary>
    /// Base message handling is not called; only TriggerMsg is handled, and it runs Apply.
    /// </summary>
    public override void ReciveMessage(IMessage message)
    {
        var msgBase = message.OpCode();
        if (msgBase == TriggerMsg)
        {
            Apply();
        }
    }

    public override void Revert()
    {
        if (!IsOver)
            return;

        // Revert only clears IsOver and does not call the base Revert.
        IsOver = false;
    }
}

/*
 * Sets the ball's z acceleration to the negative magnitude of BallGravity and keeps its x and y;
 * for example, 9.8 and -9.8 both give a z of -9.8.
 */
using UnityEngine;
using Pk2Proto;

/// <summary>
/// 改变球的加速度
/// </Summary>
public class MChangeBallAcc : MechanismBase
{
    public MChangeBallAcc() : base()
    {

    }

    protected override void Apply()
    {
        base.Apply();

        float gravity = GetConig<float>("BallGravity");
        Vector3 acceleteration = ball.Acceleration;
        this.ball.Acceleration = new Vector3(acceleteration.x, acceleteration.y, Mathf.Abs(gravity) * -1f);
    }

    public override void Revert()
    {
        if (!IsOver)
            return;

        base.Revert();
    }

}

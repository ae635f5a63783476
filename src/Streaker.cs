/*
 * Once Initail has set its endpoints, moves an entity back and forth between two positions at a
 * fixed speed, turning to face each direction. When a ball collision message names this streaker's
 * type, it plays a hurt clip whose callback switches back to the run clip.
 */
using Pk2Proto;
using UnityEngine;
public class Streaker : QuadColliderEntity
{
    bool moveToRight;
    float moveSpeed;
    Vector3 endPos;
    Vector3 startPos;

    bool haveInitial;
    /// <summary>
    /// Returned as the entity type, so collision messages match this streaker by this value.
    /// </summary>
    public Pk2Proto.Etype StreakerType;
    public override Etype GetEntityType()
    {
        return StreakerType;
    }

    public void Initail(Vector3 startPosition, Vector3 endPosition, float moveSpeed, bool moveToRight)
    {
        this.startPos = startPosition;
        this.endPos = endPosition;
        this.moveSpeed = moveSpeed;
        this.moveToRight = moveToRight;
        // Moving right starts at the start position facing +90 degrees; moving left starts at the
        // end position facing -90 degrees.
        if (moveToRight)
        {
            SetPosition(startPos);
            SetRotation(Quaternion.Euler(0, 90, 0).ToMyRotation());
        }
        else
        {
            SetPosition(endPos);
            SetRotation(Quaternion.Euler(0, -90, 0).ToMyRotation());
        }
        haveInitial = true;
    }

    public override void OnFixedUpdate()
    {
        // Does nothing until Initail has run.
        if (!haveInitial) return;
        UpdateAnimator(PK2.Time.DeltaTimeS);
        if (moveToRight)
        {
            // Each step moves moveSpeed times the frame's delta seconds; for example speed 5 and
            // 0.02 s moves 0.1 units.
            Vector3 pos=GetPosition() + moveSpeed * Vector3.right.ToMyVector3() * PK2.Time.DeltaTimeS;
            SetPosition(pos);
            SetRotation(Quaternion.Euler(0, 90, 0).ToMyRotation());
            // Within 1 unit of the end position the direction flips, and the left branch flips
            // back near the start.
            if (Vector3.Distance(pos, endPos) < 1)
            {
                moveToRight = false;
            }
        }
        else
        {
            Vector3 pos= GetPosition() + moveSpeed * Vector3.left.ToMyVector3() * PK2.Time.DeltaTimeS;
            SetPosition(pos);
            SetRotation(Quaternion.Euler(0, -90, 0).ToMyRotation());
            if (Vector3.Distance(pos, startPos) < 1)
            {
                moveToRight = true;
            }
        }
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgBallCollideEdge:
                {
                    BallCollideEdgeMsg bem = message as BallCollideEdgeMsg;
                    if (bem.Who == StreakerType)
                    {
                        // The callback is tied to the hurt clip and restores the running clip.
                        this.SetAnimationClip(AnimationId.StreakHurt, true,1, (AnimationEventInfo a) =>
                        {
                            SetAnimationClip(AnimationId.StreakRun, true);
                        });
                    }
                    break;
                }
            case OPCODE_GAME.MsgBallCollideInside:
                {
                    BallCollideInsideMsg bim = message as BallCollideInsideMsg;
                    Pk2Proto.Etype who = bim.Who;
                    if (who == StreakerType)
                    {
                        this.SetAnimationClip(AnimationId.StreakHurt, true, 1, (AnimationEventInfo a) =>
                        {
                            SetAnimationClip(AnimationId.StreakRun, true);
                        });
                    }
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

}

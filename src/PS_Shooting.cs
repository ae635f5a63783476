/*
 * Top-level shooter state. It enters the ready substate and moves to the waiting substate on
 * MsgShooterWait. Each fixed update it polls the ball until shooting parameters exist, then enters
 * the shoot substate as a live kick. Its message handler passes every message to the active
 * substate first. It then plays effects and sounds for goals and ball collisions at the reported
 * hit point.
 */
using Pk2Proto;
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Control player who is shooting.
/// </summary>
public class PS_Shooting : PlayerState
{
    List<PlayerStateEnum> subStates = new List<PlayerStateEnum>()
    {
        PlayerStateEnum.PST_ST_Ready,
        PlayerStateEnum.PST_ST_WaitCmd,
        PlayerStateEnum.PST_ST_Shoot
    };

    public override PlayerStateEnum GetPlayerStateEnum()
    {
        return PlayerStateEnum.PST_Shooting;
    }

    public override List<PlayerStateEnum> GetSubStates()
    {
        return subStates;
    }

    public override void OnEnter(StateMachieParas parars)
    {
        base.OnEnter(parars);
        RequestSubstate(PlayerStateEnum.PST_ST_Ready); 
    }

    public override void OnFixedUpdate()
    {
        base.OnFixedUpdate();
        if (currentSubState == null)
        {
            return;
        }
        switch (currentSubState.GetPlayerStateEnum())
        {
            case PlayerStateEnum.PST_ST_Ready:
            case PlayerStateEnum.PST_ST_WaitCmd:
                {
                    // Polled only from ready or waiting, so once the shoot substate is active the
                    // request is not repeated.
                    if(Ball.HasShootingParams())
                    {
                        StateMachieParas sp = new StateMachieParas();
                        // PST_ST_Shoot1 reads this flag to decide whether to reset the shooter and
                        // announce a replay.
                        sp.Set("replay", false);
                        RequestSubstate(PlayerStateEnum.PST_ST_Shoot, sp);
                        Debug.Log("request shoot");
                    }
                    break;
                }
                
        }
    }

    public override void OnMessage(Google.Protobuf.IMessage message)
    {
        base.OnMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgShooterWait:
                {
                    RequestSubstate(PlayerStateEnum.PST_ST_WaitCmd);
                    break;
                }
            case OPCODE_GAME.MsgBallGoal:
                {
                    BallGoalMsg bgm = message as BallGoalMsg;
                    // HitPoint is read as three components, so it must hold at least three
                    // entries.
                    UnityEngine.Vector3 myHitPos = new UnityEngine.Vector3(bgm.HitPoint[0], bgm.HitPoint[1], bgm.HitPoint[2]);
                    Vector3 unityHitPos = myHitPos.ToUnityVector3();

                    Effects.Instance.Play(EffectID.Wave, unityHitPos, 1);
                    break;
                }

            case OPCODE_GAME.MsgBallCollideInside:
            case OPCODE_GAME.MsgBallCollideEdge:
                {
                    // Both opcodes share this block: a failed cast to the edge message means it is
                    // the inside message, whose fields are read instead.
                    BallCollideEdgeMsg bcem =  message as BallCollideEdgeMsg;
                    Vector3 myHitPos = Vector3.zero;
                    Etype who;
                    if (bcem == null)
                    {
                        BallCollideInsideMsg bcim = message as BallCollideInsideMsg;
                        who = bcim.Who;
                        myHitPos = new Vector3(bcim.HitPoint[0], bcim.HitPoint[1], bcim.HitPoint[2]);
                    }
                    else
                    {
                        myHitPos = new Vector3(bcem.HitPoint[0], bcem.HitPoint[1], bcem.HitPoint[2]);
                        who = bcem.Who;

                    }

                    Vector3 unityHitPos = myHitPos.ToUnityVector3();
                    // Besides the two players, any Etype whose name contains playerwall in any
                    // letter case also gets the player collision effect.
                    if (who == Etype.OppPlayer || who == Etype.MyPlayer || who.ToString().ToLower().Contains("playerwall"))
                    {
                        Effects.Instance.Play(EffectID.CollidePlayer, unityHitPos, 0.5f);
                    }
                    // Goal hits add the edge effect and the bar sound.
                    if (who == Etype.Goal)
                    {
                        Effects.Instance.Play(EffectID.CollideGoalEdge, unityHitPos, 0.5f);
                        Singleton<SoundsManger>.Instance.Play(SoundID.Ball_Hit_Bar);

                    }

                    break;
                }
        }
    }
}

/*
 * Top-level goalkeeper state. It starts in the ready substate, waits for a jump command message,
 * then switches to the diving substate either at once or after the command's delay, which
 * OnFixedUpdate counts against the frame clock. It also reacts to ball collision messages. On head
 * or hair hits it plays save sounds, switches ready and flying clips to their WB variants and
 * hands the ball to the keeper, and it flags hand contacts on the ball. Messages are not forwarded
 * to substates here.
 */
using UnityEngine;

using System.Collections.Generic;
using Pk2Proto;

public class PS_GKeeping : PlayerState
{
    
    /// <summary>
    /// Set by any jump command, even one without parameters; HasGKeepingParams reports it.
    /// </summary>
    bool m_receivedGKCmd=false;
    SGKeepingParams m_DivingParams=new SGKeepingParams();
    /// <summary>
    /// Frame time at which a delayed dive should start; null when no dive is pending.
    /// </summary>
    uint? m_DiveTime;

    private List<PlayerStateEnum> subStates = new List<PlayerStateEnum>()
    {
        PlayerStateEnum.PST_ST_Ready,
        PlayerStateEnum.PST_GK_Diving,
    };

    public override List<PlayerStateEnum> GetSubStates()
    {
        return subStates;
    }

    public override PlayerStateEnum GetPlayerStateEnum()
    {
        return PlayerStateEnum.PST_GKeeping;
    }

    public override void OnEnter(StateMachieParas parars)
    {
        base.OnEnter(parars);
        RequestSubstate(PlayerStateEnum.PST_GK_Ready);
        m_receivedGKCmd = false;
        m_DiveTime = null;
        // The velocity list is padded to three entries only when it is empty, then all three are
        // zeroed for the new round.
        if (m_DivingParams.Velocity.Count==0)
        {
            m_DivingParams.Velocity.Add(0);
            m_DivingParams.Velocity.Add(0);
            m_DivingParams.Velocity.Add(0);
        }
        m_DivingParams.Velocity[2]= m_DivingParams.Velocity[1]= m_DivingParams.Velocity[0]=0;
        
    }

    private void Dive_Impl()
    {
        Player.GetKeeper().CanReDive = false;
        Singleton<SoundsManger>.Instance.Play(SoundID.Gk_Jump);
        uint deltaTS = Tool.GetFrameTime();
        StateMachieParas parass = new StateMachieParas();
        // PS_GK_Diving reads these parameters under the same "params" key.
        parass.Set("params", m_DivingParams);
        RequestSubstate(PlayerStateEnum.PST_GK_Diving, parass);
    }

    private void Dive(SGKeepingParams paras)
    {
        m_DivingParams = paras;
        // A dive with a Delay (ms, the guides' fixed dives) takes off that long after its command.
        if (paras.Delay > 0)
        {
            // Example: with frame time 1000 and Delay 300, the dive starts on the first fixed
            // update where the frame time reaches 1300. A later delayed command replaces a pending
            // time.
            m_DiveTime = Tool.GetFrameTime() + paras.Delay;
            return;
        }
        Dive_Impl();
    }

    public override void OnFixedUpdate()
    {
        base.OnFixedUpdate();
        // Checked after the base call has updated the current substate. m_DiveTime is cleared
        // before diving so a scheduled dive fires once.
        if (m_DiveTime.HasValue && Tool.GetFrameTime() >= m_DiveTime.Value)
        {
            m_DiveTime = null;
            Dive_Impl();
        }
    }

    public Ball GetBall()
    {
       // Looks the ball up in EntityManager on every call, unlike the cached Ball property of the
       // base class.
       return (Ball)EntityManager.Instance.GetEntity(Etype.Ball);
    }

    public override void OnMessage(Google.Protobuf.IMessage message)
    {

        Player goalkeeper = Player;
        switch (message.OpCode())
        {
            //gk jump message
            case OPCODE_GAME.MsgGkeeperJump:
                {
                    m_receivedGKCmd = true;
                    KeeperJumpMsg gkjm = message as KeeperJumpMsg;
                    SGKeepingParams sgp0 = gkjm.KeepParas;
                    if (sgp0 != null)
                    {
                        Dive(sgp0);
                    }
                    break;
                }
            case OPCODE_GAME.MsgBallCollideEdge:
                {
                    BallCollideEdgeMsg bem = message as BallCollideEdgeMsg;
                    // Plays the save sound only when the ball struck a player entity.
                    if (bem.Who == Etype.MyPlayer || bem.Who == Etype.OppPlayer)
                    {
                        Singleton<SoundsManger>.Instance.Play(SoundID.Gk_Save_Ball1);
                    }

                    break;
                }
            case OPCODE_GAME.MsgBallCollideInside:
                {
                    BallCollideInsideMsg bcim = (message as BallCollideInsideMsg);
                    Etype col_ball = bcim.Who;
                    string where = bcim.Where;
                    if (col_ball == Etype.MyPlayer || col_ball == Etype.OppPlayer)
                    {
                        if (where== "col_body_head" || where== "col_hair")
                        {
                            //change animation
                            string curAni = goalkeeper.GetAnimationCurrentName();
                            if (curAni == goalkeeper.AnimationIdToName(AnimationId.GkShortJUmpNB)|| curAni == goalkeeper.AnimationIdToName(AnimationId.GkReady))
                            {
                                goalkeeper.SetAnimationClip(AnimationId.GkShortJumpWB, true);
                            }
                            else if(curAni == goalkeeper.AnimationIdToName(AnimationId.GkFlyup45NB))
                            {
                                goalkeeper.SetAnimationClip(AnimationId.GkFlyup45WB, true);
                            }
                            else if(curAni == goalkeeper.AnimationIdToName(AnimationId.GkFlyup135NB))
                            {
                                goalkeeper.SetAnimationClip(AnimationId.GkFlyup135WB, true);
                            }
                            else if(curAni== goalkeeper.AnimationIdToName(AnimationId.GkFly90))
                            {
                                goalkeeper.SetAnimationClip(AnimationId.GkFly90WB, true);
                            }

                            // Checked after the clip swap, so it also holds when the keeper was
                            // already on a WB clip; in either case the save sound plays and the
                            // ball is attached to the keeper.
                            if(goalkeeper.CurrentAniName.EndsWith("WB"))
                            {
                                Singleton<SoundsManger>.Instance.Play(SoundID.Gk_Save_Ball2);

                                //change owner
                                Ball.SetHoldingDummy(goalkeeper);
                            }
                        }
                        
                        //set hands
                        if(where== "col_hand_left" || where== "col_hand_right")
                        {
                            Ball.GetBall().CollideHand = true;
                        }
                    }
                    break;
                }

            default:break;
        }
    }

    public bool HasGKeepingParams()
    {
        return m_receivedGKCmd;
    }
}

/*
 * Plays the keeper's landing after a dive and ends the dive sequence. On entry it maps the flying
 * clip that is playing to a matching landing clip. A roll variant is chosen from vertical speed
 * and sideways speed checked against keeper config. Two animation callbacks are registered: one
 * grants the player an operate chance, the other finishes the state. Each fixed tick keeps the
 * keeper on the ground, slerps rotation toward the goal when a target was set, and slides the
 * local player during side-step clips; the finishing callback zeroes motion and sends a RediveMsg
 * for the next frame.
 */
using System;
using PK2;
using UnityEngine;
/// <summary>
/// Player alone anim for landing anim, transfer prepare state when progress completed
/// </summary>
public class PST_GK_DivingLanding : PlayerState
{
    /// <summary>
    /// Equal start and end rotations mean no rotation blend; only the straight-landing fallback
    /// sets them apart.
    /// </summary>
    private UnityEngine.Quaternion m_StartRot;
    private UnityEngine.Quaternion m_EndRot;

    private AnimationEventInfo animationCallBack;

    private AnimationEventInfo closeToOver;

    /// <summary>
    /// Highest animation progress seen so far, used as the slerp factor.
    /// </summary>
    private float percent;

    /// <summary>
    /// Sideways slide speed per second for side-step clips.
    /// </summary>
    private float moveSpeed = 3f;

    public override PlayerStateEnum GetPlayerStateEnum()
    {
        return PlayerStateEnum.PST_GK_DivingLanding;
    }

    public override void OnEnter(StateMachieParas parars)
    {
        base.OnEnter(parars);
        Player player = Player;
        m_StartRot = m_EndRot = UnityEngine.Quaternion.identity;
        percent = 0;
        string cur_ani_name = player.GetAnimationCurrentName();
        // Both flags together are true only when the playing clip is neither side-step clip;
        // short-jump clips are excluded separately by prefix.
        bool notMoveShortJumpMove = cur_ani_name != player.AnimationIdToName(AnimationId.GkMoveToLeft);
        bool notMoveShortJumpMove2 = cur_ani_name != player.AnimationIdToName(AnimationId.GkMoveToRight);
        bool notMoveShortJump = notMoveShortJumpMove2 && notMoveShortJumpMove;
        if (!cur_ani_name.HasPrefix(player.AnimationIdToName(AnimationId.GkShortJump))
            && notMoveShortJump)
        {
            UnityEngine.Vector3 acc = player.Acceleration;
            UnityEngine.Vector3 speed = player.Speed;
            // Worked example: speed.z = -4 and acc.z = -10 give -4 / 10 / 2 = -0.2.
            float height = speed.z / -acc.z / 2;
            // A roll landing needs both a value below LandingRollHeight and y speed beyond
            // LandingRollSpeed in either direction.
            bool callrollover = height < Player.GetKeeperConfig<int>("LandingRollHeight")
                && UnityEngine.Mathf.Abs(speed.y) > Player.GetKeeperConfig<float>("LandingRollSpeed");
            if (cur_ani_name == player.AnimationIdToName(AnimationId.GkFlydown45))
            {
                player.SetAnimationClip(callrollover ? AnimationId.GkLanding45Roll : AnimationId.GkLanding_45);
            }
            else if (cur_ani_name == player.AnimationIdToName((AnimationId.GkFlyup45WB)))
            {
                player.SetAnimationClip((AnimationId.GkLanding45WB));
            }
            else if (cur_ani_name == player.AnimationIdToName(AnimationId.GkFlydown135))
            {
                player.SetAnimationClip(callrollover ? AnimationId.GkLanding135Roll : AnimationId.GkLanding135);
            }
            else if (cur_ani_name == player.AnimationIdToName(AnimationId.GkFlyup135WB))
            {
                player.SetAnimationClip((AnimationId.GkLanding135WB));
            }
            else
            {
                Goal goal = GetGoal();
                m_StartRot = player.GetRotation();
                m_EndRot = UnityEngine.Quaternion.FromToRotation(new UnityEngine.Vector3(0, 1, 0), goal.GetTowardDir());
                // Any other clip lands straight; a clip name ending in _WB picks the _WB landing,
                // and only this branch sets a rotation to blend toward the goal.
                player.SetAnimationClip((cur_ani_name.EndsWith("_WB") ? AnimationId.GkLanding90WB : AnimationId.GkLanding90));
            }
        }

        // Side-step clips keep playing and keep their speed, and both callbacks fire at the same
        // point, 0.8, on that clip.
        if (!notMoveShortJump)
        {
            animationCallBack = new AnimationEventInfo(playAnimator, 0.8f, player.CurrentAniName, OnAnimationEnd);
            AnimationManager.Instance.AddAnimationEvent(animationCallBack);
            closeToOver = new AnimationEventInfo(playAnimator, 0.8f, player.CurrentAniName, CloseOver);
            AnimationManager.Instance.AddAnimationEvent(closeToOver);
            Player.Acceleration = Vector3.zero;
        }
        else
        {
            // Other landings stop all motion; the operate chance arrives early at 0.1 while
            // completion waits for 1.
            float remainTime = 1f;
            animationCallBack = new AnimationEventInfo(playAnimator, remainTime, player.CurrentAniName, OnAnimationEnd);
            AnimationManager.Instance.AddAnimationEvent(animationCallBack);
            closeToOver = new AnimationEventInfo(playAnimator, 0.1f, player.CurrentAniName, CloseOver);
            AnimationManager.Instance.AddAnimationEvent(closeToOver);
            player.Speed = Vector3.zero;
            player.Acceleration = Vector3.zero;
        }
    }

    private void CloseOver(AnimationEventInfo obj)
    {
        Player.haveOperateChance = true;
    }

    public override void OnFixedUpdate()
    {
        base.OnFixedUpdate();

        // The ground clamp runs even after completion, so the keeper stays at z = 0 until the
        // state is left.
        CheckPlayerPos();

        if (CurrentStateProgress == StateProgress.completed)
        {
            return;
        }

        // Progress only moves forward: if the clip reports a lower value, for example 0.9 then
        // 0.05 after a wrap or clip change, percent jumps to 1 and the blend finishes.
        float a = Player.GetAnimationPercent();
        if (a >= percent)
        {
            percent = a;
        }
        else
        {
            percent = 1f;
        }
        if (!m_StartRot.Equals(m_EndRot))
        {
            UnityEngine.Quaternion rot = UnityEngine.Quaternion.Slerp(m_StartRot, m_EndRot, percent);
            Player.SetRotation(rot);
        }

        // Side-step drift is applied only for the local player, at moveSpeed times the fixed step
        // in seconds.
        if (Player.IsMyPlayer())
        {
            if (Player.GetAnimationCurrentClipId() == AnimationId.GkMoveToLeft)
            {
                Player.SetPosition(Player.GetPosition() + UnityEngine.Vector3.right.ToMyVector3() * moveSpeed * PK2.Time.DeltaTimeS);
            }
            if (Player.GetAnimationCurrentClipId() == AnimationId.GkMoveToRight)
            {
                Player.SetPosition(Player.GetPosition() + UnityEngine.Vector3.left.ToMyVector3() * moveSpeed * PK2.Time.DeltaTimeS);
            }
        }
    }

    private void CheckPlayerPos()
    {
        Player player = Player;
        UnityEngine.Vector3 pos = player.GetPosition();
        if (pos.z < 0)
        {
            pos.z = 0;
        }
        player.SetPosition(pos);
    }

    private void OnAnimationEnd(AnimationEventInfo info)
    {
        //完成本身动作播放
        CurrentStateProgress = StateProgress.completed;

        // Snaps to the goal-facing rotation in case the slerp had not reached 1.
        if (!m_StartRot.Equals(m_EndRot))
        {
            Player.SetRotation(m_EndRot);
        }

        // Unregisters both callbacks so neither fires again after completion.
        RemoveAllAniEvents();

        AnimationId cur_ani_clipId = Player.GetAnimationCurrentClipId();
        bool no_move_shortjump = cur_ani_clipId == AnimationId.GkMoveToLeft || cur_ani_clipId == AnimationId.GkMoveToRight;
        Player.Speed = UnityEngine.Vector3.zero;
        Player.Acceleration = UnityEngine.Vector3.zero;
        Pk2Proto.RediveMsg rediveMsg = new Pk2Proto.RediveMsg();
        // The redive message is stamped for the frame after the current one and handed to the
        // game's message intake.
        rediveMsg.FrameId = Singleton<FrameManager>.Instance.FrameId + 1;
        Singleton<Game>.Instance.ReciveMessage(rediveMsg);
    }

    /// <summary>
    /// The null checks let both the end callback and OnExit call this, and each event is removed at
    /// most once.
    /// </summary>
    private void RemoveAllAniEvents()
    {
        if (animationCallBack != null)
        {
            AnimationManager.Instance.RemoveAnimationEvent(animationCallBack);
            animationCallBack = null;
        }
        if (closeToOver != null)
        {
            AnimationManager.Instance.RemoveAnimationEvent(closeToOver);
            closeToOver = null;
        }

    }

    public override void OnExit()
    {
        base.OnExit();
        // Removes callbacks that have not fired, for example when the state is left before the
        // clip ends.
        RemoveAllAniEvents();
    }
}

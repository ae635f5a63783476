/*
 * Drives the airborne phase of a keeper dive. On entry it picks a flying clip from the takeoff
 * clip that is playing. On each fixed tick it watches the vertical speed, and once the rise ends,
 * an upward 45 or 135 clip gives way to its falling clip and a timed blend starts from the current
 * rotation toward facing the goal. Reaching the ground clamps height to zero and completes the
 * state. Short-jump clips skip the clip logic entirely, and side-step clips finish the state on
 * entry.
 */
using System;
using PK2;
using Pk2Proto;

public class PST_GK_DivingFly : PlayerState
{
    /// <summary>
    /// Rotation blend endpoints and timing; a negative m_curRotTime means no blend is running.
    /// </summary>
    private UnityEngine.Quaternion m_StartRot;
    private UnityEngine.Quaternion m_EndRot;
    private float m_RotTimeLength;
    private float m_curRotTime;

    public override PlayerStateEnum GetPlayerStateEnum()
    {
        return PlayerStateEnum.PST_GK_DivingFly;
    }

    public override void OnEnter(StateMachieParas parars)
    {
        base.OnEnter(parars);

        Player player = Player;
        // Starts with the blend disabled, so OnFixedUpdate leaves rotation alone until a descent
        // begins.
        m_curRotTime = -1;
        string cur_ani_name = player.GetAnimationCurrentName();
        if (!cur_ani_name.HasPrefix(player.AnimationIdToName(AnimationId.GkShortJump)))
        {
            if (cur_ani_name == player.AnimationIdToName(AnimationId.GkTakeoff45))
            {
                // Tilts the body by the rotation taking +Z to +Y, multiplied on the right so it
                // applies in the player's local frame, before the 45 flying clip starts.
                UnityEngine.Quaternion rot = UnityEngine.Quaternion.FromToRotation(new UnityEngine.Vector3(0, 0, 1), new UnityEngine.Vector3(0, 1, 0));
                Player.SetRotation(Player.GetRotation() * rot);
                player.SetAnimationClip(AnimationId.GkFlyup45NB);
            }
            else if (cur_ani_name == player.AnimationIdToName(AnimationId.GkTakeoff135))
            {
                UnityEngine.Quaternion rot = UnityEngine.Quaternion.FromToRotation(new UnityEngine.Vector3(0, 0, 1), new UnityEngine.Vector3(0, -1, 0));
                Player.SetRotation(Player.GetRotation() * rot);
                player.SetAnimationClip(AnimationId.GkFlyup135NB);
            }
            else if (cur_ani_name == player.AnimationIdToName(AnimationId.GkMoveToRight) || cur_ani_name == player.AnimationIdToName(AnimationId.GkMoveToLeft))
            {
                // A side-step is not a flight, so the state ends at once.
                CurrentStateProgress = StateProgress.completed;
            }
            else
            {
                player.SetAnimationClip(AnimationId.GkFly90);
            }
        }
    }

    public override void OnFixedUpdate()
    {
        base.OnFixedUpdate();

        Player player = Player;
        UnityEngine.Vector3 speed = player.Speed;
        UnityEngine.Vector3 pos = player.GetPosition();
        UnityEngine.Vector3 acc = player.Acceleration;
        string cur_ani_name = player.GetAnimationCurrentName();
        if (!cur_ani_name.HasPrefix(player.AnimationIdToName(AnimationId.GkShortJump)))
        {
            // z is the vertical axis here, so speed.z at or below zero means the apex has been
            // passed.
            if (speed.z <= 0)//速度向下
            {
                if (cur_ani_name.HasPrefix(player.AnimationIdToName(AnimationId.GkFlyup45)))
                {
                    if (cur_ani_name.HasPrefix(player.AnimationIdToName(AnimationId.GkFlyup45NB)))
                    {
                        player.SetAnimationClip(AnimationId.GkFlydown45);
                    }

                    m_StartRot = player.GetRotation();
                    m_EndRot = UnityEngine.Quaternion.FromToRotation(new UnityEngine.Vector3(0, 1, 0), GetGoal().GetTowardDir());
                    // Blend time from height and gravity: pos.z = 2 and acc.z = -10 give sqrt(2 /
                    // 10) = sqrt(0.2), about 0.45.
                    m_RotTimeLength = (float)System.Math.Sqrt(pos.z / -acc.z);
                    m_curRotTime = 0;
                }
                else if (cur_ani_name.HasPrefix(player.AnimationIdToName(AnimationId.GkFlyup135)))
                {
                    if (cur_ani_name == player.AnimationIdToName(AnimationId.GkFlyup135NB))
                    {
                        player.SetAnimationClip(AnimationId.GkFlydown135);
                    }

                    m_StartRot = player.GetRotation();
                    m_EndRot = UnityEngine.Quaternion.FromToRotation(new UnityEngine.Vector3(0, 1, 0), GetGoal().GetTowardDir());
                    // Here the height is doubled first, sqrt(2h/g), which is the fall time from
                    // rest: pos.z = 2 and acc.z = -10 give sqrt(0.4), about 0.63.
                    m_RotTimeLength = (float)System.Math.Sqrt(pos.z * 2 / -acc.z);
                    m_curRotTime = 0;
                }
            }
        }

        // Ground contact: height is clamped so the keeper never sinks below zero, and the state
        // completes.
        if (pos.z <= 0)
        {
            pos.z = 0;
            player.SetPosition(pos);

            CurrentStateProgress = StateProgress.completed;
        }

        //动态调整旋转
        if (m_curRotTime >= 0)
        {
            // Once the elapsed time reaches the blend length, the end rotation is set directly, so
            // the final pose is exact rather than a near-1 interpolation.
            m_curRotTime += Time.DeltaTimeMs;
            UnityEngine.Quaternion resultRotation;
            if (m_curRotTime < m_RotTimeLength)
            {
                resultRotation = UnityEngine.Quaternion.Lerp(m_StartRot, m_EndRot, UnityEngine.Mathf.Clamp01(m_curRotTime / m_RotTimeLength));
            }
            else
            {
                resultRotation = m_EndRot;
            }
            player.SetRotation(resultRotation);
        }
    }
}

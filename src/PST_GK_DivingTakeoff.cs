/*
 * Starts a keeper dive from the SGKeepingParams passed in under "params". After the keeper is
 * turned to face the goal, a short jump chooses a short-jump, low short-jump or side-step clip
 * from the touch point, with a fixed window for robots; motion is zeroed and most cases complete
 * immediately. A full dive picks a 45, 90 or 135 takeoff clip from the touch point and sets an end
 * rotation from the dive direction. It registers two callbacks: at clip start OnAnimationEvent
 * applies launch velocity and gravity, and at clip end OnAnimationEnded completes the state. Each
 * fixed tick slerps rotation by animation progress and clamps height at zero.
 */
using System;
using Pk2Proto;
using PK2;
using UnityEngine;
using System.Linq;

public class PST_GK_DivingTakeoff : PlayerState
{
    private UnityEngine.Quaternion m_StartRot;
    private UnityEngine.Quaternion m_EndRot;
    /// <summary>
    /// Touch[0] is compared by sign and magnitude to choose left or right, Touch[1] against height
    /// thresholds; Velocity and Direction are x, y, z triples.
    /// </summary>
    private SGKeepingParams m_DivingParams;

    private AnimationEventInfo startAnimationCallBackInfo;
    private AnimationEventInfo endAnimationCallBackInfo;
    /// <summary>
    /// Point on the side-step clip at which its end callback fires.
    /// </summary>
    float moveAniEndNorTime = 1f;
    private bool disableSmallJump;
    /// <summary>
    /// A Touch[0] magnitude of 20 or less does not count as sideways input; a Touch[1] below 80
    /// picks the low short jump.
    /// </summary>
    float moveThreadHold = 20; //方向操作门槛
    float squatThreadHold = 80;
    private float percent;
    /// <summary>
    /// Divisor on ShortJumpWidth: with a width of 140, touches beyond ±40 trigger a sideways short
    /// jump.
    /// </summary>
    float jumpRefVal = 3.5f;
    /// <summary>
    /// Flight time of a jump to height H under gravity G: the rise takes sqrt(2H/G) and is doubled
    /// for the fall, so H = 5 and G = 10 give 2.
    /// </summary>
    private float GetTime(float H, float G) {
        return Mathf.Sqrt(2 * H / G) * 2;
    }
    public override PlayerStateEnum GetPlayerStateEnum()
    {
        return PlayerStateEnum.PST_GK_DivingTakeoff;
    }

    public override void OnEnter(StateMachieParas parars)
    {
        base.OnEnter(parars);
        Goal goal = (Goal)EntityManager.Instance.GetEntity(Etype.Goal);
        Vector3 towarddir = goal.GetTowardDir();
        // Turns the model's +Y axis onto the goal's toward direction.
        UnityEngine.Quaternion rot = UnityEngine.Quaternion.FromToRotation(new UnityEngine.Vector3(0, 1, 0), towarddir);
        Player.SetRotation(rot);

        Player.ResetModel();
        // Equal rotations disable the slerp in OnFixedUpdate unless the dive branch sets a
        // different end.
        m_StartRot = m_EndRot = UnityEngine.Quaternion.identity;
        percent = 0;

        m_DivingParams = parars.Get<SGKeepingParams>("params");

        float jumpTriggerWid = Player.GetKeeperConfig<float>("ShortJumpWidth");    // GK站立时检测宽度
        float standWidth = Player.GetKeeperConfig<float>("GKStandingHeight");
        if (m_DivingParams.IsShortJump)   // 判断是站立短距离跳跃
        {
            if (Player.IsRobot)
            {
                // Robots use a fixed window 67 wide and 53 high: |Touch[0]| < 33.5 with Touch[1] <
                // 53 gives a low short jump in place.
                var robotJumpWinRange = new Rect(0f, 0, 67f, 53);
                if (Mathf.Abs(m_DivingParams.Touch[0]) < robotJumpWinRange.width / 2 && m_DivingParams.Touch[1] < robotJumpWinRange.height)
                {
                    Player.SetAnimationClip(AnimationId.GkShortJumpLowNb);
                    Player.Speed = Vector3.zero;
                    Player.Acceleration = Vector3.zero;
                    CurrentStateProgress = StateProgress.completed;
                }
                else
                {
                    if (m_DivingParams.Touch[0] > 0f)
                    {
                        Player.SetAnimationClip(AnimationId.GkMoveToRight);
                    }
                    else
                    {
                        Player.SetAnimationClip(AnimationId.GkMoveToLeft);
                    }
                    // Applies the params velocity and gravity straight away, since no start
                    // callback is registered for robots.
                    OnAnimationEvent(null);
                    CurrentStateProgress = StateProgress.completed;
                }
                return;
            }
            if (!disableSmallJump)
            {
                // The checks run in order: with a threshold of 40, Touch[0] = 50 gives a right
                // short jump, 30 a right side-step, and 10 falls through to the height checks.
                if (m_DivingParams.Touch[0] > jumpTriggerWid / jumpRefVal)
                {
                    Player.SetAnimationClip(AnimationId.GkShortJumpRNB);
                }
                else if (m_DivingParams.Touch[0] < -jumpTriggerWid / jumpRefVal)
                {
                    Player.SetAnimationClip(AnimationId.GkShortJumpLNB);
                }
                else if (m_DivingParams.Touch[0] > moveThreadHold && m_DivingParams.Touch[0] < jumpTriggerWid / jumpRefVal)
                {
                    Player.SetAnimationClip(AnimationId.GkMoveToRight);
                    // In this branch side-steps complete immediately.
                    CurrentStateProgress = StateProgress.completed;
                }
                else if (m_DivingParams.Touch[0] < -moveThreadHold && m_DivingParams.Touch[0] > -jumpTriggerWid / jumpRefVal)
                {
                    Player.SetAnimationClip(AnimationId.GkMoveToLeft);
                    CurrentStateProgress = StateProgress.completed;
                }
                else if (m_DivingParams.Touch[1] < squatThreadHold)
                {
                    Player.SetAnimationClip(AnimationId.GkShortJumpLowNb);
                }
                else
                {
                    Player.SetAnimationClip(AnimationId.GkShortJUmpNB);
                }
            }
            else
            {
                // With small jumps disabled, the side-step band widens to the full ShortJumpWidth
                // and completion waits for the clip's end callback.
                if (m_DivingParams.Touch[0] > moveThreadHold && m_DivingParams.Touch[0] < jumpTriggerWid)
                {
                    Player.SetAnimationClip(AnimationId.GkMoveToRight);
                    endAnimationCallBackInfo = new AnimationEventInfo(playAnimator, moveAniEndNorTime, Player.CurrentAniName, OnAnimationEnded);
                    AnimationManager.Instance.AddAnimationEvent(endAnimationCallBackInfo);
                }
                else if (m_DivingParams.Touch[0] < -moveThreadHold && m_DivingParams.Touch[0] > -jumpTriggerWid)
                {
                    Player.SetAnimationClip(AnimationId.GkMoveToLeft);
                    endAnimationCallBackInfo = new AnimationEventInfo(playAnimator, moveAniEndNorTime, Player.CurrentAniName, OnAnimationEnded);
                    AnimationManager.Instance.AddAnimationEvent(endAnimationCallBackInfo);
                }
                else if (m_DivingParams.Touch[1] < squatThreadHold)
                {
                    Player.SetAnimationClip(AnimationId.GkShortJumpLowNb);
                }
                else
                {
                    Player.SetAnimationClip(AnimationId.GkShortJUmpNB);
                }
            }
            // Short jumps happen in place, so all motion is cleared.
            Player.Speed = Vector3.zero;
            Player.Acceleration = Vector3.zero;
            // Leaves side-steps running so their end callback can complete the state.
            if(Player.GetAnimationCurrentClipId() != AnimationId.GkMoveToRight && Player.GetAnimationCurrentClipId() != AnimationId.GkMoveToLeft)
            {
                CurrentStateProgress = StateProgress.completed;
            }
        }
        else  // 三维扑球
        {
            m_StartRot = Player.GetRotation();
            // An all-zero direction sets up no clip or callbacks here.
            if (m_DivingParams.Direction.Any(i => i != 0f))
            {
                // Direction y is negated before building the rotation from +Z to the dive
                // direction, and the end rotation applies it in the keeper's local frame.
                UnityEngine.Quaternion rot2 = UnityEngine.Quaternion.FromToRotation(new UnityEngine.Vector3(0, 0, 1), new UnityEngine.Vector3(m_DivingParams.Direction[0], -m_DivingParams.Direction[1], m_DivingParams.Direction[2]));
                m_EndRot = m_StartRot * rot2;

                // Dives use a narrower threshold than short jumps: width / 3, so 140 gives about
                // 46.7.
                float divingWid = jumpTriggerWid / 3;

                Player.Speed = Vector3.zero;
                Player.Acceleration = Vector3.zero;
                if (m_DivingParams.Touch[0] > divingWid)  // 45度扑
                {
                    Player.SetAnimationClip(AnimationId.GkTakeoff45, false);
                }
                else if (m_DivingParams.Touch[0] < -divingWid)  // 135度扑
                {
                    Player.SetAnimationClip(AnimationId.GkTakeoff135, false);
                }
                else
                {
                    //拍的区域在门将上方
                    float divingWid90 = 50;
                    // Central touches below 50 still dive to the side given by the sign of
                    // Touch[0]; higher ones take the 90 clip.
                    if (m_DivingParams.Touch[1] < divingWid90)
                    {
                        if (m_DivingParams.Touch[0] > 0)
                        {
                            Player.SetAnimationClip(AnimationId.GkTakeoff45, false);
                        }
                        else
                        {
                            Player.SetAnimationClip(AnimationId.GkTakeoff135, false);
                        }

                    }
                    else
                    {
                        Player.SetAnimationClip(AnimationId.GkTakeoff90, false);
                    }

                }
                // Launch waits for the clip-start callback and completion waits one clip length,
                // so speed stays zero until the takeoff clip actually begins.
                startAnimationCallBackInfo = new AnimationEventInfo(playAnimator, Player.CurrentAniName, 0, OnAnimationEvent);
                endAnimationCallBackInfo = new AnimationEventInfo(playAnimator, Player.CurrentAniName, CurrentClip.length, OnAnimationEnded);
                AnimationManager.Instance.AddAnimationEvent(startAnimationCallBackInfo);
                AnimationManager.Instance.AddAnimationEvent(endAnimationCallBackInfo);

                Player.PlayAnimation();
            }
        }
    }

    public override void OnFixedUpdate()
    {
        base.OnFixedUpdate();

        // Progress is kept monotonic: a drop such as 0.95 then 0.02 sets percent to 1, so the
        // rotation reaches its end.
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

        UnityEngine.Vector3 pos = Player.GetPosition();
        if (pos.z < 0)
        {
            pos.z = 0;
            Player.SetPosition(pos);
        }
    }

    private void OnAnimationEvent(AnimationEventInfo info)
    {
        // Velocity components map to x, y, z directly, and acceleration is gravity along -z
        // because z is height.
        Player.Speed = new UnityEngine.Vector3(m_DivingParams.Velocity[0], m_DivingParams.Velocity[1], m_DivingParams.Velocity[2]);
        Player.Acceleration = new UnityEngine.Vector3(0, 0, -Player.GetGravity());
    }

    private void OnAnimationEnded(AnimationEventInfo info)
    {
        //完成本身动作播放
        CurrentStateProgress = StateProgress.completed;

        // Stops both callbacks so the end does not fire twice.
        RemoveAllAniEvents();
    }

    private void RemoveAllAniEvents()
    {
        if (startAnimationCallBackInfo != null)
        {
            AnimationManager.Instance.RemoveAnimationEvent(startAnimationCallBackInfo);
            startAnimationCallBackInfo = null;
        }

        if (endAnimationCallBackInfo != null)
        {
            AnimationManager.Instance.RemoveAnimationEvent(endAnimationCallBackInfo);
            endAnimationCallBackInfo = null;
        }
    }

    public override void OnExit()
    {
        base.OnExit();
        // Clears callbacks still registered if the state is exited before they fire.
        RemoveAllAniEvents();
    }
}

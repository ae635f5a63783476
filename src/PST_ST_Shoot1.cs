/*
 * Runs the shooter's kick. On entry it announces whether this kick is a replay. It then picks a
 * shoot clip from the shooter's strength, or a goalkeeping clip outside shooting mode, and
 * registers an animation event on that clip. The event callback only raises a flag. On the next
 * fixed update the kick sound plays, Player.Shoot is called and the event is unregistered, and
 * OnExit unregisters it again in case the state leaves first.
 */
using Pk2Proto;
using UnityEngine;
/// <summary>
/// Shooter's shoot state.
/// Plays the shoot animation by shoot strength and shoots the ball once the animation event fires.
/// </summary>
public class PST_ST_Shoot1 : PlayerState
{
    AnimationEventInfo shoot;
    /// <summary>
    /// Set by OnAnimationEnd and consumed by OnFixedUpdate, so the ball is launched once from the
    /// fixed step rather than inside the animation callback.
    /// </summary>
    bool gotShootEvent;

    public override PlayerStateEnum GetPlayerStateEnum()
    {
        return PlayerStateEnum.PST_ST_Shoot;
    }

    public override void OnEnter(StateMachieParas parars)
    {
        base.OnEnter(parars);
        // Cleared on every entry so a flag left from a previous kick cannot launch the ball right
        // away.
        gotShootEvent = false;
        //get shoot param
        Player shooter = Player.GetShooter();
        // Get returns false when the key is missing or holds a non-bool, so such entries are
        // treated as live kicks.
        bool isReplay = parars.Get<bool>("replay");
        
        /*if it's replay then:
            set player to it's init position,rotation
        */
        if (isReplay)
        {
            // A replay puts the shooter back at its starting position and rotation before the clip
            // starts.
            shooter.ResetPosAndRotation();
            ClientInnerMsg csrm = new ClientInnerMsg(OPCODE_GAME.MsgShootReplay);
            csrm.Put("replay", true);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(csrm);
        }

        else
        {
            ClientInnerMsg csrm = new ClientInnerMsg(OPCODE_GAME.MsgShootReplay);
            csrm.Put("replay", false);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(csrm);
        }

        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            AnimationManager.Instance.NeedUpdateMyAnimtion = true;
            // Strength -1 selects the time-up clip, and other values are split into low, medium
            // and high bands; for example 0.5 picks the medium clip.
            switch (shooter.ShootStrength)
            {
                //time up
                case -1:
                    {
                        shooter.CrossFaceClip(AnimationId.StShootTimeup, 0.15f);
                        shoot = new AnimationEventInfo(Player.Animator, Player.CurrentAniName, 1.48f, OnAnimationEnd);
                        break;
                    }
                // shoot low
                case float n when n<0.33f:
                    {
                        shooter.CrossFaceClip(AnimationId.StShootLow, 0.15f);
                        shoot = new AnimationEventInfo(Player.Animator, Player.CurrentAniName, 1.621f, OnAnimationEnd);
                        break;
                    }
                case float n when n > 0.33f && n < 0.66f:
                    {
                        shooter.CrossFaceClip(AnimationId.StShootMedium, 0.1f);
                        shoot = new AnimationEventInfo(Player.Animator, Player.CurrentAniName, 1.676f, OnAnimationEnd);
                        break;
                    }
                default:
                    {
                        shooter.CrossFaceClip(AnimationId.StShootHigh, 0.1f);
                        shoot = new AnimationEventInfo(Player.Animator, Player.CurrentAniName, 1.515f, OnAnimationEnd);
                        break;
                    }
            }
        }
        else
        {
            shooter.SetAnimationClip(AnimationId.StShootGkeeping, true);
            shoot = new AnimationEventInfo(Player.Animator, Player.CurrentAniName, 0.486f, OnAnimationEnd);
        }
        // Registered for every branch; OnFixedUpdate removes it after the kick, and OnExit removes
        // it if the state leaves earlier.
        AnimationManager.Instance.AddAnimationEvent(shoot);

        ShooterStartRunMsg ssrm=new ShooterStartRunMsg();
        ssrm.Replay = isReplay;
        Singleton<MessageDispatcher>.Instance.DispatchMessage(ssrm);
    }

    /// <summary>
    /// remove shoot event once gotShootEvent is true.
    /// </summary>
    public override void OnFixedUpdate()
    {
        if (gotShootEvent)
        {
            gotShootEvent = false;
            Singleton<SoundsManger>.Instance.Play(SoundID.Kick_Ball);
            Player.Shoot();
            AnimationManager.Instance.RemoveAnimationEvent(shoot);
        }
    }

    private void OnAnimationEnd(AnimationEventInfo info)
    {
        gotShootEvent = true;
    }

    public override void OnExit()
    {
        base.OnExit();
        AnimationManager.Instance.RemoveAnimationEvent(shoot);
    }
}

/*
 * Plays the shooter's kick and drives the run-up to the ball. On entry it maps the shooter's
 * ShootStrength to a clip, a kick time and a target frame at which OnFixedUpdate calls
 * Player.Shoot. It also turns off automatic animation updates for the side being driven and
 * registers kick and clip-end callbacks. UpdatePlayerPos then advances the animator by hand and
 * moves the shooter at constant speed toward a point beside the ball until the toe meets it, then
 * eases in with SmoothDamp until the clip ends. It runs from render updates in shooting mode and
 * from fixed updates in goalkeeping mode; OnExit removes the callbacks and restores animation
 * updates.
 */
using PK2;
using Pk2Proto;
using UnityEngine;
using UnityEngine.Playables;

public class PST_ST_Shoot : PlayerState
{
    /// <summary>
    /// Seconds into each strength's clip at which the kick lands; a strength of -1 selects the
    /// time-up shot.
    /// </summary>
    private static float timeUpShootTime = 1.48f;                      //time up射门KickBall完成射门动作需要的时间
    private static float level1PowerShootTime = 1.052f;              //1级射门KickBall完成射门动作需要的时间
    private static float level2PowerShootTime = 0.8f;              //2级射门KickBall完成射门动作需要的时间
    private static float level3PowerShootTime = 0.84f;              //3级射门KickBall完成射门动作需要的时间
    private static float level4PowerShootTime = 0.8f;              //4级射门KickBall完成射门动作需要的时间

    private AnimationEventInfo shoot;
    private AnimationEventInfo shootEnd;

    private AnimationEventInfo closetToShoot;

    private bool gotShootEvent = false;      //踢球动作已触发
    private Vector3 des = Vector3.zero;
    private float moveSpeed = 0;
    private Vector3 runDir;
    private float timeToShoot = 0.8f;
    private Vector3 velc = Vector3.zero;
    private float shooterOverRemainTime = 0;
    private Transform toeNub;
    private ShootStrength shooterStrength;
    private uint shootFrame = 0;
    private bool haveShoot = false;
    private bool shootEnded = false;
    public override PlayerStateEnum GetPlayerStateEnum()
    {
        return PlayerStateEnum.PST_ST_Shoot;
    }

    /// <summary>
    /// Converts strength to frames by multiplying the level's kick time by FrameRate and rounding
    /// up: level 1 at 30 frames per second gives 1.052 × 30 = 31.56, so 32.
    /// </summary>
    public static uint GetShootAniNeedFrame(float shootStrength) {
        float needTime;
        if (shootStrength == -1f)
        {
            needTime = timeUpShootTime;
        }
        else if (shootStrength < 0.25f)
        {
            needTime = level1PowerShootTime;
        }
        else if (shootStrength > 0.25f && shootStrength < 0.5f)
        {
            needTime = level2PowerShootTime;
        }
        else if (shootStrength > 0.5f && shootStrength < 0.75f)
        {
            needTime = level3PowerShootTime;
        }
        else
        {
            needTime = level4PowerShootTime;
        }

        uint needFrame = (uint)Mathf.CeilToInt(needTime * Singleton<FrameManager>.Instance.FrameRate);
        return needFrame;
    }

    public override void OnEnter(StateMachieParas parars)
    {
        base.OnEnter(parars);

        bool isReplay = parars.Get<bool>("replay");

        Player shooter = Player.GetShooter();

        // The shooter's animator is stepped by hand in UpdatePlayerPos, so the matching automatic
        // update is switched off until OnExit.
        if (Game.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING)
        {
            AnimationManager.Instance.NeedUpdateOppAnimation = false;
        }
        else if (Game.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING) {
            AnimationManager.Instance.NeedUpdateMyAnimtion = false;
        }

        if (shooter.ShootStrength == -1f)  //超时射门力量
        {
            timeToShoot = timeUpShootTime;
            shooterStrength = ShootStrength.Clumsy;
        }
        else if (shooter.ShootStrength < 0.25f)  //1级射门力量
        {
            timeToShoot = level1PowerShootTime;
            shooterStrength = ShootStrength.PowerLeve1;
        }
        else if (shooter.ShootStrength > 0.2f && shooter.ShootStrength < 0.5f)  //2级射门力量
        {
            timeToShoot = level2PowerShootTime;
            shooterStrength = ShootStrength.PowerLevel2;
        }
        else if (shooter.ShootStrength > 0.5f && shooter.ShootStrength < 0.75f)  //3级射门力量
        {
            timeToShoot = level3PowerShootTime;
            shooterStrength = ShootStrength.PowerLevel3;
        }
        else  //4级射门力量
        {
            timeToShoot = level4PowerShootTime;
            shooterStrength = ShootStrength.PowerLevel4;
        }

        // Absolute frame of the kick, checked on each fixed tick; a shootFrame of 0 is treated as
        // unset.
        shootFrame = GetShootAniNeedFrame(shooter.ShootStrength) + Singleton<FrameManager>.Instance.FrameId;

		haveShoot = false;

		shootEnded = false;

        //球的位置
        des = Ball.GetBall().transform.position;
        //为了使球员可以踢到球
        float tempOffset = 0.5f;
        // The target is the ball flattened to y = 0 and shifted 0.5 along -x.
        des = new Vector3(des.x-tempOffset, 0, des.z);

        toeNub = Dummys.Instance.GetDummyTransform(Dummys.DummyType.DummyRToeNub, shooter.transform);

        float shooterDistance = Vector3.Distance(des, shooter.transform.position);
        // A constant run speed that covers the distance exactly in the kick time: 4 units at level
        // 2 (0.8) gives 5 per second.
        moveSpeed = shooterDistance / timeToShoot;

        runDir = des - shooter.transform.position;
        runDir = new Vector3(runDir.x, 0, runDir.z);
        runDir = runDir.normalized;

        // Starting SmoothDamp velocity, one tenth of the unit run direction.
        velc = runDir / 10f; // default velocity realted to frame fps

        gotShootEvent = false;

        // Each level crossfades its in-place clip (blend 0.15, 0.1 or 0) and schedules
        // OnAnimationEnd at that level's kick time.
        if (shooterStrength == ShootStrength.Clumsy)
        {
            shooter.CrossFaceClip(AnimationId.StShootTimeUpInplace, 0.15f);
            shoot = new AnimationEventInfo(Player.Animator, Player.CurrentAniName, timeUpShootTime, OnAnimationEnd);
        }
        else if (shooterStrength == ShootStrength.PowerLeve1)
        {
            shooter.CrossFaceClip(AnimationId.StShootPowerLowInplace, 0.15f);
            shoot = new AnimationEventInfo(Player.Animator, Player.CurrentAniName, level1PowerShootTime, OnAnimationEnd);
        }
        else if (shooterStrength == ShootStrength.PowerLevel2)
        {
            shooter.CrossFaceClip(AnimationId.StShootPowerMediumInplace, 0.1f);
            shoot = new AnimationEventInfo(Player.Animator, Player.CurrentAniName, level2PowerShootTime, OnAnimationEnd);
        }
        else if (shooterStrength == ShootStrength.PowerLevel3)
        {
            shooter.CrossFaceClip(AnimationId.stSootPowerLevel3Inplace, 0.1f);
            shoot = new AnimationEventInfo(Player.Animator, Player.CurrentAniName, level3PowerShootTime, OnAnimationEnd);
        }
        else
        {
            shooter.CrossFaceClip(AnimationId.StShootInPlace2, 0f);
            shoot = new AnimationEventInfo(Player.Animator, Player.CurrentAniName, level4PowerShootTime, OnAnimationEnd);
        }

        // Time left in the clip after the kick, used as the SmoothDamp smoothing time once the
        // ball is struck.
        shooterOverRemainTime = shooter.GetCurrentAnimationClip().length - timeToShoot;
        // shootEnd fires at point 1 on the clip; closetToShoot fires 0.2 before the kick.
        shootEnd = new AnimationEventInfo(Player.Animator, 1f, Player.CurrentAniName, OnShootEnd);
        AnimationManager.Instance.AddAnimationEvent(shootEnd);
        closetToShoot = new AnimationEventInfo(Player.Animator, shoot.clipName, shoot.Time - 0.2f, OnCloseShoot);
        AnimationManager.Instance.AddAnimationEvent(closetToShoot);
        AnimationManager.Instance.AddAnimationEvent(shoot);

        // Announces the start of the run-up and carries whether a full replay is held.
        ClientInnerMsg enterShootStateMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgShooterStartRun);
        enterShootStateMsg.Put("replay", Singleton<FrameManager>.Instance.HaveFullReplay);
        Game.Instance.ReciveMessage(enterShootStateMsg);
    }

    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();
        if(Game.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            // Render-rate stepping is scaled by FrameSpeed, so a changed frame speed speeds up or
            // slows down the run-up.
            UpdatePlayerPos(UnityEngine.Time.deltaTime * Singleton<FrameManager>.Instance.FrameSpeed);
        }
    }

    private void OnCloseShoot(AnimationEventInfo obj)
    {
        
    }

    private void OnShootEnd(AnimationEventInfo obj)
    {
        shootEnded = true;
        Player.IKTest.ikActive = false;
        Player.IKTest.targetObj = null;
    }

    public override void OnFixedUpdate()
    {
        base.OnFixedUpdate();

        // Fires on the exact frame computed on entry.
        if(shootFrame != 0 && shootFrame == Singleton<FrameManager>.Instance.FrameId)
        {
            Player.Shoot();
        }

        if (Game.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING)
        {
            // In goalkeeping mode, movement follows the fixed step instead of render frames.
            UpdatePlayerPos(PK2.Time.DeltaTimeS);
        }
    }

    private void UpdatePlayerPos(float deltaTime)
    {
		// Advances the animator by hand before moving, since its automatic update was turned off
		// on entry.
		Player.UpdateAnimator(deltaTime);
        if (gotShootEvent)  //触碰到球在第一次OnAnimationEnd调用了。
        {
            // The flag is cleared first so the kick sound plays once, and removing the event keeps
            // it from firing again.
            gotShootEvent = false;

            Singleton<SoundsManger>.Instance.Play(SoundID.Kick_Ball, false, false);
            AnimationManager.Instance.RemoveAnimationEvent(shoot);
        }

        // Movement has three phases: a constant-speed run before contact, SmoothDamp easing after
        // contact until the clip end, then no movement.
        if (!haveShoot)
        {
            Player shooter = Player.GetShooter();
            Vector3 pos = Vector3.MoveTowards(shooter.transform.position, des, moveSpeed * deltaTime);
            shooter.SetPosition(pos.ToMyVector3());
        }
        else if (!shootEnded)
        {
            Player shooter = Player.GetShooter();
            
            Vector3 pos = Vector3.SmoothDamp(shooter.transform.position, des , ref velc, shooterOverRemainTime); 
            shooter.SetPosition(pos.ToMyVector3());
        }

        // Contact counts only while IK is active and the right toe is within 0.6 of the ball;
        // because haveShoot stays set, it happens at most once per entry.
        float distance = Vector3.Distance(toeNub.transform.position, Ball.transform.position);
        if (!haveShoot && Player.IKTest.ikActive && distance < 0.6f)          //射门时脚触碰到球后 
        {
            Player.IKTest.ikActive = false;
            Player.IKTest.targetObj = null;
            haveShoot = true;
            if (shooterStrength == ShootStrength.PowerLevel4)
            {
                // The strongest shots carry the shooter 1.5 further along the run direction after
                // contact.
                des = des + runDir * 1.5f;
            }
        }
    }

    private void OnAnimationEnd(AnimationEventInfo info)
    {
        // This only sets a flag; the sound and event removal happen in UpdatePlayerPos.
        gotShootEvent = true;
    }

    public override void OnExit()
    {
        base.OnExit();

        // All three events are removed whether or not they fired, and both animation update flags
        // are restored whichever one was turned off.
        AnimationManager.Instance.RemoveAnimationEvent(shoot);

        AnimationManager.Instance.RemoveAnimationEvent(shootEnd);

        AnimationManager.Instance.RemoveAnimationEvent(closetToShoot);

        AnimationManager.Instance.NeedUpdateMyAnimtion = true;

        AnimationManager.Instance.NeedUpdateOppAnimation = true;

        Player.IKTest.ikActive = false;
    }
}

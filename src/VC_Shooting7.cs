/*
 * Runs one penalty round in the fight view, covering both the local shooter and the watching side.
 * Intial finds the UI and scene objects once, sets up the shoot camera's fade-in and the arrow's
 * angle limits, and starts a 3-2-1 countdown that enables input. Each logic tick (OnFixedUpdate →
 * OnTick) advances the camera animator, the shooter state machine and the ball, detects the result
 * and counts down the operate time, kicking automatically when it runs out. Each render frame
 * records the swipe gesture, which is turned into shot parameters and sent as a
 * SyncShootingCmdMsg. ReciveMessage applies that command, plays the goal effects, and leads to the
 * result view or a replay. OnLeave undoes the per-round setup so Intial can run again.
 */
using System;
using System.Linq;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Keeps per-round state in fields that OnLeave sets back to their declared values; UI references
/// are cached across rounds by cacheFlag.
/// </summary>
public class VC_Shooting7 : VC_Fight
{
    #region Field

    /// <summary>
    /// 向量插值方向
    /// </summary>
    private Vector3 currentSwingVel = new Vector3(0, 2, 0);
    /// <summary>
    /// 记录手指按住的时候的X坐标
    /// </summary>
    private float startY = -1;
    private float startTouchTime = -1;
    /// <summary>
    /// 记录手指离开的时候的X坐标
    /// </summary>
    private float endY = -1;
    /// <summary>
    /// 记录上一帧的鼠标位置
    /// </summary>
    private float preTouchy = -1;
    /// <summary>
    /// 惯性摆动时间
    /// </summary>
    private float operateTime;
    /// <summary>
    /// Seconds the player has to act before CountDown kicks for them; read from the
    /// "ShooterOperateAllTime" config inside the first-run block of Intial, and set to 10 by
    /// OnLeave.
    /// </summary>
    private float operateAllTime = 10;
    private Vector3 touchPoint = Vector3.zero;
    /// <summary>
    /// Spin passed to Kick by GoToShoot; Kick scales each Euler component by its angle over 180.
    /// </summary>
    private Quaternion ballRotateSpeed = Quaternion.Euler(-10, 0, 0);
    private float maxSpeedFactor = 1;
    private float touspeed;
    private bool slide = false;
    /// <summary>
    /// Milliseconds since startup when the current finger gesture began; null means no gesture is
    /// being recorded, which IsStartTouch and OnShootTouched both test.
    /// </summary>
    private uint? touchStartTime = null;
    /// <summary>
    /// 滑动时间，力量条到位的时候置零
    /// </summary>
    private float slideTime;
    /// <summary>
    /// Seconds counted up by CountDown while the ball is not yet shot; MsgRevertWorld and OnLeave
    /// reset it to 0.
    /// </summary>
    private float haveOperatedTime = 0;
    /// <summary>
    /// Once true, CountDown stops advancing the timer and kills the blinking tween; set by Kick,
    /// AutoClumsyKick and the sync shooting command.
    /// </summary>
    private bool ballShooted;
    private Tweener countDownBling;
    /// <summary>
    /// Ball result seen on the previous tick, so OnTick reacts only when the result changes.
    /// </summary>
    private BallResult lastResult;
    private GameObject MyLineRender;
    public Color[] powerLevelColors;
    private Vector3 initialSwingSpeed;
    private Transform result;
    private Player shooter;
    private Player keeper;
    private Camera shootCamera;
    private Image powerFill;
    private RectTransform powerFillRect;
    private bool startAjustAcc;
    private Vector3 shootCameraNewPos;
    private EventTrigger trigger;
    private float orginLeftAnge;
    private float orginRightAngel;
    private bool haveKick = false;
    private Text powerVal;
    private Quaternion? newRotation = null;
    private Transform clickBallBg;
    private VC_HeadSculpture myHeadSculpture;
    private VC_HeadSculpture oppHeadSculpture;

    private GameObject powerSliderGo;
    private GameObject shootCameraRotatePivot;
    private Transform arrows;
    private Transform touchArea;
    private ParticleSystem currentHintPar;
    private EventTrigger touchTrigger;
    private float touchAreaHeight;
    private CurvedUISettings curedUiSetting;

    private VC_Keeping keeping;
    private RectTransform powerBg;
    private RectTransform powerSliderHandle;
    private Sprite powerFillSprite;
    private Sprite powerFillNoBlendSprite;
    private Sprite powerFillExceedSprite;
    private Image bg;
    private RectTransform dymanicPower;
    private KeyValuePair<Vector3, RaycastHit?> lastTouchPoint;
    private bool needCountDown;

    private RapidBlurEffect rapidBulrEffect;

    private Vector3 powerBgPreLocalScale;
    private Vector3 blendSliderPreLocalScale;
    private Transform highPolyBall;
    private Vector3 currentArrowAngleEluer;
    public bool IsGoalIn;
    private AnimationClip fadeInClip;
    private Animator shooterCameraAnimator;
    private Transform SkillReadyBlock;
    private Text skillReadyTimeText;
    private Text tempSkillReadyTimeText;
    private Image skillReadyAnimtionImage;
    private Image skillReadyBgImage;
    private bool canShoot;
    private Vector3 arrowOrignScale;
    /// <summary>
    /// Target normalized time for the step-back animation; while null, OnRenderUpdate does not
    /// advance the shooter's animation.
    /// </summary>
    private float? desAnimationPercent;
    /// <summary>
    /// GoToShoot waits on this; set by OnRenderUpdate once the step-back animation reaches its
    /// target after the drag ends, or directly by AutoClumsyKick.
    /// </summary>
    private bool playerLerpAnimationEnd;
    private Vector3 arrowForward;
    private Vector3 startPos;
    private float arrowVerticalAngle;
    private Vector2 highPolyBallScreenPoint;
    private float highPolyBallScreenRadius;
    private bool arriveStartKickPos;
    private MoveDirection powerBgMoveDir;
    private bool shooterCameraUpdate;
    public AnimationCurve arrowSpeedCurve;
    public AnimationCurve ArrowSwingSpeedCurve;
    private Transform ballTransform;
    private bool haveDeadBall;
    private bool haveTopBall;
    private bool haveDefancBall;
    private Animator logoAnimator;
    private MoveDirection arrowMoveDirection = MoveDirection.None;
    private float powerCurrentVal = -1;
    /// <summary>
    /// Public gate that GoToShoot waits on before kicking; Intial sets it true for the local
    /// shooter.
    /// </summary>
    public bool ShootWaitCondition = true;
    private Vector3 shootCameraToPivotDir = Vector3.zero;
    private Vector3 shootCameraOrignPos = Vector3.zero;
    private float currentVel = 8;
    private float maxVel = 8;
    private float smoothTime = 0.2f;
    private List<TouchRecord> touchRecords = new List<TouchRecord>();

    /// <summary>
    /// 角度
    /// </summary>
    public float LeftAngle { get; set; }

    public float RightAngle { get; set; }

    #endregion

    public VC_Shooting7()
    {

    }
    public bool CanOverSpeed { get; set; }

    #region 生命周期函数

    /// <summary>
    /// Three paths by role. In the tutorial, input is enabled at once. When the opponent shoots,
    /// the judgment animation plays and the timer starts after 5 s. When the local player shoots,
    /// input is blocked by the overlay for 1 s plus three digits of 1.3333 s each, which is 1 + 3 ×
    /// 1.3333 ≈ 5 s, so both paths start the timer at about the same moment.
    /// </summary>
    private IEnumerator SkillReadyBlockTime()
    {
        Animator anim = tempSkillReadyTimeText.GetComponent<Animator>();
        if (Singleton<Game>.Instance.IsIingTutorial)
        {
            canShoot = true;
            SkillReadyBlock.gameObject.SetActive(false);
            // Setting the property updates the head masks too, but only if the sculptures are
            // already cached. StartCoroutine runs this branch at once inside Intial, before the
            // first-run block assigns them.
            NeedCountDown = true;
            anim.enabled = false;
            yield break;
        }

        if (!GetShooter().IsMyPlayer())
        {
            StartCoroutine(Singleton<JudgmentController>.Instance.PlayJudgmentAnimation());
            anim.enabled = false;
            yield return new WaitForSeconds(5);
            NeedCountDown = true;
            yield break;
        }
        else
        {
            // UpdateGesture ignores touches until canShoot turns true at the end of the countdown.
            canShoot = false;

            StartCoroutine(Singleton<JudgmentController>.Instance.PlayJudgmentAnimation());
            skillReadyBgImage.enabled = false;
            skillReadyAnimtionImage.enabled = false;
            SkillReadyBlock.gameObject.SetActive(true);
            // The raycast-only component makes the overlay swallow touches while it is shown.
            SkillReadyBlock.GetComponentInChildren<Empty4Raycast>().enabled = true;
            skillReadyTimeText.text = string.Empty;
            tempSkillReadyTimeText.text = string.Empty;
            yield return new WaitForSeconds(1f);

            anim.enabled = true;
            // Slows the animator by the same 1.3333 factor the digits wait, so the clip's playback
            // is stretched to match each digit.
            anim.speed = 1/1.3333f;
            anim.Play("CountDown", 0, 0);
            tempSkillReadyTimeText.text = 3.ToString();

            yield return new WaitForSeconds(1.3333f);

            tempSkillReadyTimeText.text = 2.ToString();
            yield return new WaitForSeconds(1.3333f);
            tempSkillReadyTimeText.text = 1.ToString();
            yield return new WaitForSeconds(1.3333f);
            // The whistle, hiding the overlay, canShoot and the timer happen together, so input
            // and time limit start at the same moment.
            Singleton<SoundsManger>.Instance.Play(SoundID.Whistle);
            SkillReadyBlock.gameObject.SetActive(false);
            canShoot = true;
            NeedCountDown = true;
            anim.enabled = false;
        }
    }

    /// <summary>
    /// Resolves UI and scene references, then sets up camera, arrow limits and power UI for this
    /// round's shooter or keeper. OnLeave must run between rounds to remove the triggers and
    /// subscription added here.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial();

        // These lookups and the countdown coroutine run on every call, outside the cached block.
        SkillReadyBlock = transform.parent.FindNextLayerChild("SkillReadyBlock");
        skillReadyTimeText = SkillReadyBlock.transform.FindChildRecursive("SkillReadyText").GetComponent<Text>();
        tempSkillReadyTimeText = SkillReadyBlock.transform.FindChildRecursive("TempText").GetComponent<Text>();
        skillReadyAnimtionImage = SkillReadyBlock.transform.FindChildRecursive("AnimationImage").GetComponent<Image>();
        skillReadyBgImage = SkillReadyBlock.transform.FindChildRecursive("BgImage").GetComponent<Image>();

        StartCoroutine(SkillReadyBlockTime());

        ///////////// 大量 Find Get 调用 /////
        if (!cacheFlag)
        {
            MyLineRender = ResourceManager.Instance.Load<GameObject>("UIPrefab/MyLineRender");

            bg = GetComponent<Image>();
            keeping = this.GetComponetInView<VC_Keeping>();

            // The config value replaces the field default only in this first-run block.
            operateAllTime = Player.GetShooterConfig<float>("ShooterOperateAllTime");
            shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);
            touchArea = transform.FindChildRecursive("TouchArea");
            touchAreaHeight = touchArea.GetComponent<RectTransform>().rect.height;

            // 头像的遮罩进度条
            Transform scoreBoardWidget =
                 Singleton<ViewManager>.Instance.GetWidget("ScoreBoard");
            VC_HeadSculpture[] headSculptures = scoreBoardWidget.GetComponentsInChildren<VC_HeadSculpture>();
            // Single throws unless exactly one sculpture of each type exists under the scoreboard.
            myHeadSculpture = headSculptures.Single(V => V.headSculptureType
            == VC_HeadSculpture.HeadSculptureTye.MySculpture);
            oppHeadSculpture = headSculptures.Single(V => V.headSculptureType
                == VC_HeadSculpture.HeadSculptureTye.OppSculpture);

            result = transform.Find("Result");
            clickBallBg = transform.Find("ClickBallBg");
            rapidBulrEffect = shootCamera.GetComponent<RapidBlurEffect>();

            powerFillSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill");
            powerFillExceedSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill_exceed");
            powerFillNoBlendSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill01");

            arrows = ball.transform.Find("Arrows");
            //修正高度
            arrows.transform.position = new Vector3(arrows.transform.position.x, 0f, arrows.transform.position.z);
            powerSlider = transform.Find("PowerSlider").GetComponent<Slider>();
            powerSliderBg = powerSlider.transform.Find("Background").GetComponent<RectTransform>();
            // Added inside the first-run block so repeated Intial calls do not stack duplicate
            // listeners.
            powerSlider.onValueChanged.AddListener(OnPowerValChanged);
            powerFill = powerSliderBg.transform.FindChildRecursive("Fill").GetComponent<Image>();
            powerFillRect = powerSlider.transform.FindChildRecursive("Fill").GetComponent<RectTransform>();
            handle = powerSlider.transform.Find("Handle Slide Area/Handle").GetComponent<Button>();
            kickBg = powerSlider.transform.Find("Handle Slide Area/Bg").GetComponent<RectTransform>();

            speedBallText = transform.FindChildRecursive("SpeedBallText").GetComponent<Text>();
            speedBallText.text = VC_OperateGuide2.maxSpeed.ToString();

            signImage = transform.FindChildRecursive("SignImage");
            redCross = transform.FindChildRecursive("RedCross");
            greenCross = transform.FindChildRecursive("GreenCross");

            // The target-speed marker shows only in round 2 of the operate guide.
            if (ViewOperateGuidBase.Round == 2)
            {
                signImage.gameObject.SetActive(true);
            }
            else
            {
                signImage.gameObject.SetActive(false);
            }
            redCross.gameObject.SetActive(false);
            greenCross.gameObject.SetActive(false);
            upImage = transform.FindChildRecursive("UpImage");
            downImage = transform.FindChildRecursive("DownImage");
            upTick = powerSlider.transform.FindChildRecursive("Up").GetComponent<Text>();
            middleTick = powerSlider.transform.FindChildRecursive("Middle").GetComponent<Text>();
            bottomTick = powerSlider.transform.FindChildRecursive("Bottom").GetComponent<Text>();
            powerBgOrignAhchorPos = (Vector3)powerSliderBg.anchoredPosition;

            replayIndicatorText = transform.Find("ReplayIndicator").GetComponentInChildren<Text>();

            // Draws the finger gesture; it starts with no vertices and uses world space because
            // points come from lineCamera.ScreenToWorldPoint.
            lr = GetComponent<LineRenderer>();
            lr.SetColors(beginColor, endColor);
            lr.SetWidth(lineWidth, lineWidth);
            lr.SetVertexCount(0);
            lr.sortingLayerName = "ForeGround";
            lr.sortingOrder = 2000;
            lr.useWorldSpace = true;

            lineCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.LineCamera);
        }

        //隐藏回放遮罩
        replayIndicatorText.transform.parent.gameObject.SetActive(false);
        kickBg.gameObject.SetActive(true);
        // A new EventTrigger is added each round; OnLeave clears and destroys it, as it does the
        // one added to this object below.
        touchTrigger = touchArea.gameObject.AddComponent<EventTrigger>();

        if (myPlayer.IsShooting)
        {
            bg.enabled = true;
            oppHeadSculpture.IsMask(false);
            myHeadSculpture.SetMaskText(string.Empty);
            CameraManager.Instance.OpenCamera(CameraManager.CameraType.LineCamera);
        }
        else
        {
            oppHeadSculpture.SetMaskText(string.Empty);
            myHeadSculpture.IsMask(false);
            bg.enabled = false;
        }

        trigger = gameObject.AddComponent<EventTrigger>();
        slideTime = 0;

        shooter = GetShooter();
        keeper = GetKeeper();
        // UpdateGesture accepts a gesture only while this is true; a valid swipe, Kick or
        // GoToShoot sets it false.
        shooter.haveOperateChance = true;
        CanOverSpeed = true;

        clickBallBg.gameObject.SetActive(false);

        // 射击者的操作
        if (shooter.IsMyPlayer())
        {
            arrows.transform.localPosition = Vector3.zero;
            arrows.transform.position = new Vector3(arrows.transform.position.x, 0.1f, arrows.transform.position.z);

            if (handleTrigger != null)
            {
                Destroy(handleTrigger);
            }

            // The step-back target is 2 units behind the model's facing at the same height; from
            // origin (0,0,5) facing +z it is (0,0,3).
            shooterOriginPos = shooter.transform.position;
            shooterMaxBackPos = shooter.GetModel().forward.normalized * -1 * 2 + shooterOriginPos;
            shooterMaxBackPos = new Vector3(shooterMaxBackPos.x, shooterOriginPos.y, shooterMaxBackPos.z);

            endDragPower = false;

            currentAnimationPercent = 0;

            desAnimationPercent = 0;

            desAnimationPercent = null;

            // Vector3.Angle is unsigned (0–180); the cross product's y equals the ball-to-goal x
            // component, so the angle is negated when the goal lies toward −x.
            float angle = Vector3.Angle(Vector3.forward, goal.transform.position - ball.transform.position);

            if (Vector3.Cross(Vector3.forward, goal.transform.position - ball.transform.position).y > 0)
            {

            }
            else
            {
                angle = -angle;
            }

            Vector3 shootDir = Vector3.back;
            Vector3 forward = Quaternion.Euler(0, angle, 0) * shootDir;
            Vector3 dummyCameraPos = ball.transform.position + ball.BallRadius / Constants.COORDINATE_SCALE * forward;

            CameraManager.Instance.ResetCameraState(CameraManager.CameraType.ShootCamera);
            CameraManager.Instance.ShooterCameraFreedom = false;
            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.ShootCamera);

            shooterCameraAnimator = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera).GetComponent<Animator>();

            // The camera animator's own update is switched off; OnTick advances it with the logic
            // delta time while shooterCameraUpdate is true, keeping the fade-in in step with logic
            // frames.
            bool needFrameOffsetMechanism = true;
            if (needFrameOffsetMechanism)
            {
                //关闭动画的Update使之使用逻辑系统的控制
                shooterCameraAnimator.enabled = false;
            }
            else
            {
                //开启动画的Update使之与Shooter的动画同时更新
                shooterCameraAnimator.enabled = true;
            }

            // ping clip 长度作为判定长度

            shooterCameraAnimator.Play(CameraManager.ShootCameraState.DefaultState.ToString(), 0, 0);
            // Update(0) applies the default pose immediately, before the fade-in clip length is
            // read and the clip is started.
            shooterCameraAnimator.Update(0);
            fadeInClip = AnimationManager.Instance.GetClip(shooterCameraAnimator, "ShootCameraFadeIn");
            float duration = fadeInClip.length;
            // FadeInOver runs after the fade-in clip length, converted to the task's milliseconds
            // with Constants.SecondToMs and truncated to uint.
            Singleton<LogicTickTaskManager>.Instance
                        .AddTask(new LogicFrameTask()
                        {
                            Duration = (uint)((duration * Constants.SecondToMs)),
                            Task = FadeInOver
                        });

            shooterCameraUpdate = true;

            shooterCameraAnimator.Play(CameraManager.ShootCameraState.ShootCameraFadeIn.ToString());
        }
        else
        {
            arrows.gameObject.SetActive(false);

            touchArea.gameObject.SetActive(false);

            powerSlider.gameObject.SetActive(false);

            shooterOriginPos = Vector3.zero;
            shooterMaxBackPos = Vector3.zero;
        }

        shooter.StateMachine.StartPlayerStateMachine();

        rapidBulrEffect.enabled = false;

        // Works on the ground plane (x, z). The goal edges' x is negated, and both edges use the
        // near edge's z, so the two angles are measured to points on one line.
        Vector2 ball2d = new Vector2(ball.transform.position.x, ball.transform.position.z);

        Vector2 minEdgeGlobal = new Vector2(-goal.MinEdge.ToUnityVector3().x, goal.MinEdge.ToUnityVector3().z);
        Vector2 maxVEdgeGlobal = new Vector2(-goal.MaxEdge.ToUnityVector3().x, minEdgeGlobal.y);

        Vector2 minEdgeLocal = minEdgeGlobal - ball2d;
        Vector2 maxEdgeLocal = maxVEdgeGlobal - ball2d;

        Vector2 forwardToArrow = new Vector2(0, 1);
        int extraAngle = Player.GetShooterConfig<int>("intialArrowExtraAngle");
        // Beginners get a narrower range: with ArrowMaxExtraAngle 11, extraAngle is −11/2 = −5 by
        // integer division, so edges at ±20° give −15..15, while others get −31..31.
        if (Singleton<Game>.Instance.IsBeginner)
        {
            extraAngle = -(int)Singleton<DataCenter>.Instance.GetCurrentStadiumInfo().ArrowMaxExtraAngle / 2;
        }
        else
        {
            extraAngle = (int)Singleton<DataCenter>.Instance.GetCurrentStadiumInfo().ArrowMaxExtraAngle;
        }

        // Each angle from straight ahead (0,1) is signed by which side of the ball the edge lies
        // on, then widened or narrowed by extraAngle; SetCurrentArrowAngle clamps to this range.
        LeftAngle = Vector2.Angle(minEdgeLocal, forwardToArrow) *
                    Mathf.Sign(minEdgeGlobal.x - ball.transform.position.x) - extraAngle;
        RightAngle = Vector2.Angle(maxEdgeLocal, forwardToArrow) *
                     Mathf.Sign(maxVEdgeGlobal.x - ball.transform.position.x) + extraAngle;

        orginLeftAnge = LeftAngle;
        orginRightAngel = RightAngle;

        // The power handle stays non-interactable and the arrows hidden here; the flags GoToShoot
        // waits on are reset so a new round cannot kick early.
        if (myPlayer.IsShooter)
        {
            powerVal = handle.transform.Find("powerVal").GetComponent<Text>();
            powerVal.gameObject.SetActive(false);
            powerSlider.enabled = true;
            powerSliderBg.localScale = Vector3.one;
            haveNotifyPowerChanged = false;
            kickBg.gameObject.SetActive(false);
            endrag = powerSlider.GetComponent<EndDragCallBack>();
            powerSlider.gameObject.SetActive(true);
            powerSlider.interactable = false;
            RefreshTicks();

            ShootWaitCondition = true;
            playerLerpAnimationEnd = false;


            arrows.gameObject.SetActive(false);
        }

        // Unsubscribed in OnLeave; without that, each round would add another handler.
        GameConfigurations.Instance.OnMyConfigChanged += InstanceOnMyConfigChanged;

        RefreshHighBall();

        Vector3 ballToGoPos = goal.transform.position - ball.transform.position;
        ballToGoPos = new Vector3(ballToGoPos.x, 0, ballToGoPos.z);

        cacheFlag = true;
    }

    #region 射球相机的重置

    private void Awake()
    {
    }

    /// <summary>
    /// Runs when the fade-in clip ends. For the local shooter it hands the camera to free control
    /// and builds a pivot at the ball facing the camera's horizontal forward. The camera becomes
    /// its child so rotating the pivot orbits the camera around the ball. Both roles then dispatch
    /// MsgStartOperateGuide.
    /// </summary>
    private void FadeInOver()
    {
        if (myPlayer.IsShooter)
        {
            shooterCameraUpdate = false;

            GetShooter().haveOperateChance = true;
            CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera).GetComponent<Animator>().speed = 1;
            CameraManager.Instance.ShooterCameraFreedom = true;
            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.ShootCamera);
            CameraManager.Instance.OpenCamera(CameraManager.CameraType.LineCamera);

            shootCameraRotatePivot = new GameObject("ShootCameraRotatePivot");
            shootCameraRotatePivot.transform.position = ball.transform.position;
            Vector3 shootCameraForward = shootCamera.transform.forward;
            shootCameraForward = new Vector3(shootCameraForward.x, 0, shootCameraForward.z);
            shootCameraRotatePivot.transform.forward = shootCameraForward;
            shootCameraToPivotDir = Vector3.zero;

            // Kick and OnLeave move the camera back under DummyShootCamera before the pivot is
            // destroyed.
            shootCamera.transform.SetParent(shootCameraRotatePivot.transform);
        }
        else
        {
        }

        ClientInnerMsg tInnerMsg = new ClientInnerMsg(OPCODE_GAME.MsgStartOperateGuide);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(tInnerMsg);
    }
    #endregion

    /// <summary>
    /// Sets the fill to the color of the highest threshold the value exceeds. With 4 colors the
    /// thresholds are 0, 0.25, 0.5, 0.75, so 0.6 picks color 2. A value of 0 exceeds none and
    /// leaves the color unchanged.
    /// </summary>
    private void OnPowerValChanged(float powerVal)
    {
        float step = 1f / powerLevelColors.Length;
        int index = 0;
        for (float i = 0; i <= 1; i += step)
        {
            if (powerVal > i)
            {
                powerFill.color = powerLevelColors[index];
            }
            index++;
        }
    }

    /// <summary>
    /// Labels the scale with the speeds for touch factors 0, 0.5 and 1 (each times 36, as for every
    /// displayed speed), then places the marker proportionally between the down and up images. With
    /// speeds 60..120 and a guide maximum of 90 the factor is 0.5, so the marker sits halfway.
    /// </summary>
    private void RefreshTicks()
    {
        upTick.text = (ball.TouchFactorToSpeed(0, maxSpeedFactor) * 36).ToString("f0");
        middleTick.text = (ball.TouchFactorToSpeed(0.5f, maxSpeedFactor) * 36).ToString("f0");
        bottomTick.text = (ball.TouchFactorToSpeed(1, maxSpeedFactor) * 36).ToString("f0");

        float totalHeight = upImage.localPosition.y - downImage.localPosition.y;
        float totalSpeed = ball.TouchFactorToSpeed(1, maxSpeedFactor) * 36 - ball.TouchFactorToSpeed(0, maxSpeedFactor) * 36;
        float speedFactor = (VC_OperateGuide2.maxSpeed - ball.TouchFactorToSpeed(0, maxSpeedFactor) * 36) / totalSpeed;

        signImage.localPosition = new Vector3(signImage.localPosition.x, totalHeight * speedFactor +
            downImage.localPosition.y, signImage.localPosition.z);
    }

    /// <summary>
    /// Shows the step-back at normalized time val. Auto animation updates are off, and Update(0)
    /// applies the pose this frame. The player is moved the same fraction of the way to
    /// shooterMaxBackPos, so 0.5 puts them 1 unit back.
    /// </summary>
    private void UpdateAjustPowrPlayerAnimation(float val)
    {
        AnimationManager.Instance.NeedUpdateMyAnimtion = false;
        myPlayer.SetAnimationClip(AnimationId.StepBackLongInplace, true, -1, null, true);
        myPlayer.Animator.Play("step_back_long_inplace", 0, val);
        myPlayer.Animator.Update(0);
        Vector3 playerPos = Vector3.Lerp(shooterOriginPos, shooterMaxBackPos, val);

        myPlayer.SetPosition(playerPos.ToMyVector3());
    }

    public Vector3 GetHandlePos()
    {
        return handle.transform.position;
    }

    /// <summary>
    /// Swing speed grows with the reaction shortfall and with tiredness, clamped to [base, max].
    /// With base 2, max 6, reactionMax 100, needed 80, reaction 50, tired 20 of 100 and extra-angle
    /// max 10, it is 2 + 1.8 + 2 = 5.8. The handler called afterwards reacts only to
    /// "Att_BallSpeed_Max".
    /// </summary>
    public void AjustReaction(int reactionNeeded, int reaction)
    {
        float basicSwingSpeed = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_BasicSwingSpeed");
        float arrowMaxSpeed = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_ArrowSwingSpeedMax");
        float reactionMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxReaction");
        float tiredMax = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_TiredValueMax");
        float arrowMaxExthanAngle = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_ArrowSwingExAngleMax");

        float swingSpeed = basicSwingSpeed +
                           ((reactionNeeded - reaction) / reactionMax * arrowMaxSpeed) +
                           Singleton<DataCenter>.Instance.MyTiredValue / tiredMax * arrowMaxExthanAngle;

        swingSpeed = Mathf.Clamp(swingSpeed, basicSwingSpeed, arrowMaxSpeed);

        GameConfigurations.Instance.SetMyBaseConfig("ArrowSwingSpeed", swingSpeed);

        InstanceOnMyConfigChanged("ArrowSwingSpeed", swingSpeed);
    }

    /// <summary>
    /// Waits for both gates, then pauses the arrow, eases the camera back over 0.6 s and kicks.
    /// touchPoint, touspeed and the spin are the values Update and the fields last held.
    /// </summary>
    IEnumerator GoToShoot()
    {
        yield return new WaitUntil(() => ShootWaitCondition);

        yield return new WaitUntil(() => playerLerpAnimationEnd);

        OnClickKick(null);
        shootCamera.transform.DOMove(shootCameraOrignPos, 0.6f);

        haveKick = true;

        shooter.haveOperateChance = false;

        Kick(touchPoint, touspeed, ballRotateSpeed);

        powerSlider.enabled = false;
        powerVal.gameObject.SetActive(true);
        powerVal.text = (ball.TouchFactorToSpeed(powerSlider.value, maxSpeedFactor) * 36).ToString("f1");
    }

    #region Gesture Track

    /// <summary>
    /// Until the kick, captures the arrow direction, ball position and slider value each frame, so
    /// Kick and the preview use the latest input.
    /// </summary>
    private void Update()
    {
        if (arrows == null)
        {
            return;
        }
        // 射手
        if (haveKick == false)
        {
            arrowForward = arrows.transform.forward;
            startPos = ball.GetPosition();
            touspeed = powerSlider.value;
        }

        // The trajectory line appears only after MsgShootBeginAjustPower sets sliderPower, and
        // only until the ball is shot.
        if (ballShooted == false && sliderPower && lineRender != null)
        {
            if (!lineRender.gameObject.activeSelf)
            {
                lineRender.gameObject.SetActive(true);
            }
        }

        // Draws a predicted banana-ball path while that skill is used at the UseSkill tutorial
        // level. Direction index 2 is the vertical axis, so gravity goes on z, and the y
        // acceleration comes from the spin's RotSpeed divided by one million.
        if (myPlayer.IsShooter && Singleton<SkillManager>.Instance.IsUsingSkill(SkillName.BannaBall) && Archive.GetGuidLevel() == GuidLevel.UseSkill)
        {
            bool calArrowXangleByTangent = Player.GetShooterConfig<bool>("CalArrowXangleByTangent");
            SShootingParams para = shooter.CalShootParas(touchPoint, touspeed, arrowForward);
            Vector3 shootForwardInwrld = new Vector3(para.Direction[0], para.Direction[1], para.Direction[2]);

            Vector3 shootSpeedInWorld = shootForwardInwrld * para.Speed;
            float shooterGrivity = -Player.GetShooter().GetConfig<float>("BallGravity");
            Vector3 accelerationInWorld = new Vector3(0, -para.RotSpeed / 1000f / 1000, -GameConfigurations.Instance.GetOppConfig<float>("BallGravity"));

            // The time to the peak of the vertical motion; the loop then samples 100 points at
            // time/50 intervals, which spans twice that time.
            float time = Math.Abs(shootSpeedInWorld.z / shooterGrivity);

            Vector3 endPos = startPos + shootSpeedInWorld * time + accelerationInWorld * time * time / 2;
            Vector3 startPostion = startPos;

            int sec = 50;

            float deltaTime = time / sec;
            float allDeltTime = 0;
            int index = 0;
            for (int i = 0; i < sec * 2; i++)
            {
                allDeltTime += deltaTime;
                Vector3 pos = startPos + shootSpeedInWorld * allDeltTime + accelerationInWorld * allDeltTime * allDeltTime / 2;

                // The line object is created lazily with exactly 100 positions and stays hidden
                // until the check above shows it.
                if(lineRender == null)
                {
                    lineRender = Instantiate<GameObject>(MyLineRender).GetComponent<LineRenderer>();
                    lineRender.positionCount = sec * 2;
                    lineRender.gameObject.SetActive(false);
                }

                Vector3 cameraForward = new Vector3(shootCamera.transform.forward.x, 0, shootCamera.transform.forward.z);
                Vector3 arrowF = new Vector3(arrowForward.x, 0, arrowForward.z);
                // Signed yaw from the camera's horizontal forward to the arrow's, negated when the
                // arrow is turned the other way, so the line turns with the aim.
                float angle = Vector3.Angle(cameraForward, arrowF);

                if (Vector3.Cross(arrowF, cameraForward).y > 0)
                {
                    angle = -angle;
                }


                lineRender.transform.localRotation = Quaternion.Euler(0,angle,0);

                lineRender.SetPosition(index++, pos.ToUnityVector3());
            }

        }
    }
    #endregion

    #region 击球操作
    /// <summary>
    /// Ends power adjustment: drops the handle trigger, hides the kick background, re-enables the
    /// slider, stops the arrow swing and announces MsgArrowPaused.
    /// </summary>
    private void OnClickKick(BaseEventData data)
    {
        if(handleTrigger != null)
        {
            Destroy(handleTrigger);
        }

        kickBg.gameObject.SetActive(false);
        powerSlider.enabled = true;
        powerSliderBg.localScale = Vector3.one;
        PauseRotateArrow();
        ClientInnerMsg arrowPaused = new ClientInnerMsg(OPCODE_GAME.MsgArrowPaused);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(arrowPaused);
    }
    #endregion

    #region Private Member

    #region High BallPoly
    /// <summary>
    /// 层级问题需要重新加载高模 HighPoly
    /// </summary>
    private void RefreshHighBall()
    {
        // Clones the current ball model under the high-poly camera; the previous clone is
        // destroyed immediately so only one copy exists. Called from Intial and on
        // MsgBallModelChanged.
        Camera c = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);

        if (highPolyBall != null)
        {
            DestroyImmediate(highPolyBall.gameObject);
        }
        Transform go = ball.GetModel();
        highPolyBall = Instantiate(go, c.transform);

        Transform highBallPos = c.transform.Find("ball_highpolyPin");
        highPolyBall.localPosition = highBallPos.localPosition;
        highPolyBall.name = "ball_highpoly";
        highPolyBall.gameObject.layer = LayerMask.NameToLayer("HighPolyCamera");
        highPolyBall.gameObject.SetActive(true);
        go.GetComponent<SphereCollider>().radius = 0.8f;

        Vector3 ballPos = highPolyBall.transform.position;
        // The bounds extent minus 0.005 gives the ball's radius in world space. Projecting its
        // centre and a point that far to the left gives the on-screen centre and radius in pixels.
        float ballScreenRidus = highPolyBall.GetComponent<Renderer>().bounds.extents.x - 0.005f;
        Vector3 ballSidePos = new Vector3(ballPos.x - ballScreenRidus, ballPos.y, ballPos.z);
        highPolyBallScreenPoint = c.WorldToScreenPoint(ballPos);
        Vector2 ballSidePosInSceen = c.WorldToScreenPoint(ballSidePos);
        highPolyBallScreenRadius = Math.Abs(ballSidePosInSceen.x - highPolyBallScreenPoint.x);
    }
    #endregion

    /// <summary>
    /// 监听配置更新
    /// 射手配置改变需要更新参数
    /// </summary>
    private void InstanceOnMyConfigChanged(string arg1, object arg2)
    {
         // Only a change to the maximum ball speed needs the tick labels and marker recomputed.
         switch (arg1)
        {
            case "Att_BallSpeed_Max":
                RefreshTicks();
                break;
        }
    }
    #endregion

    /// <summary>
    /// Clamps to the limits from Intial: with −30..30, a request of 45 becomes 30. It also sets the
    /// swing direction and resets the swing speed from config.
    /// </summary>
    public void SetCurrentArrowAngle(float angle, MoveDirection moveDirection)
    {
        float swingSpeed = Player.GetShooterConfig<float>("ArrowSwingSpeed");
        arrowMoveDirection = moveDirection;
        currentSwingVel = new Vector3(0, swingSpeed, 0);
        initialSwingSpeed = currentSwingVel;
        currentArrowAngleEluer = new Vector3(0, Mathf.Clamp(angle, LeftAngle, RightAngle), 0);
        arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
    }

    public Vector3 GetArrowRotation()
    {
        // eulerAngles come back in 0..360, so each component goes through AITool.RoundAngle before
        // being returned.
        Vector3 r = arrows.transform.rotation.eulerAngles;
        return new Vector3(AITool.RoundAngle(r.x), AITool.RoundAngle(r.y), AITool.RoundAngle(r.z));
    }

    public void PauseRotateArrow()
    {
        arrowMoveDirection = MoveDirection.None;
    }

    /// <summary>
    /// Sends the local shot, then applies the local side effects. An over-speed attempt without
    /// CanOverSpeed dispatches MsgShooterOverSpeed and returns; haveKick is already true and the
    /// slider disabled, but the shot is not sent and ballShooted stays false.
    /// </summary>
    private void Kick(Vector2 touchPoint, float speedFactor, Quaternion ballRotateSpeed, bool useDefaultDir = false)
    {
        //阻止红牌之类的重复发送请求
        if (Singleton<FrameManager>.Instance.HaveBufferMsg(OPCODE_GAME.OpSyncShootingCmd))
        {
            return;
        }

        arrowMoveDirection = MoveDirection.None;

        haveKick = true;

        powerSlider.enabled = false;

        if (speedFactor > 1)
        {
            if (!CanOverSpeed)
            {
                ClientInnerMsg overSpeed = new ClientInnerMsg(OPCODE_GAME.MsgShooterOverSpeed);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(overSpeed);
                return;
            }
        }

        shooter.haveOperateChance = false;

        ballShooted = true;

        myPlayer.ShootStrength = speedFactor;

        float ballSpeedMax = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
        // 射门力量最大速度会按比例缩小， 射门速度和操作速度线性关系
        ballSpeedMax *= maxSpeedFactor;
        // 射门速度不会比操作速度大
        Player.GetShooter().SetConfig("Att_BallSpeed_Max", ballSpeedMax);
        SShootingParams shooterPara = null;
        // An automatic kick aims at the keeper's position instead of the arrow, and its Strength
        // of −1 marks it as not player-driven.
        if (useDefaultDir)
        {
            Vector3 direction = goal.GetKeeperPos().ToUnityVector3() - ball.transform.position;
            shooterPara = shooter.CalShootParas(touchPoint, speedFactor, direction, true);
        }
        else
        {
            shooterPara = shooter.CalShootParas(touchPoint, speedFactor, arrows.transform.forward, true);
        }

        if (useDefaultDir)
        {
            shooterPara.Strength = -1;
        }
        else
        {
            shooterPara.Strength = speedFactor;
        }
        
        SendShootParas(shooterPara);


        float ballSpeedMax1 = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
        float tiredLeapFactor = Player.GetShooterConfig<float>("TiredValueLeapFactor");
        // Tiredness grows with the launched speed's share of the maximum: speed 30 of 40 with a
        // leap factor of 10 adds 7.5.
        Singleton<DataCenter>.Instance.MyTiredValue += ball.m_initSpeed.Speed / ballSpeedMax1 * tiredLeapFactor;

        float maxSpeed = Player.GetShooterConfig<float>("MaxBallSpeed_CurvCtrl");
        float curSpeed = ball.m_initSpeed.Speed;
        float rotSpeedMax = Player.GetShooterConfig<float>("BallMaxRotateSpeed");
        // Maximum spin scales with the current speed: speed 20 against a curve-control maximum of
        // 40 with a 600 spin cap gives 300. Each Euler angle after RoundAngle, divided by 180,
        // takes that fraction of it.
        float rotSpeedMax1 = (curSpeed * rotSpeedMax) / maxSpeed;

        Quaternion rotationSpeed = ballRotateSpeed;
        float xRotate = (AITool.RoundAngle(rotationSpeed.eulerAngles.x) / 180) * rotSpeedMax1;
        float yRotate = (AITool.RoundAngle(rotationSpeed.eulerAngles.y) / 180) * rotSpeedMax1;
        float zRotate = 0;

        rotationSpeed = Quaternion.Euler(xRotate, yRotate, zRotate);

        ball.SetRotateSpeed(rotationSpeed.ToMyRotation());

        // Leaves the rotate pivot before it can be destroyed, and frees the camera to follow the
        // shot.
        shootCamera.transform.SetParent(CameraManager.Instance.transform.Find("DummyShootCamera"));

        CameraManager.Instance.ShooterCameraFreedom = true;
    }

    private void SendShootParas(SShootingParams shooterPara)
    {
        // When the opponent is a robot, this client sends the command on its behalf too.
        if (myPlayer.IsShooter || oppPlayer.IsRobot)
        {
            SyncShootingCmdMsg msg = new SyncShootingCmdMsg();
            msg.Failed = false;
            msg.BallParams = shooterPara;

            Singleton<Game>.Instance.SendExternalMsg(msg);
        }
    }

    public override void OnFixedUpdate()
    {
        OnTick();
    }

    /// <summary>
    /// Per logic tick the order is: base update, camera animator, shooter, ball, result detection,
    /// timer. The ball must be stepped before its state and result are read.
    /// </summary>
    private void OnTick()
    {
        base.OnFixedUpdate();

        if (shooterCameraUpdate && shooterCameraAnimator != null)
        {
            shooterCameraAnimator.Update(PK2.Time.DeltaTimeS);
        }

        shooter = GetShooter();
        shooter.StateMachine.OnFixedUpdate();
        ball.OnFixedUpdate();

        // While the ball flies and the keeper has no result yet, the shooter posts a local result
        // request and returns. That skips the result-change check, the timer and hiding the arrows
        // for this tick.
        if (ball.BallState == BallState.Flying && myPlayer.IsShooter && !keeper.KeeperHaveGetResult())
        {
            ClientInnerMsg localResultGet = new ClientInnerMsg(OPCODE_GAME.MsgLocalGetGoalResult);
            localResultGet.Put("flyingAndNearGate", 1);
            Singleton<Game>.Instance.ReciveMessage(localResultGet);
            return;
        }

        // Reports a result once per change. If the keeper already has a result and no extra replay
        // is pending, the shooter sends it outward; otherwise the shooter only posts a local
        // request.
        if (ball.BallState != BallState.Ready)
        {
            if (ball.BallResult != lastResult)
            {
                if (keeper.KeeperHaveGetResult() && !Singleton<FrameManager>.Instance.NeedExtraReplay)
                {
                    ShooterSendResult();
                }
                else if (myPlayer.IsShooter)
                {
                    ClientInnerMsg localResultGet = new ClientInnerMsg(OPCODE_GAME.MsgLocalGetGoalResult);
                    Singleton<Game>.Instance.ReciveMessage(localResultGet);
                }
            }
        }

        lastResult = ball.BallResult;

        CountDown();

        if (ball.BallState != BallState.Ready && arrows.gameObject.activeSelf)
            arrows.gameObject.SetActive(false);
    }

    /// <summary>
    /// Drives the head-mask timer while NeedCountDown is on. With 10 s total and 7.4 s used, 2.6 s
    /// remain: the mask shows 0.26 and the text "2". Digits appear only for 1–4 whole seconds, a
    /// localized text at 0, and nothing above 4.
    /// </summary>
    private void CountDown()
    {
        if (!NeedCountDown) return;

        float detalTime = PK2.Time.DeltaTimeS;

        float timeRemaining = Mathf.Clamp(operateAllTime - haveOperatedTime, 0, operateAllTime);
        float rate = timeRemaining / operateAllTime;

        if (!ballShooted)
        {
            if (myPlayer.IsShooting)
            {
                myHeadSculpture.SetMaskProgress(rate);

                if ((int)timeRemaining > 0 && (int)timeRemaining < 5)
                {
                    myHeadSculpture.SetMaskText(((int)timeRemaining).ToString());
                }
                else if ((int)timeRemaining == 0)
                {
                    myHeadSculpture.SetMaskText(Singleton<TextManager>.Instance["TXT_00562"]);
                }
                else
                {
                    myHeadSculpture.SetMaskText(string.Empty);
                }

                oppHeadSculpture.IsMask(false);
                myHeadSculpture.IsMask(true);
            }
            else
            {
                oppHeadSculpture.SetMaskProgress(rate);

                if ((int)timeRemaining > 0 && (int)timeRemaining < 5)
                {
                    oppHeadSculpture.SetMaskText(((int)timeRemaining).ToString());
                }
                else if ((int)timeRemaining == 0)
                {
                    oppHeadSculpture.SetMaskText(Singleton<TextManager>.Instance["TXT_00562"]);
                }
                else
                {
                    oppHeadSculpture.SetMaskText(string.Empty);
                }

                myHeadSculpture.IsMask(false);
                oppHeadSculpture.IsMask(true);
            }

            // At zero the client that owns the shot kicks for the player: the shooter, or the
            // keeper when the opponent is a robot. AutoClumsyKick sets ballShooted, so the next
            // tick does not kick again.
            if (timeRemaining == 0)
            {
                if (myPlayer.IsShooting && countDownBling != null)
                {
                    countDownBling.Kill();
                    countDownBling = null;
                }

                // 射手在这里点球内自动开球
                if (myPlayer.IsShooter)
                {
                    AutoClumsyKick();
                }
                else if (myPlayer.IsKeeper && oppPlayer.IsRobot)
                {
                    AutoClumsyKick();
                }
            }

            // The red blink starts once when the whole seconds reach 3; the null check keeps it
            // from being restarted each tick.
            if ((int)timeRemaining == 3 && countDownBling == null)
            {
                if (myPlayer.IsShooting)
                {
                    var blingTar = myHeadSculpture.GetMask();
                    countDownBling = blingTar.DOBlendableColor(Color.red, 0.5f).SetLoops(-1, LoopType.Yoyo);
                }
                else
                {
                    var blingTar = oppHeadSculpture.GetMask();
                    countDownBling = blingTar.DOBlendableColor(Color.red, 0.3f).SetLoops(-1, LoopType.Yoyo);
                }
            }

            // The clock advances after the checks, so the zero case is seen on the tick after time
            // runs out.
            haveOperatedTime += detalTime;
        }
        else
        {
            if (countDownBling != null)
            {
                countDownBling.Kill();
                countDownBling = null;
            }
        }
    }

    /// <summary>
    /// Besides storing the flag, it shows the timer mask on whoever is shooting. It skips the mask
    /// update while the sculptures are not yet cached, and the sync shooting command writes the
    /// field directly to stop the timer without touching the masks.
    /// </summary>
    public bool NeedCountDown
    {
        get { return needCountDown; }
        set
        {
            needCountDown = value;

            if (oppHeadSculpture == null || myHeadSculpture == null) return;

            if (!needCountDown)
            {
                oppHeadSculpture.IsMask(false);
                myHeadSculpture.IsMask(false);
            }
            else
            {
                if (myPlayer.IsShooting)
                {
                    myHeadSculpture.IsMask(true);
                    oppHeadSculpture.IsMask(false);
                }
                else
                {
                    myHeadSculpture.IsMask(false);
                    oppHeadSculpture.IsMask(true);
                }
            }
        }
    }

    /// <summary>
    /// Per render frame: smooths the camera pivot toward newRotation by 10% of the remaining turn,
    /// handles gestures and ball visuals, then, for the shooter only, eases the step-back animation
    /// toward its target.
    /// </summary>
    public override void OnRenderUpdate()
    {
        shooter.StateMachine.OnRenderUpdate();

        if (shootCameraRotatePivot != null)
        {
            if (newRotation != null)
            {
                shootCameraRotatePivot.transform.rotation = Quaternion.Lerp(shootCameraRotatePivot.transform.rotation,
                    newRotation.Value, 0.1f);
            }
        }

        // 闪避！
        if (Input.GetKeyDown(KeyCode.N))
        {
            Quaternion rot = Quaternion.FromToRotation(new Vector3(0, 0, 1), new Vector3(0, 1, 0));
            Player.GetKeeper()
                .SetRotation(Player.GetKeeper().GetRotation()*rot);
        }

        UpdateGesture();
        ball.OnRenderUpdate();

        if (myPlayer.IsKeeper) return;

        if (!desAnimationPercent.HasValue) return;

        // Moves at most 0.03 per frame, so going from 0 to 0.6 takes 20 frames.
        currentAnimationPercent = Mathf.MoveTowards(currentAnimationPercent, desAnimationPercent.Value, 0.03f);

        if (playerLerpAnimationEnd) return;

        // The animation is finished only after the power drag ends and the value is within 0.01 of
        // its target; that releases GoToShoot.
        if (endDragPower && Math.Abs(currentAnimationPercent - desAnimationPercent.Value) < 0.01f)
        {
            playerLerpAnimationEnd = true;
            return;
        }

        UpdateAjustPowrPlayerAnimation(currentAnimationPercent);
    }
    #endregion

    #region FootBall

    #region 触摸操作(射球相机)

    /// <summary>
    /// Clears both the recorded samples and the drawn points, and empties the line so no old stroke
    /// stays on screen.
    /// </summary>
    private void ClearGesture()
    {
        touchRecords.Clear();
        getstures.Clear();
        lr.SetVertexCount(getstures.Count);
        lr.SetPositions(getstures.ToArray());
    }

    public bool IsStartTouch()
    {
        return touchStartTime != null;
    }

    /// <summary>
    /// Reads only the first touch. Began starts timing, Moved records samples, and Ended or the
    /// time limit evaluates the gesture. A valid gesture is sent once and the operate chance is
    /// spent; an invalid one is discarded so the player can try again.
    /// </summary>
    private void UpdateGesture()
    {
        if (myPlayer.IsKeeper || !canShoot) return;

        // 射球一次以后才能射球
        if (!shooter.haveOperateChance) return;

        // 手指手势
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // Only the drawn points are cleared here; touchRecords are cleared by
                // ClearGesture.
                getstures.Clear();
                touchStartTime = (uint)(Time.realtimeSinceStartup * 1000);
            }
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (!shooter.haveOperateChance)
                {
                    return;
                }

                if (IsValidTouchs())
                {
                    shooter.haveOperateChance = false;
                    CalShootPara();
                }
                else
                {
                    ClearGesture();
                    touchStartTime = null;
                }
            }
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                bool? yes = OnShootTouched();
                if (yes != null && yes == true)
                {
                    // The point comes from Input.mousePosition, pushed one unit in front of the
                    // line camera so it lies on a visible plane.
                    Vector3 point2 = lineCamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward);
                    getstures.Add(point2);
                }
                // null means the gesture ran past touchTotalTime, so it is judged as if the finger
                // had lifted.
                if (yes == null)
                {
                    if (IsValidTouchs())
                    {
                        shooter.haveOperateChance = false;
                        CalShootPara();
                    }
                    else
                    {
                        ClearGesture();
                        touchStartTime = null;
                    }
                }
            }
        }

        if (getstures.Count > 1)
        {
            lr.SetVertexCount(getstures.Count);
            lr.SetPositions(getstures.ToArray());
        }
    }

    /// <summary>
    /// Needs at least 3 samples and an upward stroke of at least TouchMinDis scaled pixels. posY is
    /// measured from the top, so maxHeight tracks the lowest point seen before the current sample.
    /// For 800, 760, 690 with a minimum of 100, the third sample gives 800 − 690 = 110 and passes.
    /// PreProcessGesture, if set, decides the final answer.
    /// </summary>
    private bool IsValidTouchs()
    {
        if (touchRecords.Count < 3) return false;

        Vector2 sp = shootCamera.WorldToScreenPoint(ball.transform.position);
        sp = new Vector2(sp.x, Screen.height - sp.y);

        // 有效常数
        float r = Player.GetShooterConfig<float>("TouchTriggerRadius") * Constants.CONTENT_SCALE;
        int minDis = (int)(Player.GetShooterConfig<int>("TouchMinDis") * Constants.CONTENT_SCALE);

        bool isNearBall = false;
        bool isDistanceSatisfied = false;

        // 1
        int maxHeight = 0;
        isNearBall = true;

        // 2
        foreach (var item in touchRecords)
        {
            // The check runs before maxHeight is updated, and maxHeight starts at 0, so the first
            // sample cannot satisfy it.
            if (maxHeight - item.posY >= minDis)
            {
                isDistanceSatisfied = true;
            }

            if (isNearBall && isDistanceSatisfied)
            {
                //判定存在前置处理的时候精度可能会发生问题

                if (PreProcessGesture == null)
                    return true;
                return PreProcessGesture(touchRecords);
            }

            if (maxHeight < item.posY)
            {
                maxHeight = item.posY;
            }
        }

        return false;
    }

    /// <summary>
    /// Optional extra validator for a gesture that has passed the distance check; when null, the
    /// gesture is accepted.
    /// </summary>
    public Func<List<TouchRecord>, bool> PreProcessGesture;

    /// <summary>
    /// Turns the recorded samples into shot parameters and sends them. The slider and label are
    /// animated to the resulting touch speed factor, and the keeper is given the chance to respond.
    /// </summary>
    private void CalShootPara()
    {
        SShootingParams shooterPara = shooter.CalShootParas(touchRecords);

        powerSlider.DOValue(ball.TouchSpeedFactor, 0.2f);

        keeper.haveOperateChance = true;

        SyncShootingCmdMsg msg = new SyncShootingCmdMsg();
        msg.Failed = false;
        msg.BallParams = shooterPara;
        msg.BallParams.Strength = ball.TouchSpeedFactor;
        Singleton<Game>.Instance.SendExternalMsg(msg);
        powerVal.gameObject.SetActive(true);
        powerVal.text = (ball.TouchFactorToSpeed(ball.TouchSpeedFactor, maxSpeedFactor) * 36).ToString("f1");
    }

    /// <summary>
    /// 点击开始之后回调返回true 否则返回false
    /// 超过时间限制，返回null去调用cal方法
    /// </summary>
    /// <returns></returns>
    private bool? OnShootTouched()
    {
        if (touchStartTime != null)
        {
            bool shouldCollect = true;
            uint duration = (uint)(Time.realtimeSinceStartup * 1000) - touchStartTime.Value;

            #region 第一帧或者坐标相同
            // The first sample is always kept; later ones are skipped if unchanged or outside the
            // screen.
            if (touchRecords.Count != 0)
            {
                TouchRecord lastRecord = touchRecords.Last();
                TouchRecord curRrecord = new TouchRecord();
                curRrecord.posX = (ushort)(Input.mousePosition.x);
                curRrecord.posY = (ushort)(Screen.height - Input.mousePosition.y);

                shouldCollect = lastRecord.posX != curRrecord.posX || lastRecord.posY != curRrecord.posY;

                if (Input.mousePosition.x > Screen.width || Input.mousePosition.x < 0)
                {
                    shouldCollect = false;
                }

                if (Input.mousePosition.y > Screen.height || Input.mousePosition.y < 0)
                {
                    shouldCollect = false;
                }
            }
            #endregion

            #region 超过时间限制
            // Checked before the sample is added, so with the 900 ms default a move at 901 ms is
            // not recorded and ends the gesture.
            if (duration > touchTotalTime)
            {
                return null;
            }
            #endregion

            if (shouldCollect)
            {
                TouchRecord record = new TouchRecord();
                record.posX = (ushort)(Input.mousePosition.x);
                record.posY = (ushort)(Screen.height - Input.mousePosition.y);
                record.time = (ushort)(duration);

                touchRecords.Add(record);
            }
            return shouldCollect;
        }
        return false;
    }

    /// <summary>
    /// Gesture time limit in milliseconds, compared with the elapsed time since touchStartTime.
    /// </summary>
    [NonSerialized] public int touchTotalTime = 900;

    /// <summary>
    /// The timeout kick: zero touch point, half power, 30° spin about x, aimed at the keeper when
    /// the arrows are hidden. Setting playerLerpAnimationEnd releases GoToShoot's wait, and a
    /// ShootStrength of −1 marks the shot as automatic.
    /// </summary>
    private void AutoClumsyKick()
    {
        playerLerpAnimationEnd = true;
        Kick(Vector2.zero, 0.5f, Quaternion.Euler(30, 0, 0), !arrows.gameObject.activeSelf);

        shooter.ShootStrength = -1;
        ballShooted = true;
    }

    #endregion

    /// <summary>
    /// Current normalized time of the step-back animation, moved toward desAnimationPercent each
    /// render frame.
    /// </summary>
    private float currentAnimationPercent = 0;

    private GameObject powerObj;
    /// <summary>
    /// Set after the first Intial so component lookups and listener registration happen only once.
    /// </summary>
    private bool cacheFlag;
    private RectTransform blendSliderRect;
    private bool needBlendSpeedSlider;
    private Slider powerSlider;
    private RectTransform powerSliderBg;
    private Button handle;
    private bool haveNotifyPowerChanged = false;

    public float powerSlideMaxValue = 1;
    private EndDragCallBack endrag;
    private RectTransform kickBg;
    private bool sliderPower;
    private EventTrigger.Entry handlePointDownTrigger;
    private EventTrigger handleTrigger;
    private Transform signImage;
    private Text speedBallText;
    private Transform redCross;
    private Transform greenCross;
    private Text upTick;
    private Text middleTick;
    private Text bottomTick;
    private Transform upImage;
    private Transform downImage;
    private Vector3 shooterOriginPos;
    private Vector3 shooterMaxBackPos;
    private bool endDragPower;
    private Vector3 powerBgOrignAhchorPos;
    #endregion
    [SerializeField] private Color beginColor = Color.cyan;
    [SerializeField] private Color endColor = Color.magenta;
    [NonSerialized] private float lineWidth = .4f;
    /// <summary>
    /// World-space points of the current stroke that lr draws.
    /// </summary>
    List<Vector3> getstures = new List<Vector3>();

    LineRenderer lineRender;
    bool showReplayCamera;
    Camera replayCamera;
    Text replayIndicatorText;
    LineRenderer lr;
    private Camera lineCamera;

    /// <summary>
    /// Only the shooter reports the goal outward, and it also posts a local request so its own
    /// client handles the result.
    /// </summary>
    private void ShooterSendResult()
    {
        if (myPlayer.IsShooter)
        {
            ShootingResultMsg resultMsg = new ShootingResultMsg();
            resultMsg.IsGoal = ball.BallResult == BallResult.Goal;
            Singleton<Game>.Instance.SendExternalMsg(resultMsg);

            ClientInnerMsg localResultGet = new ClientInnerMsg(OPCODE_GAME.MsgLocalGetGoalResult);
            Singleton<Game>.Instance.ReciveMessage(localResultGet);
        }
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);

        switch (IMessageExt.OpCode(message))
        {
            case OPCODE_GAME.MsgRedCross:
                redCross.gameObject.SetActive(true);
                break;
            case OPCODE_GAME.MsgGreenCross:
                greenCross.gameObject.SetActive(true);
                break;
            case OPCODE_GAME.MsgShootBeginAjustPower:
                sliderPower = true;
                break;
            case OPCODE_GAME.OpSyncShootingCmd:
            {
                SyncShootingCmdMsg syncMsg = message as SyncShootingCmdMsg;
                SShootingParams shootParas = syncMsg.BallParams;
                // Writing the field directly stops the timer without changing the head masks.
                needCountDown = false;

                Vector3 direction = new Vector3(shootParas.Direction[0], shootParas.Direction[1], shootParas.Direction[2]);
                // With no curve spin, the ball rolls about the horizontal axis across its
                // direction. The amount grows with speed and with the peak height v²/(2g)/100:
                // speed 20 with vertical share 0.5 and g 9.8 gives 100/19.6/100 ≈ 0.051.
                if (shootParas.RotSpeed == 0)
                {
                    Vector3 rotateAxis = Vector3.Cross(direction.ToUnityVector3().normalized, Vector3.up);
                    float verticalSpeed = shootParas.Speed * shootParas.Direction[2];
                    float gravity = Player.GetShooter().GetConfig<float>("BallGravity");
                    float height = verticalSpeed * verticalSpeed / 2 / gravity / 100;
                    float linearVelocity = GameConfigurations.Instance.GetMyConfig<float>("LinearVelocity");
                    float linearHeight = GameConfigurations.Instance.GetMyConfig<float>("LinearHeight");
                    ball.SetRotateSpeed(Quaternion.AngleAxis(shootParas.Speed * linearVelocity + height * linearHeight, rotateAxis));
                }
                else
                {
                    float curveBallSpeed = GameConfigurations.Instance.GetMyConfig<float>("Curveballspeed");
                    float curveBallRotSpeed = GameConfigurations.Instance.GetMyConfig<float>("CurveballRotspeed");
                    // A curve shot spins about up for positive RotSpeed and down for negative,
                    // with an amount from speed plus the spin's magnitude.
                    if (shootParas.RotSpeed > 0)
                    {
                        ball.SetRotateSpeed(Quaternion.AngleAxis(shootParas.Speed * curveBallSpeed + shootParas.RotSpeed * curveBallRotSpeed, Vector3.up));
                    }
                    else
                    {
                        ball.SetRotateSpeed(Quaternion.AngleAxis(shootParas.Speed * curveBallSpeed + Mathf.Abs(shootParas.RotSpeed) * curveBallRotSpeed, Vector3.down));
                    }
                }

                shooter.ShootStrength = shootParas.Strength;

                shooter.Shoot(shootParas);
                ballShooted = true;

                // The local client charges the robot shooter's tiredness the same way Kick charges
                // the local player's.
                if (oppPlayer.IsRobot)
                {
                    float ballSpeedMax = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
                    float tiredLeapFactor = Player.GetShooterConfig<float>("TiredValueLeapFactor");
                    Singleton<DataCenter>.Instance.OppTiredValue += ball.m_initSpeed.Speed / ballSpeedMax * tiredLeapFactor;
                }
                break;
            }
            case OPCODE_GAME.OpRoundFinished:
            {
                RoundFinishedMsg roundFinishedMsg = message as RoundFinishedMsg;
                // Fireworks play only for the local shooter's goal outside the tutorial; the
                // "forward" group always plays, the others only on high hardware quality.
                if (shooter.IsMyPlayer() && roundFinishedMsg != null &&
                    Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_GUID && roundFinishedMsg.RoundRet.IsGoal)
                {
                    Transform fireWork = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Dummy_GoalFireWork, null);
                    foreach (Transform group in fireWork)
                    {
                        if (group.name == "forward" || PK2.Application.HardwareQuality() == PK2.HardwareQuality.High)
                        {
                            foreach (Transform child in group)
                            {
                                child.gameObject.SetActive(true);
                                ParticleSystem particle = child.GetComponent<ParticleSystem>();
                                // Stopping before Play restarts particles that may still be
                                // running from an earlier goal.
                                particle.Stop(true);
                                particle.Play(true);
                            }
                        }
                    }

                    PlayerTecAreaEffect();
                }

                GoToRoundResultView(roundFinishedMsg);
                break;
            }
            case OPCODE_GAME.MsgBallShooted:
                ClearGesture();
                if (lineRender != null)
                {
                    lineRender.gameObject.SetActive(false);
                }
                break;
            case OPCODE_GAME.MsgBallModelChanged:
                RefreshHighBall();
                break;
            // Waits 300 of the task's millisecond units, then restores normal speed and stops the
            // replay camera. Outside local tests it also switches the game type, saves the replay
            // log and opens the result view.
            case OPCODE_GAME.MsgStopSlowMotionReplay:
                Singleton<LogicTickTaskManager>.Instance.AddTask(new LogicFrameTask()
                {
                    Duration = 300,
                    Task = () =>
                    {
                        Singleton<FrameManager>.Instance.FrameSpeed = 1;
                        CameraManager.Instance.StopReplayCamera();

                        if (Constants.LocalTest) return;

                        Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_QUICK_START;
                        Singleton<SimpleLog>.Instance.WriteRoundBuffer();
                        Singleton<SimpleLog>.Instance.SwitchToGameLogDir();
                        Singleton<ViewManager>.Instance.SwitchView("GameCore/RoundResultView");
                    }
                });
                break;
            // After the world is rewound, the current result is taken as already seen and the
            // timer starts over, so replayed frames do not report the result or time out again.
            case OPCODE_GAME.MsgRevertWorld:
                lastResult = ball.BallResult;
                haveOperatedTime = 0;
                ballShooted = false;
                break;
            case OPCODE_GAME.MsgBallCollideInside:
            case OPCODE_GAME.MsgBallCollideEdge:
            {
                // The two collision messages share one handler; a failed cast to the edge message
                // means it is the inside message.
                BallCollideEdgeMsg edgeMsg = message as BallCollideEdgeMsg;
                Etype who;
                if (edgeMsg == null)
                {
                    BallCollideInsideMsg insideMsg = message as BallCollideInsideMsg;
                    who = insideMsg.Who;
                }
                else
                {
                    who = edgeMsg.Who;
                }

                if (who == Etype.Goal && myPlayer.IsShooter)
                {
                    IsGoalIn = true;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Plays the effect for the goal zone the ball struck and broadcasts that zone. Left, right and
    /// both top corners mark haveDeadBall, top marks haveTopBall, and any other name does nothing.
    /// </summary>
    private void PlayerTecAreaEffect()
    {
        ClientInnerMsg tecAreaMsg = new ClientInnerMsg(OPCODE_GAME.MsgBallTriggerTecArea);
        Vector3 effectPos = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyGoalAwardRegion, null).position;
        Vector3 effectScale = goal.Net.lossyScale;

        switch (Ball.GetBall().CollideTecArea)
        {
            case "col_trigger_Left":
                Effects.Instance.Play(EffectID.GoalLeftRegion, effectPos, effectScale, default(Quaternion), false);
                tecAreaMsg.Put("triggerArea", TecArea.Left);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(tecAreaMsg);
                haveDeadBall = true;
                break;
            case "col_trigger_LeftTop":
                Effects.Instance.Play(EffectID.GoalTopLeftRegion, effectPos, effectScale, default(Quaternion), false);
                tecAreaMsg.Put("triggerArea", TecArea.LeftTop);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(tecAreaMsg);
                haveDeadBall = true;
                break;
            case "col_trigger_Top":
                Effects.Instance.Play(EffectID.GoalUpRegion, effectPos, effectScale, default(Quaternion), false);
                tecAreaMsg.Put("triggerArea", TecArea.Top);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(tecAreaMsg);
                haveTopBall = true;
                break;
            case "col_trigger_RightTop":
                Effects.Instance.Play(EffectID.GoalTopRightRegion, effectPos, effectScale, default(Quaternion), false);
                tecAreaMsg.Put("triggerArea", TecArea.RightTop);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(tecAreaMsg);
                haveDeadBall = true;
                break;
            case "col_trigger_Right":
                Effects.Instance.Play(EffectID.GoalRightRegion, effectPos, effectScale, default(Quaternion), false);
                tecAreaMsg.Put("triggerArea", TecArea.Right);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(tecAreaMsg);
                haveDeadBall = true;
                break;
        }
    }

    /// <summary>
    /// Chooses the banner from the local role and outcome, plays a success or failure sound, then
    /// reports the round's achievements. Tutorials show nothing.
    /// </summary>
    private void ShowResult(RoundFinishedMsg roundFinishedMsg)
    {
        if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_GUID) return;

        if (shooter.IsMyPlayer() && roundFinishedMsg != null)
        {
            if (roundFinishedMsg.RoundRet.IsGoal)
            {
                GoalResultText.Show(GoalResultText.GoalResult.Goal);
            }
            else
            {
                GoalResultText.Show(GoalResultText.GoalResult.OhNo);
            }
        }
        else if (roundFinishedMsg.RoundRet.IsGoal)
        {
            GoalResultText.Show(GoalResultText.GoalResult.OhNo);
        }
        else if (ball.CollideKeeper)
        {
            GoalResultText.Show(GoalResultText.GoalResult.GreatSave);
        }
        else
        {
            GoalResultText.Show(GoalResultText.GoalResult.Out);
        }

        // Random.Range with ints excludes the upper bound, so the sound is Success1/Fail1 or
        // Success2/Fail2.
        int soundIndex = UnityEngine.Random.Range(1, 3);
        // && binds tighter than ||, so success means a goal for the local shooter or a save for
        // the local keeper.
        if (roundFinishedMsg.RoundRet.IsGoal && myPlayer.IsShooter || myPlayer.IsKeeper && !roundFinishedMsg.RoundRet.IsGoal)
        {
            Singleton<SoundsManger>.Instance.Play((SoundID)Enum.Parse(typeof(SoundID), "Success" + soundIndex));
        }
        else
        {
            Singleton<SoundsManger>.Instance.Play((SoundID)Enum.Parse(typeof(SoundID), "Fail" + soundIndex));
        }

        if (haveDeadBall)
        {
            TaskOnCompleting deadSpaceTask = new TaskOnCompleting();
            deadSpaceTask.Count = 1;
            deadSpaceTask.OnCompletingTask = TaskType.InBallDeadSpace;
            Singleton<Game>.Instance.SendExternalMsg(deadSpaceTask);
        }

        if (haveTopBall)
        {
            TaskOnCompleting highTask = new TaskOnCompleting();
            highTask.Count = 1;
            highTask.OnCompletingTask = TaskType.InBallHigh;
            Singleton<Game>.Instance.SendExternalMsg(highTask);
        }

        if (IsGoalIn)
        {
            TaskOnCompleting postTask = new TaskOnCompleting();
            postTask.Count = 1;
            postTask.OnCompletingTask = TaskType.InBallPost;
            Singleton<Game>.Instance.SendExternalMsg(postTask);
        }
    }

    /// <summary>
    /// Schedules the banner at half the result delay and leaves the round at the full delay: with
    /// 3000 they happen at 1500 and 3000. PVE modes return to their game view with their config.
    /// Against a robot, a notable shot may get a replay instead of the result view.
    /// </summary>
    private void GoToRoundResultView(RoundFinishedMsg roundFinishedMsg)
    {
        if (Constants.LocalTest) return;

        uint resultDelay = Player.GetShooterConfig<uint>("STResultDelay");

        Singleton<LogicTickTaskManager>.Instance.AddTask(new LogicFrameTask()
        {
            Duration = resultDelay / 2,
            Task = () => ShowResult(roundFinishedMsg)
        });

        Singleton<LogicTickTaskManager>.Instance.AddTask(new LogicFrameTask()
        {
            Duration = resultDelay,
            Task = () =>
            {
                if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_SHOOTING)
                {
                    Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", new object[] { Singleton<PveShootingSever>.Instance.PveBaseConfig });
                }
                else if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_KEEPING)
                {
                    Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", new object[] { Singleton<PveKeepingSever>.Instance.PveBaseConfig });
                }
                else if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_FIGHT)
                {
                    Singleton<ViewManager>.Instance.SwitchView("GameCore/RoundResultView");
                }
                else if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_TARGET)
                {
                    Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", new object[] { Singleton<PveTargetSever>.Instance.PveBaseConfig });
                }
                else if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_INTEGRAL)
                {
                    Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", new object[] { Singleton<PveIntegralSever>.Instance.PveBaseConfig });
                }
                else if (Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_GUID)
                {
                    bool needReplay = false;
                    if (Player.GetOppPlayer().IsRobot)
                    {
                        if (myPlayer.IsShooter && roundFinishedMsg.RoundRet.IsGoal)
                        {
                            // A goal earns a replay when it hits a tech zone other than left or
                            // right, or passes through a player's volume; a save earns one when
                            // the keeper's hand touched the ball.
                            if (!string.IsNullOrEmpty(ball.CollideTecArea) && ball.CollideTecArea != "col_trigger_Left" &&
                                ball.CollideTecArea != "col_trigger_Right")
                            {
                                needReplay = true;
                            }

                            if (ball.BallIntersetPlayerVolume)
                            {
                                needReplay = true;
                            }
                        }

                        if (myPlayer.IsKeeper && !roundFinishedMsg.RoundRet.IsGoal && ball.CollideHand)
                        {
                            needReplay = true;
                        }
                    }

                    if (Singleton<Game>.Instance.IsBeginner)
                    {
                        needReplay = false;
                    }

                    // Replays are allowed while the count is 0–3, so at most four happen.
                    if (Singleton<Game>.Instance.ReplayCount > 3)
                    {
                        needReplay = false;
                    }

                    if (needReplay)
                    {
                        // Fireworks are stopped before the replay so they are not still playing
                        // over it.
                        Transform fireWork = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Dummy_GoalFireWork, null);
                        foreach (Transform group in fireWork)
                        {
                            foreach (Transform child in group)
                            {
                                child.gameObject.SetActive(false);
                                ParticleSystem particle = child.GetComponent<ParticleSystem>();
                                particle.Stop(false);
                            }
                        }

                        Singleton<Game>.Instance.ReplayCount++;

                        GameObject logoPrefab = ResourceManager.Instance.Load<GameObject>("GamePlay/GameLogoAni");
                        GameObject logo = Instantiate<GameObject>(logoPrefab);
                        logo.transform.SetParent(ViewManager.MainCanvas);
                        logoAnimator = logo.GetComponent<Animator>();
                        logoAnimator.Play("GameLogo01");
                        logo.layer = LayerMask.NameToLayer(Layers.UI);

                        AnimationClip logoClip = AnimationManager.Instance.GetClip(logoAnimator, "GameLogo01");
                        // After the first logo clip ends, the previous round is replayed with the
                        // logo moved to the layer the replay camera shows.
                        Singleton<LogicTickTaskManager>.Instance.AddTask(new LogicFrameTask()
                        {
                            Duration = (uint)(logoClip.length * 1000),
                            Task = () =>
                            {
                                Singleton<FrameManager>.Instance.ReplayPreRoundResult();
                                logo.layer = LayerMask.NameToLayer(Layers.ReplayInditor);
                                logoAnimator.Play("GameLogo02");
                                StartReplayCamera();
                                Singleton<SimpleLog>.Instance.SwitchToReplayDir();
                            }
                        });
                    }
                    else
                    {
                        Singleton<ViewManager>.Instance.SwitchView("GameCore/RoundResultView");
                    }
                }
            }
        });
    }

    /// <summary>
    /// Limits the UI camera to the replay-indicator layer, so only the indicator and the logo
    /// render over the replay; StopReplayCamera restores the UI and UI-particle layers.
    /// </summary>
    private void StartReplayCamera()
    {
        replayIndicatorText.transform.parent.gameObject.SetActive(true);
        Camera camera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        camera.cullingMask = LayerMask.GetMask(Layers.ReplayInditor);

        replayIndicatorText.gameObject.layer = LayerMask.NameToLayer(Layers.ReplayInditor);
        replayIndicatorText.transform.parent.gameObject.layer = LayerMask.NameToLayer(Layers.ReplayInditor);
        replayIndicatorText.text = Singleton<TextManager>.Instance["TXT_00688"];
    }

    private void StopReplayCamera()
    {
        replayIndicatorText.transform.parent.gameObject.SetActive(false);
        Camera camera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        camera.cullingMask = LayerMask.GetMask(Layers.UI, Layers.UIParticles);
    }

    /// <summary>
    /// Undoes everything Intial added for this round and restores the per-round fields to their
    /// declared values, so the next Intial starts clean. Cached references and cacheFlag are kept.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        ball.ClearLogBuffer();

        if (lineRender != null)
        {
            Destroy(lineRender.gameObject);
        }

        if (powerSlider != null)
        {
            powerSlider.gameObject.SetActive(false);
        }

        // The camera is moved out before the pivot is destroyed, because destroying a GameObject
        // also destroys its children.
        shootCamera.transform.SetParent(CameraManager.Instance.transform.Find("DummyShootCamera"));

        if (shootCameraRotatePivot != null)
        {
            Destroy(shootCameraRotatePivot);
        }

        arrowMoveDirection = MoveDirection.None;

        shooter.StateMachine.Stop();
        GameConfigurations.Instance.OnMyConfigChanged -= InstanceOnMyConfigChanged;

        if (highPolyBall != null)
        {
            Destroy(highPolyBall.gameObject);
        }

        if (trigger != null)
        {
            trigger.triggers.Clear();
            Destroy(trigger);
        }

        if (touchTrigger != null)
        {
            touchTrigger.triggers.Clear();
        }

        Destroy(touchTrigger);

        if (countDownBling != null)
        {
            countDownBling.Kill();
        }

        currentArrowAngleEluer = Vector3.zero;

        currentSwingVel = new Vector3(0, 2, 0);
        operateTime = 0;
        startY = -1;
        startTouchTime = -1;
        endY = -1;
        touspeed = 0;

        preTouchy = -1;

        CanOverSpeed = false;
        slide = false;
        touchStartTime = null;
        slideTime = 0;

        operateAllTime = 10;
        haveOperatedTime = 0;
        ballShooted = false;
        lastResult = BallResult.Unknow;
        touchPoint = Vector3.zero;
        ballRotateSpeed = Quaternion.Euler(-10, 0, 0);
        maxSpeedFactor = 1;
        initialSwingSpeed = Vector3.zero;
        startAjustAcc = false;
        shootCameraNewPos = Vector3.zero;

        haveKick = false;
        newRotation = null;
        currentHintPar = null;
        // Goes through the property so both head masks are hidden; the mask colors are then reset
        // because the blink tween may have left them tinted.
        NeedCountDown = false;
        var mask = myHeadSculpture.GetMask();
        mask.color = new Color(0, 0, 0, 180f / 255);

        haveNotifyPowerChanged = false;
        var mask2 = oppHeadSculpture.GetMask();
        mask2.color = new Color(0, 0, 0, 180f / 255);

        powerCurrentVal = -1;
        powerSlideMaxValue = 1;
        playerLerpAnimationEnd = false;
        showReplayCamera = false;
        StopReplayCamera();

        arrows.gameObject.SetActive(false);

        if (logoAnimator != null)
        {
            Destroy(logoAnimator.gameObject);
        }
    }
}

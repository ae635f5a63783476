/*
 * Runs one penalty kick for this view. Intial caches UI and camera references once, then for each
 * round computes the arrow's yaw bounds from the goal posts and, for the local shooter, hooks up
 * drag, tap and power-slider events. Each render frame swings the direction arrow, eases the
 * camera pivot, shakes the power bar and steps the shooter back in proportion to power. Releasing
 * the slider in the kick zone runs GoToShoot, which waits for that step-back and then calls Kick
 * to send the shot. Fixed ticks advance the ball, report results and run the countdown that
 * auto-kicks at zero, while ReciveMessage applies remote shots and round endings and OnLeave
 * undoes the per-round setup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Google.Protobuf;
using PK2;
using Pk2Proto;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Time = UnityEngine.Time;

/// <summary>
/// Shooter-side penalty view. Shared state such as haveKick, ballShooted, touchPoint and touspeed
/// is written by UI callbacks and Update and read by Kick, so the order Update, end drag,
/// GoToShoot, Kick matters. The ball, goal, myPlayer and oppPlayer used throughout are inherited
/// members.
/// </summary>
public class VC_Shooting6 : VC_Shooting
{
    
    private Transform result;

    
    /// <summary>
    /// 射手
    /// </summary>
    private Player shooter;
    
    /// <summary>
    /// Resolved by GetKeeper in Intial. OnTick asks it whether the keeper already has a result, and
    /// OnRenderUpdate drives its render update.
    /// </summary>
    private Player keeper;

    /// <summary>
    /// 射门相机
    /// </summary>
    private Camera shootCamera;

    /// <summary>
    /// 0-1
    /// </summary>
    private Image powerFill;
    private RectTransform powerFillRect;

    /// <summary>
    /// EventTrigger added to this view's GameObject on every Intial and destroyed in OnLeave. Only
    /// the local shooter gets drag, pointer-down and pointer-up entries on it.
    /// </summary>
    private EventTrigger trigger;

    /// <summary>
    /// Copies of the yaw bounds as first computed in Intial, kept apart from LeftAngle and
    /// RightAngle, which have public setters.
    /// </summary>
    private float orginLeftAnge;

    private float orginRightAngel;
    private Text powerVal;
    private Transform clickBallBg;

    private VC_HeadSculpture myHeadSculpture;
    private VC_HeadSculpture oppHeadSculpture;

    private GameObject powerSliderGo;

    private GameObject shootCameraRotatePivot;

    /// <summary>
    /// Only the y component is used. LerpArrowAngle adds it to the arrow yaw in degrees per second,
    /// scaled by the speed curve, and CalYByX derives the swing period as 60 / y seconds.
    /// SwingArrow and OnPowerValChanged rewrite it, and OnLeave restores (0,2,0).
    /// </summary>
    private Vector3 currentSwingVel = new Vector3(0, 2, 0);
    private Transform arrows;
    private Transform touchArea;

    /// <summary>
    /// 游戏过程中触控区高度
    /// </summary>
    private float touchAreaHeight = 0;

    /// <summary>
    /// 触控区使用的
    /// </summary>
    private EventTrigger touchTrigger;

    /// <summary>
    /// Lower yaw limit in degrees shared by the arrow swing, the camera drag and
    /// SetCurrentArrowAngle. Intial sets it from the angle to the post at go minus the extra arrow
    /// angle.
    /// </summary>
    public override float LeftAngle { get; set; }

    /// <summary>
    /// Upper yaw limit, built the same way from the post at gm plus the extra angle. LerpArrowAngle
    /// bounces the arrow between the two limits.
    /// </summary>
    public override float RightAngle { get; set; }

    private float startY = -1;

    /// <summary>
    /// 开始触控的时间,单位毫秒
    /// </summary>
    private float startTouchTime = -1;

    private float endY = -1;

    /// <summary>
    /// 前一次触控Y的位置
    /// </summary>
    private float preTouchy = -1;

    /// <summary>
    /// 可以超速
    /// </summary>
    public override bool CanOverSpeed { get; set; }

    private string powerSliderUint = "km/h"; //速率标示
    /// <summary>
    /// 经过rotation修正后的射门力度
    /// </summary>
    private float touspeed;

    private CurvedUISettings curedUiSetting;

    private bool slide = false;

    private uint? touchStartTime = null;

    private float slideTime = 0f;
    /// <summary>
    /// Seconds allowed before CountDown triggers an automatic kick. Intial reloads it from the
    /// shooter config each round and forces 1 in PVE keeping mode; OnLeave resets it to 15.
    /// </summary>
    private float operateAllTime = 15f;

    /// <summary>
    /// Seconds already counted down. CountDown adds one logic-frame delta per tick until the ball
    /// is shot, and MsgRevertWorld and OnLeave zero it.
    /// </summary>
    private float haveOperatedTime = 0f;

    /// <summary>
    /// Set once the shot has left, by Kick, AutoClumsyKick or the remote OpSyncShootingCmd. It
    /// stops the countdown, makes GoToShoot exit without kicking, and keeps Update from showing the
    /// trajectory line.
    /// </summary>
    private bool ballShooted = false;
    
    
    /// <summary>
    /// Endless yoyo colour tween on the shooting side's head mask, started when three whole seconds
    /// remain. It stays non-null while running, so CountDown does not start a second one.
    /// </summary>
    private DG.Tweening.Tweener countDownBling;

    /// <summary>
    /// Contact point on the ball as set by CalDir. x and y are the tap's offset from the close-up
    /// ball's screen centre divided by its screen radius, so roughly -1..1; z stays 0. Zero means
    /// the centre.
    /// </summary>
    private Vector3 touchPoint = Vector3.zero;

    /// <summary>
    /// Spin rotation handed to Kick. CalDir replaces it with the rotation from the ray-to-hit
    /// direction to the ray-to-centre direction; otherwise this default 10° pitch applies.
    /// </summary>
    private Quaternion ballRotateSpeed = Quaternion.Euler(-10, 0, 0);

    /// <summary>
    /// Multiplier passed to TouchFactorToSpeed for every km/h label and applied to the shooter's
    /// Att_BallSpeed_Max in Kick. OnLeave restores 1.
    /// </summary>
    private float maxSpeedFactor = 1f;

    /// <summary>
    /// BallResult seen on the previous tick, so OnTick reacts once per change instead of on every
    /// tick.
    /// </summary>
    private BallResult lastResult;

    /// <summary>
    /// Swing velocity chosen by SwingArrow or SetCurrentArrowAngle before power scaling.
    /// OnPowerValChanged multiplies this base rather than the current value, so repeated slider
    /// changes do not compound.
    /// </summary>
    private Vector3 initialSwingSpeed = Vector3.zero;

    /// <summary>
    /// True while the close-up ball view opened by OnPointerDown is showing. OnDrag ignores drags
    /// during that time, and CloseBg clears it.
    /// </summary>
    private bool startAjustAcc = false;

    private Vector3 shootCameraNewPos = Vector3.zero;

    /// <summary>
    /// Set when the kick starts. From then on Update stops sampling arrow direction, ball position
    /// and slider value, and OnPowerValChanged ignores slider changes.
    /// </summary>
    private bool haveKick = false;

    /// <summary>
    /// Target yaw for the camera pivot computed by OnDrag. It is null until the first drag, and
    /// OnRenderUpdate eases the pivot 10% toward it each frame.
    /// </summary>
    private Quaternion? newRotation = null;

    private VC_Keeping keeping;

    /// <summary>
    /// Particle effect played at the contact point by TouchHolyBall. CalDir restarts it, and
    /// OnPointUp stops it when no ball point was stored.
    /// </summary>
    private ParticleSystem currentHintPar = null;

    /// <summary>
    /// Ray origin and hit from the last successful TouchHolyBall. A null Value means no hit is
    /// stored, which OnPointUp treats as a tap that missed the ball.
    /// </summary>
    private KeyValuePair<Vector3, RaycastHit?> lastTouchPoint;
    private RectTransform powerBg;
    private RectTransform powerSliderHandle;
    
    private Sprite powerFillSprite;
    private Sprite powerFillNoBlendSprite;
    private Sprite powerFillExceedSprite;
    private Image bg;

    private RapidBlurEffect rapidBulrEffect;
    private GameObject powerObj;
    /// <summary>
    /// Set at the end of the first Intial so lookups, sprite loads and indicator setup inside the
    /// cached block run only once per instance. Per-round state is set outside that block.
    /// </summary>
    private bool cacheFlag;
    private RectTransform blendSliderRect;
    private bool needBlendSpeedSlider = false;
     private Slider powerSlider;
        private RectTransform powerSliderBg;
        private Button handle;
        private RectTransform dymanicPower;
        private Vector3 powerBgPreLocalScale;
        private Vector3 blendSliderPreLocalScale;
        private Transform highPolyBall;
        private bool haveNotifyPowerChanged = false;
        private EndDragCallBack endrag;
        
        private RectTransform kickBg;
        private EventTrigger.Entry handlePointDownTrigger;
        private EventTrigger handleTrigger;
        /// <summary>
        /// Upper clamp that OnPowerValChanged applies to the slider value. OnLeave restores 1.
        /// </summary>
        public float powerSlideMaxValue = 1f;
        private Text upTick;
        private Text middleTick;
        private Text bottomTick;
        /// <summary>
        /// Backing field for NeedCountDown; OnLeave resets it directly without going through the
        /// setter.
        /// </summary>
        private bool needCountDown = true;

        /// <summary>
        /// Horizontal unit vector perpendicular to the ball-to-goal direction, computed at the end
        /// of Intial.
        /// </summary>
        private Vector3 shakeDir = Vector3.zero;
        /// <summary>
        /// Shooter position when Intial ran. UpdateAjustPowrPlayerAnimation interpolates from here
        /// toward shooterMaxBackPos as power rises.
        /// </summary>
        private Vector3 shooterOriginPos = Vector3.zero;
        /// <summary>
        /// Point 2 units behind the shooter model's facing, at the origin's height. Full power puts
        /// the shooter here.
        /// </summary>
        private Vector3 shooterMaxBackPos = Vector3.zero;
        /// <summary>
        /// Arrow tint at half power and below. SetArrowColor blends toward the red max colour over
        /// the upper half of the slider.
        /// </summary>
        private Color powerMinArrowColor = new Color(90f / 255, 90f / 255, 90f / 255);
        private Color powerMaxArrowColor = new Color(1, 0, 0, 1);
        private float powerCurrentVal = -1;
        /// <summary>
        /// Set when a valid slider release begins the shot. It blocks a second release and lets
        /// OnRenderUpdate declare the step-back finished.
        /// </summary>
        private bool endDragPower = false;
        private IEnumerator<Single> shakeSequences;
        private Vector3 shootCameraAndPlayerOffset = Vector3.zero;
        /// <summary>
        /// Public gate that GoToShoot waits on before kicking. Intial sets it true for the shooter.
        /// </summary>
        public bool ShootWaitCondition = true;

        /// <summary>
        /// Horizontal forward of the shoot camera, captured on the first power change together with
        /// shootCameraOrignPos. The camera slides back along it by twice the slider value. Zero
        /// means not yet captured.
        /// </summary>
        private Vector3 shootCameraToPivotDir = Vector3.zero;
        private Vector3 shootCameraOrignPos = Vector3.zero;
        /// <summary>
        /// Anchored position of the power bar background, recorded in the cached Intial block.
        /// LerpPowerBg swings around it and returns to it.
        /// </summary>
        private Vector3 powerBgOrignAhchorPos;
        /// <summary>
        /// Maximum sideways swing of the power bar in anchored units; time below is the seconds one
        /// swing leg should take. At full power the bar moves 20 / 0.04 = 500 units per second.
        /// </summary>
        private float bgMaxSwingDis = 20;
        private float time = 0.04f;

        /// <summary>
        /// Current swing direction of the arrow; None freezes it. SwingArrow picks Left or Right,
        /// LerpArrowAngle flips it at each limit, and pausing, kicking or a config change set None.
        /// </summary>
        private MoveDirection arrowMoveDirection = MoveDirection.None;

        private float currentVel = 8;
        private float maxVel = 8;
        private float smoothTime = 0.2f;
        private float amplitude = 1;
        private float shakeSign = 1;

        /// <summary>
        /// Static, so one contact-area marker is shared by every instance. It is created on the
        /// first Intial and placed on the real ball's surface by Intial and TouchHolyBall.
        /// </summary>
        private static Transform touchAreaIndicator;

        /// <summary>
        /// Half-size copy of touchAreaIndicator on the HighPolyCamera layer. It is placed on the
        /// close-up ball's hit point when the contact-point effect plays.
        /// </summary>
        private static Transform bigBallTouchAreaIndicator;

        /// <summary>
        /// Trajectory preview line created lazily in Update from the MyLineRender prefab. It is
        /// shown once power adjustment has begun and hidden when the ball is shot.
        /// </summary>
        private LineRenderer lineRender;
        
         private GameObject MyLineRender;

        private bool showReplayCamera = false;
        private Camera replayCamera;

        private Text replayIndicatorText;

        private Transform arrowModel;
        private Material arrowMaterail;
        /// <summary>
        /// Shader property id, arrow child and material, each cached by SetArrowColor on first use.
        /// </summary>
        private int? arrowColorId;
        /// <summary>
        /// Arrow scale at zero and at full power, parsed in Intial from comma-separated shooter
        /// config strings. OnPowerValChanged lerps between them.
        /// </summary>
        private Vector3 arrowOrignScale;
        private Vector3 arrowMaxScale;

        /// <summary>
        /// Step-back animation target, equal to the last slider value. It stays null until the
        /// first power change, so OnRenderUpdate leaves the shooter alone until then.
        /// </summary>
        private float? desAnimationPercent = null;
        /// <summary>
        /// Eased animation progress that follows the target by at most 0.03 per render frame.
        /// </summary>
        private float currentAnimationPercent = 0f;

        /// <summary>
        /// Latch set once the step-back has caught up after the slider release, or by
        /// AutoClumsyKick. GoToShoot waits for it.
        /// </summary>
        private bool playerLerpAnimationEnd = false;

        /// <summary>
        /// Arrow forward and ball position, sampled each frame by Update until the kick and used by
        /// the trajectory preview and the power preview.
        /// </summary>
        private Vector3 arrowForward;

        private Vector3 startPos;
        private float arrowVerticalAngle = 0;


        /// <summary>
        /// Close-up ball centre in screen pixels, with its screen radius below, both set by
        /// RefreshHighBall. They are used to clamp taps and to normalize them into touchPoint.
        /// </summary>
        private Vector2 highPolyBallScreenPoint;

        private float highPolyBallScreenRadius = 0;

        /// <summary>
        /// Arrow Euler angles kept as the source of truth: y is the swing yaw, and x is the pitch
        /// that OnPowerValChanged derives from the predicted trajectory.
        /// </summary>
        private Vector3 currentArrowAngleEluer;
        private float operateTime;
        private GameObject sphere;
        /// <summary>
        /// Pointer releases counted while the close-up is open. Every second release resets it and
        /// applies the tap through CalDir.
        /// </summary>
        private int clickCount;
        private bool arriveStartKickPos;
        /// <summary>
        /// Swing direction of the power bar background. It starts at Left, the enum's default
        /// value, and Endrag_OnEndDragEvent sets None to stop it.
        /// </summary>
        private MoveDirection powerBgMoveDir;
        /// <summary>
        /// Serialized curves: arrowSpeedCurve scales swing speed by the arrow's position across the
        /// arc, and ArrowSwingSpeedCurve scales it by slider power.
        /// </summary>
        public AnimationCurve arrowSpeedCurve;
        public AnimationCurve ArrowSwingSpeedCurve;
        /// <summary>
        /// Phase time fed to CalYByX. OnPowerValChanged mirrors it about the sine peak when the
        /// curve is falling.
        /// </summary>
        private float currentTime;
        /// <summary>
        /// Set when MsgShootBeginAjustPower reaches ReciveMessage. Update shows the trajectory line
        /// only after that.
        /// </summary>
        private bool sliderPower;

        
        
        
        /// <summary>
        /// Prepares a round. The cached block must run before anything that touches its references,
        /// shooter and keeper must be resolved before the branch on shooter.IsMyPlayer, and the yaw
        /// bounds must exist before SwingArrow. When run again after OnLeave, it recreates the
        /// triggers and pivot that OnLeave destroyed.
        /// </summary>
        public override void Intial(params object[] paras)
        {
            base.Intial();
            
            // Everything in this block outlives OnLeave: references, sprites and the recorded
            // power bar anchor are looked up once per instance.
            if (!cacheFlag)
            {
                MyLineRender = ResourceManager.Instance.Load<GameObject>("UIPrefab/MyLineRender");
                bg = GetComponent<Image>();
                keeping = GetComponetInView<VC_Keeping>();
                
                operateAllTime = Player.GetShooterConfig<float>(ConfigName.ShooterOperateAllTime);
               
                shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);
                touchArea = transform.FindChildRecursive("TouchArea");
                touchAreaHeight = touchArea.GetComponent<RectTransform>().rect.height;
                // Single throws unless exactly one head sculpture of each type sits under the
                // score board, so the board must carry both.
                var scoreBoardComponents = Singleton<ViewManager>.Instance.GetWidget("ScoreBoard").GetComponentsInChildren<VC_HeadSculpture>();
                
                myHeadSculpture = scoreBoardComponents.Single(V =>
                {
                    return V.headSculptureType == VC_HeadSculpture.HeadSculptureTye.MySculpture;
                });
                oppHeadSculpture = scoreBoardComponents.Single(V =>
                {
                    return V.headSculptureType == VC_HeadSculpture.HeadSculptureTye.OppSculpture;
                });
                result = transform.Find("Result");
                clickBallBg = transform.Find("ClickBallBg");
                rapidBulrEffect = shootCamera.GetComponent<RapidBlurEffect>();
                powerFillSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill");
                powerFillExceedSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill_exceed");
                powerFillNoBlendSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill01");
                arrows = ball.transform.Find("Arrows");
                // Flattens the arrow to ground height; the local shooter branch later lifts it to
                // 0.1.
                arrows.transform.position = new Vector3(arrows.transform.position.x, 0f, arrows.transform.position.z);
                powerSlider = transform.Find("PowerSlider").GetComponent<Slider>();
                powerSliderBg = powerSlider.transform.Find("Background").GetComponent<RectTransform>();
                powerFillRect = powerSlider.transform.FindChildRecursive("Fill").GetComponent<RectTransform>();
                handle = powerSlider.transform.Find("Handle Slide Area/Handle").GetComponent<Button>();
                kickBg = powerSlider.transform.Find("Handle Slide Area/Bg").GetComponent<RectTransform>();
                upTick = powerSlider.transform.FindChildRecursive("Up").GetComponent<Text>();
                middleTick = powerSlider.transform.FindChildRecursive("Middle").GetComponent<Text>();
                bottomTick = powerSlider.transform.FindChildRecursive("Bottom").GetComponent<Text>();
                shakeSequences = ShakeSequece();

                powerBgOrignAhchorPos = powerSliderBg.anchoredPosition;
                // The indicators are static, so a second instance reuses the objects made by the
                // first.
                if (touchAreaIndicator == null)
                {
                    touchAreaIndicator = GameObject.Instantiate(ResourceManager.Instance.Load<GameObject>("GamePlay/ContactArea")).transform;
                    touchAreaIndicator.gameObject.name = "TouchAreaIndicator";
                }
                if (bigBallTouchAreaIndicator == null)
                {
                    bigBallTouchAreaIndicator = GameObject.Instantiate(touchAreaIndicator).transform;
                    bigBallTouchAreaIndicator.gameObject.name = "BigBallTouchAreaIndicator";
                    bigBallTouchAreaIndicator.localScale *= 0.5f;
                }
                // The layer is set during every cached setup, even when an earlier instance
                // created the indicator.
                bigBallTouchAreaIndicator.gameObject.layer = LayerMask.NameToLayer(Layers.HighPolyCamera);
                replayIndicatorText = transform.Find("ReplayIndicator").GetComponentInChildren<Text>();
            }
            // Read again outside the cache so each round picks up the current config. PVE keeping
            // mode overrides it to a one-second countdown.
            operateAllTime = Player.GetShooterConfig<float>(ConfigName.ShooterOperateAllTime);
            if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_KEEPING)
            {
                operateAllTime = 1f;
            }
            replayIndicatorText.transform.parent.gameObject.SetActive(false);
            kickBg.gameObject.SetActive(true);
            // A new EventTrigger is added each round; OnLeave clears and destroys it.
            touchTrigger = touchArea.gameObject.AddComponent<EventTrigger>();

            // Head masks: the shooting side gets its text cleared and the other side's mask is
            // turned off. NeedCountDown at the end then turns the shooting side's mask on.
            if (myPlayer.IsShooting)
            {
                bg.enabled = true;
                oppHeadSculpture.IsMask(false);
                myHeadSculpture.SetMaskText(string.Empty);
            }
            else
            {
                oppHeadSculpture.SetMaskText(string.Empty);
                myHeadSculpture.IsMask(false);
                bg.enabled = false;
            }

            trigger = gameObject.AddComponent<EventTrigger>();
            slideTime = 0f;

            shooter = GetShooter();
            keeper = GetKeeper();
            // Opens the operate window. OnPointerDown ignores input once Kick clears it.
            shooter.haveOperateChance = true;
            CanOverSpeed = true;
            clickBallBg.gameObject.SetActive(false);
            if (shooter.IsMyPlayer())
            {
                CameraManager.Instance.SwitchCamera(CameraManager.CameraType.ShootCamera);

                //射术方向箭头初始化
                
                arrows.transform.localPosition = Vector3.zero;
                arrows.transform.position = new Vector3(arrows.transform.position.x, 0.1f, arrows.transform.position.z);
                // The camera is later parented to this pivot at the ball, so rotating the pivot in
                // OnRenderUpdate orbits the camera around the ball. Its forward is the camera's
                // horizontal forward, so the starting yaw matches the view.
                shootCameraRotatePivot = new GameObject("ShootCameraRotatePivot");
                shootCameraRotatePivot.transform.position = ball.transform.position;
                Vector3 camForward = shootCamera.transform.forward;
                camForward = new Vector3(camForward.x, 0, camForward.z);
                shootCameraRotatePivot.transform.forward = camForward;
                // Zero forces OnPowerValChanged to recapture the camera's pullback direction and
                // origin on this round's first power change.
                shootCameraToPivotDir = Vector3.zero;
                EventTrigger.Entry entry4 = new EventTrigger.Entry();
                //拖拽调整左右方向
                entry4.eventID = EventTriggerType.Drag;
                entry4.callback.AddListener(OnDrag);
                trigger.triggers.Add(entry4);
                
                //按下进行手上的扭力测试
                EventTrigger.Entry entry1 = new EventTrigger.Entry();
                entry1.eventID = EventTriggerType.PointerDown;
                entry1.callback.AddListener(OnPointerDown);
                trigger.triggers.Add(entry1);
                
                EventTrigger.Entry entry2 = new EventTrigger.Entry();
                entry2.eventID = EventTriggerType.PointerUp;
                entry2.callback.AddListener(OnPointUp);
                trigger.triggers.Add(entry2);
                
                if (handleTrigger != null)
                {
                    Destroy(handleTrigger);
                }

                shooterOriginPos = shooter.transform.position;
                // Two units straight back from the model's facing, then levelled to the starting
                // height.
                shooterMaxBackPos = shooter.GetModel().forward.normalized * -1f * 2 + shooterOriginPos;
                shooterMaxBackPos = new Vector3(shooterMaxBackPos.x, shooterOriginPos.y, shooterMaxBackPos.z);
                shootCameraAndPlayerOffset = Vector3.zero;
                endDragPower = false;
                currentAnimationPercent = 0f;
                desAnimationPercent = 0f;
                // desAnimationPercent ends as null, so OnRenderUpdate does no step-back until the
                // slider moves.
                desAnimationPercent = null;
                
                
                // Signed yaw from world forward to the ball-to-goal direction: the cross product's
                // y is positive when the goal lies toward +x, and then the angle stays positive.
                // Rotating Vector3.back by this yaw gives the direction pointing away from the
                // goal, so the contact indicator sits on the back of the ball.
                float angle = Vector3.Angle(Vector3.forward, goal.transform.position - ball.transform.position);
                Vector3 axisDir = Vector3.Cross(Vector3.forward, goal.transform.position - ball.transform.position);
                if (axisDir.y > 0)
                {
                }
                else
                {
                    angle = -angle;
                }
                Vector3 b = Vector3.back;
                Vector3 touch = Quaternion.Euler(0, angle, 0) * b;

                // BallRadius divided by COORDINATE_SCALE is the offset distance from the ball
                // centre to the indicator.
                var touchInarea = ball.transform.position + ball.BallRadius / Constants.COORDINATE_SCALE * touch;
                touchAreaIndicator.transform.position = touchInarea;
                touchAreaIndicator.transform.rotation = Quaternion.LookRotation(touch);
            }
            else
            {
                arrows.gameObject.SetActive(false);
                touchArea.gameObject.SetActive(false);
                powerSlider.gameObject.SetActive(false);
                shooterOriginPos = Vector3.zero;
                shooterMaxBackPos = Vector3.zero;
            }

            powerSlider.value = 0;
            // Listeners are removed before adding, so repeated Intial calls do not stack
            // OnPowerValChanged.
            powerSlider.onValueChanged.RemoveAllListeners();
            powerSlider.onValueChanged.AddListener(OnPowerValChanged);
            shooter.StateMachine.StartPlayerStateMachine();
            rapidBulrEffect.enabled = false;
            
            // Post positions in the ground plane. The x of both goal edges is negated, and both
            // use MinEdge's z, so go and gm lie on the same goal line.
            Vector2 bp = new Vector2((ball.transform.position).x, ball.transform.position.z);
            Vector2 go = new Vector2(-CoordinateSysExt.ToUnityVector3(goal.MinEdge).x, CoordinateSysExt.ToUnityVector3(goal.MinEdge).z);
            Vector2 gm = new Vector2(-CoordinateSysExt.ToUnityVector3(goal.MaxEdge).x, go.y);
            
            Vector2 directionGo = go - bp;
            Vector2 directionGm = gm - bp;

            Vector2 axisRight = new Vector2(0, 1);
            // The configured value is always replaced below. Beginners get minus half the
            // stadium's ArrowMaxExtraAngle, which narrows the arc; everyone else gets the full
            // value, which widens it.
            var extraArrowAngle = Player.GetShooterConfig<int>(ConfigName.intialArrowExtraAngle);
            if (Singleton<Game>.Instance.IsBeginner)
            {
                extraArrowAngle = -(int)Singleton<DataCenter>.Instance.GetCurrentStadiumInfo().ArrowMaxExtraAngle / 2;
            }
            else
            {
                extraArrowAngle = (int)Singleton<DataCenter>.Instance.GetCurrentStadiumInfo().ArrowMaxExtraAngle;
            }
            // Angle between ball-to-post and the +z axis, signed by which side of the ball the
            // post is on. With one post 3.66 toward -x and one 3.66 toward +x, 11 ahead, the
            // angles are about ±18.4°. An extra angle of 5 gives bounds of -23.4 and 23.4; a
            // beginner with ArrowMaxExtraAngle 10 gets -13.4 and 13.4.
            LeftAngle = Vector2.Angle(directionGo, axisRight) * Mathf.Sign(go.x - ball.transform.position.x) - extraArrowAngle;
            RightAngle = Vector2.Angle(directionGm, axisRight) * Mathf.Sign(gm.x - ball.transform.position.x) + extraArrowAngle; ;
            orginLeftAnge = LeftAngle;
            orginRightAngel = RightAngle;
            
            if(myPlayer.IsShooter)
            {
                // From here the camera follows the pivot that OnDrag rotates.
                shootCamera.transform.SetParent(shootCameraRotatePivot.transform);
                // SwingArrow needs LeftAngle and RightAngle, which are set just above.
                SwingArrow();
                powerVal = handle.transform.Find("powerVal").GetComponent<Text>();
                powerVal.gameObject.SetActive(false);
                powerSlider.enabled = true;
                powerSliderBg.localScale = Vector3.one;
                haveNotifyPowerChanged = false;
                kickBg.gameObject.SetActive(false);
                
                endrag = powerSlider.GetComponent<EndDragCallBack>();
                powerSlider.gameObject.SetActive(true);
                
                // Unsubscribing first keeps a single subscription across repeated rounds.
                endrag.OnEndDragEvent -= Endrag_OnEndDragEvent;
                endrag.OnEndDragEvent += Endrag_OnEndDragEvent;
                RefreshTicks();
                ShootWaitCondition = true;
                playerLerpAnimationEnd = false;
                // The arrow stays hidden until OnPowerValChanged shows it on the first power
                // change.
                arrows.gameObject.SetActive(false);
            }
            // Paired with the unsubscribe in OnLeave.
            GameConfigurations.Instance.OnMyConfigChanged += InstanceOnMyConfigChanged;
            // Rebuilds the close-up ball so its screen centre and radius match the current model.
            RefreshHighBall();
            arrowOrignScale = Player.GetShooterConfig<string>(ConfigName.powerMinArrowScale).ToVector3(",").Value;
            arrowMaxScale = Player.GetShooterConfig<string>(ConfigName.powerMaxArrowScale).ToVector3(",").Value;
            arrows.transform.rotation = Quaternion.Euler(Vector3.zero);
            arrows.transform.localScale = arrowOrignScale;

            Vector3 shootDir = goal.transform.position - ball.transform.position;
            shootDir = new Vector3(shootDir.x, 0, shootDir.z);
            // Horizontal unit vector across the shot direction.
            shakeDir = Vector3.Cross(shootDir, Vector3.up).normalized;
            shakeDir = new Vector3(shakeDir.x, 0, shakeDir.z);
            cacheFlag = true;
            // Goes through the property setter, which masks the shooting side's head.
            NeedCountDown = true;
        }

        /// <summary>
        /// Tick labels map slider positions 0, 0.5 and 1 to speeds through TouchFactorToSpeed,
        /// times 36, followed by the unit suffix. The top label shows factor 0 and the bottom one
        /// factor 1. It reruns when Att_BallSpeed_Max changes.
        /// </summary>
        private void RefreshTicks()
        {
            upTick.text = (ball.TouchFactorToSpeed(0, maxSpeedFactor)*36).ToString("f0") + powerSliderUint;
            middleTick.text = (ball.TouchFactorToSpeed(0.5f, maxSpeedFactor)*36).ToString("f0") + powerSliderUint;
            bottomTick.text = (ball.TouchFactorToSpeed(1f, maxSpeedFactor)*36).ToString("f0") + powerSliderUint;
        }

        /// <summary>
        /// lerpFactor 0 gives the grey min colour and 1 gives pure red. The id, child and material
        /// are looked up lazily. Renderer.material returns this renderer's own material instance,
        /// so only this arrow is tinted.
        /// </summary>
        private void SetArrowColor(float lerpFactor)
        {
            if (arrowColorId == null)
            {
                arrowColorId = Shader.PropertyToID("_TintColor");
            }
            if (arrowModel == null)
            {
                arrowModel = arrows.transform.GetChild(0);
            }
            if (arrowMaterail == null)
            {
                arrowMaterail = arrowModel.GetComponent<Renderer>().material;
            }
            arrowMaterail.SetColor(arrowColorId.Value, Color.Lerp(powerMinArrowColor, powerMaxArrowColor, lerpFactor));
        }

        /// <summary>
        /// Slider callback while aiming. It updates the speed label, the arrow's pitch, scale and
        /// tint, the camera pullback, the swing speed and the step-back target, and announces the
        /// first change of a round. Example: val 0.8 gives a tint of (0.8-0.5)/0.5 = 0.6 and puts
        /// the camera 1.6 units behind its origin.
        /// </summary>
        private void OnPowerValChanged(float val)
        {
            powerSlider.value = Mathf.Clamp(powerSlider.value, 0f, powerSlideMaxValue);
            if (haveKick)
            {
                return;
            }
            powerVal.gameObject.SetActive(true);
            powerVal.text = (ball.TouchFactorToSpeed(powerSlider.value, maxSpeedFactor) * 36).ToString("f1") +
            powerSliderUint;
            // The trajectory is predicted at full power (factor 1) so the pitch reflects direction
            // and spin. It is then scaled by touspeed, the slider value that Update sampled on the
            // previous frame: a 20° rise at touspeed 0.5 tips the arrow to -10° on x.
            var shootParam = shooter.CalShootParas(touchPoint, 1f, arrowForward, false);
            var hitpos = AITool.GetBallHitPos(new SyncShootingCmdMsg() {BallParams = shootParam}).ToUnityVector3();
            var d1 = hitpos - ball.transform.position; // 挑选出下落点，
            var d2 = new Vector3(d1.x, 0, d1.z);
            float verticalAngle = Vector3.Angle(d1,d2); // 算出和地面的夹角
            currentArrowAngleEluer.x = -verticalAngle * touspeed;
            
            if (shootCameraToPivotDir == Vector3.zero)
            {
                shootCameraToPivotDir = shootCamera.transform.forward; 
                shootCameraToPivotDir = new Vector3(shootCameraToPivotDir.x, 0, shootCameraToPivotDir.z);
                shootCameraOrignPos = shootCamera.transform.position;
            }
            // The camera slides back along the captured horizontal direction by 2 units at full
            // power; val 0.25 gives 0.5 units.
            shootCamera.transform.position = shootCameraOrignPos  - shootCameraToPivotDir  * val * 2;
            if (!haveKick && !arrows.gameObject.activeSelf)
            {
                arrows.gameObject.SetActive(true);
            }

            float powerAffectSpeedFactor = Player.GetShooterConfig<float>(ConfigName.powerAffectSpeedFactor);
            // ty is true when the swing sine is falling at currentTime, judged by sampling 0.1 s
            // later.
            float y = CalYByX(currentTime);
            bool ty = false;
            if (CalYByX(currentTime + 0.1f) > y)
            {
                ty = false;
            }
            else
            {
                ty = true;
            }
            // Speed grows from the base swing speed: with a curve value of 0.5 and a factor of 2,
            // the arrow swings twice as fast.
            currentSwingVel = initialSwingSpeed * (1 + ArrowSwingSpeedCurve.Evaluate(val) * powerAffectSpeedFactor);
            // xx is the time on the rising half that gives the same y under the new period, and tx
            // is the time of the peak. On a falling curve xx is mirrored to 2·tx − xx so the phase
            // keeps descending: with a 2 s period tx is 0.5, and y 0.5 falling maps to time 1.0.
            float xx = CalXbyY(y);
            float tx = CalXbyY(1);
            if (ty)
            {
                xx = tx - xx + tx;
                currentTime = xx;
            }

            if (val > 0.5f)
            {
                SetArrowColor((val - 0.5f) / 0.5f);
            }
            else
            {
                SetArrowColor(0);    
            }
            arrows.transform.localScale = Vector3.Lerp(arrowOrignScale, arrowMaxScale, val);
            powerCurrentVal = val;
            // OnRenderUpdate eases the step-back animation toward this value.
            desAnimationPercent = val;
            
            // MsgShootBeginAjustPower is dispatched only once per round; haveNotifyPowerChanged is
            // reset in Intial and OnLeave.
            if (haveNotifyPowerChanged)
            {
                return;
            }
            ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgShootBeginAjustPower);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
            haveNotifyPowerChanged = true;
        }

        /// <summary>
        /// Poses the shooter by hand. Automatic animation updates are turned off, the step-back
        /// clip is sampled at normalized time val, Animator.Update(0) applies the pose this frame,
        /// and the position is interpolated toward the step-back point. val 0.5 puts the shooter 1
        /// unit back.
        /// </summary>
        private void UpdateAjustPowrPlayerAnimation(float val)
        {
            AnimationManager.Instance.NeedUpdateMyAnimtion = false;
            myPlayer.SetAnimationClip(AnimationId.StepBackLongInplace);
            myPlayer.Animator.Play("step_back_long_inplace", 0, val);
            myPlayer.Animator.Update(0);
            Vector3 posInplayerLogic = Vector3.Lerp(shooterOriginPos, shooterMaxBackPos, val);
            myPlayer.SetPosition(CoordinateSysExt.ToMyVector3(posInplayerLogic));
        }

        public Vector3 GetHandlePos()
        {
            return handle.transform.position;
        }

        /// <summary>
        /// Recomputes ArrowSwingSpeed from the reaction gap and tiredness, clamps it to the base
        /// and max configs, stores it and applies it at once. Example: base 20, max 60, a gap of
        /// 80−60 over max reaction 100 and no tiredness give 20 + 0.2·60 = 32. A negative gap, or a
        /// result above max, is clamped.
        /// </summary>
        public void AjustReaction(int reactionNeeded,int reaction)
        {
            var baseArrowSwingSpeed = GameConfigurations.Instance.GetMyBaseConfig<float>(ConfigName.Global_BasicSwingSpeed);
            var maxArrowSwingSpeed = GameConfigurations.Instance.GetMyBaseConfig<float>(ConfigName.Global_ArrowSwingSpeedMax);
            var selfReataionDpacity = GameConfigurations.Instance.GetMyBaseConfig<float>(ConfigName.Stat_MaxReaction);
            var selfTiredCapacity = GameConfigurations.Instance.GetMyBaseConfig<float>(ConfigName.Global_TiredValueMax);
            var maxArrowVerticalAngle = GameConfigurations.Instance.GetMyBaseConfig<float>(ConfigName.Global_ArrowSwingExAngleMax);
            
            var swingSpeed = baseArrowSwingSpeed + ((reactionNeeded - reaction) / selfReataionDpacity * maxArrowSwingSpeed) + Singleton<DataCenter>.Instance.MyTiredValue / selfTiredCapacity * maxArrowVerticalAngle;
            swingSpeed = Mathf.Clamp(swingSpeed, baseArrowSwingSpeed, maxArrowSwingSpeed);
            GameConfigurations.Instance.SetMyBaseConfig(ConfigName.ArrowSwingSpeed, swingSpeed);
            // Calling the handler directly restarts the swing at the new speed for the local
            // shooter.
            InstanceOnMyConfigChanged(ConfigName.ArrowSwingSpeed, swingSpeed);
        }

        /// <summary>
        /// Slider release. It checks the release point against kickBg and cancels by tweening the
        /// slider back to zero; otherwise it ends power adjustment and starts GoToShoot once.
        /// </summary>
        private void Endrag_OnEndDragEvent(PointerEventData obj)
        {
            Camera uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
            Vector2 screenPos;
            // Release point in kickBg's local rectangle space, using the UI camera.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(kickBg, obj.position, uiCamera, out screenPos);
            bool canKick = true;
            // Cancels when the slider is released above half of kickBg's height or more than two
            // widths to its left. Beginners always kick.
            if (screenPos.y > kickBg.rect.height / 2f)
            {
                canKick = false;
            }
            if (screenPos.x < -kickBg.rect.width * 2f)
            {
                canKick = false;
            }
            
            if (Singleton<Game>.Instance.IsBeginner)
            {
                canKick = true;
            }
            
            if (!canKick)
            { 
                powerSlider.DOValue(0, 0.1f).onComplete = () =>
                {
                    powerVal.gameObject.SetActive(false);
                };
                return;
            }
            
            ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgAjustPowerEnd);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
            powerBgMoveDir = MoveDirection.None;
            // The kick proceeds only while the power bar is at normal scale, and endDragPower
            // stops a second release from starting another GoToShoot.
            if (powerSliderBg.localScale != Vector3.one)
            {
                return;
            }
            
            if (endDragPower)
            {
                return;
            }
            
            endDragPower = true;

            if (!Singleton<Game>.Instance.IsBeginner)
            {
                // Non-beginners freeze the arrow at release; beginners keep it swinging until
                // OnClickKick pauses it.
                arrowMoveDirection = MoveDirection.None;
            }
            StartCoroutine(GoToShoot());
        }

        /// <summary>
        /// Coroutine that kicks only after ShootWaitCondition is true and the step-back animation
        /// has caught up. If the countdown already auto-kicked, ballShooted ends it without a
        /// second shot. The camera tweens back to its pre-pullback position over 0.6 s while Kick
        /// uses the sampled touchPoint, touspeed and spin.
        /// </summary>
        private IEnumerator GoToShoot()
        {
            yield return new WaitUntil(() => ShootWaitCondition);
            
            yield return new WaitUntil(() => playerLerpAnimationEnd);
            if (ballShooted)
            {
                yield break;
            }
            // OnClickKick pauses the arrow and dispatches MsgArrowPaused before Kick reads the
            // arrow direction.
            OnClickKick(null);
            shootCamera.transform.DOMove(shootCameraOrignPos, 0.6f); 
            haveKick = true;

            shooter.haveOperateChance = false;
            Kick(touchPoint,touspeed, ballRotateSpeed);
            powerSlider.enabled = false;
            powerVal.gameObject.SetActive(true);
            powerVal.text = (ball.TouchFactorToSpeed(powerSlider.value, maxSpeedFactor) * 36).ToString("f1") +
                            powerSliderUint;
        }

        /// <summary>
        /// Render-frame sampling before the kick, plus a trajectory preview. The preview is shown
        /// only to the shooter using the BannaBall skill at the UseSkill guide level.
        /// </summary>
        private void Update()
        {
            if (arrows == null)
            {
                return;
            }
            
            
            if (!haveKick)
            {
                // These samples freeze once haveKick is set, so Kick and the preview see the
                // values from the last frame before the kick.
                arrowForward = arrows.transform.forward;
                startPos = ball.GetPosition();
                touspeed = powerSlider.value;
            }
            if (!ballShooted && sliderPower && lineRender != null && !lineRender.gameObject.activeSelf)
            {
                lineRender.gameObject.SetActive(true);
            }

            if (myPlayer.IsShooter && Singleton<SkillManager>.Instance.IsUsingSkill(SkillName.BannaBall) && Archive.GetGuidLevel() == GuidLevel.UseSkill)
            {
                bool calArrowXangleByTangent = Player.GetShooterConfig<bool>(ConfigName.CalArrowXangleByTangent);
                var shootParam = shooter.CalShootParas(touchPoint, touspeed, arrowForward, false);
                var direction = new Vector3(shootParam.Direction[0], shootParam.Direction[1], shootParam.Direction[2]);
                var vel = direction * shootParam.Speed;
                // Preview acceleration: y comes from the shot's RotSpeed divided by 1,000,000, and
                // z from the opponent's BallGravity config.
                float acc = -Player.GetShooter().GetConfig<float>(ConfigName.BallGravity);
                var robotCalSpinAccByGoalMinEdgeRotSpeedOffset =
                    new Vector3(0, -shootParam.RotSpeed / 1000f / 1000f,
                        -GameConfigurations.Instance.GetOppConfig<float>(ConfigName.BallGravity));
                // time is how long the z velocity takes to cancel at BallGravity. The loop samples
                // 100 points at time/50 steps, so it covers twice that span.
                float time = Math.Abs(vel.z / acc);
                var maxPoint = startPos + vel * time + robotCalSpinAccByGoalMinEdgeRotSpeedOffset * time * time / 2;

                var point = startPos;
                const int inserCount = 50;
                var delta = time / inserCount;
                float tempTime = 0;
                int index = 0;
                for (int i = 0; i < inserCount * 2; i++)
                {
                    tempTime += delta;
                    var nextPoint = startPos + vel * tempTime + robotCalSpinAccByGoalMinEdgeRotSpeedOffset * tempTime * tempTime / 2;
                    // The LineRenderer is made once, with room for all 100 points, and left
                    // hidden; the check above shows it once power adjustment has begun.
                    if (lineRender == null)
                    {
                        lineRender = GameObject.Instantiate(MyLineRender).GetComponent<LineRenderer>();
                        lineRender.positionCount = inserCount * 2;
                        lineRender.gameObject.SetActive(false);
                    }

                    // Turns the line by the signed yaw between the camera's horizontal forward and
                    // the arrow's.
                    var forward = new Vector3(shootCamera.transform.forward.x, 0, shootCamera.transform.forward.z);
                    var axis = new Vector3(arrowForward.x, 0, arrowForward.z);
                    float angle = Vector3.Angle(forward, axis);
                    Vector3 axisDir = Vector3.Cross(axis, forward);
                    if (axisDir.y > 0)
                    {
                        angle = -angle;
                    }
                    lineRender.transform.localRotation = Quaternion.Euler(0, angle, 0);
                    lineRender.SetPosition(index++, nextPoint.ToUnityVector3());
                }
            }
        }

        /// <summary>
        /// Finalizes the power UI before a kick. It removes the handle trigger, hides kickBg,
        /// restores the slider and its background scale, and stops the arrow swing.
        /// </summary>
        private void OnClickKick(BaseEventData data)
        {
            if (handleTrigger != null)
            {
                Destroy(handleTrigger);
            }
            kickBg.gameObject.SetActive(false);
            powerSlider.enabled = true;
            powerSliderBg.localScale = Vector3.one;
            PauseRotateArrow();
            ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgArrowPaused);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
        }

        /// <summary>
        /// Replaces the close-up ball with a fresh copy of the current ball model under the
        /// HighPolyCamera and recomputes its screen centre and radius. DestroyImmediate removes the
        /// old copy at once, so later Find calls for ball_highpoly reach the new one.
        /// </summary>
        private void RefreshHighBall()
        {
            var highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
            if (highPolyBall != null)
            {
                DestroyImmediate(highPolyBall.gameObject);
            }
            
            var ballModel = ball.GetModel();
            
            highPolyBall = Instantiate(ballModel, highPolyCamera.transform);
            var holyBallPin = highPolyCamera.transform.Find("ball_highpolyPin");
            highPolyBall.localPosition = holyBallPin.localPosition;
            highPolyBall.name = "ball_highpoly";
            highPolyBall.gameObject.layer = LayerMask.NameToLayer("HighPolyCamera");
            highPolyBall.gameObject.SetActive(true);
            // Sets the collider radius on the real ball model. OnPointerDown opens the close-up
            // when its raycast hits an object named ball.
            ballModel.GetComponent<SphereCollider>().radius = 0.8f;
            
            Vector3 highPolyBallCenter = highPolyBall.transform.position;
            float extendsThreshold = 0.005f;
            // The screen radius is measured 0.005 inside the rendered edge, so taps clamped to the
            // circle still raycast onto the ball. It is the pixel distance between the projected
            // centre and a point that far to its left.
            float radius = highPolyBall.GetComponent<Renderer>().bounds.extents.x - extendsThreshold;
            Vector3 highPolyBallRadius = new Vector3(highPolyBallCenter.x - radius, highPolyBallCenter.y, highPolyBallCenter.z);
            highPolyBallScreenPoint = highPolyCamera.WorldToScreenPoint(highPolyBallCenter);
            Vector2 normalBallRadiusScreenPoint = highPolyCamera.WorldToScreenPoint(highPolyBallRadius);
            highPolyBallScreenRadius = Math.Abs((normalBallRadiusScreenPoint - highPolyBallScreenPoint).x);
        }

        /// <summary>
        /// Inverse of CalDir's normalization: a point in -1..1 becomes a screen position on the
        /// close-up ball. Both sides use the same radius, so the result is centre + radius·norPos;
        /// centre (400,300), radius 60 and (-0.5, 1) give (370, 360).
        /// </summary>
        public Vector2 NPToSPInHighPolyBall(Vector2 norPos)
        {
            Vector2 highPolyBallCenter = highPolyBallScreenPoint;
            Vector2 highPolyBallLeft = highPolyBallCenter - new Vector2(highPolyBallScreenRadius, 0);
            Vector2 highPolyBallRight = highPolyBallCenter + new Vector2(highPolyBallScreenRadius, 0);
            Vector2 highPolyBallTop = highPolyBallCenter + new Vector2(0, highPolyBallScreenRadius);
            Vector2 highPolyBallBottom = highPolyBallCenter - new Vector2(0, highPolyBallScreenRadius);
            Vector2 result;
            if (norPos.x >= 0)
            {
                result.x = (highPolyBallCenter + (highPolyBallRight - highPolyBallCenter) * norPos.x).x;
            }
            else
            {
                result.x = (highPolyBallCenter + (highPolyBallCenter - highPolyBallLeft) * norPos.x).x;
            }
            if (norPos.y > 0)
            {
                result.y = (highPolyBallCenter + (highPolyBallTop - highPolyBallCenter) * norPos.y).y;
            }
            else
            {
                result.y = (highPolyBallCenter + (highPolyBallCenter - highPolyBallBottom) * norPos.y).y;
            }
            return result;
        }

        /// <summary>
        /// Config change hook. A new ArrowSwingSpeed restarts the swing for the local shooter, and
        /// a new Att_BallSpeed_Max relabels the ticks.
        /// </summary>
        private void InstanceOnMyConfigChanged(string arg1, object arg2)
        {
            switch (arg1)
            {
                case ConfigName.ArrowSwingSpeed:
                    arrowMoveDirection = MoveDirection.None;
                    if (myPlayer.IsShooter)
                        SwingArrow();
                    break;
                case ConfigName.Att_BallSpeed_Max:
                    RefreshTicks();
                    break;
            }
        }

        /// <summary>
        /// Restarts the swing at a random yaw between the bounds, in a random direction, keeping
        /// the current pitch. Random.Range(0, 10) yields 0–9, so Left is chosen for 6–9, four times
        /// in ten. Speed is halved at the UseSkill guide level.
        /// </summary>
        private void SwingArrow()
        {
            var arrowSwingSpeed = Player.GetShooterConfig<float>(ConfigName.ArrowSwingSpeed);
            if (Archive.GetGuidLevel() == GuidLevel.UseSkill)
            {
                arrowSwingSpeed = arrowSwingSpeed / 2;
            }
            
            arrowMoveDirection = MoveDirection.None;
            arrowMoveDirection = UnityEngine.Random.Range(0, 10) > 5 ? MoveDirection.Left : MoveDirection.Right;

            currentSwingVel = new Vector3(0, arrowSwingSpeed, 0);
            initialSwingSpeed = currentSwingVel;
            currentArrowAngleEluer = new Vector3(currentArrowAngleEluer.x, UnityEngine.Random.Range(LeftAngle, RightAngle), 0);

            arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);

            // With power already set, OnPowerValChanged re-derives pitch, scale and speed for the
            // new swing.
            if (Math.Abs(powerSlider.value) < 0.01f)
            {
                return;
            }
            OnPowerValChanged(this.powerSlider.value);
        }

        /// <summary>
        /// 仅用于断开重连引导
        /// </summary>
        /// <param name="angle"></param>
        public override void SetCurrentArrowAngle(float angle, MoveDirection moveDirection)
        {
            // Restores a given yaw and direction at the base swing speed. The yaw is clamped to
            // the bounds and the pitch is reset to 0.
            var arrowSwingSpeed = Player.GetShooterConfig<float>(ConfigName.ArrowSwingSpeed);
            arrowMoveDirection = moveDirection;
            currentSwingVel = new Vector3(0, arrowSwingSpeed, 0);
            initialSwingSpeed = currentSwingVel;
            currentArrowAngleEluer = new Vector3(0, Mathf.Clamp(angle, LeftAngle, RightAngle), 0);
            arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
        }

        /// <summary>
        /// Arrow rotation as Euler angles, each passed through RoundAngle.
        /// </summary>
        public override Vector3 GetArrowRotation()
        {
            var rotation = arrows.transform.rotation.eulerAngles;
            return new Vector3(rotation.x.RoundAngle(), rotation.y.RoundAngle(), rotation.z.RoundAngle());
        }

        /// <summary>
        /// None stops LerpArrowAngle from moving the arrow until a direction is set again.
        /// </summary>
        public override void PauseRotateArrow()
        {
            arrowMoveDirection = MoveDirection.None;
        }

        /// <summary>
        /// 拖拽调整防线
        /// </summary>
        /// <param name="data"></param>
        public void OnDrag(BaseEventData data)
        {
            // 排除Ui调整精度的时候
            if (data.selectedObject != null && data.selectedObject.name == "Handle")
            {
                return;
            }
            // A horizontal drag turns the camera: every 5 pixels of delta add 1° of yaw, so a
            // 50-pixel drag moves 10°. The target is clamped to the arrow bounds and eased in by
            // OnRenderUpdate. Drags are ignored while the close-up ball view is open.
            PointerEventData eventTouch = data as PointerEventData;
            if (startAjustAcc)
            {
                return;
            }
            float y = eventTouch.delta.x / 5f;
            var eloerFrom = shootCameraRotatePivot.transform.rotation.eulerAngles;
            eloerFrom = new Vector3(0, eloerFrom.y.RoundAngle(), 0);
            Vector3 angle = new Vector3(0, Mathf.Clamp(eloerFrom.y + y, LeftAngle, RightAngle), 0);
            newRotation = Quaternion.Euler(angle);
        }

        /// <summary>
        /// Same clamp and raycast as TouchHolyBall, without side effects. A tap outside the
        /// close-up ball's screen circle is pulled onto its edge, and the result is the hit point
        /// on the ball or its pin, or Vector3.zero on a miss.
        /// </summary>
        public Vector3 TouchedHolyBallPoint(Vector2 screenPos)
        {
            Camera highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
            Vector2 touchScreenPos;
            if (Vector2.Distance(highPolyBallScreenPoint, screenPos) > highPolyBallScreenRadius)
            {
                Vector2 touchDir = (screenPos - highPolyBallScreenPoint).normalized;
                touchScreenPos = highPolyBallScreenPoint + touchDir * highPolyBallScreenRadius;
            }
            else
            {
                touchScreenPos = screenPos;
            }

            RaycastHit hitpoint;
            Ray ray = highPolyCamera.ScreenPointToRay(touchScreenPos);
            if (Physics.Raycast(ray, out hitpoint))
            {
                if (hitpoint.transform.name.Equals("ball_highpoly") || hitpoint.transform.name.Equals("ball_highpolyPin"))
                {
                    return hitpoint.point;
                }
                else
                {
                    return Vector3.zero;
                }
            }
            else
            {
                return Vector3.zero;
            }
        }

        /// <summary>
        /// Handles a tap on the close-up ball. It clamps the tap into the ball's screen circle and
        /// raycasts from the HighPolyCamera. On a hit on the ball or its pin, it moves the contact
        /// indicators, plays the contact effect and stores the result in lastTouchPoint. A miss
        /// returns a pair with a null Value and leaves lastTouchPoint unchanged.
        /// </summary>
        public override KeyValuePair<Vector3, RaycastHit?> TouchHolyBall(PointerEventData pointData, EffectID parType = EffectID.ContactPoint)
        {
            Camera highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
            Vector2 touchScreenPos;
            if (Vector2.Distance(highPolyBallScreenPoint, pointData.position) > highPolyBallScreenRadius)
            {
                Vector2 touchDir = (pointData.position - highPolyBallScreenPoint).normalized;
                touchScreenPos = highPolyBallScreenPoint + touchDir * highPolyBallScreenRadius;
            }
            else
            {
                touchScreenPos = pointData.position;
            }

            RaycastHit hitpoint;
            Ray ray = highPolyCamera.ScreenPointToRay(touchScreenPos);
            if (Physics.Raycast(ray, out hitpoint))
            {
                if (hitpoint.transform.name.Equals("ball_highpoly") || hitpoint.transform.name.Equals("ball_highpolyPin"))
                {
                    Transform highPolyBall = highPolyCamera.transform.Find("ball_highpoly");
                    var v1 = highPolyBall.position - hitpoint.point;
                    // Rotates the close-up offset by the signed ball-to-goal yaw, as in Intial, so
                    // the indicator lands on the matching side of the real ball.
                    float angle = Vector3.Angle(Vector3.forward, goal.transform.position - ball.transform.position);
                    Vector3 axisDir = Vector3.Cross(Vector3.forward, goal.transform.position - ball.transform.position);
                    if (axisDir.y > 0)
                    {
                    }
                    else
                    {
                        angle = -angle;
                    }
                    
                    Vector3 v2 = hitpoint.point - highPolyBall.position;
                    Vector3 d = Quaternion.Euler(0, angle, 0) * v2;
                    Debug.DrawLine(ball.transform.position, ball.transform.position + v2 * 5, Color.blue, 1000);
                    Debug.DrawLine(ball.transform.position, ball.transform.position + d * 5, Color.red, 1000);
                    var touchInarea = ball.transform.position + ball.BallRadius / Constants.COORDINATE_SCALE * d.normalized;
                    touchAreaIndicator.transform.position = touchInarea;
                    touchAreaIndicator.transform.rotation = Quaternion.LookRotation(-d.normalized);
                    // The effect faces v1, from the hit point toward the ball's centre, and is
                    // simulated 0.1 s ahead below so it shows immediately.
                    currentHintPar = Effects.Instance.Play(parType, hitpoint.point, 0.15f, Quaternion.LookRotation(v1));
                    if (parType == EffectID.ContactPoint)
                    {
                        bigBallTouchAreaIndicator.position = hitpoint.point;
                        bigBallTouchAreaIndicator.rotation = Quaternion.LookRotation(v1);
                    }
                    currentHintPar.Simulate(0.1f);
                    
                    lastTouchPoint = new KeyValuePair<Vector3, RaycastHit?>(ray.origin, hitpoint);
                    return lastTouchPoint;
                }
                else
                {
                    return new KeyValuePair<Vector3, RaycastHit?>(Vector3.zero, null);   
                }
            }
            else
            {
                return new KeyValuePair<Vector3, RaycastHit?>(Vector3.zero, null);
            }
        }

        /// <summary>
        /// Counts releases only while the close-up is open. The release after the opening press
        /// makes the count 1. The next release makes it 2, resets it, and either closes the view on
        /// a missed tap or runs CalDir on the stored hit.
        /// </summary>
        private void OnPointUp(BaseEventData data)
        {
            var cameraOpened = CameraManager.Instance.IsCameraOpen(CameraManager.CameraType.HighPolyCamera);
            if (!cameraOpened)
            {
                return;
            }
        
            clickCount++;
            if (clickCount < 2)
            {
                return;
            }
            clickCount = 0;

            if (lastTouchPoint.Value == null)
            {
                if (currentHintPar != null)
                {
                    currentHintPar.Stop(true);
                }
                CloseBg();
                return;
            }
            StartCoroutine(CalDir(lastTouchPoint.Key, lastTouchPoint.Value.Value));
        }

        /// <summary>
        /// Ignored after the kick. With the close-up closed, a press that hits the real ball opens
        /// it: blur on, particles hidden from the shoot camera, slider and score board hidden, and
        /// skill UI hidden along with the press position. With the close-up open, the second press
        /// goes to TouchHolyBall through clickCount 1.
        /// </summary>
        private void OnPointerDown(BaseEventData data)
        {
            if (!shooter.haveOperateChance)
            {
                return;
            }
            PointerEventData pointData = data as PointerEventData;
            var highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
            Ray ray;
            bool cameraOpened = CameraManager.Instance.IsCameraOpen(CameraManager.CameraType.HighPolyCamera);
            if (!cameraOpened)
            {
                ray = shootCamera.ScreenPointToRay(pointData.position);
            }
            else
            {
                ray = highPolyCamera.ScreenPointToRay(pointData.position);
            }

            if (clickCount == 1)
            {
                TouchHolyBall(pointData);
            }
            
            RaycastHit hitpoint;
            if (!cameraOpened && Physics.Raycast(ray, out hitpoint))
            {
                if (hitpoint.transform.name.Equals("ball"))
                {
                    shootCamera.GetComponent<RapidBlurEffect>().enabled = true;
                    // Removes the Particles layer bit from the culling mask; CloseBg sets it
                    // again.
                    shootCamera.cullingMask &= ~(1 << LayerMask.NameToLayer("Particles"));
                    CameraManager.Instance.OpenCamera(CameraManager.CameraType.HighPolyCamera);
                    startAjustAcc = true;
                    clickBallBg.gameObject.SetActive(true);
                    powerSlider.gameObject.SetActive(false);
                    ScoreBoard.Instance.gameObject.SetActive(false);
                    ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgHideSkill);
                    msg.Put("hide", true);
                    var uIClickHintPos = new List<float>();
                    uIClickHintPos.Add(pointData.position.x);
                    uIClickHintPos.Add(pointData.position.y);
                    msg.Put("uIClickHintPos",uIClickHintPos);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
                    Effects.Instance.Stop(EffectID.ContactPoint);

                    if (clickCount == 1)
                    {
                        TouchHolyBall(pointData);
                    }
                }
            }
        }

        /// <summary>
        /// 计算通过高数球点击调整的射门方向
        /// </summary>
        /// <param name="rayOrign"></param>
        /// <param name="hitpoint"></param>
        /// <returns></returns>
        private IEnumerator CalDir(Vector3 rayOrign, RaycastHit hitpoint)
        {
            if (currentHintPar != null)
            {
                currentHintPar.Simulate(0);
                currentHintPar.Play();
            }
            Camera highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
            Transform highPolyBall = highPolyCamera.transform.Find("ball_highpoly");
            // The 0.5 s wait lets the restarted contact effect play before the view closes.
            yield return new WaitForSeconds(0.5f);
                
            Vector3 highPolyBallCenter = highPolyBall.GetComponent<Renderer>().bounds.center;
            float touchY = 0;
            Vector2 clickScreenPoint = highPolyCamera.WorldToScreenPoint(hitpoint.point);
            // Normalized contact: screen offsets from the close-up centre divided by its screen
            // radius. A hit 30 px right and 15 px up with radius 60 gives (0.5, 0.25).
            touchY = Vector2.Dot(Vector2.up, clickScreenPoint - highPolyBallScreenPoint) / highPolyBallScreenRadius;
            
            float touchX = Vector2.Dot(Vector2.right, clickScreenPoint - highPolyBallScreenPoint) / highPolyBallScreenRadius;
            
            touchPoint = new Vector3(touchX, touchY, 0) ;
            
            // Spin is the rotation that turns the ray-to-hit direction onto the ray-to-centre
            // direction, so it is larger for taps further from the centre.
            ballRotateSpeed = Quaternion.FromToRotation((hitpoint.point - rayOrign).normalized,
                (highPolyBallCenter - rayOrign).normalized);
            CloseBg();
        }

        /// <summary>
        /// Reverses what OnPointerDown did when opening the close-up, except in goalkeeping mode,
        /// where it does nothing. Setting startAjustAcc false re-enables camera dragging.
        /// </summary>
        private void CloseBg()
        {
            if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING)
            {
                return;
            }
            shootCamera.GetComponent<RapidBlurEffect>().enabled = false;
            shootCamera.cullingMask |= 1 << LayerMask.NameToLayer("Particles");
            CameraManager.Instance.CloseCamera(CameraManager.CameraType.HighPolyCamera);
            clickBallBg.gameObject.SetActive(false);
            ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgHideSkill);
            msg.Put("hide", false);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
            startAjustAcc = false;
            powerSlider.gameObject.SetActive(true);
            if (Singleton<GameTypeManager>.Instance.NotAnyPveGameTypeRemoveFight)
            {
                ScoreBoard.Instance.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 重置射术
        /// </summary>
        private void ResetAllShootPara()
        {
            // Reached only from Kick's over-speed branch. It clears haveKick so sampling resumes,
            // and zeroes the slider and touch values.
            haveKick = false;
            powerSlider.value = 0;
            curedUiSetting.enabled = false;
            curedUiSetting.Angle = 0;
            startY = -1;
            startTouchTime = -1;
            endY = -1;
            powerFill.transform.localScale = Vector3.one;
            powerFill.sprite = powerFillSprite;
            touspeed = 0;
        }

        /// <summary>
        /// 踢球
        /// </summary>
        /// <param name="touchPoint"></param>
        /// <param name="speedFactor"></param>
        /// <param name="ballRotateSpeed"></param>
        private void Kick(Vector2 touchPoint, float speedFactor, Quaternion ballRotateSpeed,
            bool useDefaultDir = false)
        {
            // Stops the swing and locks the slider first. A factor above 1 is refused when
            // CanOverSpeed is false; that reports MsgShooterOverSpeed and resets instead of
            // shooting.
            arrowMoveDirection = MoveDirection.None;
            haveKick = true;
            powerSlider.enabled = false;
            if (speedFactor > 1f && !CanOverSpeed)
            {
                ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgShooterOverSpeed);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
                ResetAllShootPara();
                return;
            }
            
            shooter.haveOperateChance = false;
            ballShooted = true;

            myPlayer.ShootStrength = speedFactor;

            // Scales the shooter's Att_BallSpeed_Max in config by maxSpeedFactor before the
            // parameters are computed.
            var ballMaxSpeed = Player.GetShooterConfig<float>(ConfigName.Att_BallSpeed_Max);

            ballMaxSpeed *= maxSpeedFactor;
            Player.GetShooter().SetConfig("Att_BallSpeed_Max",ballMaxSpeed);
            Pk2Proto.SShootingParams para = null;
            // useDefaultDir aims at the keeper's position instead of along the arrow and marks
            // Strength -1. AutoClumsyKick passes it when the arrow was never shown.
            if (useDefaultDir)
            {
                // 射向门将的刚柔锥
                Vector3 direction = CoordinateSysExt.ToUnityVector3(goal.GetKeeperPos()) - ball.transform.position;
                para = shooter.CalShootParas(touchPoint, speedFactor, direction, true);
            }
            else{
                 // 射向门框的刚柔锥
                para = shooter.CalShootParas(touchPoint, speedFactor, arrows.transform.forward, true);
            }
            if (useDefaultDir)
            {
                // 没有滑动射门
                para.Strength = -1;
            }
            else
            {
                // 滑动射门
                para.Strength = speedFactor;
            }
            SendShootParas(para);
            var maxSpeed = Player.GetShooterConfig<float>(ConfigName.Att_BallSpeed_Max);
            float tiredValueLeapFactor = Player.GetShooterConfig<float>(ConfigName.TiredValueLeapFactor);
            // Tiredness grows with the shot's share of max speed: 25 over 30 with a factor of 0.6
            // adds 0.5.
            Singleton<DataCenter>.Instance.MyTiredValue += (ball.m_initSpeed.Speed / maxSpeed) * tiredValueLeapFactor;
            float gravityMaxSpeed = Player.GetShooterConfig<float>(ConfigName.MaxBallSpeed_CurvCtrl);
            var realBallSpeed = ball.m_initSpeed.Speed;
            // The spin scale grows with ball speed relative to MaxBallSpeed_CurvCtrl, and each
            // Euler axis of the chosen spin is taken as a fraction of 180°. A 30° pitch with
            // BallMaxRotateSpeed 10 at half the reference speed gives x = 30/180·5 ≈ 0.83.
            float ballMaxFactorSpeed = Player.GetShooterConfig<float>(ConfigName.BallMaxRotateSpeed) *
                                       (realBallSpeed / gravityMaxSpeed);
            Quaternion rotateSpeed = ballRotateSpeed;
            var x = rotateSpeed.eulerAngles.x.RoundAngle() / 180 * ballMaxFactorSpeed;
            var y = rotateSpeed.eulerAngles.y.RoundAngle() / 180 * ballMaxFactorSpeed;
            var z = 0;
            rotateSpeed = Quaternion.Euler(x, y, z);
            ball.SetRotateSpeed(rotateSpeed.ToMyRotation());
            // Detaches the camera from the aim pivot so it no longer follows drags.
            shootCamera.transform.SetParent(CameraManager.Instance.transform.Find("DummyShootCamera"));
            CameraManager.Instance.ShooterCameraFreedom = true;
        }

        /// <summary>
        /// 射门参数同步
        /// </summary>
        /// <param name="shooterPara"></param>
        private void SendShootParas(Pk2Proto.SShootingParams shooterPara)
        {
            // Sent when the local player shoots or the opponent is a robot; the second case covers
            // the automatic kick made for the robot side.
            if (myPlayer.IsShooter || oppPlayer.IsRobot)
            {
                Pk2Proto.SyncShootingCmdMsg msg = new Pk2Proto.SyncShootingCmdMsg();
                msg.Failed = false;
                msg.BallParams = shooterPara;
                Singleton<Game>.Instance.SendExternalMsg(msg);
            }
        }

        /// <summary>
        /// Logic-frame entry point; all the work is in OnTick.
        /// </summary>
        public override void OnFixedUpdate()
        {
            OnTick();
        }

        /// <summary>
        /// 逻辑帧中的点
        /// </summary>
        /// <returns></returns>
        private void OnTick()
        {
            base.OnFixedUpdate();
            shooter = GetShooter();
            shooter.StateMachine.OnFixedUpdate();
            ball.OnFixedUpdate();
            // Reacts once per change of BallResult after the ball leaves Ready. With the keeper's
            // result in, the shooter sends it; otherwise the local shooter posts
            // MsgLocalGetGoalResult to the game.
            if (ball.BallState != BallState.Ready && ball.BallResult != lastResult)
            {
                if (keeper.KeeperHaveGetResult())
                {
                    ShooterSendResult();
                }
                else
                {
                    if (myPlayer.IsShooter)
                    {
                        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgLocalGetGoalResult);
                        Game.Instance.ReciveMessage(msg);
                    }
                }
            }
            // Updated every tick, so the block above fires only on a change.
            lastResult = ball.BallResult;
           
            CountDown();
            // Hides the arrow from the first tick the ball is in flight.
            if (ball.BallState != BallState.Ready && arrows.gameObject.activeSelf)
            {
                arrows.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shakes the power bar sideways above 70% power, with the amplitude growing to
        /// bgMaxSwingDis at full power. Example: a value of 0.85 gives remainPower 0.5, amplitude
        /// 10 and a velocity of 10/0.04 = 250 units per second; the direction flips within 1 unit
        /// of each target. Below 0.7, or with direction None, the bar sits at its anchor.
        /// </summary>
        private void LerpPowerBg(float deltaTime)
        {
            if (powerSlider.value > 0.7f)
            {
                if (powerBgMoveDir == MoveDirection.Left)
                {
                    float remainPower = Mathf.Clamp01((powerSlider.value - 0.7f) / 0.3f);
                    float targetDis = powerBgOrignAhchorPos.x - bgMaxSwingDis * remainPower;
                    float velocity = (powerBgOrignAhchorPos.x - targetDis) / time;
                    float pos = powerSliderBg.anchoredPosition.x - velocity * deltaTime;
                    pos = Mathf.Clamp(pos, targetDis, powerBgOrignAhchorPos.x + bgMaxSwingDis);
                    powerSliderBg.anchoredPosition = new Vector2(pos, powerBgOrignAhchorPos.y);
                    if (System.Math.Abs(targetDis - pos) < 1)
                    {
                        powerBgMoveDir = MoveDirection.Right;
                    }
                }
                if (powerBgMoveDir == MoveDirection.Right)
                {
                    float remainPower = Mathf.Clamp01((powerSlider.value - 0.7f) / 0.3f);
                    float targetDis = powerBgOrignAhchorPos.x + bgMaxSwingDis * remainPower;
                    float velocity = (targetDis - powerBgOrignAhchorPos.x) / time;
                    float pos = powerSliderBg.anchoredPosition.x + velocity * deltaTime;
                    pos = Mathf.Clamp(pos, powerBgOrignAhchorPos.x - bgMaxSwingDis, targetDis);
                    powerSliderBg.anchoredPosition = new Vector2(pos, powerBgOrignAhchorPos.y);
                    if (System.Math.Abs(targetDis - pos) < 1)
                    {
                        powerBgMoveDir = MoveDirection.Left;
                    }
                }
                if (powerBgMoveDir == MoveDirection.None)
                {
                    powerSliderBg.anchoredPosition = powerBgOrignAhchorPos;
                }
            }
            else
            {
                powerSliderBg.anchoredPosition = powerBgOrignAhchorPos;
            }
        }

        /// <summary>
        /// 线性插值调整
        /// </summary>
        private void LerpArrowAngle()
        {
            // factor starts at 1 at LeftAngle and falls by half the yaw's distance from it over
            // |Left|+|Right|, then goes through arrowSpeedCurve. With bounds −20 and 20 and yaw 0,
            // factor is 1 − 20/40/2 = 0.75. The yaw is clamped, and the direction flips within 1°
            // of a bound.
            if (arrowMoveDirection == MoveDirection.Left)
            {
                float dt = Time.deltaTime;
                float allXangle = Mathf.Abs(LeftAngle) + Mathf.Abs(RightAngle);
                float curXangle = Mathf.Abs(currentArrowAngleEluer.y - LeftAngle);
                float factor = 1 - curXangle / allXangle / 2;
                factor = arrowSpeedCurve.Evaluate(factor);
                Vector3 dv = currentSwingVel * dt * factor;
                currentArrowAngleEluer -= dv;
                currentArrowAngleEluer = new Vector3(
                    currentArrowAngleEluer.x, Mathf.Clamp(currentArrowAngleEluer.y, LeftAngle, RightAngle), 0);
                arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);

                if (Math.Abs(currentArrowAngleEluer.y - LeftAngle) < 1)
                {
                    arrowMoveDirection = MoveDirection.Right;
                }
            }
            if (arrowMoveDirection == MoveDirection.Right)
            {
                float dt = PK2.Time.DeltaTimeS;
                float allXangle = Mathf.Abs(LeftAngle) + Mathf.Abs(RightAngle);
                float curXangle = Mathf.Abs(currentArrowAngleEluer.y - LeftAngle);
                float factor = 1 - curXangle / allXangle / 2;
                factor = arrowSpeedCurve.Evaluate(factor);
                Vector3 dv = currentSwingVel * dt * factor;
                currentArrowAngleEluer += dv;
                currentArrowAngleEluer = new Vector3(
                    currentArrowAngleEluer.x, Mathf.Clamp(currentArrowAngleEluer.y, LeftAngle, RightAngle), 0);
                arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);

                if (Math.Abs(currentArrowAngleEluer.y - RightAngle) < 1)
                {
                    arrowMoveDirection = MoveDirection.Left;
                }
            }
        }

        /// <summary>
        /// The time factor.
        /// e.g. 4/2 means the swing percycle is 2 sencond, using higher value will make percycle shorter
        /// </summary>
        /// <value>The time factor.</value>
        private float CalYByX(float t)
        {
            // Swing position in 0..1, computed as 0.5·sin(2πt/T) + 0.5 with period T = 60 /
            // currentSwingVel.y. At a y speed of 30, T is 2 s and t = 0.5 gives the peak of 1.
            var a = 0.5f;
            float timeFactor = 60 / currentSwingVel.y; 
            float y = a * Mathf.Sin(Mathf.PI * 2 / timeFactor * t) + a;
            return y;
        }

        /// <summary>
        /// Inverse on the rising half: asin(2y − 1)/(2π)·T returns a time in −T/4..T/4. A y outside
        /// 0..1 gives NaN from Math.Asin.
        /// </summary>
        private float CalXbyY(float y)
        {
            var a = 0.5f;
            float timeFactor = 60 / currentSwingVel.y; 
            double result = Math.Asin(y / a - 1) / 2 / Math.PI * timeFactor;
            return (float)result;
        }

        /// <summary>
        /// Endless sequence that yields 1; Intial stores it in shakeSequences.
        /// </summary>
        private IEnumerator<float> ShakeSequece()
        {
            while (true)
            {
                yield return 1;
            }
        }

        /// <summary>
        /// Runs each logic tick. It maps the remaining time to the shooting side's head mask, shows
        /// whole seconds 1–4 and a text at 0, starts a red blink at 3 and auto-kicks at 0. Example:
        /// 15 s total and 11.3 elapsed leave 3.7, shown as 3 with 0.2467 of the mask left.
        /// </summary>
        private void CountDown()
        {
            if (!NeedCountDown)
            {
                return;
            }
            float delta = PK2.Time.DeltaTimeS;
            // Clamped so it never goes negative once time has run out.
            var operatedTime = Mathf.Clamp(operateAllTime - haveOperatedTime, 0, operateAllTime);
            var lastPercentTime = operatedTime / operateAllTime;
            if (!ballShooted)
            {
                if (myPlayer.IsShooting)
                {
                    myHeadSculpture.SetMaskProgress(lastPercentTime);
                    if ((int)operatedTime > 0 && (int)operatedTime < 5)
                    {
                        myHeadSculpture.SetMaskText(((int) operatedTime).ToString());
                    }
                    else if((int)operatedTime == 0)
                    {
                        myHeadSculpture.SetMaskText(Singleton<TextManager>.Instance["TXT_00562"]);
                    }
                    else
                    {
                        myHeadSculpture.SetMaskText(string.Empty);
                    }
                    oppHeadSculpture.IsMask(false);
                }
                else
                {
                    oppHeadSculpture.SetMaskProgress(lastPercentTime);
                    if ((int)operatedTime > 0 && (int)operatedTime < 5)
                    {
                        oppHeadSculpture.SetMaskText(((int)operatedTime).ToString());
                    }
                    else if ((int)operatedTime == 0)
                    {
                        oppHeadSculpture.SetMaskText(Singleton<TextManager>.Instance["TXT_00562"]);
                    }
                    else
                    {
                        oppHeadSculpture.SetMaskText(string.Empty);
                    }
                    myHeadSculpture.IsMask(false);
                }
                // At zero, the local shooter, or a local keeper facing a robot, kicks
                // automatically. When that happens AutoClumsyKick sets ballShooted, so later ticks
                // take the else branch.
                if (operatedTime ==  0)
                {
                    if (myPlayer.IsShooting && countDownBling != null)
                    {
                        countDownBling.Kill(false);
                        countDownBling = null;
                    }
                    if (myPlayer.IsShooter || myPlayer.IsKeeper && oppPlayer.IsRobot)
                        AutoClumsyKick();
                }
                if ((int)operatedTime == 3 && countDownBling == null)
                {
                    if (myPlayer.IsShooting)
                    {
                        var mask = myHeadSculpture.GetMask();
                        // The blink loops until it is killed after the shot, at zero, or in
                        // OnLeave.
                        countDownBling = mask.DOBlendableColor(Color.red, 0.5f).SetLoops(-1, LoopType.Yoyo);
                    }
                    else
                    {
                        var mask = oppHeadSculpture.GetMask();
                        countDownBling = mask.DOBlendableColor(Color.red, 0.3f).SetLoops(-1, LoopType.Yoyo);
                    }
                }
                haveOperatedTime += delta;
            }
            else
            {
                if (countDownBling != null)
                {
                    countDownBling.Kill(false);
                    countDownBling = null;    
                }
            }
        }

        /// <summary>
        /// Setting it also updates the head masks: false removes both, and true masks only the
        /// shooting side. The null check lets it be set before Intial has found the head
        /// sculptures.
        /// </summary>
        public override bool NeedCountDown
        {
            get
            {
                return needCountDown;
            }
            set
            {
                needCountDown = value;
                if (oppHeadSculpture == null || myHeadSculpture == null)
                {
                    return;
                }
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
        /// Render-frame visuals: camera pivot easing, power bar shake and arrow swing, then the
        /// ball and keeper. For the shooter it eases step-back progress toward the slider value by
        /// at most 0.03 per frame, about 34 frames from 0 to 1. Once the slider is released and
        /// progress is within 0.01, it latches playerLerpAnimationEnd for GoToShoot instead of
        /// posing.
        /// </summary>
        public override void OnRenderUpdate()
        {
            shooter.StateMachine.OnRenderUpdate();
            //如果有拖拽操作
            if (shootCameraRotatePivot != null && newRotation != null)
                shootCameraRotatePivot.transform.rotation = Quaternion.Lerp(shootCameraRotatePivot.transform.rotation, newRotation.Value, 0.1f);
            LerpPowerBg(Time.deltaTime);
            LerpArrowAngle();
            ball.OnRenderUpdate();
            keeper.OnRenderUpdate();
            if (myPlayer.IsKeeper)
            {
                return;
            }
            if (desAnimationPercent == null)
            {
                return;
            }

            currentAnimationPercent = Mathf.MoveTowards(currentAnimationPercent, desAnimationPercent.Value, 0.03f);
            if (playerLerpAnimationEnd)
            {
                return;
            }
            
            if (endDragPower && Math.Abs(currentAnimationPercent - desAnimationPercent.Value) < 0.01f)
            {
                playerLerpAnimationEnd = true;
                return;
            }
            
            UpdateAjustPowrPlayerAnimation(currentAnimationPercent);
        }

        /// <summary>
        /// Timeout kick. It latches the step-back so a pending GoToShoot can resume and then stop
        /// on ballShooted, closes the close-up, and kicks at the centre with half power and 30°
        /// pitch spin, aimed at the keeper when the arrow was never shown. ShootStrength −1
        /// overrides the value Kick set.
        /// </summary>
        private void AutoClumsyKick()
        {
            playerLerpAnimationEnd = true;
            CloseBg();
            Kick(Vector2.zero, 0.5f, Quaternion.Euler(30, 0, 0), !arrows.gameObject.activeSelf);
            shooter.ShootStrength = -1;
            ballShooted = true;
        }

        /// <summary>
        /// 射手发送比赛结果
        /// </summary>
        private void ShooterSendResult()
        {
            // Only the shooter reports: the result goes out as ShootingResultMsg and is also
            // delivered locally.
            if (myPlayer.IsShooter)
            {
                Pk2Proto.ShootingResultMsg msg = new Pk2Proto.ShootingResultMsg();
                msg.IsGoal = ball.BallResult == BallResult.Goal;
                Singleton<Game>.Instance.SendExternalMsg(msg);
                ClientInnerMsg resultMsg = new ClientInnerMsg(OPCODE_GAME.MsgLocalGetGoalResult);
                Singleton<Game>.Instance.ReciveMessage(resultMsg);
            }
        }

        /// <summary>
        /// Handles game messages after the base class: remote shots, round end, ball-shot cleanup,
        /// replays and world reverts.
        /// </summary>
        public override void ReciveMessage(Google.Protobuf.IMessage message)
        {
            base.ReciveMessage(message);
            switch (message.OpCode())
            {
                case OPCODE_GAME.MsgShootBeginAjustPower:
                    sliderPower = true;
                    break;
                // Rebuilds the visual spin from the synced parameters, then shoots.
                case OPCODE_GAME.OpSyncShootingCmd:
                    {
                        SyncShootingCmdMsg msg = message as SyncShootingCmdMsg;
                        SShootingParams param = msg.BallParams;
                        shooter.ShootStrength = param.Strength;
                        var direction = new Vector3(msg.BallParams.Direction[0], msg.BallParams.Direction[1], msg.BallParams.Direction[2]);
                        var vecZ = msg.BallParams.RotSpeed;

                        float maxAcc = Player.GetShooterConfig<float>(ConfigName.MaxHorRightAcc);
                        float minAcc = Player.GetShooterConfig<float>(ConfigName.MaxHorLeftAcc);
                        float editMaxAcc = 0;
                        // The reference acceleration is the larger of the two horizontal limits,
                        // scaled by 1000.
                        if (minAcc > maxAcc)
                        {
                            editMaxAcc = minAcc * 1000;
                        }
                        else
                        {
                            editMaxAcc = maxAcc * 1000;
                        }
                        Vector3 newDir = new Vector3(-direction.y, direction.z, direction.x);
                        newDir = new Vector3(0, newDir.y, newDir.z);
                        // Yaw spin is RotSpeed as a share of that reference, times 15°: 3000
                        // against 6000 gives 7.5°.
                        float angleY = vecZ / editMaxAcc * 15.0f;

                        // 取和大门的夹角座位球上下弧度,也不要变成 90
                        float angleX = Vector3.Angle(newDir, Vector3.forward) * Mathf.Sign(Vector3.Dot(newDir, Vector3.forward));
                        float minAngle = Player.GetShooterConfig<float>(ConfigName.minElevationAngle);
                        float maxAngle = Player.GetShooterConfig<float>(ConfigName.maxElevationAngle);

                        // Below minElevationAngle the x spin grows as the shot gets flatter: min
                        // 10 and angle 4 give (10−4)/10·15 = 9. Otherwise it is negative and
                        // proportional: max 40 and angle 20 give −7.5.
                        if (angleX < minAngle)
                        {
                            angleX = (minAngle - angleX) / minAngle * 15.0f;
                        }
                        else{
                            angleX = angleX / maxAngle * 15.0f;
                            angleX = -angleX;
                        }
                        Quaternion rotaionAngle = Quaternion.Euler(angleX, angleY, 0);
                        float euleAngleX= rotaionAngle.eulerAngles.x.RoundAngle();
                        float euleAngleY = rotaionAngle.eulerAngles.y.RoundAngle();
                        float euleAngleZ = 0;
                        Quaternion rotateSpeed = Quaternion.Euler(euleAngleX, euleAngleY, euleAngleZ);
                        Ball.GetBall().SetRotateSpeed(rotateSpeed.ToMyRotation());
                        shooter.Shoot(param);
                        ballShooted = true;

                        // Against a robot, the opponent's tiredness is updated here, mirroring
                        // Kick's update for the local player.
                        if (oppPlayer.IsRobot)
                        {
                            var maxSpeed =
                                Player.GetShooterConfig<float>(ConfigName.Att_BallSpeed_Max);
                            float tiredValueLeapFactor = Player.GetShooterConfig<float>(ConfigName.TiredValueLeapFactor);
                            Singleton<DataCenter>.Instance.OppTiredValue +=
                                (ball.m_initSpeed.Speed / maxSpeed) * tiredValueLeapFactor;
                        }
                    }
                    break;
                case OPCODE_GAME.OpRoundFinished:
                {
                    RoundFinishedMsg roundFinishedMsg = message as RoundFinishedMsg;
                        // Fireworks play only when the local player scored. Children named forward
                        // always play, the rest only on high hardware quality; Stop then Play
                        // restarts them.
                        if (shooter.IsMyPlayer() && roundFinishedMsg != null &&
                        roundFinishedMsg.RoundRet.IsGoal)
                    {
                            Transform parTransform = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Dummy_GoalFireWork);

                            foreach (Transform item in parTransform)
                        {
                                if (item.name == "forward"|| PK2.Application.HardwareQuality() == PK2.HardwareQuality.High)
                                {
                                    foreach (Transform fire in item)
                                    {
                                        fire.gameObject.SetActive(true);
                                        ParticleSystem par = fire.GetComponent<ParticleSystem>();
                                        par.Stop(true);
                                        par.Play(true);
                                    }
                                }
                            }
                        PlayerTecAreaEffect();
                    }
                        // Called for every OpRoundFinished, goal or not.
                        GoToRoundResultView(roundFinishedMsg);
                    break;
                }
                case OPCODE_GAME.MsgBallShooted:
                    {
                    arrows.gameObject.SetActive(false);
                    // The slider drains to zero over 0.2 s with InCirc easing.
                    powerSlider.DOValue(0, 0.2f).SetEase(Ease.InCirc);
                    Effects.Instance.Stop(EffectID.Effect_IndictBallAcc);
                    Effects.Instance.Play(EffectID.KickBall, ball.transform.position);
                    if (lineRender != null)
                    {
                        lineRender.gameObject.SetActive(false);
                    }  
                    break;
                }
                case OPCODE_GAME.MsgShootReplay:
                    break;
                case OPCODE_GAME.MsgBallModelChanged:
                {
                    RefreshHighBall();
                    break;
                }
                case OPCODE_GAME.MsgStopSlowMotionReplay:
                {
                    // Restores normal frame speed, the game type and the view after a 300 ms task.
                    LogicTickTaskManager.Instance.AddTask(new LogicFrameTask()
                    {
                        Duration = 300,
                        Task = () =>
                        {
                            Singleton<FrameManager>.Instance.FrameSpeed = 1;
                            Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_QUICK_START;
                            CameraManager.Instance.StopReplayCamera();
                            Singleton<ViewManager>.Instance.SwitchView("GameCore/RoundResultView");
                        }
                    });
                    break;
                }
                case OPCODE_GAME.MsgRevertWorld:
                {
                    // When rewinding, lastResult is set to the current result so OnTick does not
                    // see a change, and the countdown and shot state restart.
                    lastResult = ball.BallResult;
                    haveOperatedTime = 0;
                    ballShooted = false;
                    break;
                }
                    
            }
        }
        
        /// <summary>
        /// Plays the goal-region effect for the trigger the ball hit and dispatches
        /// MsgBallTriggerTecArea with the matching area. Any other name, including none, does
        /// nothing.
        /// </summary>
        private void PlayerTecAreaEffect()
        {
            Pk2Proto.ClientInnerMsg msg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgBallTriggerTecArea);
                    
            var effectWorldPoint = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyGoalAwardRegion).position;
            var effectWorldScale = goal.Net.lossyScale;
            switch (Ball.GetBall().CollideTecArea)
            {
                case "col_trigger_Left":
                {
                    Effects.Instance.Play(EffectID.GoalLeftRegion, effectWorldPoint, effectWorldScale);
                    msg.Put("triggerArea", TecArea.Left);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
                    break;
                }
                case "col_trigger_LeftTop":
                {
                    Effects.Instance.Play(EffectID.GoalTopLeftRegion, effectWorldPoint,
                        effectWorldScale);
                    msg.Put("triggerArea", TecArea.LeftTop);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
                    break;
                }
                case "col_trigger_Top":
                {
                            Effects.Instance.Play(EffectID.GoalUpRegion, effectWorldPoint, effectWorldScale);
                            msg.Put("triggerArea", TecArea.Top);
                            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
                            break;
                }
                case "col_trigger_RightTop":
                {
                            Effects.Instance.Play(EffectID.GoalTopRightRegion, effectWorldPoint, effectWorldScale);
                            msg.Put("triggerArea", TecArea.RightTop);
                            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
                            break;
                }
                case "col_trigger_Right":
                {
                            Effects.Instance.Play(EffectID.GoalRightRegion, effectWorldPoint, effectWorldScale);
                            msg.Put("triggerArea", TecArea.Right);
                            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
                            break;
                }
            }
        }

        /// <summary>
        /// Picks the result banner. For the local shooter it is Goal or OhNo; any other case reads
        /// from the keeper's side: a goal is OhNo, and a miss is GreatSave if the keeper touched
        /// the ball and Out otherwise. Then it plays Success1/2 or Fail1/2, since Random.Range(1,
        /// 3) yields 1 or 2.
        /// </summary>
        private void ShowResult(RoundFinishedMsg roundFinishedMsg)
        {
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
            else
            {
                if (roundFinishedMsg.RoundRet.IsGoal)
                {
                    GoalResultText.Show(GoalResultText.GoalResult.OhNo);
                }
                else
                {
                    if (ball.CollideKeeper)
                    {
                        GoalResultText.Show(GoalResultText.GoalResult.GreatSave);
                    }
                    else
                    {
                        GoalResultText.Show(GoalResultText.GoalResult.Out);
                    }
                }
            }
            var randomType = UnityEngine.Random.Range(1, 3);
            if ((roundFinishedMsg.RoundRet.IsGoal && myPlayer.IsShooter) || (myPlayer.IsKeeper && !roundFinishedMsg.RoundRet.IsGoal))
                {
                    // Enum.Parse throws if the built name is not a SoundID member.
                    Singleton<SoundsManger>.Instance.Play((SoundID)Enum.Parse(typeof(SoundID), "Success" + randomType));
                }
            else
            {
                Singleton<SoundsManger>.Instance.Play((SoundID)Enum.Parse(typeof(SoundID), "Fail" + randomType));
            }
        }

        /// <summary>
        /// Schedules the result banner at half of STResultDelay and the next view at the full
        /// delay. PVE shooting, keeping, target and integral modes go back to PveGameView6 with
        /// that mode's config, PVE fight goes to RoundResultView, and other modes either replay or
        /// go to RoundResultView.
        /// </summary>
        private void GoToRoundResultView(RoundFinishedMsg roundFinishedMsg)
        {
            var stResultDelay = Player.GetShooterConfig<uint>(ConfigName.STResultDelay);
            if (Singleton<GameTypeManager>.Instance.NotAnyPveGameTypeRemoveFight)
            {
                LogicTickTaskManager.Instance.AddTask(new LogicFrameTask()
                {
                    Duration = stResultDelay/2,
                    Task = () =>
                    {
                        ShowResult(roundFinishedMsg);
                    }
                });
            }
            
            LogicTickTaskManager.Instance.AddTask(new LogicFrameTask()
            {
                Duration = stResultDelay,
                Task = () =>
                {
                    if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_SHOOTING)
                    {
                        Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6",Singleton<PveShootingSever>.Instance.PveBaseConfig);
                    }
                    else if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_KEEPING)
                    {
                        Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", Singleton<PveKeepingSever>.Instance.PveBaseConfig);
                    }
                    else if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_FIGHT)
                    {
                        Singleton<ViewManager>.Instance.SwitchView("GameCore/RoundResultView");
                    }
                    else if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_TARGET)
                    {
                        Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", Singleton<PveTargetSever>.Instance.PveBaseConfig);
                    }
                    else if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_INTEGRAL)
                    {
                        Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", Singleton<PveIntegralSever>.Instance.PveBaseConfig);
                    }
                    else
                    {
                        // A replay is chosen only against a robot: when the local shooter scored
                        // through a tec area or through the player volume, or when the local
                        // keeper saved with a hand. Beginners never get one.
                        bool replayCamera = false;
                        if (Player.GetOppPlayer().IsRobot)
                        {
                            if (myPlayer.IsShooter && roundFinishedMsg.RoundRet.IsGoal)
                            {
                                if (!string.IsNullOrEmpty(ball.CollideTecArea))
                                {
                                    replayCamera = true;
                                }
                                if (ball.BallIntersetPlayerVolume)
                                {
                                    replayCamera = true;
                                }
                            }
                            if (myPlayer.IsKeeper && !roundFinishedMsg.RoundRet.IsGoal)
                            {
                                if (ball.CollideHand)
                                {
                                    replayCamera = true;
                                }
                            }
                        }
                        if (Singleton<Game>.Instance.IsBeginner)
                        {
                            replayCamera = false;
                        }
                        
                        if (replayCamera)
                        {
                            GameObject logoGo = ResourceManager.Instance.Load<GameObject>("GamePlay/GameLogoAni");
                            var logo = GameObject.Instantiate(logoGo);
                            logo.transform.SetParent(ViewManager.MainCanvas);
                            logoAnimator = logo.GetComponent<Animator>();
                            logoAnimator.Play("GameLogo01");
                            logo.layer = LayerMask.NameToLayer(Layers.UI);
                            AnimationClip currentClip = AnimationManager.Instance.GetClip(logoAnimator, "GameLogo01");
                            // Duration is the logo clip's length in seconds times 1000, so the
                            // replay starts when GameLogo01 ends.
                            LogicTickTaskManager.Instance.AddTask(new LogicFrameTask()
                            {
                                Duration = (uint)(currentClip.length * 1000),
                                Task = () =>
                                {
                                    FrameManager.Instance.ReplayPreRoundResult();
                                    logo.layer = LayerMask.NameToLayer(Layers.ReplayInditor);
                                    logoAnimator.Play("GameLogo02");
                                    StartReplayCamera();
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
        /// Limits the UI camera to the ReplayInditor layer, where the logo was moved, and shows the
        /// replay label.
        /// </summary>
        private void StartReplayCamera()
        {

            replayIndicatorText.transform.parent.gameObject.SetActive(true);
            var canmera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
            canmera.cullingMask = LayerMask.GetMask(Layers.ReplayInditor);
            replayIndicatorText.text = Singleton<TextManager>.Instance["TXT_00688"];
        }

        /// <summary>
        /// Restores the UI camera's UI and UIParticles layers and hides the replay label.
        /// </summary>
        private void StopReplayCamera()
        {
            replayIndicatorText.transform.parent.gameObject.SetActive(false);
            var camera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
            camera.cullingMask = LayerMask.GetMask(Layers.UI, Layers.UIParticles);   
        }
        
        /// <summary>
        /// Animator of the replay logo; OnLeave destroys its object.
        /// </summary>
        private Animator logoAnimator;
        /// <summary>
        /// 离开视图.
        /// </summary>
        public override void OnLeave()
        {
            // Tears down per-round objects and returns fields to their initial values. The cached
            // references stay for the next Intial.
            base.OnLeave();
            if (lineRender != null)
                GameObject.Destroy(lineRender.gameObject);
            if (powerSlider != null)
                powerSlider.gameObject.SetActive(false);
            // Detaches the camera before the pivot is destroyed; otherwise destroying the pivot
            // would take its child camera with it.
            shootCamera.transform.SetParent(CameraManager.Instance.transform.Find("DummyShootCamera"));

            if (shootCameraRotatePivot != null)
                GameObject.Destroy(shootCameraRotatePivot);
            arrowMoveDirection = MoveDirection.None;
            shooter.StateMachine.Stop();
            GameConfigurations.Instance.OnMyConfigChanged -= InstanceOnMyConfigChanged;
            
            if (highPolyBall != null)
            {
                GameObject.Destroy(highPolyBall.gameObject);
            }
            // Both triggers are destroyed because Intial adds fresh ones.
            trigger.triggers.Clear();
            GameObject.Destroy(trigger);
            touchTrigger.triggers.Clear();
            GameObject.Destroy(touchTrigger);

            if (countDownBling != null)
            {
                countDownBling.Kill(false);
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
            slideTime = 0f;
            operateAllTime = 15f;
            haveOperatedTime = 0f;
            ballShooted = false;
            lastResult = BallResult.Unknow;
            touchPoint = Vector3.zero;
            ballRotateSpeed = Quaternion.Euler(-10, 0, 0);
            maxSpeedFactor = 1f;
            initialSwingSpeed = Vector3.zero;
            startAjustAcc = false;
            shootCameraNewPos = Vector3.zero;
            haveKick = false;
            newRotation = null;
            currentHintPar = null;
            needCountDown = true;
            // Mask colours go back to translucent black, since the countdown blink tinted them.
            Image dd = myHeadSculpture.GetMask();
            dd.color = new Color(0, 0, 0, 180f / 255);
            haveNotifyPowerChanged = false;
            Image ss = oppHeadSculpture.GetMask();
            ss.color = new Color(0, 0, 0, 180f / 255);
            powerCurrentVal = -1;
            powerSlideMaxValue = 1f;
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

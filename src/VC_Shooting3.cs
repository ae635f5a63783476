/*
 * Runs the shooter's side of a penalty-style shot: a swinging arrow sets the direction, a tap on
 * the ball opens a close-up of a high-poly copy where the touch point sets spin and elevation, and
 * a two-press kick button first freezes the arrow and then stops an oscillating power slider to
 * kick. Kick turns these inputs into shooting parameters and sends a SyncShootingCmdMsg, and
 * ReciveMessage applies a received command by setting spin and calling shooter.Shoot.
 * OnFixedUpdate ticks the state machine, ball, countdown, arrow swing and power slider, and an
 * expired countdown forces AutoClumsyKick. Intial must run before any update, and OnLeave undoes
 * its objects, listeners and field values so the next Intial starts fresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Pk2Proto;
using DG.Tweening;
using DG.Tweening.Core;
using Google.Protobuf;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using Time = PK2.Time;
/// <summary>
/// 投射View3  菜单形式
/// </summary>
public class VC_Shooting3 : VC_Shooting {
    private float startY = -1;
    private float startTouchTime = -1;
    private float endY = -1;
    private float preTouchy = -1;
    Transform result;
    Player shooter;
    Player keeper;
    Camera shootCamera;
    string powerSliderUint = "km/h";
    public override float LeftAngle { get; set; }
    public override float RightAngle { get; set; }
    public override bool CanOverSpeed { get; set; }
    private Image powerFill;
    /// <summary>
    /// Arrow swing velocity in degrees per second around Y; LerpArrowAngle multiplies it by the
    /// frame delta, and SwingArrow replaces it with the configured speed.
    /// </summary>
    private Vector3 currentSwingVel = new Vector3(0, 2, 0);
    private EventTrigger trigger;
    private Text powerVal;
    /// <summary>
    /// 人物模型触控
    /// </summary>
    private Transform clickBallBg;

    VC_HeadSculpture myHeadSculpture;
    VC_HeadSculpture oppHeadSculpture;

    GameObject powerSliderGo;
    GameObject shootCameraRotatePivot;
    private Transform arrows;
    private Transform touchArea;
    private EventTrigger touchTrigger;
    private float touchAreaHeight;
    private Slider powerSlider;

    private CurvedUISettings curedUiSetting;
    private VC_Keeping keeping;
    private RectTransform powerBg;
    private RectTransform powerSliderHandle;

    private RectTransform powerSliderBg;
    private Sprite powerFillSprite;
    private Sprite powerFillNoBlendSprite;
    private Sprite powerFillExceedSprite;
    Image bg;

    private RectTransform dymanicPower;
    private Vector3 powerBgPreLocalScale;
    private Vector3 blendSliderPreLocalScale;
    private Transform handle;
    private Transform highPolyBall;
    Vector3 currentArrowAngleEluer = Vector3.zero;
    private float operateTime = 0f;
    /// <summary>
    /// 打出去的力度
    /// </summary>
    private float touspeed = 0f;
    private bool slide;
    private uint? touchStartTime;
    private float slideTime = 0f;
    private float haveOperatedTime = 0f;
    /// <summary>
    /// Seconds the player gets before the automatic kick; the 15 is reset by OnLeave and replaced
    /// from config on every Intial.
    /// </summary>
    private float operateAllTime = 15f;
    private bool ballShooted = false;
    Tweener countDownBling;
    BallResult lastResult = BallResult.Unknow;
    /// <summary>
    /// Contact point on the ball as a screen offset from its centre in units of its screen radius,
    /// written by CalDir and passed to Kick.
    /// </summary>
    Vector3 touchPoint = Vector3.zero;
    /// <summary>
    /// Spin taken from the touch contact; CalDir overwrites it, and Kick scales it by ball speed
    /// before applying it.
    /// </summary>
    Quaternion ballRotateSpeed = Quaternion.Euler(-10f, 0f, 0f);
    /// <summary>
    /// Multiplies Att_BallSpeed_Max during Kick; CalDir lowers it when the ball is touched below
    /// its centre, and OnLeave puts it back to 1.
    /// </summary>
    float maxSpeedFactor = 1;

    /// <summary>
    /// None stops the arrow; Left and Right make LerpArrowAngle swing it toward LeftAngle or
    /// RightAngle.
    /// </summary>
    MoveDirection arrowMoveDirection = MoveDirection.None;
    Vector3 initialSwingSpeed = Vector3.zero;
    /// <summary>
    /// True while the high-poly close-up is open, so drags pick a contact point instead of turning
    /// the camera.
    /// </summary>
    bool startAjustAcc = false;
    Vector3 shootCameraNewPos = Vector3.zero;
    /// <summary>
    /// 确定点击到球面是否打出去了
    /// </summary>
    private bool haveKick = false;
    /// <summary>
    /// Target rotation of the camera pivot set by OnDrag; OnRenderUpdate eases toward it, and null
    /// leaves the pivot alone.
    /// </summary>
    private Quaternion? newRotation;
    ParticleSystem currentHintPar;
    private bool needCountDown = true;

    /// <summary>
    /// Key is the ray origin and Value the hit on the high-poly ball; a null Value means the last
    /// drag missed the ball.
    /// </summary>
    KeyValuePair<Vector3, RaycastHit?> lastTouchPoint;
    private RapidBlurEffect rapidBulrEffect;
    GameObject powerObj;
    /// <summary>
    /// Set at the end of the first Intial so the child lookups and sprite loads run only once.
    /// </summary>
    private bool cacheFlag;
    private RectTransform blendSliderRect;
    private bool needBlendSpeedSlider;
    private RectTransform kickBg;
    private Button kick;
    float powrSliderSpeed = 1f;
    MoveDirection powerMoveDirection;
    private Image handImage;
    float currentPowrDeltaTime;
    Text upTick;
    Text middleTick;
    Text bottomTick;
    private EventTrigger kickTrigger;
    private EventTrigger.Entry handlePointDownTrigger;
    /// <summary>
    /// Screen centre and screen radius of the high-poly ball, computed by RefreshHighBall and used
    /// to clamp touches and normalise the contact point.
    /// </summary>
    private Vector2 highPolyBallScreenPoint;
    private float highPolyBallScreenRadius;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="paras"></param>
    public override void Intial(params object[] paras) {
        // Gets the sub-objects on the first call, resets the avatar masks for whichever side is
        // shooting, wires touch and kick input for the local shooter, then works out the arrow's
        // angle range from the goal edges and the tiredness value.
        base.Intial();

        #region 组件查找 缓存
        // Component lookups are cached; later Intial calls reuse them and only redo the per-round
        // setup below.
        if (!cacheFlag) {
            bg = GetComponent<Image>();
            keeping = GetComponetInView<VC_Keeping>();
            // Read both inside and outside the cache block, because OnLeave resets operateAllTime
            // to 15 between rounds.
            operateAllTime = Player.GetShooterConfig<float>("ShooterOperateAllTime");

            shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);

            touchArea = transform.FindChildRecursive("TouchArea");
            touchAreaHeight = touchArea.GetComponent<RectTransform>().rect.height;

            #region headSculpture 初始化
            Transform sr = Singleton<ViewManager>.Instance.GetWidget("ScoreBoard");
            VC_HeadSculpture[] headSP = sr.GetComponentsInChildren<VC_HeadSculpture>();

            // Single throws unless exactly one sculpture of each type sits under the ScoreBoard
            // widget.
            myHeadSculpture = headSP.Single(V => V.headSculptureType == VC_HeadSculpture.HeadSculptureTye.MySculpture);
            oppHeadSculpture = headSP.Single(V => V.headSculptureType == VC_HeadSculpture.HeadSculptureTye.OppSculpture);
            #endregion

            #region 标签组件初始化
            result = transform.Find("Result");
            clickBallBg = transform.Find("ClickBallBg");
            rapidBulrEffect = shootCamera.GetComponent<RapidBlurEffect>();
            #endregion

            #region 力度条

            powerFillSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill");
            powerFillExceedSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill_exceed");
            powerFillNoBlendSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill01");
            #endregion

            #region 三角 箭头动画
            arrows = ball.transform.Find("Arrows");
            #endregion

            powerSlider = transform.Find("PowerSlider").GetComponent<Slider>();
            powerSliderBg = powerSlider.transform.Find("Background").GetComponent<RectTransform>();
            handle = powerSlider.transform.Find("Background/Handle Slide Area/Handle");
            handImage = handle.GetComponent<Image>();
            powerSlider.onValueChanged.AddListener(OnPowerValChanged);

            kickBg = powerSlider.transform.parent.Find("Bg").GetComponent<RectTransform>();
            kick = kickBg.Find("Kick").GetComponent<Button>();

            upTick = powerSlider.transform.FindChildRecursive("Up").GetComponent<Text>();
            middleTick = powerSlider.transform.FindChildRecursive("Middle").GetComponent<Text>();
            bottomTick = powerSlider.transform.FindChildRecursive("Bottom").GetComponent<Text>();
        }
        operateAllTime = Player.GetShooterConfig<float>("ShooterOperateAllTime");
        // A new EventTrigger is added on each Intial; OnLeave clears and destroys it.
        touchTrigger = touchArea.gameObject.AddComponent<EventTrigger>();
        #endregion

        #region ui相关初始化
        // The countdown mask goes on the avatar of the side that is shooting, mine when IsShooting
        // is true and the opponent's otherwise.
        if (myPlayer.IsShooting) {
            bg.enabled = true;
            oppHeadSculpture.IsMask(false);
            oppHeadSculpture.SetMaskProgress(1);
            oppHeadSculpture.SetMaskText(string.Empty);
            myHeadSculpture.IsMask(true);
            myHeadSculpture.SetMaskText(string.Empty);
            myHeadSculpture.SetMaskProgress(1);
            powerSlider.interactable = false;
            // Starts the sine clock at the phase where the power value is 0, so the slider begins
            // at its bottom.
            currentPowrDeltaTime = GetPowerInitalTime();
            handImage.color = Color.white;

        }
        else {
            oppHeadSculpture.IsMask(true);
            oppHeadSculpture.SetMaskText(string.Empty);
            oppHeadSculpture.SetMaskProgress(1);
            myHeadSculpture.IsMask(false);
            myHeadSculpture.SetMaskProgress(1);
            myHeadSculpture.SetMaskText(string.Empty);
            bg.enabled = false;
        }
        // Added on each Intial and destroyed in OnLeave, so listeners from an earlier round do not
        // pile up.
        trigger = gameObject.AddComponent<EventTrigger>();

        slideTime = 0f;


        #endregion

        #region 游戏逻辑相关初始化
        shooter = GetShooter(); keeper = GetKeeper();
        // Lets OnPointerDown start the contact close-up; Kick clears it once the ball is struck.
        shooter.haveOperateChance = true;
        CanOverSpeed = true;
        clickBallBg.gameObject.SetActive(false);

        // Only the local shooter gets the shoot camera, drag and pointer listeners and the kick
        // button; any other client hides the arrow, touch area, slider and button.
        if (shooter.IsMyPlayer()) {

            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.ShootCamera);

            // Changes sharedMaterial, so every renderer using this material gets the dimmed tint.
            arrows.transform.GetChild(0).GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", new Color((float)90 / 255, (float)90 / 255, (float)90 / 255));

            // Pivot sits on the ball facing the camera's horizontal forward; SwingArrow parents
            // the shoot camera to it, so turning the pivot orbits the camera around the ball.
            shootCameraRotatePivot = new GameObject("ShootCameraRotatePivot");
            shootCameraRotatePivot.transform.position = ball.transform.position;
            Vector3 shootCameraForward = shootCamera.transform.forward;
            shootCameraForward = new Vector3(shootCameraForward.x, 0, shootCameraForward.z);
            shootCameraRotatePivot.transform.forward = shootCameraForward;




            EventTrigger.Entry en_GestureStart = new EventTrigger.Entry();
            en_GestureStart.eventID = EventTriggerType.Drag;
            en_GestureStart.callback.AddListener(OnDrag);
            trigger.triggers.Add(en_GestureStart);

            EventTrigger.Entry en_gestureFinish = new EventTrigger.Entry();
            en_gestureFinish.eventID = EventTriggerType.PointerDown;
            en_gestureFinish.callback.AddListener(OnPointerDown);
            trigger.triggers.Add(en_gestureFinish);

            EventTrigger.Entry en_pointUp = new EventTrigger.Entry();
            en_pointUp.eventID = EventTriggerType.PointerUp;
            en_pointUp.callback.AddListener(OnPointUp);
            trigger.triggers.Add(en_pointUp);


            kickBg.gameObject.SetActive(true);
            // A kick trigger left from an earlier round is destroyed first so only one listener
            // fires OnClickKick.
            if (kickTrigger != null) {
                Destroy(kickTrigger);
            }

            kickTrigger = kick.gameObject.AddComponent<EventTrigger>();

            handlePointDownTrigger = new EventTrigger.Entry();
            // The kick fires on pointer up, whatever the entry's name says.
            handlePointDownTrigger.eventID = EventTriggerType.PointerUp;
            handlePointDownTrigger.callback.AddListener(OnClickKick);
            kickTrigger.triggers.Add(handlePointDownTrigger);

        }
        else {

            arrows.gameObject.SetActive(false);
            touchArea.gameObject.SetActive(false);

            powerSlider.gameObject.SetActive(false);
            kickBg.gameObject.SetActive(false);
        }
        shooter.StateMachine.StartPlayerStateMachine();

        rapidBulrEffect.enabled = false;

        // Ball and goal edges are taken in the XZ plane, with the edge x values negated.
        Vector2 ballpos = new Vector2(ball.transform.position.x, ball.transform.position.z);
        Vector2 rofa = new Vector2(-goal.MinEdge.ToUnityVector3().x, goal.MinEdge.ToUnityVector3().z);
        Vector2 lofa = new Vector2(-goal.MaxEdge.ToUnityVector3().x, rofa.y);

        Vector2 g2b = rofa - ballpos;
        Vector2 d2b = lofa - ballpos;
        Vector2 forward = new Vector2(0f, 1f);
        // Tiredness widens the swing: with MyTiredValue 50, a maximum of 100 and an extra-angle
        // maximum of 10, angleToExAngle is 5, which is taken from LeftAngle and added to
        // RightAngle.
        float maxTirdeAngelDamp = Player.GetShooterConfig<float>("Global_TiredValueMax");
        float maxExAngle = Player.GetShooterConfig<float>("Global_ArrowSwingExAngleMax");
        float angleToExAngle = Singleton<DataCenter>.Instance.MyTiredValue / maxTirdeAngelDamp * maxExAngle;
        // Each bound is the angle between the ball-to-edge vector and forward, signed by which
        // side of the ball the edge lies on; a ball at (0,0) and edge (-3,10) gives about -16.7,
        // or -21.7 after the tiredness widening.
        LeftAngle = Vector2.Angle(g2b, forward) * Mathf.Sign(rofa.x - ball.transform.position.x) - angleToExAngle;
        RightAngle = Vector2.Angle(d2b, forward) * Mathf.Sign(lofa.x - ball.transform.position.x) + angleToExAngle;

        if (myPlayer.IsShooter) {
            StartCoroutine(SwingArrow());
        }

        if (myPlayer.IsShooter) {
            powerVal = handle.transform.Find("powerVal").GetComponent<Text>();
            powerVal.gameObject.SetActive(false);
            powerSlider.enabled = false;
            // A zero background scale marks the power phase as not started; OnClickKick sets it to
            // one, and both Endrag_OnEndDragEvent and AutoAjustPowerVal test for exactly one.
            powerSliderBg.localScale = Vector3.zero;
            endrag = powerSlider.GetComponent<EndDragCallBack>();
            powerSlider.value = 0f;
            haveNotifyPowerChanged = false;
            powerSlider.gameObject.SetActive(true);
            // Both ends of the slider show speed factor 0 and the middle factor 1, matching the
            // mapping in Kick where slider values 0 and 1 give 0 and 0.5 gives 1.
            upTick.text = (ball.TouchFactorToSpeed(0, maxSpeedFactor) * 36).ToString("f1") + powerSliderUint;
            middleTick.text = (ball.TouchFactorToSpeed(1, maxSpeedFactor) * 36).ToString("f1") + powerSliderUint;
            bottomTick.text = (ball.TouchFactorToSpeed(0, maxSpeedFactor) * 36).ToString("f1") + powerSliderUint;
            StartAutoAjustPower();
        }
        // Unsubscribed in OnLeave.
        GameConfigurations.Instance.OnMyConfigChanged += InstanceOnMyConfigChanged;
        // Must run before any touch handling, because TouchHolyBall and CalDir read the screen
        // centre and radius it computes.
        RefreshHighBall();
        arrows.transform.rotation = Quaternion.Euler(Vector3.zero);
        cacheFlag = true;
        // Goes through the property setter so the avatar masks match the shooting side.
        NeedCountDown = true;
        #endregion
    }
    /// <summary>
    /// Marks the power slider as moving; the slider's motion itself comes from AutoAjustPowerVal
    /// once the power phase opens.
    /// </summary>
    private void StartAutoAjustPower() {
        powerMoveDirection = MoveDirection.Down;
    }

    private bool haveNotifyPowerChanged = false;
    /// <summary>
    /// 手柄数值 改变 
    /// value最小0.1
    /// </summary>
    /// <param name="arg0"></param>
    private void OnPowerValChanged(float arg0) {
        // The first value change after the power phase opens (AutoAjustPowerVal writes the slider
        // every tick) dispatches MsgShootBeginAjustPower once; the flag is cleared again in
        // OnLeave.
        if (haveNotifyPowerChanged) {
            return;
        }
        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgShootBeginAjustPower);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
        haveNotifyPowerChanged = true;
    }

    public Vector3 GetHandlePos() {
        return kickBg.transform.position;
    }
    private EndDragCallBack endrag;
    /// <summary>
    /// 力度调整结束
    /// </summary>
    /// <param name="obj"></param>
    private void Endrag_OnEndDragEvent(PointerEventData obj) {
        // Takes the current slider value as the shot power and kicks, but only while the power
        // phase is open and before any kick; the event argument is not read, so OnClickKick passes
        // null.
        if (powerSliderBg.localScale != Vector3.one) {
            return;
        }
        if (haveKick) { //已经kick过
            return;
        }

        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgAjustPowerEnd);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
        touspeed = powerSlider.value;

        haveKick = true;
        shooter.haveOperateChance = false;

        Kick(touchPoint, touspeed, ballRotateSpeed);
        powerSlider.enabled = false;
        powerVal.gameObject.SetActive(true);
        // 映射 0.1 ~ 可能超过 也有 小于  显示0到1
        var mapSpeed = 1 - Mathf.Abs(2 * powerSlider.value - 1);
        // The slider value is folded into a peak at the middle: 0.5 maps to 1, 0.25 and 0.75 map
        // to 0.5, and 0 or 1 map to 0.
        powerVal.text = (ball.TouchFactorToSpeed(mapSpeed, maxSpeedFactor) * 36).ToString("f1") + powerSliderUint;

    }

    /// <summary>
    /// The button works in two presses: the first opens the power phase and freezes the arrow, and
    /// the second, with the slider now enabled, stops the slider and kicks.
    /// </summary>
    private void OnClickKick(BaseEventData data) {
        if (powerSlider.enabled) {
            powerMoveDirection = MoveDirection.None;
            Endrag_OnEndDragEvent(null);

        }
        else {
            powerSlider.enabled = true;
            powerSliderBg.localScale = Vector3.one;

            // Freezing the arrow here fixes the shot direction that Kick reads from
            // arrows.transform.forward.
            PauseRotateArrow();

            ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgArrowPaused);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
        }
    }
    /// <summary>
    /// Rebuilds the high-poly ball as a copy of the current ball model under the high-poly camera,
    /// then measures its screen centre and radius for touch mapping; it runs on Intial and whenever
    /// the ball model changes.
    /// </summary>
    private void RefreshHighBall() {
        Camera highBallCam = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
        if (highPolyBall != null) {
            // DestroyImmediate removes the old copy at once, because Destroy waits until the end
            // of the frame and a later Find("ball_highpoly") could still return it.
            DestroyImmediate(highPolyBall.gameObject);
        }
        Transform ballGo = ball.GetModel();
        highPolyBall = Instantiate(ballGo, highBallCam.transform);
        Transform pin = highBallCam.transform.Find("ball_highpolyPin");
        highPolyBall.localPosition = pin.localPosition;
        highPolyBall.name = "ball_highpoly";
        highPolyBall.gameObject.layer = LayerMask.NameToLayer("HighPolyCamera");
        highPolyBall.gameObject.SetActive(true);
        ballGo.GetComponent<SphereCollider>().radius = 0.8f;
        Vector3 ballCenter = highPolyBall.transform.position;
        // Radius is half the renderer bounds width, shrunk by 0.005 so points on the edge still
        // count as on the ball; offsetting the centre by it in x and projecting gives the radius
        // in pixels.
        float ballRadius = highPolyBall.GetComponent<Renderer>().bounds.extents.x - 0.005f;
        Vector3 ballRightSurface = new Vector3(ballCenter.x - ballRadius, ballCenter.y, ballCenter.z);
        highPolyBallScreenPoint = highBallCam.WorldToScreenPoint(ballCenter);
        Vector2 ballRightSurfaceScreenPoint = highBallCam.WorldToScreenPoint(ballRightSurface);
        highPolyBallScreenRadius = Math.Abs(ballRightSurfaceScreenPoint.x - highPolyBallScreenPoint.x);
    }
    /// <summary>
    /// Only an ArrowSwingSpeed change matters: the arrow stops and SwingArrow restarts it with the
    /// new speed.
    /// </summary>
    void InstanceOnMyConfigChanged(string arg1, object arg2) {
        switch (arg1) {
            case "ArrowSwingSpeed":
                arrowMoveDirection = MoveDirection.None;
                if (myPlayer.IsShooter) {
                    StartCoroutine(SwingArrow());
                }
                break;
        }
    }
    /// <summary>
    /// 箭头晃动
    /// </summary>
    /// <returns></returns>
    IEnumerator SwingArrow() {
        // Waits one frame before starting. Range(0,10) returns 0 to 9, so values 6 to 9 start the
        // arrow moving left (4 in 10) and the rest start it moving right; the start angle is
        // random between the two bounds.
        yield return null;
        float speed = Player.GetShooterConfig<float>("ArrowSwingSpeed");
        arrowMoveDirection = MoveDirection.None;
        shootCamera.transform.SetParent(shootCameraRotatePivot.transform);
        arrowMoveDirection = UnityEngine.Random.Range(0, 10) > 5 ? MoveDirection.Left : MoveDirection.Right;
        currentSwingVel = new Vector3(0, speed, 0);
        initialSwingSpeed = currentSwingVel;
        currentArrowAngleEluer = new Vector3(0, UnityEngine.Random.Range(LeftAngle, RightAngle), 0);
        arrows.gameObject.SetActive(true);
        arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
    }

    /// <summary>
    /// Like SwingArrow, but with a given direction and angle; the angle is clamped, so 40 with
    /// bounds -20 and 25 becomes 25.
    /// </summary>
    public override void SetCurrentArrowAngle(float angle, MoveDirection moveDirection) {
        float speed = Player.GetShooterConfig<float>("ArrowSwingSpeed");
        arrowMoveDirection = moveDirection;
        shootCamera.transform.SetParent(shootCameraRotatePivot.transform);
        currentSwingVel = new Vector3(0, speed, 0);
        initialSwingSpeed = currentSwingVel;
        currentArrowAngleEluer = new Vector3(0, Mathf.Clamp(angle, LeftAngle, RightAngle), 0);
        arrows.gameObject.SetActive(true);
        arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
    }

    /// <summary>
    /// Each Euler component of the arrow's rotation is passed through AITool.RoundAngle before it
    /// is returned.
    /// </summary>
    public override Vector3 GetArrowRotation() {
        Vector3 angle = arrows.transform.rotation.eulerAngles;
        return new Vector3(AITool.RoundAngle(angle.x), AITool.RoundAngle(angle.y), AITool.RoundAngle(angle.z));
    }
    public override void PauseRotateArrow() {
        arrowMoveDirection = MoveDirection.None;
    }

    /// <summary>
    /// 拖拽 滑动调整方向
    /// </summary>
    /// <param name="data"></param>
    public void OnDrag(BaseEventData data) {

        // Drags over the Kick button are ignored. During the close-up a drag updates the contact
        // point, but only when it lands on the ball; otherwise it turns the camera.
        if (data.selectedObject != null && data.selectedObject.name == "Kick") {
            return;
        }
        PointerEventData pointerData = data as PointerEventData;

        if (startAjustAcc) {
            var hitPoint = TouchHolyBall(pointerData);
            if (hitPoint.Value != null) {
                lastTouchPoint = hitPoint;
            }
        }
        else {

            // Five pixels of horizontal drag turn the camera one degree, so a 50-pixel drag turns
            // it 10 degrees, clamped to the arrow's range.
            float turnAngle = pointerData.delta.x / 5f;

            Vector3 r = shootCameraRotatePivot.transform.rotation.eulerAngles;
            //将shootCameraRotatePivot.transform.rotation转成-90~90
            r = new Vector3(0, AITool.RoundAngle(r.y), 0);
            Vector3 target = new Vector3(0, Mathf.Clamp(r.y + turnAngle, LeftAngle, RightAngle), 0);
            newRotation = Quaternion.Euler(target);
        }
        return;

    }

    /// <summary>
    /// Casts a ray from the high-poly camera through the touch and, when it hits the ball copy or
    /// its pin, plays a contact effect there and returns the ray origin with the hit; any miss
    /// returns a zero origin and a null hit.
    /// </summary>
    public override KeyValuePair<Vector3, RaycastHit?> TouchHolyBall(PointerEventData pointData, EffectID parType = EffectID.ContactPoint) {


        Camera highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);

        RaycastHit hit;

        Vector3 touchPoint;
        // A touch outside the ball's screen circle is moved onto its rim along the same direction:
        // with centre (500,300), radius 100 and touch (800,300), the ray goes through (600,300).
        if (Vector2.Distance(highPolyBallScreenPoint, pointData.position) > highPolyBallScreenRadius) { //射出球范围进行相切比较
            Vector2 dir = (pointData.position - highPolyBallScreenPoint).normalized;
            touchPoint = highPolyBallScreenPoint + dir * highPolyBallScreenRadius;
        }
        else {
            touchPoint = pointData.position;
        }
        Ray ray = highPolyCamera.ScreenPointToRay(touchPoint);
        if (Physics.Raycast(ray, out hit)) {

            if (hit.transform.name.Equals("ball_highpoly")||hit.transform.name.Equals("ball_highpolyPin")) {

                Transform highBall = highPolyCamera.transform.Find("ball_highpoly");


                // Points from the hit into the ball's centre so the contact effect faces inward.
                Vector3 normal = highBall.position - hit.point;

                // Every call plays a new effect and replaces currentHintPar; the 0.1 s Simulate
                // shows it already part-way in.
                currentHintPar = Effects.Instance.Play(parType, hit.point, 0.15f, Quaternion.LookRotation(normal), false);
                currentHintPar.Simulate(0.1f);
                return new KeyValuePair<Vector3, RaycastHit?>(ray.origin, hit);
                
            }
            else {
                return new KeyValuePair<Vector3, RaycastHit?>(Vector3.zero, null);
            }
        }
      
        return new KeyValuePair<Vector3, RaycastHit?>(Vector3.zero, null);

    }


    /// <summary>
    /// 触控结束
    /// </summary>
    /// <param name="data"></param>
    void OnPointUp(BaseEventData data) {
        // Acts only while the close-up is open. Without a valid contact it stops the hint and
        // closes; with one, CalDir turns the contact into spin and elevation. lastTouchPoint is
        // written only by OnDrag.
        var isHighCameraOpen = CameraManager.Instance.IsCameraOpen(CameraManager.CameraType.HighPolyCamera);
        if (!isHighCameraOpen) {
            return;
        }
        if (lastTouchPoint.Value == null) {
            if (currentHintPar != null)
                currentHintPar.Stop();
            CloseBg();
        }
        else {
            StartCoroutine(CalDir(lastTouchPoint.Key, lastTouchPoint.Value.Value));
        }


    }

    /// <summary>
    /// 触控开始
    /// </summary>
    /// <param name="data"></param>
    void OnPointerDown(BaseEventData data) {
        // Opens the close-up when the shooter still has a chance to act and the touch hits the
        // field ball: the view is blurred, the Particles layer is removed from the shoot camera,
        // the high-poly camera is opened, and skills are hidden with the touch position sent
        // along.
        if (!shooter.haveOperateChance) {
            return;
        }

        PointerEventData pointerData = (data as PointerEventData);

        Camera highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);

        Ray ray;

        bool isOpenHighPolyCamera = CameraManager.Instance.IsCameraOpen(CameraManager.CameraType.HighPolyCamera);

        if (!isOpenHighPolyCamera) {
            ray = shootCamera.ScreenPointToRay(pointerData.position);
        }
        else {
            ray = highPolyCamera.ScreenPointToRay(pointerData.position);
        }

        RaycastHit hitInfo;
        if (!isOpenHighPolyCamera && Physics.Raycast(ray, out hitInfo)) {
            if (hitInfo.transform.name.Equals("ball")) {
                (shootCamera.GetComponent<RapidBlurEffect>()).enabled = true;
                // Clears the Particles bit from the culling mask; CloseBg sets it again.
                shootCamera.cullingMask &= ~(1 << LayerMask.NameToLayer("Particles"));
                CameraManager.Instance.OpenCamera(CameraManager.CameraType.HighPolyCamera);
                startAjustAcc = true;
                clickBallBg.gameObject.SetActive(true);
                ClientInnerMsg hideSkillMsg = new ClientInnerMsg(OPCODE_GAME.MsgHideSkill);
                hideSkillMsg.Put("hide", true);
                // The touch position is sent as a two-item list, x first and then y.
                List<float> hintClickScreenPos = new List<float>();
                hintClickScreenPos.Add(pointerData.position.x);
                hintClickScreenPos.Add(pointerData.position.y);
                hideSkillMsg.Put("uIClickHintPos", hintClickScreenPos);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(hideSkillMsg);

                TouchHolyBall(pointerData, EffectID.ContactPoint);
            }
        }

    }


    /// <summary>
    /// Replays the contact effect, waits half a second, then turns the hit into a contact point and
    /// spin and closes the close-up. The wait means touchPoint and ballRotateSpeed change only
    /// after those 0.5 s.
    /// </summary>
    IEnumerator CalDir(Vector3 rayOrign, RaycastHit hitpoint) {
        if (currentHintPar != null) {
            currentHintPar.Simulate(0f);
            currentHintPar.Play();
        }
        Camera highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
        Transform highPolyBall = highPolyCamera.transform.Find("ball_highpoly");
        yield return new WaitForSeconds(0.5f);

        Vector3 highPolyBallCenter = highPolyBall.GetComponent<Renderer>().bounds.center;
        float touchY = 0;

        Vector2 clickScreenPoint = highPolyCamera.WorldToScreenPoint(hitpoint.point);

        // Offsets are scaled by the screen radius: with centre (500,300), radius 100 and hit
        // (550,250), touchX is 0.5 and touchY is -0.5.
        touchY = (Vector2.Dot(Vector2.up, clickScreenPoint - highPolyBallScreenPoint)) / highPolyBallScreenRadius;
        float touchX = (Vector2.Dot(Vector2.right, clickScreenPoint - highPolyBallScreenPoint)) / highPolyBallScreenRadius;

        touchPoint = new Vector3(touchX, touchY, 0);

        // Spin is the rotation that turns the ray-to-hit direction onto the ray-to-centre
        // direction, so an off-centre contact gives a larger rotation.
        ballRotateSpeed = Quaternion.FromToRotation((hitpoint.point - rayOrign).normalized, (highPolyBallCenter - rayOrign).normalized);
        // A touch below the centre lowers the top speed: touchY -0.5 with a damp factor of 0.4
        // gives maxSpeedFactor 0.8; a touch above the centre leaves the previous factor in place.
        if (touchY < 0) {
            var dampHighTouchY = Player.GetShooterConfig<float>("BallElevationAngleTooHighDampFactor");
            maxSpeedFactor = 1 - Mathf.Abs(touchY) * dampHighTouchY;
        }

        CloseBg();
    }
    /// <summary>
    /// 关闭加速图层
    /// </summary>
    private void CloseBg() {
        // Undoes what OnPointerDown turned on: blur, culling mask, high-poly camera, background
        // and hidden skills. Clearing startAjustAcc last makes later drags turn the camera again.
        shootCamera.GetComponent<RapidBlurEffect>().enabled = false;
        shootCamera.cullingMask |= 1 << LayerMask.NameToLayer("Particles");
        CameraManager.Instance.CloseCamera(CameraManager.CameraType.HighPolyCamera);
        clickBallBg.gameObject.SetActive(false);
        ClientInnerMsg hideSkillMsg = new ClientInnerMsg(OPCODE_GAME.MsgHideSkill);
        hideSkillMsg.Put("hide", false);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(hideSkillMsg);

        startAjustAcc = false;


    }



    /// <summary>
    /// Returns the kick flag, slider value and touch tracking fields to their start values and puts
    /// the normal power fill sprite back.
    /// </summary>
    private void ResetAllShootPara() {
        haveKick = false;
        powerSlider.value = 0;
        curedUiSetting.enabled = false;
        curedUiSetting.Angle = 0;

        startY = -1;
        startTouchTime = -1;
        endY = -1;
        touspeed = 0;

        powerFill.transform.localScale = Vector3.one;
        powerFill.sprite = powerFillSprite;
    }

    /// <summary>
    /// 射门  值 死最小 0. 死最大 1.
    /// </summary>
    /// <param name="touchPoint"></param>
    /// <param name="speedFactor"></param>
    /// <param name="ballRotateSpeed"></param>
    private void Kick(Vector2 touchPoint, float speedFactor, Quaternion ballRotateSpeed) {
        // Takes a slider-style value, folds it with the same middle-peak mapping (0.2 becomes 0.4,
        // 0.5 becomes 1), stops the arrow, computes ball parameters along the arrow, sends them,
        // then applies spin and frees the camera.
        haveKick = true;
        speedFactor = 1 - Mathf.Abs(2 * speedFactor - 1);
        arrowMoveDirection = MoveDirection.None;
        shooter.haveOperateChance = false;
        ballShooted = true;
        myPlayer.ShootStrength = speedFactor;
        var shootMaxSpeed = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
        var baseShootMaxSpeed = shootMaxSpeed;
        // Att_BallSpeed_Max is scaled by maxSpeedFactor only for the CalShootParas call and
        // written back straight afterwards, so the lower limit affects this shot alone.
        shootMaxSpeed *= maxSpeedFactor;
        Player.GetShooter().SetConfig("Att_BallSpeed_Max", shootMaxSpeed);
        var shootingParams = shooter.CalShootParas(touchPoint, speedFactor, arrows.transform.forward, false);
        Player.GetShooter().SetConfig("Att_BallSpeed_Max", baseShootMaxSpeed);

        // Gives the keeper a chance to act; ShooterSendResult waits until that chance is used.
        keeper.haveOperateChance = true;
        var msg = new SyncShootingCmdMsg();
        msg.Failed = false;
        msg.BallParams = shootingParams;
        Singleton<Game>.Instance.SendExternalMsg(msg);
        Debug.Log("send shoot paras");
        float maxSpeed = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
        float tiredLeapFactor = Player.GetShooterConfig<float>("TiredValueLeapFactor");
        // Tiredness grows with shot speed: initial speed 20, maximum 30 and leap factor 6 add 4.
        Singleton<DataCenter>.Instance.MyTiredValue += (ball.m_initSpeed.Speed / maxSpeed) * tiredLeapFactor;
        #region 拷贝 Msg 处理
        //给球初始旋转 旋转速度转化为 PK2 坐标系
        var maxballBallSpeed = Player.GetShooterConfig<float>("MaxBallSpeed_CurvCtrl");
        var ballSpeed = ball.m_initSpeed.Speed;
        // Spin is scaled by ball speed relative to MaxBallSpeed_CurvCtrl, so at half that speed it
        // is half of BallMaxRotateSpeed.
        float rotateSpeed = Player.GetShooterConfig<float>("BallMaxRotateSpeed") * ballSpeed / maxballBallSpeed;

        // Each Euler angle is passed through RoundAngle, divided by 180 and multiplied by the spin
        // rate; z is dropped.
        ballRotateSpeed = Quaternion.Euler(AITool.RoundAngle(ballRotateSpeed.eulerAngles.x) / 180 * rotateSpeed,
                              AITool.RoundAngle(ballRotateSpeed.eulerAngles.y) / 180 * rotateSpeed,
                              0);
        ball.SetRotateSpeed(ballRotateSpeed.ToMyRotation());


        // Moves the camera off the rotating pivot so it no longer follows the pivot and can be
        // moved freely after the kick.
        shootCamera.transform.SetParent(CameraManager.Instance.transform.Find("DummyShootCamera"));

        CameraManager.Instance.ShooterCameraFreedom = true;
        #endregion

    }

    /// <summary>
    /// The order matters: the state machine and ball advance first, then a new ball result is
    /// checked, then the countdown, arrow swing and power slider update.
    /// </summary>
    public override void OnFixedUpdate() {
        shooter = GetShooter();
        shooter.StateMachine.OnFixedUpdate();
        ball.OnFixedUpdate();
        // lastResult is updated every tick, so ShooterSendResult starts once per change of ball
        // result, and only after the ball has left Ready and the keeper has its result.
        if (ball.BallState != BallState.Ready && ball.BallResult != lastResult && keeper.KeeperHaveGetResult()) {
            StartCoroutine(ShooterSendResult());
        }
        lastResult = ball.BallResult;
        CountDown();
        LerpArrowAngle();
        AutoAjustPowerVal();
    }

    /// <summary>
    /// Runs only in the open power phase before a kick; it sets the slider from the sine clock and
    /// then advances the clock by the frame delta.
    /// </summary>
    private void AutoAjustPowerVal() {
        if (haveKick) {
            return;
        }
        if (powerSliderBg.localScale != Vector3.one) {
            return;
        }
        powerSlider.value = GetPowerValByTime(currentPowrDeltaTime); ;
        currentPowrDeltaTime += Time.DeltaTimeS;
    }

    /// <summary>
    /// The value is 0.5·sin(2π·t/once)+0.5, which moves between 0 and 1 with a period of once
    /// seconds; with once = 2 and t = 0.5 the value is 1.
    /// </summary>
    private float GetPowerValByTime(float t) {
        var maxValue = 0.5f;
        var once = Player.GetShooterConfig<float>("powerSliderOnceTime");
        //f(x) = A┗sin(wx+t)┛+ m  
        return maxValue * Mathf.Sin(((2 * Mathf.PI) * (1 / once) * t)) + maxValue;

    }
    /// <summary>
    /// Asin(-1) is -π/2, so this returns -once/4, the time at which the sine is -1 and the value is
    /// 0; with once = 2 that is -0.5.
    /// </summary>
    private float GetPowerInitalTime() {
        var maxValue = 0.5f;
        var once = Player.GetShooterConfig<float>("powerSliderOnceTime");
        //f(x) = A┗sin(wx+t)┛+ m  
        return (Mathf.Asin(-1)) / 2 / Mathf.PI * once;

    }

    /// <summary>
    /// 箭头晃动
    /// </summary>
    private void LerpArrowAngle() {
        // Moves the arrow by speed times delta (30 deg/s and 0.02 s give 0.6 degrees), clamps it
        // to the bounds and reverses within one degree of the bound it is heading to. The two
        // checks are not exclusive, so a turn at the left bound also moves the arrow right in the
        // same call.
        if (arrowMoveDirection == MoveDirection.Left) {
            float delta = Time.DeltaTimeS;
            Vector3 anlgeToChange = currentSwingVel * delta;
            currentArrowAngleEluer -= anlgeToChange;
            currentArrowAngleEluer = new Vector3(0, Mathf.Clamp(currentArrowAngleEluer.y, LeftAngle, RightAngle), 0);
            arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
            if (Math.Abs(currentArrowAngleEluer.y - LeftAngle) < 1) {
                arrowMoveDirection = MoveDirection.Right;
                currentSwingVel = initialSwingSpeed;
            }
        }

        if (arrowMoveDirection == MoveDirection.Right) {
            float delta = Time.DeltaTimeS;
            Vector3 anlgeToChange = currentSwingVel * delta;
            currentArrowAngleEluer += anlgeToChange;
            currentArrowAngleEluer = new Vector3(0, Mathf.Clamp(currentArrowAngleEluer.y, LeftAngle, RightAngle), 0);
            arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
            if (Math.Abs(currentArrowAngleEluer.y - RightAngle) < 1) {
                arrowMoveDirection = MoveDirection.Left;
                currentSwingVel = initialSwingSpeed;
            }
        }


    }
    /// <summary>
    /// 虚化箭头倒计时
    /// </summary>
    private void CountDown() {
        // Shows the remaining time on the shooting side's avatar as a mask fill and, below 5
        // seconds, as a digit, starts a red blink at 3 seconds and kicks for the shooter at 0.
        // Once the ball is shot it only stops the blink.
        if (!NeedCountDown) {
            return;
        }
        uint DeltaTimeMs = Time.DeltaTimeMs;

        // With 15 s allowed and 11.4 s used, 3.6 s remain, giving ratio 0.24 and the digit "3",
        // which also starts the blink.
        float currentTime = Mathf.Clamp((operateAllTime - haveOperatedTime), 0, operateAllTime);
        float ratio = currentTime / operateAllTime;

        if (!ballShooted) {
            if (myPlayer.IsShooting) //发球
            {
                myHeadSculpture.SetMaskProgress(ratio);
                if ((int)currentTime < 5) {
                    myHeadSculpture.SetMaskText(((int)currentTime).ToString());

                }
                else {
                    myHeadSculpture.SetMaskText(string.Empty);
                }
                oppHeadSculpture.IsMask(false);
            }
            else {


                oppHeadSculpture.SetMaskProgress(ratio);
                if ((int)currentTime < 5) {
                    oppHeadSculpture.SetMaskText(((int)currentTime).ToString());
                }
                else {
                    oppHeadSculpture.SetMaskText(string.Empty);
                }
                myHeadSculpture.IsMask(false);
            }

            // AutoClumsyKick sets ballShooted, so on the next tick the countdown leaves this
            // branch and the kick is not repeated.
            if (currentTime == 0) {
                if (myPlayer.IsShooting && countDownBling != null) {

                    countDownBling.Kill();
                    countDownBling = null;
                }
                if (myPlayer.IsShooter) //踢球
                    AutoClumsyKick();
            }

            if ((int)currentTime == 3 && countDownBling == null)  // 倒计时3秒闪烁
            {
                if (myPlayer.IsShooting ) {
                    Image maskImage = myHeadSculpture.GetMask();
                    // Loops of -1 make the yoyo blink endless until it is killed; my avatar blinks
                    // every 0.5 s and the opponent's every 0.3 s.
                    countDownBling = maskImage.DOBlendableColor(Color.red, 0.5f).SetLoops(-1, LoopType.Yoyo);
                }
                else {
                    Image maskImage = oppHeadSculpture.GetMask();
                    countDownBling = maskImage.DOBlendableColor(Color.red, 0.3f).SetLoops(-1, LoopType.Yoyo);
                }
                
            }
            // The clock advances in milliseconds converted by Constants.SecondToMs.
            haveOperatedTime += (float)DeltaTimeMs / Constants.SecondToMs;
        }
        else {
            if (countDownBling != null) {
                countDownBling.Kill();
                countDownBling = null;
            }
        }

    }

    /// <summary>
    /// 决定 倒计时是否需要
    /// </summary>
    public override bool NeedCountDown {
        // Masks only the avatar of the side that is shooting, or neither when the countdown is
        // off; before Intial has found the sculptures it only stores the value.
        set {
            needCountDown = value;
            if (oppHeadSculpture == null || myHeadSculpture == null) {
                return;
            }
            if (!needCountDown) {
                oppHeadSculpture.IsMask(false);
                myHeadSculpture.IsMask(false);
            }
            else if (myPlayer.IsShooting) {
                myHeadSculpture.IsMask(true);
                oppHeadSculpture.IsMask(false);
            }
            else {
                myHeadSculpture.IsMask(false);
                oppHeadSculpture.IsMask(true);
            }

        }
        get { return needCountDown; }
    }

    /// <summary>
    /// Each render frame moves the pivot 10 % of the way to the target, so a 20-degree gap shrinks
    /// to 18 degrees.
    /// </summary>
    public override void OnRenderUpdate() {
        if (shootCameraRotatePivot != null) {
            if (newRotation != null) {
                shootCameraRotatePivot.transform.rotation = Quaternion.Lerp(shootCameraRotatePivot.transform.rotation, newRotation.Value, 0.1f);
            }
        }

    }
    /// <summary>
    /// 超时 AI随机射门
    /// </summary>
    void AutoClumsyKick() {
        // Called when the countdown runs out: the local shooter's close-up closes, the handle
        // greys out, the slider eases to 0 over one second and a text label appears; then it kicks
        // at the ball centre with 0.2, which Kick folds to 0.4, and a 30-degree spin.
        if (myPlayer.IsShooter) {
            CloseBg();
            handImage.color = new Color((float)105 / 255, (float)105 / 255, (float)105 / 255);
            powerSlider.DOValue(0, 1, false);
            powerVal.gameObject.SetActive(true);
            powerVal.text = Singleton<TextManager>.Instance["TXT_00324"];
        }
        Kick(Vector2.zero, 0.2f, Quaternion.Euler(30f, 0f, 0f));
        // Set after Kick, which writes myPlayer.ShootStrength; -1 marks the shot as the timeout
        // kick, as the receiving side does for late frames.
        shooter.ShootStrength = -1f;
        ballShooted = true;
        keeper.haveOperateChance = true;
    }
    /// <summary>
    /// Only the shooter's client reports; it waits a frame at a time until the keeper has used its
    /// chance, then sends whether the ball was a goal. In local test mode it clears the keeper's
    /// chance itself.
    /// </summary>
    IEnumerator ShooterSendResult() {
        Player keeper = GetKeeper();
        Player shooter = GetShooter();
        if (!shooter.IsMyPlayer()) {
            yield break;
        }
        while (keeper.haveOperateChance) {
            Debug.Log("wait keeping paras");
            if (Constants.LocalTest) {
                keeper.haveOperateChance = false;
            }
            yield return null;
        }
        var msg = new ShootingResultMsg();
        msg.IsGoal = (ball.BallResult == BallResult.Goal);
        Debug.Log("is goal:" + msg.IsGoal);
        Singleton<Game>.Instance.SendExternalMsg(msg);

    }

    /// <summary>
    /// Applies a shot command with spin derived from its parameters, shows the goal or miss text
    /// and moves to the round result view when the round ends, hides the arrow when the ball is
    /// shot, and rebuilds the high-poly ball when its model changes.
    /// </summary>
    public override void ReciveMessage(IMessage message) {
        base.ReciveMessage(message);
        switch (message.OpCode()) {
            case OPCODE_GAME.OpSyncShootingCmd:
                keeper.haveOperateChance = true;
                Debug.Log("receive sync shoot cmd");
                var ssscMsg = message as SyncShootingCmdMsg;

                SShootingParams ssp = ssscMsg.BallParams;
                // A command whose frame time reaches the allowed time counts as a timeout shot,
                // strength -1.
                if (ssscMsg.FrameId / Singleton<FrameManager>.Instance.FrameRate >= operateAllTime) {
                    shooter.ShootStrength = -1f;
                }


                Vector3 currentShootDir = new Vector3(ssscMsg.BallParams.Direction[0],
                                                        ssscMsg.BallParams.Direction[1],
                                                        ssscMsg.BallParams.Direction[2]);

                float currentBallRotateSpeed = ssscMsg.BallParams.RotSpeed;

                float tooReciveShootHorAngleDamp = Player.GetShooterConfig<float>("MaxHorRightAcc");
                float receiveShootHorAngleDamp = Player.GetShooterConfig<float>("MaxHorLeftAcc");
                float maxSpeed = 0;
                // The divisor is the larger of the two acceleration settings times 1000, so
                // horAngle reaches 15 degrees when the rotation speed equals it.
                if (receiveShootHorAngleDamp > tooReciveShootHorAngleDamp) {
                    maxSpeed = receiveShootHorAngleDamp * 1000;
                }
                else {
                    maxSpeed = tooReciveShootHorAngleDamp * 1000;
                }


                // The direction's axes are remapped as (-y, z, x) and the first component dropped,
                // leaving only the vertical part; torate is its angle from forward, negative when
                // it points backward.
                Vector3 shootDirInShootCof = new Vector3(-currentShootDir.y,
                                                        currentShootDir.z,
                                                        currentShootDir.x); ;
                shootDirInShootCof = new Vector3(0, shootDirInShootCof.y, shootDirInShootCof.z);
                float horAngle = (currentBallRotateSpeed / maxSpeed) * 15;
                float torate = Vector3.Angle(shootDirInShootCof, Vector3.forward) * Mathf.Sign(Vector3.Dot(shootDirInShootCof, Vector3.forward));

                //如果角度不满足射门要求，则减慢转速，延迟射门时间
                var minT = Player.GetShooterConfig<float>("minElevationAngle");
                // Below minElevationAngle the spin grows with the shortfall (min 10, angle 4 gives
                // 9); otherwise it is negative and scales with the angle (max 40, angle 20 gives
                // -7.5).
                var maxT = Player.GetShooterConfig<float>("maxElevationAngle");

                if (torate < minT) {
                    torate = (minT - torate) / minT * 15;
                }
                else {
                    torate = (torate / maxT) * 15;
                    torate = -torate;
                }

                Quaternion ballOrigOmega = Quaternion.Euler(torate, horAngle, 0);
                float x = AITool.RoundAngle(ballOrigOmega.eulerAngles.x);
                float y = AITool.RoundAngle(ballOrigOmega.eulerAngles.y);
                float z = 0;

                Quaternion ballInitOmega = Quaternion.Euler(x, y, z);
                Ball.GetBall().SetRotateSpeed(ballInitOmega.ToMyRotation());
                shooter.Shoot(ssp);

                ballShooted = true;
                // For a robot opponent the opponent's tiredness grows here in the same way as Kick
                // grows mine.
                if (oppPlayer.IsRobot) {
                    var maxShootSpeed = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
                    float tiredLeapFactor = Player.GetShooterConfig<float>("TiredValueLeapFactor");
                    Singleton<DataCenter>.Instance.OppTiredValue += (ball.m_initSpeed.Speed / maxShootSpeed) * tiredLeapFactor;

                }


                break;
            case OPCODE_GAME.OpRoundFinished:
                bool isMyPlayer = shooter.IsMyPlayer();
                var msg = message as RoundFinishedMsg;
                // Only the shooter's client shows the goal text, but every client moves to the
                // result view.
                if (isMyPlayer && msg != null) {
                    if (ball.BallResult == BallResult.Goal) {
                        GoalResultText.Show(GoalResultText.GoalResult.Goal);
                    }
                    else {
                        GoalResultText.Show(GoalResultText.GoalResult.OhNo);
                    }
                }
                StartCoroutine(GoToRoundResultView());
                break;
            case OPCODE_GAME.MsgBallShooted:
                arrows.gameObject.SetActive(false);
                break;
            case OPCODE_GAME.MsgShootReplay:
                var replayMsg = message as ClientInnerMsg;
                var isInReplay = replayMsg.Get<bool>("replay");
                break;
            case OPCODE_GAME.MsgBallModelChanged:
                RefreshHighBall();
                break;
        }
    }

    /// <summary>
    /// Waits STResultDelay, converted from milliseconds by Constants.SecondToMs, before switching
    /// views.
    /// </summary>
    IEnumerator GoToRoundResultView() {
        float waitSecond = Player.GetShooterConfig<int>("STResultDelay") / Constants.SecondToMs;
        yield return new WaitForSeconds(waitSecond);
        Singleton<ViewManager>.Instance.SwitchView("GameCore/RoundResultView");
    }

    /// <summary>
    /// Tears down what Intial built and resets the fields to their declared values, so the next
    /// Intial starts clean.
    /// </summary>
    public override void OnLeave() {
        base.OnLeave();
        if (powerSlider != null) {
            powerSlider.gameObject.SetActive(false);
        }
        // The camera is moved off the pivot first, because destroying the pivot would destroy its
        // children too.
        shootCamera.transform.SetParent(CameraManager.Instance.transform.Find("DummyShootCamera"));
        if (shootCameraRotatePivot != null) {
            Destroy(shootCameraRotatePivot);
        }
        arrowMoveDirection = MoveDirection.None;
        shooter.StateMachine.Stop();
        GameConfigurations.Instance.OnMyConfigChanged -= InstanceOnMyConfigChanged;
        if (highPolyBall != null) {
            Destroy(highPolyBall.gameObject);
        }
        // Both triggers are destroyed here because Intial adds new ones each round.
        trigger.triggers.Clear();
        Destroy(trigger);

        touchTrigger.triggers.Clear();
        Destroy(touchTrigger);
        if (countDownBling != null) {
            countDownBling.Kill();
        }
        currentArrowAngleEluer = Vector3.zero;
        currentSwingVel = new Vector3(0, 2, 0);

        operateTime = 0f;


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
        ballRotateSpeed = Quaternion.Euler(-10f, 0f, 0f);
        maxSpeedFactor = 1;


        initialSwingSpeed = Vector3.zero;
        startAjustAcc = false;
        shootCameraNewPos = Vector3.zero;

        haveKick = false;
        newRotation = null;
        currentHintPar = null;
        needCountDown = true;
        //把头像遮罩颜色恢复为半透明黑色

        Image blackName = myHeadSculpture.GetMask();
        // The blink tween leaves the masks red, so both are set back to semi-transparent black.
        blackName.color = new Color(0f, 0f, 0f, 180f / 255f);

        haveNotifyPowerChanged = false;
        Image whiteName = oppHeadSculpture.GetMask();

        whiteName.color = new Color(0f, 0f, 0f, 180f / 255f);


    }


}

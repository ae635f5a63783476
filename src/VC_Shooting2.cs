/*
 * Runs the shooting turn of a penalty round for both the local shooter and the watching side.
 * Intial caches scene references once, wires pointer and slider events, and works out the arrow's
 * swing range from the goal posts and the tired value. OnFixedUpdate then steps the state machine,
 * the ball, the countdown and the arrow swing, while OnRenderUpdate eases the camera pivot. The
 * local shooter presses the ball to open a close-up camera and pick a contact point (CalDir), then
 * drags the power slider, and releasing it calls Kick, which sends the shot parameters out. The
 * other side applies them in ReciveMessage; if the countdown runs out AutoClumsyKick fires a fixed
 * shot, and OnLeave undoes the per-turn setup and resets fields for the next Intial.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using Pk2Proto;
using DG.Tweening;
using Google.Protobuf;
using UnityEngine.UI;
using UnityEngine;

public class VC_Shooting2 : VC_Shooting
{
    #region view fileds

    /// <summary>
    /// Arrow swing velocity in degrees per second about Y. OnLeave resets it to this value, and
    /// SwingArrow or SetCurrentArrowAngle overwrite it from config.
    /// </summary>
    private Vector3 currentSwingVel = new Vector3(0, 2, 0);
    private float startY = -1, startTouchTime = -1;

    private Transform result;

    private Player shooter, keeper;
    private Camera shootCamera;
    public override float LeftAngle { get; set; }

    public override float RightAngle { get; set; }

    public override bool CanOverSpeed { get; set; }

    private Image powerFill;
    private float endY = -1, preTouchy = -1;

    private EventTrigger trigger;
    private Text powerVal;
    private string powerSliderUint = "km/h";
    private Transform clickBallBg;
    private VC_HeadSculpture myHeadSculpture, oppHeadSculpture;
    private GameObject powerSliderGo;
    private GameObject shootCameraRotatePivot;
    private Transform arrows;
    private Transform touchArea;
    private EventTrigger touchTrigger;

    /// <summary>
    /// The touch area height
    /// </summary>

    private float touchAreaHeight;
    private CurvedUISettings curedUiSetting;
    private VC_Keeping keeping;
    private RectTransform powerBg, powerSliderHandle;
    private Sprite powerFillSprite, powerFillNoBlendSprite, powerFillExceedSprite;

    #endregion view fileds

    private Image bg;

    private RectTransform dymanicPower;
    private Vector3 powerBgPreLocalScale;

    private Vector3 blendSliderPreLocalScale;

    /// <summary>
    /// The max-poly ball
    /// </summary>
    private Transform highPolyBall;

    private Vector3 currentArrowAngleEluer;
    /// <summary>
    /// operateAllTime is the turn length in seconds and is re-read from ShooterOperateAllTime in
    /// Intial and OnLeave. touspeed holds the power slider value at release.
    /// </summary>
    private float operateTime = 0f, operateAllTime = 15f, touspeed = 0;
    private bool slide = false;
    private Vector3 touchPoint = Vector3.zero;
    private Quaternion ballRotateSpeed = Quaternion.Euler(-10, 0, 0);
    private uint? touchStartTime = null;
    float slideTime = 0;
    /// <summary>
    /// Seconds spent in this turn, added up by CountDown until the ball is shot.
    /// </summary>
    private float haveOperatedTime;
    private bool ballShooted;
    private Tweener countDownBling;
    /// <summary>
    /// BallResult from the previous fixed update. OnFixedUpdate compares against it so each result
    /// change starts ShooterSendResult only once.
    /// </summary>
    private BallResult lastResult;
    private Vector3 initialSwingSpeed;
    private MoveDirection arrowMoveDirection = MoveDirection.None;
    /// <summary>
    /// True while the close-up ball camera is open. Drags then pick a contact point instead of
    /// turning the camera.
    /// </summary>
    private bool startAjustAcc;
    private Vector3 shootCameraNewPos;
    private bool haveKick;
    /// <summary>
    /// Target pivot rotation set by OnDrag and eased toward in OnRenderUpdate; null until the first
    /// camera drag of the turn.
    /// </summary>
    private Quaternion? newRotation;
    private bool needCountDown = true;
    private ParticleSystem currentHintPar;
    /// <summary>
    /// Ray origin and hit on the close-up ball from the last touch that landed on it. The value
    /// part is null when the touch missed.
    /// </summary>
    private KeyValuePair<Vector3, RaycastHit?> lastTouchPoint;
    private RapidBlurEffect rapidBulrEffect;
    private GameObject powerObj;
    /// <summary>
    /// Scales the ball speed cap in Kick and the slider tick labels. It is 1 until CalDir lowers it
    /// for a touch below the ball centre.
    /// </summary>
    private float maxSpeedFactor = 1;
    /// <summary>
    /// Set at the end of the first Intial so the reference lookups run only once.
    /// </summary>
    private bool cacheFlag;
    private RectTransform blendSliderRect;
    private bool needBlendSpeedSlider;
    private Slider powerSlider;
    private RectTransform powerSliderBg;
    private Button handle;
    /// <summary>
    /// Highest slider value seen this turn; -1 means none yet.
    /// </summary>
    private float powerCurrentVal = -1;
    /// <summary>
    /// Set after the first slider change, so OnClickKick and the begin-adjust message go out once
    /// per turn.
    /// </summary>
    private bool haveNotifyPowerChanged;

    /// <summary>
    /// this callback is setted to handle release
    /// </summary>
    private EndDragCallBack endrag;
    private RectTransform kickBg;
    private EventTrigger.Entry handlePointDownTrigger;
    private EventTrigger handleTrigger;
    private Text upTick, middleTick, bottomTick;
    /// <summary>
    /// Screen centre and pixel radius of the close-up ball, computed by RefreshHighBall.
    /// TouchHolyBall uses them to clamp touches and CalDir uses them to normalize touches.
    /// </summary>
    private Vector2 highPolyBallScreenPoint;
    private float highPolyBallScreenRadius;

    /// <summary>
    /// Runs at the start of each shooting turn. The block guarded by cacheFlag runs only on the
    /// first call; the rest rebuilds per-turn triggers and state that OnLeave tears down.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial();
        ///resources cache
        if (!cacheFlag)
        {
            bg = GetComponent<Image>();
            keeping = GetComponetInView<VC_Keeping>();

            // Read here so the mask text set below shows the configured turn length.
            operateAllTime = Player.GetShooterConfig<float>("ShooterOperateAllTime");
            shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);
            touchArea = transform.FindChildRecursive("TouchArea");
            touchAreaHeight = touchArea.GetComponent<RectTransform>().rect.height;
            var parent = Singleton<ViewManager>.Instance.GetWidget("ScoreBoard");
            var sculptures = parent.GetComponentsInChildren<VC_HeadSculpture>();
            // Single throws unless the ScoreBoard widget holds exactly one sculpture of each type.
            myHeadSculpture = sculptures.Single(V => V.headSculptureType == VC_HeadSculpture.HeadSculptureTye.MySculpture);
            oppHeadSculpture = sculptures.Single(V => V.headSculptureType == VC_HeadSculpture.HeadSculptureTye.OppSculpture);

            result = transform.Find("Result");
            clickBallBg = transform.Find("ClickBallBg");
            rapidBulrEffect = shootCamera.GetComponent<RapidBlurEffect>();
            powerFillSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill");
            powerFillExceedSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill_exceed");
            powerFillNoBlendSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill01");
            arrows = ball.transform.Find("Arrows");
            powerSlider = transform.Find("PowerSlider").GetComponent<Slider>();
            powerSliderBg = powerSlider.transform.Find("Background").GetComponent<RectTransform>();
            handle = powerSlider.transform.Find("Handle Slide Area/Handle").GetComponent<Button>();
            powerSlider.onValueChanged.AddListener(OnPowerValChanged);
            kickBg = powerSlider.transform.Find("Handle Slide Area/Bg").GetComponent<RectTransform>();

            upTick = powerSlider.transform.FindChildRecursive("Up").GetComponent<Text>();
            middleTick = powerSlider.transform.FindChildRecursive("Middle").GetComponent<Text>();
            bottomTick = powerSlider.transform.FindChildRecursive("Bottom").GetComponent<Text>();
        }
        kickBg.gameObject.SetActive(true);
        // A fresh EventTrigger is added each turn on the touch area and on this object; OnLeave
        // clears and destroys both.
        touchTrigger = touchArea.gameObject.AddComponent<EventTrigger>();

        // The countdown mask text goes on the local player's sculpture when it is shooting,
        // otherwise on the opponent's.
        if (myPlayer.IsShooting)
        {
            bg.enabled = true;
            oppHeadSculpture.IsMask(false);
            myHeadSculpture.SetMaskText(operateAllTime.ToString());
        }
        else
        {
            oppHeadSculpture.SetMaskText(operateAllTime.ToString());
            myHeadSculpture.IsMask(false);
            bg.enabled = false;
        }
        trigger = gameObject.AddComponent<EventTrigger>();

        slideTime = 0;
        shooter = GetShooter();
        keeper = GetKeeper();
        // The shooter may act until Kick or Endrag clears this flag; OnPointerDown checks it.
        shooter.haveOperateChance = true;
        CanOverSpeed = true;
        clickBallBg.gameObject.SetActive(false);
        // Only the local shooter gets the shoot camera, the pivot and the pointer handlers. The
        // other side hides the arrow, the touch area and the slider.
        if (shooter.IsMyPlayer())
        {

            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.ShootCamera);

            // The tint is written to sharedMaterial, so it changes the material asset that every
            // renderer using it shares.
            arrows.transform.GetChild(0).GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor",
            new Color(90 / 255f, 90 / 255f, 90 / 255f));

            //set camera
            shootCameraRotatePivot = new GameObject("ShootCameraRotatePivot");
            // The pivot sits at the ball with its forward flattened onto the ground plane. Turning
            // it about Y then orbits the camera, which is parented to it when the swing starts,
            // around the ball without tilting it.
            shootCameraRotatePivot.transform.position = ball.transform.position;
            var forward = shootCamera.transform.forward;
            forward = new Vector3(forward.x, 0, forward.z);
            shootCameraRotatePivot.transform.forward = forward;

            //touch
            var pointerdownTrigger = new EventTrigger.Entry();
            // The entries map Drag to OnDrag, PointerDown to OnPointerDown and PointerUp to
            // OnPointUp.
            pointerdownTrigger.eventID = EventTriggerType.Drag;
            pointerdownTrigger.callback.AddListener(OnDrag);
            trigger.triggers.Add(pointerdownTrigger);

            var drogTrigger = new EventTrigger.Entry();
            drogTrigger.eventID = EventTriggerType.PointerDown;
            drogTrigger.callback.AddListener(OnPointerDown);
            trigger.triggers.Add(drogTrigger);

            //pointer up
            var pointupTrigger = new EventTrigger.Entry();
            pointupTrigger.eventID = EventTriggerType.PointerUp;
            pointupTrigger.callback.AddListener(OnPointUp);
            trigger.triggers.Add(pointupTrigger);
            if (handleTrigger != null)
            {
                Object.Destroy(handleTrigger);
            }
        }
        else
        {
            arrows.gameObject.SetActive(false);
            touchArea.gameObject.SetActive(false);
            powerSlider.gameObject.SetActive(false);
        }
        // RemoveAllListeners followed by AddListener leaves exactly one runtime listener, even
        // though Intial runs every turn and the cached block already added one on the first call.
        powerSlider.value = 0;
        powerSlider.onValueChanged.RemoveAllListeners();
        powerSlider.onValueChanged.AddListener(OnPowerValChanged);
        shooter.StateMachine.StartPlayerStateMachine();
        rapidBulrEffect.enabled = false;

        // Arrow limits come from the ground-plane (x, z) angle between straight ahead (0, 1) and
        // the direction from the ball to each post. Each angle is signed by which side of the ball
        // that post lies on. Post x coordinates are negated before use.
        var ball2DPos = new Vector2(ball.transform.position.x, ball.transform.position.z);
        var leftPole = new Vector2(-goal.MinEdge.ToUnityVector3().x, goal.MinEdge.ToUnityVector3().z);
        var rightPole = new Vector2(-goal.MaxEdge.ToUnityVector3().x, leftPole.y);
        Vector2 leftDir = leftPole - ball2DPos;
        Vector2 rightDir = rightPole - ball2DPos;
        Vector2 forwardOfMid = new Vector2(0, 1);

        var maxTiredValue = Player.GetShooterConfig<float>("Global_TiredValueMax");
        var exLimitAngle = Player.GetShooterConfig<float>("Global_ArrowSwingExAngleMax");
        var curTiredValue = Singleton<DataCenter>.Instance.MyTiredValue;
        // exAngle widens both limits as tiredness grows. With tired 50 of max 100 and a 10° limit
        // it is 5°; a left post at (-3, 4) from the ball is 36.9° away, giving LeftAngle = -36.9 -
        // 5 = -41.9.
        var exAngle = curTiredValue / maxTiredValue * exLimitAngle;
        LeftAngle = Vector2.Angle(leftDir, forwardOfMid) * Mathf.Sign(leftPole.x - ball.transform.position.x) - exAngle;
        RightAngle = Vector2.Angle(rightDir, forwardOfMid) * Mathf.Sign(rightPole.x - ball.transform.position.x) + exAngle;
        if (myPlayer.IsShooter)
        {
            // Only the shooter's side starts a random swing here.
            StartCoroutine(SwingArrow());
        }

        if (myPlayer.IsShooter)
        {
            powerVal = handle.transform.Find("powerVal").GetComponent<Text>();
            powerVal.gameObject.SetActive(false);
            powerSlider.enabled = true;
            // The slider starts unlocked at unit scale, which Endrag requires, and the kick
            // background is hidden.
            powerSliderBg.localScale = Vector3.one;
            haveNotifyPowerChanged = false;
            kickBg.gameObject.SetActive(false);
            endrag = powerSlider.GetComponent<EndDragCallBack>();
            powerSlider.gameObject.SetActive(true);
            // Removing the handler before adding it keeps a single subscription across turns,
            // since the slider component persists.
            endrag.OnEndDragEvent -= Endrag_OnEndDragEvent;
            endrag.OnEndDragEvent += Endrag_OnEndDragEvent;
            // Tick labels show the speed at factors 1, 0.5 and 0 under the current maxSpeedFactor,
            // to one decimal place plus the unit suffix.
            upTick.text = (ball.TouchFactorToSpeed(1, maxSpeedFactor) * 36).ToString("f1") + powerSliderUint;
            middleTick.text = (ball.TouchFactorToSpeed(0.5f, maxSpeedFactor) * 36).ToString("f1") + powerSliderUint;
            bottomTick.text = (ball.TouchFactorToSpeed(0, maxSpeedFactor) * 36).ToString("f1") + powerSliderUint;
        }
        // Subscribed each turn and removed in OnLeave.
        GameConfigurations.Instance.OnMyConfigChanged += InstanceOnMyConfigChanged;
        RefreshHighBall();
        arrows.transform.rotation = Quaternion.Euler(Vector3.zero);
        cacheFlag = true;
        // Goes through the setter so the masks are applied now that the sculptures are cached.
        NeedCountDown = true;
    }

    /// <summary>
    /// Makes the slider one-way: a lower value is pushed back to the highest one seen. For example,
    /// 0.4 then 0.3 snaps back to 0.4, and that write re-enters here with an equal value and
    /// changes nothing. The first change of the turn also stops the arrow through OnClickKick and
    /// announces power adjustment once.
    /// </summary>
    private void OnPowerValChanged(float val)
    {
        if (powerCurrentVal == -1)
        {
            powerCurrentVal = val;
        }
        else if (val < powerCurrentVal)
        {
            powerSlider.value = powerCurrentVal;
        }
        else
        {
            powerCurrentVal = val;
        }

        if (haveNotifyPowerChanged)
        {
            return;
        }
        OnClickKick(null);
        var m = new ClientInnerMsg(OPCODE_GAME.MsgShootBeginAjustPower);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(m);
        haveNotifyPowerChanged = true;
    }

    public Vector3 GetHandlePos()
    {
        return handle.transform.position;
    }

    /// <summary>
    /// Fires the shot when the slider drag ends. It runs once per turn (haveKick) and only while
    /// the slider background is at unit scale, which Intial and OnClickKick set. After the kick the
    /// slider is frozen and the chosen speed is shown on the handle.
    /// </summary>
    private void Endrag_OnEndDragEvent(PointerEventData obj)
    {
        if (powerSliderBg.localScale != Vector3.one)
        {
            return;
        }

        if (haveKick)
        {
            return;
        }
        touspeed = powerSlider.value;
        haveKick = true;
        shooter.haveOperateChance = false;
        Kick(touchPoint, touspeed, ballRotateSpeed);
        powerSlider.enabled = false;
        powerVal.gameObject.SetActive(true);
        powerVal.text = (ball.TouchFactorToSpeed(powerSlider.value, maxSpeedFactor) * 36).ToString("f1") + powerSliderUint;
    }

    /// <summary>
    /// Switches from aiming to power: it stops the arrow swing and tells listeners the arrow is
    /// paused. The event data is not read, so callers pass null.
    /// </summary>
    private void OnClickKick(BaseEventData data)
    {
        if (handleTrigger != null)
        {
            Object.Destroy(handleTrigger);
        }

        this.kickBg.gameObject.SetActive(false);
        powerSlider.enabled = true;
        powerSliderBg.localScale = Vector3.one;
        PauseRotateArrow();
        var m = new ClientInnerMsg(OPCODE_GAME.MsgArrowPaused);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(m);
    }

    /// <summary>
    /// Rebuilds the close-up copy of the current ball model under the high-poly camera and records
    /// its screen centre and radius.
    /// </summary>
    private void RefreshHighBall()
    {
        var highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
        if (highPolyBall != null)
        {
            // DestroyImmediate removes the old copy at once. A plain Destroy waits until the end
            // of the frame, so Find("ball_highpoly") in TouchHolyBall and CalDir could still
            // return the old copy.
            Object.DestroyImmediate(highPolyBall.gameObject);
        }
        var ballModel = ball.GetModel();
        highPolyBall = Instantiate(ballModel, highPolyCamera.transform);
        var pin = highPolyCamera.transform.Find("ball_highpolyPin");
        highPolyBall.localPosition = pin.localPosition;
        highPolyBall.name = "ball_highpoly";
        highPolyBall.gameObject.layer = LayerMask.NameToLayer("HighPolyCamera");
        highPolyBall.gameObject.SetActive(true);
        // This sets the radius on the source ball model's collider, not on the copy.
        ballModel.GetComponent<SphereCollider>().radius = 0.8f;

        //in screen space
        var ballPos = highPolyBall.transform.position;
        // The radius is the renderer's x half-extent less 0.005 world units. Points clamped to the
        // screen rim therefore fall just inside the silhouette and still hit the ball.
        var round = highPolyBall.GetComponent<Renderer>().bounds.extents.x - 0.005f;
        var radiusBallScreenWorldPos = new Vector3(ballPos.x - round, ballPos.y, ballPos.z);
        highPolyBallScreenPoint = highPolyCamera.WorldToScreenPoint(ballPos);
        var radiusPoint = highPolyCamera.WorldToScreenPoint(radiusBallScreenWorldPos);
        // The pixel radius is the horizontal screen distance between the centre and that offset
        // point.
        highPolyBallScreenRadius = System.Math.Abs(radiusPoint.x - highPolyBallScreenPoint.x);
    }

    /// <summary>
    /// A change to ArrowSwingSpeed stops the swing and restarts it so the new speed is read; other
    /// keys are ignored.
    /// </summary>
    private void InstanceOnMyConfigChanged(string arg1, object arg2)
    {
        switch (arg1)
        {
            case "ArrowSwingSpeed":
                arrowMoveDirection = MoveDirection.None;
                if (myPlayer.IsShooter)
                {
                    StartCoroutine(SwingArrow());
                }
                break;
        }
    }

    /// <summary>
    /// Waits one frame, then parents the camera to the pivot and starts swinging from a random
    /// angle in [LeftAngle, RightAngle] at the configured speed.
    /// </summary>
    private IEnumerator SwingArrow()
    {
        yield return null;
        float speed = Player.GetShooterConfig<float>("ArrowSwingSpeed");
        arrowMoveDirection = MoveDirection.None;
        shootCamera.transform.SetParent(shootCameraRotatePivot.transform);
        // Random.Range with int arguments excludes the upper bound, so it returns 0 to 9. Values 6
        // to 9 pick Left (4 in 10) and the rest pick Right.
        arrowMoveDirection = Random.Range(0, 10) > 5 ?
        MoveDirection.Left : MoveDirection.Right;
        currentSwingVel = new Vector3(0, speed, 0);
        initialSwingSpeed = currentSwingVel;
        currentArrowAngleEluer = new Vector3(0, Random.Range(LeftAngle, RightAngle), 0);
        this.arrows.gameObject.SetActive(true);
        arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
    }

    /// <summary>
    /// Sets up the swing like SwingArrow, but with a given direction and start angle clamped into
    /// the current limits.
    /// </summary>
    public override void SetCurrentArrowAngle(float angle, MoveDirection moveDirection)
    {
        float speed = Player.GetShooterConfig<float>("ArrowSwingSpeed");
        arrowMoveDirection = moveDirection;
        shootCamera.transform.SetParent(shootCameraRotatePivot.transform);
        currentSwingVel = new Vector3(0, speed, 0);
        initialSwingSpeed = currentSwingVel;
        currentArrowAngleEluer = new Vector3(0, Mathf.Clamp(angle, LeftAngle, RightAngle), 0);
        this.arrows.gameObject.SetActive(true);
        arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
    }

    public override Vector3 GetArrowRotation()
    {
        var p = arrows.transform.rotation.eulerAngles;
        return new Vector3(AITool.RoundAngle(p.x), AITool.RoundAngle(p.y), AITool.RoundAngle(p.z));
    }

    public override void PauseRotateArrow()
    {
        arrowMoveDirection = MoveDirection.None;
    }

    /// <summary>
    /// Has two modes. While the close-up is open, a drag updates the contact point; otherwise it
    /// turns the camera pivot.
    /// </summary>
    public void OnDrag(BaseEventData data)
    {
        // Drags that start on the slider handle are left to the slider.
        if (data.selectedObject != null && data.selectedObject.name == "Handle")
        {
            return;
        }
        PointerEventData pointEventData = data as PointerEventData;

        if (startAjustAcc)
        {
            var t = TouchHolyBall(pointEventData);
            if (t.Value.HasValue)
            {
                // A drag off the ball keeps the last good hit, so release still uses it.
                lastTouchPoint = t;
            }
        }
        else
        {
            // Each 5 pixels of horizontal drag is one degree. A 50-pixel drag adds 10° to the
            // pivot yaw, clamped to the arrow limits, and OnRenderUpdate applies the new target
            // gradually.
            float deltaSum = pointEventData.delta.x / 5;
            var rotation = shootCameraRotatePivot.transform.rotation.eulerAngles;
            rotation = new Vector3(0, AITool.RoundAngle(rotation.y), 0);
            var process = Mathf.Clamp(rotation.y + deltaSum, LeftAngle, RightAngle);
            Vector3 newAngle = new Vector3(0, process, 0);
            newRotation = Quaternion.Euler(newAngle);
        }
    }

    /// <summary>
    /// Returns the ray origin and hit for a touch on the close-up ball. Touches outside its screen
    /// circle are first pulled onto the rim, so a press near the ball still yields a contact point.
    /// </summary>
    public override KeyValuePair<Vector3, RaycastHit?> TouchHolyBall(PointerEventData pointData, EffectID parType = EffectID.ContactPoint)
    {
        var highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
        RaycastHit hitInfo;
        Vector3 point;
        // With centre (500, 300), radius 100 and a touch at (700, 300), the point used is (600,
        // 300).
        if (Vector2.Distance(highPolyBallScreenPoint, pointData.position) > highPolyBallScreenRadius)
        {
            var direction = (pointData.position - highPolyBallScreenPoint).normalized;
            var touchPos = highPolyBallScreenPoint + direction * highPolyBallScreenRadius;
            point = touchPos;
        }
        else
        {
            point = pointData.position;
        }

        var ray = highPolyCamera.ScreenPointToRay(point);
        if (Physics.Raycast(ray, out hitInfo))
        {
            // Only hits on the copy or its pin count. Any other hit returns zero and null, the
            // same as a miss.
            if (hitInfo.transform.name.Equals("ball_highpoly") || hitInfo.transform.name.Equals("ball_highpolyPin"))
            {
                var p = highPolyCamera.transform.Find("ball_highpoly");
                var hintDirection = p.position - hitInfo.point;
                // The contact effect is placed at the hit point facing the ball centre.
                // Simulate(0.1) advances it a little, and CalDir restarts it on release.
                currentHintPar = Effects.Instance.Play(parType, hitInfo.point, 0.15f,
                Quaternion.LookRotation(hintDirection), false);
                currentHintPar.Simulate(0.1f);
                return new KeyValuePair<Vector3, RaycastHit?>(ray.origin, hitInfo);
            }
            return new KeyValuePair<Vector3, RaycastHit?>(Vector3.zero, null);
        }
        return new KeyValuePair<Vector3, RaycastHit?>(Vector3.zero, null);
    }

    /// <summary>
    /// Ends a close-up touch. With no recorded hit it stops the effect and closes the close-up;
    /// otherwise CalDir processes the hit and closes it afterwards.
    /// </summary>
    private void OnPointUp(BaseEventData data)
    {
        var isOpen = CameraManager.Instance.IsCameraOpen(CameraManager.CameraType.HighPolyCamera);
        if (!isOpen)
        {
            return;
        }
        if (!lastTouchPoint.Value.HasValue)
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
    /// Opens the close-up only when the shoot camera ray hits the object named ball. While the
    /// close-up is already open the raycast is skipped, so presses do nothing here.
    /// </summary>
    private void OnPointerDown(BaseEventData data)
    {
        if (!shooter.haveOperateChance)
        {
            return;
        }
        var pointData = data as PointerEventData;
        var highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);

        Ray ray;
        var isOpen = CameraManager.Instance.IsCameraOpen(CameraManager.CameraType.HighPolyCamera);
        if (!isOpen)
        {
            ray = shootCamera.ScreenPointToRay(pointData.position);
        }
        else
        {
            ray = highPolyCamera.ScreenPointToRay(pointData.position);
        }

        RaycastHit hitInfo;

        if (!isOpen && Physics.Raycast(ray, out hitInfo))
        {
            if (hitInfo.transform.name.Equals("ball"))
            {
                shootCamera.GetComponent<RapidBlurEffect>().enabled = true;
                // Clears the Particles layer bit from the mask; CloseBg sets it back.
                shootCamera.cullingMask = shootCamera.cullingMask &
                    ~(1 << LayerMask.NameToLayer("Particles"));
                CameraManager.Instance.OpenCamera(CameraManager.CameraType.HighPolyCamera);
                startAjustAcc = true;
                clickBallBg.gameObject.SetActive(true);
                // Asks listeners to hide skills and passes the press position as [x, y].
                ClientInnerMsg m = new ClientInnerMsg(OPCODE_GAME.MsgHideSkill);
                m.Put("hide", true);
                List<float> p = new List<float>();
                p.Add(pointData.position.x);
                p.Add(pointData.position.y);
                m.Put("uIClickHintPos", p);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(m);
                lastTouchPoint = TouchHolyBall(pointData);
            }
        }
    }

    /// <summary>
    /// After a 0.5 s pause for the contact effect, turns the hit into touchPoint: the screen offset
    /// from the ball centre divided by the screen radius, so the rim is about ±1. With radius 100,
    /// a hit 50 px left of and 30 px below the centre gives (-0.5, -0.3).
    /// </summary>
    private IEnumerator CalDir(Vector3 rayOrign, RaycastHit hitpoint)
    {
        if (currentHintPar != null)
        {
            currentHintPar.Simulate(0);
            currentHintPar.Play(true);
        }
        var highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
        var highPolyBall = highPolyCamera.transform.Find("ball_highpoly");
        yield return new WaitForSeconds(0.5f);
        var highPolyBallCenter = highPolyBall.GetComponent<Renderer>().bounds.center;
        var touchY = 0f;
        Vector2 clickScreenPoint = highPolyCamera.WorldToScreenPoint(hitpoint.point);
        touchY = Vector2.Dot(Vector2.up, clickScreenPoint - highPolyBallScreenPoint) / highPolyBallScreenRadius;
        var touchX = Vector2.Dot(Vector2.right, clickScreenPoint - highPolyBallScreenPoint) / highPolyBallScreenRadius;
        touchPoint = new Vector3(touchX, touchY, 0);
        // Spin is the rotation that takes the ray-to-hit direction onto the ray-to-centre
        // direction. A hit dead centre gives no rotation.
        ballRotateSpeed = Quaternion.FromToRotation((hitpoint.point - rayOrign).normalized, (highPolyBallCenter - rayOrign).normalized);
        //高处起脚伤球，力度会被限制的比较低
        if (touchY < 0)
        {
            // With touchY -0.5 and a damp factor of 0.4, maxSpeedFactor becomes 0.8. For touchY of
            // 0 or more the previous value stays.
            var maxSpeedFactorDamp =
            Player.GetShooterConfig<float>("BallElevationAngleTooHighDampFactor");
            maxSpeedFactor = 1 - (Mathf.Abs(touchY) * maxSpeedFactorDamp);
        }

        CloseBg();
    }

    /// <summary>
    /// Reverses OnPointerDown's setup: blur off, particles visible, close-up closed, skills shown.
    /// Clearing startAjustAcc makes drags turn the camera again.
    /// </summary>
    private void CloseBg()
    {
        shootCamera.GetComponent<RapidBlurEffect>().enabled = false;
        shootCamera.cullingMask = shootCamera.cullingMask |
        1 << LayerMask.NameToLayer("Particles");
        CameraManager.Instance.CloseCamera(CameraManager.CameraType.HighPolyCamera);
        clickBallBg.gameObject.SetActive(false);
        ClientInnerMsg m = new ClientInnerMsg(OPCODE_GAME.MsgHideSkill);
        m.Put("hide", false);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(m);
        startAjustAcc = false;
    }

    #region Kick

    /// <summary>
    /// Restores per-shot fields after Kick rejects an over-speed shot, so the player can shoot
    /// again.
    /// </summary>
    private void ResetAllShootPara()
    {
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
    /// Rejects a factor above 1 when over-speed is off. Otherwise it stops the arrow, ends the
    /// shooter's chance, builds the shot from touch point, power and arrow forward, sends it to the
    /// other side, and sets the ball spin.
    /// </summary>
    private void Kick(Vector2 touchPoint, float speedFactor, Quaternion ballRotateSpeed)
    {
        if (speedFactor > 1 && !CanOverSpeed)
        {
            var msg = new ClientInnerMsg(OPCODE_GAME.MsgShooterOverSpeed);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
            ResetAllShootPara();
            return;
        }
        arrowMoveDirection = MoveDirection.None;

        shooter.haveOperateChance = false;
        ballShooted = true;
        myPlayer.ShootStrength = speedFactor;

        //set ball max speed
        float configMaxBallSpeed = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
        float maxBallSpeed = configMaxBallSpeed;
        maxBallSpeed *= maxSpeedFactor;
        Player.GetShooter().SetConfig("Att_BallSpeed_Max", maxBallSpeed);

        SShootingParams shootingParams = shooter.CalShootParas(touchPoint, speedFactor, arrows.transform.forward);
        // The keeper gets its turn once the shot exists; ShooterSendResult waits on this flag.
        keeper.haveOperateChance = true;

        //notify other side
        SyncShootingCmdMsg m = new SyncShootingCmdMsg();
        m.Failed = false;
        m.BallParams = shootingParams;
        Singleton<Game>.Instance.SendExternalMsg(m);
        Debug.Log("send shoot paras");

        var maxshooterSpeed = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
        var tiredValueLeapFactor = Player.GetShooterConfig<float>("TiredValueLeapFactor");
        // Tiredness grows with the shot speed relative to the cap, times the leap factor.
        Singleton<DataCenter>.Instance.MyTiredValue += ball.m_initSpeed.Speed / maxshooterSpeed * tiredValueLeapFactor;
        Player.GetShooter().SetConfig("Att_BallSpeed_Max", configMaxBallSpeed);
        //set ball rotate speed
        float maxRS = Player.GetShooterConfig<float>("MaxBallSpeed_CurvCtrl");
        float currentRS = ball.m_initSpeed.Speed;
        // The spin scale is proportional to shot speed: BallMaxRotateSpeed at
        // MaxBallSpeed_CurvCtrl, and half that at half the speed.
        float maxRotateSpeedScalar = Player.GetShooterConfig<float>("BallMaxRotateSpeed")
            * currentRS / maxRS;
        var ballRotateSpeedNormalize = ballRotateSpeed;
        // The x and y Euler angles of the spin, after RoundAngle, are divided by 180 and
        // multiplied by the scale, so 18° with scale 600 gives 60. z is dropped.
        float xAngleR = AITool.RoundAngle(ballRotateSpeedNormalize.eulerAngles.x) / 180 * maxRotateSpeedScalar;
        float yAngleR = AITool.RoundAngle(ballRotateSpeedNormalize.eulerAngles.y) / 180 * maxRotateSpeedScalar;
        float zAngleR = 0;
        ballRotateSpeedNormalize = Quaternion.Euler(xAngleR, yAngleR, zAngleR);
        ball.SetRotateSpeed(ballRotateSpeedNormalize.ToMyRotation());

        //shoot camera
        shootCamera.transform.SetParent(CameraManager.Instance.transform.Find("DummyShootCamera"));
        CameraManager.Instance.ShooterCameraFreedom = true;
    }

    #endregion Kick

    public override void OnFixedUpdate()
    {
        // The shooter is looked up again each step instead of keeping the one from Intial.
        shooter = GetShooter();
        shooter.StateMachine.OnFixedUpdate();
        ball.OnFixedUpdate();
        // A result is reported once per change: the ball has left Ready, its result differs from
        // the last step, and the keeper has its result. lastResult is updated after this check.
        if (ball.BallState != BallState.Ready && ball.BallResult != lastResult && keeper.KeeperHaveGetResult())
        {
            StartCoroutine(ShooterSendResult());
        }
        lastResult = ball.BallResult;
        CountDown();
        LerpArrowAngle();
    }

    /// <summary>
    /// Moves the arrow by speed × delta seconds in the current direction, clamps it into the
    /// limits, and reverses within 1° of an edge, resetting the speed. With LeftAngle -30, reaching
    /// -29.4 turns it right. Because the Right check follows the Left one, a turn at the left edge
    /// also takes a right step in the same call.
    /// </summary>
    private void LerpArrowAngle()
    {
        if (arrowMoveDirection == MoveDirection.Left)
        {
            var step = currentSwingVel * PK2.Time.DeltaTimeS;
            currentArrowAngleEluer -= step;
            currentArrowAngleEluer = new Vector3(0, Mathf.Clamp(currentArrowAngleEluer.y, LeftAngle, RightAngle), 0);
            arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
            if (System.Math.Abs(currentArrowAngleEluer.y - LeftAngle) < 1)
            {
                arrowMoveDirection = MoveDirection.Right;
                currentSwingVel = initialSwingSpeed;
            }
        }

        if (arrowMoveDirection == MoveDirection.Right)
        {
            var step = currentSwingVel * PK2.Time.DeltaTimeS;
            currentArrowAngleEluer += step;
            currentArrowAngleEluer = new Vector3(0, Mathf.Clamp(currentArrowAngleEluer.y, LeftAngle, RightAngle), 0);
            arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
            if (System.Math.Abs(currentArrowAngleEluer.y - RightAngle) < 1)
            {
                arrowMoveDirection = MoveDirection.Left;
                currentSwingVel = initialSwingSpeed;
            }
        }
    }

    /// <summary>
    /// With 15 s in total and 11.4 s spent, current is 3.6, the fill is 0.24, the text reads "3",
    /// and the blink starts if none is running. Text appears only below 5 whole seconds.
    /// </summary>
    private void CountDown()
    {
        if (!NeedCountDown)
        {
            return;
        }
        var time = PK2.Time.DeltaTimeMs;
        // The clamp holds current at 0 once the time is used up.
        var current = Mathf.Clamp(operateAllTime - haveOperatedTime, 0, operateAllTime);
        var currentFill = current / operateAllTime;
        if (!ballShooted)
        {
            //set message to ui2dcanvas          
            if (myPlayer.IsShooting)
            {
                myHeadSculpture.SetMaskProgress(currentFill);
                if ((int)current < 5)
                {
                    myHeadSculpture.SetMaskText(((int)current).ToString());
                }
                else
                {
                    myHeadSculpture.SetMaskText(string.Empty);
                }
                oppHeadSculpture.IsMask(false);
            }
            else
            {
                oppHeadSculpture.SetMaskProgress(currentFill);
                if ((int)current < 5)
                {
                    oppHeadSculpture.SetMaskText(((int)current).ToString());
                }
                else
                {
                    oppHeadSculpture.SetMaskText(string.Empty);
                }
                myHeadSculpture.IsMask(false);
            }

            // At zero the local shooter's turn is auto-kicked. AutoClumsyKick sets ballShooted, so
            // later calls take the else branch.
            if (current == 0)
            {
                //stop bling
                if (myPlayer.IsShooting && countDownBling != null)
                {
                    countDownBling.Kill(false);
                    countDownBling = null;
                }

                if (myPlayer.IsShooter)
                {
                    AutoClumsyKick();
                }
            }
            else if ((int)current == 3 && countDownBling == null)
            {
                if (myPlayer.IsShooting)
                {
                    Image bling = myHeadSculpture.GetMask();
                    // SetLoops(-1, Yoyo) blinks toward red indefinitely: 0.5 s per leg on the
                    // local side and 0.3 s on the opponent's.
                    countDownBling = bling.DOBlendableColor(Color.red, 0.5f).
                        SetLoops(-1, LoopType.Yoyo);
                }
                else
                {
                    Image bling = oppHeadSculpture.GetMask();
                    countDownBling = bling.DOBlendableColor(Color.red, 0.3f).
                        SetLoops(-1, LoopType.Yoyo);
                }
            }
            // Millisecond deltas are converted to seconds; the total stops growing once the ball
            // is shot.
            haveOperatedTime += (float)time / Constants.SecondToMs;
        }
        else
        {
            //stop bling
            if (countDownBling != null)
            {
                countDownBling.Kill(false);
                countDownBling = null;
            }
        }
    }

    /// <summary>
    /// The setter shows the mask only on the sculpture of the side whose countdown runs. The null
    /// check lets it be set before the sculptures are cached.
    /// </summary>
    public override bool NeedCountDown
    {
        get { return needCountDown; }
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
            else if (myPlayer.IsShooting)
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

    public override void OnRenderUpdate()
    {
        // Each render frame covers 10% of the remaining rotation toward the target, so the turn
        // eases in.
        if (shootCameraRotatePivot != null && newRotation != null)
        {
            shootCameraRotatePivot.transform.rotation = Quaternion.Lerp(
            shootCameraRotatePivot.transform.rotation, newRotation.Value, 0.1f);
        }
    }

    /// <summary>
    /// Closes the close-up and kicks with a centre touch, half power and a 30° spin. Strength is
    /// then set to -1 to mark a clumsy shot, overriding the value Kick stored.
    /// </summary>
    private void AutoClumsyKick()
    {
        CloseBg();
        Kick(Vector2.zero, 0.5f, Quaternion.Euler(30, 0, 0));
        haveKick = true;
        shooter.ShootStrength = -1f;
        ballShooted = true;
        keeper.haveOperateChance = true;
    }

    /// <summary>
    /// Only the shooter's client reports. It waits while the keeper can still act (LocalTest clears
    /// that at once), then sends whether the ball scored.
    /// </summary>
    private IEnumerator ShooterSendResult()
    {
        Player keeper = GetKeeper();
        Player shooter = GetShooter();
        //only shooter player can calculate result
        if (!shooter.IsMyPlayer())
        {
            yield break;
        }

        //when keeping player haven't operat，wait
        while (keeper.haveOperateChance)
        {
            Debug.Log("wait keeping paras");
            if (Constants.LocalTest)
            {
                keeper.haveOperateChance = false;
            }
            yield return null;
        }

        ShootingResultMsg resultMSG = new ShootingResultMsg();
        resultMSG.IsGoal = ball.BallResult == BallResult.Goal;
        Debug.Log("is goal:" + resultMSG.IsGoal);
        Singleton<Game>.Instance.SendExternalMsg(resultMSG);

        yield break;
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            // Applies the other side's shot: marks late shots, rebuilds the spin from the sent
            // direction and curvature, and shoots.
            case OPCODE_GAME.OpSyncShootingCmd:
                {
                    keeper.haveOperateChance = true;
                    Debug.Log("receive sync shoot cmd");
                    SyncShootingCmdMsg syncShootMsg = message as SyncShootingCmdMsg;
                    SShootingParams shootParams = syncShootMsg.BallParams;

                    // FrameId divided by FrameRate gives seconds, and it is compared against the
                    // turn length in seconds. A shot that arrives at or past that
                    // mark is flagged as a clumsy kick by setting its strength to -1.
                    if ((float)(syncShootMsg.FrameId / Singleton<FrameManager>.Instance.FrameRate) >= operateAllTime)
                    {
                        shooter.ShootStrength = -1;
                    }

                    Vector3 direction = new Vector3(
                        syncShootMsg.BallParams.Direction[0],
                        syncShootMsg.BallParams.Direction[1],
                        syncShootMsg.BallParams.Direction[2]
                        );
                    float curvatureF = syncShootMsg.BallParams.RotSpeed;

                    var maxHorRightAcc = Player.GetShooterConfig<float>("MaxHorRightAcc");
                    var maxHorLeftAcc = Player.GetShooterConfig<float>("MaxHorLeftAcc");
                    float maxHorizontalA = 0;
                    // The larger of the two configured horizontal accelerations, times 1000, is
                    // the curvature that maps to 15° of yaw spin.
                    if (maxHorLeftAcc > maxHorRightAcc)
                    {
                        maxHorizontalA = maxHorLeftAcc * 1000;
                    }
                    else
                    {
                        maxHorizontalA = maxHorRightAcc * 1000;
                    }

                    // The axes are reordered to (-y, z, x) and x is dropped, leaving the component
                    // in the vertical forward plane. Its angle to forward is signed by the sign of
                    // its forward part.
                    var realHorizontalDirect = new Vector3(-direction.y, direction.z, direction.x);
                    realHorizontalDirect = new Vector3(0, realHorizontalDirect.y, realHorizontalDirect.z);
                    float angleOfRotate = curvatureF / maxHorizontalA * 15;

                    float elevationAngle = Vector3.Angle(realHorizontalDirect, Vector3.forward)
                        * Mathf.Sign(Vector3.Dot(realHorizontalDirect, Vector3.forward));
                    float minElevationAngle = Player.GetShooterConfig<float>("minElevationAngle");
                    float maxElevationAngle = Player.GetShooterConfig<float>("maxElevationAngle");
                    // With min 5 and max 30, an angle of 2° gives (5 - 2) / 5 × 15 = 9, and 15°
                    // gives -(15 / 30 × 15) = -7.5.
                    if (elevationAngle < minElevationAngle)
                    {
                        elevationAngle = (minElevationAngle - elevationAngle)
                            / minElevationAngle * 15;
                    }
                    else
                    {
                        elevationAngle = elevationAngle / maxElevationAngle * 15;
                        elevationAngle = -elevationAngle;
                    }
                    Quaternion rotateSpeed;
                    rotateSpeed = Quaternion.Euler(elevationAngle, angleOfRotate, 0);
                    float xAngle = AITool.RoundAngle(rotateSpeed.eulerAngles.x);
                    float yAngle = AITool.RoundAngle(rotateSpeed.eulerAngles.y);
                    float zAngle = 0;
                    rotateSpeed = Quaternion.Euler(xAngle, yAngle, zAngle);
                    Ball.GetBall().SetRotateSpeed(rotateSpeed.ToMyRotation());
                    shooter.Shoot(shootParams);
                    ballShooted = true;

                    // A robot opponent's tiredness is updated locally with the same formula Kick
                    // uses for the local player.
                    if (oppPlayer.IsRobot)
                    {
                        var maxshooterSpeed = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
                        var tiredValueLeapFactor = Player.GetShooterConfig<float>("TiredValueLeapFactor");
                        Singleton<DataCenter>.Instance.OppTiredValue += ball.m_initSpeed.Speed / maxshooterSpeed * tiredValueLeapFactor;
                    }
                }
                break;
            case OPCODE_GAME.OpRoundFinished:
                //show goal/miss/save
                bool isShooter = shooter.IsMyPlayer();
                RoundFinishedMsg roundfinished = message as RoundFinishedMsg;
                if (isShooter && roundfinished != null)
                {
                    if (ball.BallResult == BallResult.Goal)
                    {
                        GoalResultText.Show(GoalResultText.GoalResult.Goal);
                    }
                    else
                    {
                        GoalResultText.Show(GoalResultText.GoalResult.OhNo);
                    }
                }
                StartCoroutine(GoToRoundResultView());
                break;
            // Once the ball is in flight the aiming arrow is hidden.
            case OPCODE_GAME.MsgBallShooted:
                arrows.gameObject.SetActive(false);
                break;
            case OPCODE_GAME.MsgShootReplay:
                {
                    var b = message as ClientInnerMsg;
                    var replay = b.Get<bool>("replay");
                }

                break;

            // The close-up copy is rebuilt whenever the ball model changes.
            case OPCODE_GAME.MsgBallModelChanged:
                RefreshHighBall();
                break;
        }
    }

    /// <summary>
    /// Waits STResultDelay converted by SecondToMs, then switches to the round result view.
    /// </summary>
    private IEnumerator GoToRoundResultView()
    {
        var waitSecond = Player.GetShooterConfig<int>("STResultDelay") / Constants.SecondToMs;
        yield return new WaitForSeconds(waitSecond);
        Singleton<ViewManager>.Instance.SwitchView("GameCore/RoundResultView");
    }

    /// <summary>
    /// Reverses Intial for the next turn: it destroys the per-turn triggers, pivot and close-up
    /// ball, unsubscribes, kills the blink, and resets fields to their starting values.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        if (powerSlider != null)
        {
            powerSlider.gameObject.SetActive(false);
        }
        // The camera goes back under the dummy parent before the pivot is destroyed; destroying
        // the pivot would otherwise take the camera child with it.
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
        trigger.triggers.Clear();
        Destroy(trigger);
        touchTrigger.triggers.Clear();
        Destroy(touchTrigger);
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
        slideTime = 0;
        operateAllTime = Player.GetShooterConfig<float>("ShooterOperateAllTime");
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
        needCountDown = true;
        var myMask = myHeadSculpture.GetMask();
        // Mask colours go back to black at 180/255 alpha, removing any red left by the blink
        // tween.
        myMask.color = new Color(0, 0, 0, 180f / 255);
        haveNotifyPowerChanged = false;
        var opMask = oppHeadSculpture.GetMask();
        opMask.color = new Color(0, 0, 0, 180f / 255);
        // Resetting to -1 lets the first slider value of the next turn become the new baseline.
        powerCurrentVal = -1;
    }
}

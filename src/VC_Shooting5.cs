/*
 * Runs the shooting phase of a penalty round: it aims, sets power and takes the touch point on the
 * ball for the local shooter, and shows the countdown and result for both sides. Intial wires the
 * input triggers, works out the arrow swing limits and starts the power slider. Each fixed tick,
 * OnFixedUpdate advances the countdown, swings the arrow and drives the oscillating power value.
 * Kick turns the tapped point, the power and the spin into shot parameters and sends them.
 * ReciveMessage replays a synced shot and leads on to the round result view. OnLeave undoes
 * everything Intial added, so the two calls must stay paired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using Google.Protobuf;
using UnityEngine.UI;

public class VC_Shooting5 : VC_Shooting {
  Transform result;
  Player shooter;
  Player keeper;
  Camera shootCamera;
  Image powerFill;
  EventTrigger trigger;
  Text powerVal;
  Transform clickBallBg;
  VC_HeadSculpture myHeadSculpture;
  VC_HeadSculpture oppHeadSculpture;
  GameObject powerSliderGo;
  GameObject shootCameraRotatePivot;
  Transform arrows;
  Transform touchArea;
  EventTrigger touchTrigger;
  float touchAreaHeight;
  CurvedUISettings curedUiSetting;
  VC_Keeping keeping;

  // 射门力度条的显示背景
  RectTransform powerBg;
  // Handle
  RectTransform powerSliderHandle;
  // 之前比较近的力度条
  Sprite powerFillSprite;
  // 之前比较俊的力度条
  Sprite powerFillNoBlendSprite;
  // 速度因子过公式大时的slider变色
  Sprite powerFillExceedSprite;
  // 射门球员操作时的模糊背景
  Image bg;
  //  动态力度条
  RectTransform dymanicPower;
  // powerBg局部大小
  Vector3 powerBgPreLocalScale;
  // powerSlider局部大小
  Vector3 blendSliderPreLocalScale;

  Transform highPolyBall;

  public override float LeftAngle { get; set; }
  public override float RightAngle { get; set; }
  public override bool CanOverSpeed { get; set; }

  Vector3 currentSwingVel = new Vector3(0, 2f, 0);
  // 箭头当前旋转状态  
  Vector3 currentArrowAngleEluer;
  float startY = -1;
  float startTouchTime = -1;
  float endY = -1;
  float operateTime;
  // 最终测算的球速 0 ~ 1
  float touspeed;
  string powerSliderUint = "km/h";
  bool slide;
  uint? touchStartTime;
  float slideTime;
  float preTouchy = -1;

  float operateAllTime = 15;
  /// <summary>
  /// Seconds of the operate window used so far; CountDown advances it and compares it against
  /// operateAllTime.
  /// </summary>
  float haveOperatedTime;
  bool ballShooted;

  Tweener countDownBling;
  /// <summary>
  /// Ball result seen on the previous fixed tick, so OnFixedUpdate starts ShooterSendResult only on
  /// the tick the result changes.
  /// </summary>
  BallResult lastResult;
  /// <summary>
  /// Tap position on the ball in units of its on-screen radius, relative to its centre, filled by
  /// CalDir and passed to Kick.
  /// </summary>
  Vector3 touchPoint = Vector3.zero;
  /// <summary>
  /// Spin rotation from the tap point; it keeps this default unless CalDir replaces it before the
  /// kick.
  /// </summary>
  Quaternion ballRotateSpeed = Quaternion.Euler(-10f, 0, 0);
  /// <summary>
  /// Multiplier on the configured maximum ball speed; CalDir lowers it for taps below the ball
  /// centre, and OnLeave resets it to 1.
  /// </summary>
  float maxSpeedFactor = 1;

  Vector3 initialSwingSpeed;

  /// <summary>
  /// True while the high-poly ball close-up is open, so drags pick a point on the ball instead of
  /// turning the camera.
  /// </summary>
  bool startAjustAcc;
  Vector3 shootCameraNewPos;
  /// <summary>
  /// Set once the shot is taken; it blocks a second kick and freezes the oscillating power value.
  /// </summary>
  bool haveKick;
  /// <summary>
  /// Target yaw for the camera pivot; OnRenderUpdate eases toward it, and null means no target yet.
  /// </summary>
  Quaternion? newRotation;
  ParticleSystem currentHintPar;
  /// <summary>
  /// Latest ray origin and hit on the high-poly ball; a null hit means no valid point was touched.
  /// </summary>
  KeyValuePair<Vector3, RaycastHit?> lastTouchPoint;

  RapidBlurEffect rapidBulrEffect;

  GameObject powerObj;
  /// <summary>
  /// Set after the first Intial so that later rounds reuse the cached lookups instead of searching
  /// again.
  /// </summary>
  bool cacheFlag;
  RectTransform blendSliderRect;
  bool needBlendSpeedSlider;
  Slider powerSlider;
  RectTransform powerSliderBg;
  Transform handle;
  /// <summary>
  /// Keeps MsgShootBeginAjustPower to one dispatch per round.
  /// </summary>
  bool haveNotifyPowerChanged;
  EndDragCallBack endrag;
  RectTransform kickBg;
  Button kick;
  MoveDirection powerMoveDirection;
  Image handImage;
  /// <summary>
  /// Phase time fed into GetPowerValByTime; it starts at GetPowerInitalTime so that the slider
  /// begins at 0.
  /// </summary>
  float currentPowrDeltaTime;
  Text upTick;
  Text middleTick;
  Text bottomTick;
  EventTrigger kickTrigger;
  EventTrigger.Entry handlePointDownTrigger;
  Transform hintAjustDir;
  Transform hintHand;
  /// <summary>
  /// Screen centre and pixel radius of the high-poly ball, computed in RefreshHighBall and used for
  /// all tap maths.
  /// </summary>
  Vector2 highPolyBallScreenPoint;
  float highPolyBallScreenRadius;
  bool needHintDragCamera;
  bool canDragCamera;
  MoveDirection arrowMoveDirection = MoveDirection.None;
  bool needCountDown = true;
  List<Vector3> hintHandPath = new List<Vector3>();
  float powrSliderSpeed = 1f;

  /// <summary>
  /// Runs on each entry to the view. The lookups inside the cacheFlag block run only once. Code
  /// after that block adds new EventTriggers and an event subscription every time, and OnLeave
  /// removes them.
  /// </summary>
  public override void Intial(params object[] paras) {
    base.Intial();
    if (!cacheFlag) {
      bg = GetComponent<Image>();
      keeping = GetComponetInView<VC_Keeping>();

      shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);

      touchArea = base.transform.FindChildRecursive("TouchArea");
      touchAreaHeight = touchArea.GetComponent<RectTransform>().rect.height;

      Transform ScoreBoard = Singleton<ViewManager>.Instance.GetWidget("ScoreBoard");
      VC_HeadSculpture[] headSculptuers = ScoreBoard.GetComponentsInChildren<VC_HeadSculpture>();
      // Single throws unless the scoreboard has exactly one head of each type, so a duplicated or
      // missing head fails here.
      myHeadSculpture = headSculptuers.Single(V => V.headSculptureType == VC_HeadSculpture.HeadSculptureTye.MySculpture);
      oppHeadSculpture = headSculptuers.Single(V => V.headSculptureType == VC_HeadSculpture.HeadSculptureTye.OppSculpture);
      result = transform.Find("Result");
      clickBallBg = transform.Find("ClickBallBg");

      rapidBulrEffect = shootCamera.GetComponent<RapidBlurEffect>();

      powerFillSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill");
      powerFillExceedSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill_exceed");
      powerFillNoBlendSprite = Singleton<SpritePool>.Instance.GetSprite("UI/Match/powerfill01");

      arrows = ball.transform.Find("Arrows");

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

      hintAjustDir = base.transform.Find("HintAjustDir");
      hintHand = hintAjustDir.Find("Hand");
    }

    operateAllTime = Player.GetShooterConfig<float>("ShooterOperateAllTime");

    hintAjustDir.gameObject.SetActive(false);

    touchTrigger = touchArea.gameObject.AddComponent<EventTrigger>();

    // 进入我的射门阶段
    if (myPlayer.IsShooting) {
      bg.enabled = true;


      oppHeadSculpture.IsMask(false);
      oppHeadSculpture.SetMaskProgress(1f);
      oppHeadSculpture.SetMaskText(string.Empty);

      myHeadSculpture.IsMask(true);
      myHeadSculpture.SetMaskText(string.Empty);
      myHeadSculpture.SetMaskProgress(1f);
      // 禁止射门
      powerSlider.interactable = false;
      // Starting at this phase makes the first sampled power value 0 rather than the middle of the
      // range.
      currentPowrDeltaTime = GetPowerInitalTime();
      handImage.color = Color.white;
    } else {
      oppHeadSculpture.IsMask(true);
      oppHeadSculpture.SetMaskText(string.Empty);
      oppHeadSculpture.SetMaskProgress(1f);
      myHeadSculpture.IsMask(false);
      myHeadSculpture.SetMaskProgress(1f);
      myHeadSculpture.SetMaskText(string.Empty);
      bg.enabled = false;
    }


    // A fresh trigger is added every round; OnLeave clears and destroys it, so rounds do not stack
    // listeners.
    trigger = gameObject.AddComponent<EventTrigger>();
    slideTime = 0;
    shooter = GetShooter();
    keeper = GetKeeper();
    shooter.haveOperateChance = true;
    CanOverSpeed = true;
    clickBallBg.gameObject.SetActive(false);


    if (shooter.IsMyPlayer()) {
      CameraManager.Instance.SwitchCamera(CameraManager.CameraType.ShootCamera);
      // Tints the first child renderer of the arrows through its shared material, so every object
      // that uses that material changes colour.
      arrows.transform.GetChild(0).GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", new Color(0.3529412f, 0.3529412f, 0.3529412f));

      // The pivot sits at the ball and faces the camera's horizontal forward; the camera is
      // parented to it in SwingArrow, so turning the pivot orbits the camera around the ball.
      shootCameraRotatePivot = new GameObject("ShootCameraRotatePivot");

      shootCameraRotatePivot.transform.position = ball.transform.position;

      Vector3 temp = shootCamera.transform.forward;
      temp = new Vector3(temp.x, 0, temp.z);
      shootCameraRotatePivot.transform.forward = temp;

      EventTrigger.Entry entry = new EventTrigger.Entry();
      entry.eventID = EventTriggerType.Drag;
      entry.callback.AddListener(OnDrag);
      trigger.triggers.Add(entry);

      // 点击球计算速度因子
      EventTrigger.Entry downtentry = new EventTrigger.Entry();
      downtentry.eventID = EventTriggerType.PointerDown;
      downtentry.callback.AddListener(OnPointerDown);
      trigger.triggers.Add(downtentry);

      EventTrigger.Entry uptentry = new EventTrigger.Entry();
      uptentry.eventID = EventTriggerType.PointerUp;
      uptentry.callback.AddListener(OnPointUp);
      trigger.triggers.Add(uptentry);

      kickBg.gameObject.SetActive(true);
      if (kickTrigger != null) {
        Destroy(kickTrigger);
      }

      // The kick button fires on PointerUp. An older trigger is destroyed first so that only one
      // listener stays on the button.
      kickTrigger = kick.gameObject.AddComponent<EventTrigger>();
      handlePointDownTrigger = new EventTrigger.Entry();
      handlePointDownTrigger.eventID = EventTriggerType.PointerUp;
      handlePointDownTrigger.callback.AddListener(OnClickKick);
      kickTrigger.triggers.Add(handlePointDownTrigger);
    }
    // 不前进入我的射门阶段则隐藏射门操作的相关控件
    else {
      arrows.gameObject.SetActive(false);
      touchArea.gameObject.SetActive(false);
      powerSlider.gameObject.SetActive(false);
      kickBg.gameObject.SetActive(false);
    }

    shooter.StateMachine.StartPlayerStateMachine();

    rapidBulrEffect.enabled = false;

    Vector2 ballCenterPos = new Vector2(ball.transform.position.x, ball.transform.position.z);
    // The x of each goal edge is negated before use, and both edges take the z of MinEdge, so the
    // limits are measured on one depth line.
    Vector2 leftPos = new Vector2(-(goal.MinEdge.ToUnityVector3().x), goal.MinEdge.ToUnityVector3().z);
    Vector2 rightPos = new Vector2(-(goal.MaxEdge.ToUnityVector3().x), leftPos.y);
    Vector2 leftWordDir = leftPos - ballCenterPos;
    Vector2 rightWorldDir = rightPos - ballCenterPos;
    Vector2 standard = new Vector2(0, 1);

    float maxTeard = Player.GetShooterConfig<float>("Global_TiredValueMax");
    float arrowExangleMax = Player.GetShooterConfig<float>("Global_ArrowSwingExAngleMax");
    // Tiredness widens the swing range on both sides. For example, tiredness 50 of a maximum 100
    // with a 10 degree extra limit adds 5 degrees to each side.
    float extraAngle = Singleton<DataCenter>.Instance.MyTiredValue / maxTeard * arrowExangleMax;

    // Vector2.Angle is unsigned (0 to 180), so the sign of the edge's x offset from the ball gives
    // the side; Mathf.Sign returns 1 at zero, so an edge straight ahead counts as positive.
    LeftAngle = Vector2.Angle(leftWordDir, standard) * Mathf.Sign((leftPos.x - ball.transform.position.x)) - extraAngle;
    RightAngle = Vector2.Angle(rightWorldDir, standard) * Mathf.Sign((rightPos.x - ball.transform.position.x)) + extraAngle;

    if (myPlayer.IsShooter) {
      StartCoroutine(SwingArrow());
    }


    if (myPlayer.IsShooter) {
      powerVal = handle.transform.Find("powerVal").GetComponent<Text>();
      powerVal.gameObject.SetActive(false);
      powerSlider.enabled = false;
      powerSliderBg.localScale = Vector3.zero;
      haveNotifyPowerChanged = false;

      endrag = powerSlider.GetComponent<EndDragCallBack>();
      powerSlider.value = 0;
      powerSlider.gameObject.SetActive(true);
      // The top and bottom labels show the speed at factor 0 and the middle one at factor 1, which
      // matches the triangle mapping in Kick where the slider centre is full speed.
      upTick.text = (ball.TouchFactorToSpeed(0, maxSpeedFactor) * 36).ToString("f1") + powerSliderUint;
      middleTick.text = (ball.TouchFactorToSpeed(1, maxSpeedFactor) * 36).ToString("f1") + powerSliderUint;
      bottomTick.text = (ball.TouchFactorToSpeed(0, maxSpeedFactor) * 36).ToString("f1") + powerSliderUint;
      CanDragCamera = true;
      StartAutoAjustPower();
    }

    // 实时观察球员射门配置修改
    GameConfigurations.Instance.OnMyConfigChanged += InstanceOnMyConfigChanged;
    RefreshHighBall();
    // 恢复到默认旋转
    arrows.transform.rotation = Quaternion.Euler(Vector3.zero);
    // 只cache-并且只调用一次

    cacheFlag = true;
    NeedCountDown = true;

    if (myPlayer.IsShooter) {
      // The slider was disabled above, so this call takes the opening branch of OnClickKick: it
      // shows the slider and pauses the arrow. The player's first press on the kick button then
      // takes the shot.
      OnClickKick(null);
    }

    // init 手势相关
    if (Singleton<Game>.Instance.IsBeginner) {
      // Beginners get no drag-camera hint when they have 0 or 2 recorded round results; everyone
      // else gets it.
      if (Singleton<Game>.Instance.GetMyRoundResult().Count == 0 || Singleton<Game>.Instance.GetMyRoundResult().Count == 2) {
        needHintDragCamera = false;
      } else {
        needHintDragCamera = true;
      }
    } else {
      needHintDragCamera = true;
    }
  }

  void StartAutoAjustPower() {
    powerMoveDirection = MoveDirection.Down;
  }

  /// <summary>
  /// Fires on the first change to the slider value this round; the flag is cleared again in the
  /// shooter setup of Intial and in OnLeave.
  /// </summary>
  void OnPowerValChanged(float arg0) {
    if (haveNotifyPowerChanged) {
      return;
    }

    ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgShootBeginAjustPower);
    Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
    haveNotifyPowerChanged = true;
  }

  /// <summary>
  /// Each frame the pivot moves 10% of the remaining way toward newRotation, and the arrows copy
  /// its forward, so aim follows the drags smoothly.
  /// </summary>
  public override void OnRenderUpdate() {
    if (shootCameraRotatePivot != null && newRotation != null) {
      shootCameraRotatePivot.transform.rotation = Quaternion.Lerp(shootCameraRotatePivot.transform.rotation, newRotation.Value, .1f);
      arrows.transform.forward = shootCameraRotatePivot.transform.forward;
    }

    // 右上角提示拖动相机
    if (!ballShooted && myPlayer.IsShooter && needHintDragCamera) {
      noAnyKeyTime += Time.deltaTime;
      if (Input.anyKey) {
        noAnyKeyTime = 0;
      }
      // After 3 seconds with no key, the timer is pushed far negative so that the hint cannot
      // start again while it plays. The hand runs the path forward and then back, and only then is
      // the timer reset to 0.
      if (noAnyKeyTime > 3) {
        noAnyKeyTime = -100000;
        hintAjustDir.gameObject.SetActive(true);
        List<Vector3> reversed = hintHandPath.ToList();
        reversed.Reverse();
        currentHintTweener = hintHand.DOPath(hintHandPath.ToArray(), 2, PathType.CatmullRom, PathMode.Full3D, 10)
                                     .OnComplete(() => {
                                       currentHintTweener = hintHand.DOPath(reversed.ToArray(), 2, PathType.CatmullRom, PathMode.Full3D, 10)
                                                                    .OnComplete(() => {
                                                                      hintAjustDir.gameObject.SetActive(false);
                                                                      noAnyKeyTime = 0;
                                                                    });
                                     });

      }
    }
    // Any key during an unfinished hint tween stops it and restarts the idle wait from zero.
    if (Input.anyKey && currentHintTweener!=null && currentHintTweener.IsComplete() == false) {
      currentHintTweener.Kill();
      hintAjustDir.gameObject.SetActive(false);
      noAnyKeyTime = 0;
    }
    
  }
  float noAnyKeyTime = 0;
  Tweener currentHintTweener = null;
  public VC_Shooting5() {

  }

  public Vector3 GetHandlePos() {
    return kickBg.transform.position;
  }

  // 玩家松开
  void Endrag_OnEndDragEvent(PointerEventData obj) {
    if (powerSliderBg.localScale != Vector3.one) {
      return;
    }
    if (haveKick) {
      return;
    }
    ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgAjustPowerEnd);
    Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
    touspeed = powerSlider.value;
    haveKick = true;
    shooter.haveOperateChance = false;
    Kick(touchPoint, touspeed, ballRotateSpeed);
    // 禁用拉动
    powerSlider.enabled = false;
    // 显示射速
    powerVal.gameObject.SetActive(true);
    // Same triangle mapping that Kick applies. For example, slider 0.75 gives 1 - |1.5 - 1| = 0.5
    // of the speed range.
    float speedFactor = 1 - Mathf.Abs(2 * powerSlider.value - 1);
    powerVal.text = (ball.TouchFactorToSpeed(speedFactor, maxSpeedFactor) * 36).ToString("f1") + powerSliderUint;
  }

  /// <summary>
  /// Only the slider's visibility follows the argument; the background object is activated in both
  /// cases.
  /// </summary>
  public void SetPowerEnable(bool visible) {
    powerSlider.gameObject.SetActive(visible);
    bg.gameObject.SetActive(true);
  }

  /// <summary>
  /// Toggles between two stages: if the slider is closed it opens it and pauses the arrow; if it is
  /// already open, it stops the power movement and takes the shot.
  /// </summary>
  void OnClickKick(BaseEventData data) {
    if (powerSlider.enabled) {
      powerMoveDirection = MoveDirection.None;
      Endrag_OnEndDragEvent(null);
      return;
    }
    powerSlider.enabled = true;
    powerSliderBg.localScale = Vector3.one;
    PauseRotateArrow();
    ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgArrowPaused);
    Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
  }


  /// <summary>
  /// Rebuilds the close-up ball from the current ball model at the pin on the high-poly camera,
  /// then measures its on-screen centre and radius for the tap maths.
  /// </summary>
  void RefreshHighBall() {
    Camera highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
    if (highPolyBall != null) {
      DestroyImmediate(highPolyBall.gameObject);
    }

    Transform ballModel = ball.GetModel();
    highPolyBall = Instantiate(ballModel, highPolyCamera.transform);
    var pin = highPolyCamera.transform.Find("ball_highpolyPin");
    highPolyBall.localPosition = pin.localPosition;
    highPolyBall.name = "ball_highpoly";
    highPolyBall.gameObject.layer = LayerMask.NameToLayer("HighPolyCamera");
    highPolyBall.gameObject.SetActive(true);

    // This changes the collider on the live ball model, not on the close-up copy.
    ballModel.GetComponent<SphereCollider>().radius = 0.8f;

    Vector3 spherePos = highPolyBall.transform.position;
    // The radius comes from the renderer bounds, made slightly smaller; it is projected as a point
    // offset along x, and the pixel gap to the centre becomes the screen radius.
    float highPolyBallRadius = -0.005f + highPolyBall.GetComponent<Renderer>().bounds.extents.x;
    Vector3 rightPos = new Vector3(spherePos.x - highPolyBallRadius, spherePos.y, spherePos.z);
    highPolyBallScreenPoint = highPolyCamera.WorldToScreenPoint(spherePos);
    Vector3 rightPosScreen = highPolyCamera.WorldToScreenPoint(rightPos);
    highPolyBallScreenRadius = Math.Abs(rightPosScreen.x - highPolyBallScreenPoint.x);
  }

  /// <summary>
  /// A change to the swing speed stops the arrow and rebuilds the camera parenting and the hint
  /// path; the new speed is read again by the next SetCurrentArrowAngle.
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
  /// Waits one frame before enabling the arrows and parenting the camera to the pivot. It collects
  /// the world positions of every hint child except the hand as the path the hand tween follows.
  /// </summary>
  IEnumerator SwingArrow() {
    yield return null;
    arrows.gameObject.SetActive(true);
    shootCamera.transform.SetParent(shootCameraRotatePivot.transform);
    hintHandPath.Clear();
    foreach (Transform ts in hintAjustDir) {
      if (ts.name != "Hand") {
        hintHandPath.Add(ts.position);
      }
    }
  }

  // 箭头摆动
  public override void SetCurrentArrowAngle(float angle, MoveDirection moveDirection) {
    // The swing speed is read from config on each call; the angle is clamped into the current
    // Left/Right limits before the arrows are rotated.
    float arrowSwingSpeed = Player.GetShooterConfig<float>("ArrowSwingSpeed");
    arrowMoveDirection = moveDirection;
    shootCamera.transform.SetParent(shootCameraRotatePivot.transform);
    currentSwingVel = new Vector3(0f, arrowSwingSpeed, 0f);
    initialSwingSpeed = currentSwingVel;
    currentArrowAngleEluer = new Vector3(0f, Mathf.Clamp(angle, LeftAngle, RightAngle), 0f);
    arrows.gameObject.SetActive(true);
    arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
  }

  public override Vector3 GetArrowRotation() {
    Vector3 rotate = arrows.transform.rotation.eulerAngles;
    return new Vector3(AITool.RoundAngle(rotate.x), AITool.RoundAngle(rotate.y), AITool.RoundAngle(rotate.z));
  }

  public override void PauseRotateArrow() {
    arrowMoveDirection = MoveDirection.None;
  }

  /// <summary>
  /// Drags that start on the kick button are ignored. In close-up mode the drag updates the touched
  /// point, keeping the last valid hit. Otherwise horizontal movement turns the camera target at
  /// one degree per 5 pixels, so a 25 pixel drag adds 5 degrees, clamped to the swing limits.
  /// </summary>
  public void OnDrag(BaseEventData data) {
    if (data.selectedObject != null && data.selectedObject.name == "Kick") {
      return;
    }
    PointerEventData pointData = (PointerEventData)data;
    if (startAjustAcc) {
      var touchPos = TouchHolyBall(pointData);
      if (touchPos.Value != null) {
        lastTouchPoint = touchPos;
      }
    } else {
      if (!CanDragCamera) {
        return;
      }
      float deltaX = pointData.delta.x / 5;
      Vector3 eluer = shootCameraRotatePivot.transform.rotation.eulerAngles;
      eluer = new Vector3(0, AITool.RoundAngle(eluer.y), 0);
      Vector3 newEluer = new Vector3(0, Mathf.Clamp(eluer.y + deltaX, LeftAngle, RightAngle), 0);
      newRotation = Quaternion.Euler(newEluer);
    }
  }
  
  // 计算相机射线与球的交点
  public override KeyValuePair<Vector3, RaycastHit?> TouchHolyBall(PointerEventData pointData,EffectID parType = EffectID.ContactPoint) {
    Camera highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
    //当在球上面滑动时候，我们需要另一个投影方向，使其投影到球的边沿
    Vector2 normailizeCenterPoint;
    //如果超出球的范围
    if (Vector2.Distance(highPolyBallScreenPoint, pointData.position) > highPolyBallScreenRadius) {
      Vector2 direction = (pointData.position - highPolyBallScreenPoint).normalized;
      normailizeCenterPoint = highPolyBallScreenPoint + direction * highPolyBallScreenRadius;
    } else {
      normailizeCenterPoint = pointData.position;
    }
    Ray ray = highPolyCamera.ScreenPointToRay(normailizeCenterPoint);
    RaycastHit hit;
    if (Physics.Raycast(ray, out hit)) {
      if (hit.transform.name.Equals("ball_highpoly") || hit.transform.name.Equals("ball_highpolyPin")) {
        //Sphere position
        Transform ballHightPoly = highPolyCamera.transform.Find("ball_highpoly");
        Vector3 upDir = ballHightPoly.position - hit.point;
        currentHintPar= Effects.Instance.Play(parType, hit.point, 0.15f, Quaternion.LookRotation(upDir));
        currentHintPar.Simulate(.1f);
        return new KeyValuePair<Vector3, RaycastHit?>(ray.origin, hit);
      } else {
        return new KeyValuePair<Vector3, RaycastHit?>(Vector3.zero, null);
      }
    }
    return new KeyValuePair<Vector3, RaycastHit?>(Vector3.zero, null);
  }

  /// <summary>
  /// Only acts while the close-up camera is open. With no valid point it closes the close-up;
  /// otherwise CalDir works out the spin and closes it after a delay.
  /// </summary>
  void OnPointUp(BaseEventData data) {
    // 只有在瞄准阶段才有用
    bool startRayCastHighBall = CameraManager.Instance.IsCameraOpen(CameraManager.CameraType.HighPolyCamera);
    if (!startRayCastHighBall) {
      return;
    }
    // No click,close camera
    if (lastTouchPoint.Value == null) {
      if (currentHintPar != null) {
        currentHintPar.Stop();
      }
      CloseBg();
    } else {
      StartCoroutine(CalDir(lastTouchPoint.Key, lastTouchPoint.Value.Value));
    }
  }


  /// <summary>
  /// A tap on the object named "ball" through the normal shoot camera opens the close-up: it blurs
  /// the scene, hides the Particles layer, opens the high-poly camera and hides skills at the tap
  /// position. Taps while the close-up is already open do nothing here.
  /// </summary>
  void OnPointerDown(BaseEventData data) {
    if (!shooter.haveOperateChance) {
      return;
    }
    PointerEventData pointData = (PointerEventData)data;
    Camera highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
    Ray ray;
    bool startRayCastHighBall = CameraManager.Instance.IsCameraOpen(CameraManager.CameraType.HighPolyCamera);
    if (!startRayCastHighBall) {
      ray = shootCamera.ScreenPointToRay(pointData.position);
    } else {
      ray = highPolyCamera.ScreenPointToRay(pointData.position);
    }

    RaycastHit hit;
    if (!startRayCastHighBall && Physics.Raycast(ray, out hit)) {
      if (hit.transform.name.Equals("ball")) {
        ((RapidBlurEffect)shootCamera.GetComponent<RapidBlurEffect>()).enabled = true;
        shootCamera.cullingMask &= ~(1 << LayerMask.NameToLayer("Particles"));

        CameraManager.Instance.OpenCamera(CameraManager.CameraType.HighPolyCamera);
        startAjustAcc = true;
        clickBallBg.gameObject.SetActive(true);
        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgHideSkill);
        msg.Put("hide", true);
        List<float> dataList = new List<float>();
        dataList.Add(pointData.position.x);
        dataList.Add(pointData.position.y);
        msg.Put("uIClickHintPos", dataList);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
        lastTouchPoint = TouchHolyBall(pointData);
      }
    }
  }

  /// <summary>
  /// Restarts the contact effect and waits 0.5 seconds before reading the ball centre, then turns
  /// the hit into the tap offset, the spin rotation and the speed cap, and closes the close-up.
  /// </summary>
  IEnumerator CalDir(Vector3 rayOrign, RaycastHit hitpoint) {
    if (currentHintPar != null) {
      //有气泡的时候
      currentHintPar.Simulate(0);
      currentHintPar.Play();
    }
    Camera highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
    Transform highPolyBall = highPolyCamera.transform.Find("ball_highpoly");

    yield return new WaitForSeconds(.5f);
    Vector3 highPolyBallCenter = highPolyBall.GetComponent<Renderer>().bounds.center;

    float touchY = 0;
    Vector2 clickScreenPoint = highPolyCamera.WorldToScreenPoint(hitpoint.point);
    // Offsets are measured in screen radii. For example, a hit 25 pixels above the centre with a
    // 50 pixel radius gives touchY 0.5.
    touchY = Vector2.Dot(Vector2.up, clickScreenPoint - highPolyBallScreenPoint) / highPolyBallScreenRadius;
    float touchX = Vector2.Dot(Vector2.right, clickScreenPoint - highPolyBallScreenPoint) / highPolyBallScreenRadius;
    touchPoint = new Vector3(touchX, touchY, 0);
    //球疯转的方向在运动之初旋转角速度（x轴投影+y轴投影）
    ballRotateSpeed = Quaternion.FromToRotation((hitpoint.point - rayOrign).normalized, (highPolyBallCenter - rayOrign).normalized);
    if (touchY < 0.0f) {
      float damp = Player.GetShooterConfig<float>("BallElevationAngleTooHighDampFactor");
      // Taps below the centre lower the speed cap. For example, touchY -0.5 with a damp factor of
      // 0.4 gives 1 - 0.5 * 0.4 = 0.8.
      maxSpeedFactor = 1 - Mathf.Abs(touchY) * damp;
    }
    CloseBg();
  }

  /// <summary>
  /// Reverses the close-up opening from OnPointerDown: blur off, Particles layer back on, high-poly
  /// camera closed, skills shown again, and drags go back to turning the camera.
  /// </summary>
  void CloseBg() {
    ((RapidBlurEffect)shootCamera.GetComponent<RapidBlurEffect>()).enabled = false;
    shootCamera.cullingMask |= 1 << LayerMask.NameToLayer("Particles");
    CameraManager.Instance.CloseCamera(CameraManager.CameraType.HighPolyCamera);
    clickBallBg.gameObject.SetActive(false);
    ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgHideSkill);
    msg.Put("hide", false);
    Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
    startAjustAcc = false;
  }

  void ResetAllShootPara() {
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
  /// Converts the slider value s to 1 - |2s - 1|, which peaks at 1 when s is 0.5 and falls to 0 at
  /// either end; s 0.25 gives 0.5. The shot is sent to the server with the maximum ball speed
  /// config briefly scaled by maxSpeedFactor.
  /// </summary>
  void Kick(Vector2 touchPoint, float speedFactor, Quaternion ballRotateSpeed) {
    haveKick = true;
    speedFactor = 1 - Mathf.Abs(2 * speedFactor - 1);
    arrowMoveDirection = MoveDirection.None;
    shooter.haveOperateChance = false;
    ballShooted = true;
    myPlayer.ShootStrength = speedFactor;
    float holyShootSpeedMax = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
    float configShootSpeedMax = holyShootSpeedMax;
    holyShootSpeedMax = holyShootSpeedMax * maxSpeedFactor;
    // The scaled maximum is written into the shooter config so that CalShootParas uses it; the
    // original value is written back a few lines below.
    Player.GetShooter().SetConfig("Att_BallSpeed_Max", holyShootSpeedMax);
    Pk2Proto.SShootingParams BallParams = shooter.CalShootParas(touchPoint, speedFactor, arrows.transform.forward);
    keeper.haveOperateChance = true;
    SyncShootingCmdMsg shootMsg = new Pk2Proto.SyncShootingCmdMsg();
    shootMsg.Failed = false;
    shootMsg.BallParams = BallParams;
    Singleton<Game>.Instance.SendExternalMsg(shootMsg);
    Debug.Log("send shoot paras");

    // 计算体力
    float fastestSpeed = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
    float leapValue = Player.GetShooterConfig<float>("TiredValueLeapFactor");
    Singleton<DataCenter>.Instance.MyTiredValue += (ball.m_initSpeed.Speed / fastestSpeed) * leapValue;
    Player.GetShooter().SetConfig("Att_BallSpeed_Max", configShootSpeedMax);

    //计算球的旋转速度
    float maxV = Player.GetShooterConfig<float>("MaxBallSpeed_CurvCtrl");
    float ballSpeed = ball.m_initSpeed.Speed;
    float maxRSpeed = Player.GetShooterConfig<float>("BallMaxRotateSpeed") * ballSpeed / maxV;
    Quaternion ballSpeedRotate = ballRotateSpeed;

    // Each spin angle goes through RoundAngle, is divided by 180 and then scaled by a rotate limit
    // that grows with ball speed, so slower shots spin less.
    float x = (AITool.RoundAngle(ballSpeedRotate.eulerAngles.x) / 180) * maxRSpeed;
    float y = (AITool.RoundAngle(ballSpeedRotate.eulerAngles.y) / 180) * maxRSpeed;
    float z = 0;
    ballSpeedRotate = Quaternion.Euler(x, y, z);
    ball.SetRotateSpeed(ballSpeedRotate.ToMyRotation());
    // Detaching the camera from the pivot lets it follow the shot freely.
    shootCamera.transform.SetParent(CameraManager.Instance.transform.Find("DummyShootCamera"));
    CameraManager.Instance.ShooterCameraFreedom = true;
  }

  public override void OnFixedUpdate() {
    shooter = GetShooter();
    shooter.StateMachine.OnFixedUpdate();
    ball.OnFixedUpdate();
    // The result is sent only once the ball has left Ready, the result has changed since the last
    // tick and the keeper has resolved.
    if (ball.BallState != BallState.Ready &&
        ball.BallResult != lastResult &&
        keeper.KeeperHaveGetResult()) {
      StartCoroutine(ShooterSendResult());
    }
    lastResult = ball.BallResult;
    CountDown();
    LerpArrowAngle();
    AutoAjustPowerVal();
  }

  /// <summary>
  /// Samples the sine power curve each fixed tick while the slider is open and no kick has
  /// happened; the value stops where it is at the kick.
  /// </summary>
  void AutoAjustPowerVal() {
    if (haveKick) {
      return;
    }
    if (powerSliderBg.localScale != Vector3.one) {
      return;
    }
    powerSlider.value = GetPowerValByTime(currentPowrDeltaTime);
    currentPowrDeltaTime += PK2.Time.DeltaTimeS;
  }

  /// <summary>
  /// Returns 0.5 * sin(2 * pi * t / once) + 0.5, which runs between 0 and 1 with a period of
  /// powerSliderOnceTime. For example, with once 2, t 0.5 gives 1.
  /// </summary>
  float GetPowerValByTime(float t) {
    float A = .5f;
    float once = Player.GetShooterConfig<float>("powerSliderOnceTime");
    float w = (2 * Mathf.PI) / (once);
    float v = A * Mathf.Sin(w * t) + A;
    return v;
  }

  /// <summary>
  /// Returns -once / 4, the phase where the sine is -1, so GetPowerValByTime starts at 0. For
  /// example, once 2 gives -0.5.
  /// </summary>
  float GetPowerInitalTime() {
    float A = .5f;
    float once = Player.GetShooterConfig<float>("powerSliderOnceTime");
    float w = (2 * Mathf.PI) / (once);
    float t = (Mathf.Asin(-1) / 2 / Mathf.PI) * once;
    return t;
  }
  /// <summary>
  /// Swings the arrow back and forth between the limits at the swing speed times the tick length,
  /// clamped to the limits. It reverses within 1 degree of either edge. For example, 30 degrees per
  /// second over 0.02 seconds moves it 0.6 degrees.
  /// </summary>
  private void LerpArrowAngle() {
    if (arrowMoveDirection == MoveDirection.Left) {
      float dta = PK2.Time.DeltaTimeS;
      Vector3 deltaAngle = currentSwingVel * dta;
      currentArrowAngleEluer -= deltaAngle;
      currentArrowAngleEluer = new Vector3(0, Mathf.Clamp(currentArrowAngleEluer.y, LeftAngle, RightAngle), 0);
      arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
      if (Math.Abs(currentArrowAngleEluer.y - LeftAngle) < 1.0f) {
        arrowMoveDirection = MoveDirection.Right;
        currentSwingVel = initialSwingSpeed;
      }
    }

    if (arrowMoveDirection == MoveDirection.Right) {
      float dta = PK2.Time.DeltaTimeS;
      Vector3 deltaAngle = currentSwingVel * dta;
      currentArrowAngleEluer += deltaAngle;
      currentArrowAngleEluer = new Vector3(0, Mathf.Clamp(currentArrowAngleEluer.y, LeftAngle, RightAngle), 0);
      arrows.transform.rotation = Quaternion.Euler(currentArrowAngleEluer);
      if (Math.Abs(currentArrowAngleEluer.y - RightAngle) < 1.0f) {
        arrowMoveDirection = MoveDirection.Left;
        currentSwingVel = initialSwingSpeed;
      }
    }
  }

  public override bool NeedCountDown {
    get { return needCountDown; }
    // Without a countdown both heads are unmasked; with one, only the head of the side that is
    // shooting is masked. Before Intial has found the heads, only the flag is stored.
    set {
      needCountDown = value;
      if (oppHeadSculpture == null || myHeadSculpture == null) {
        return;
      }
      if (!needCountDown) {
        oppHeadSculpture.IsMask(false);
        myHeadSculpture.IsMask(false);
      } else {
        if (myPlayer.IsShooting) {
          myHeadSculpture.IsMask(true);
          oppHeadSculpture.IsMask(false);
        } else {
          myHeadSculpture.IsMask(false);
          oppHeadSculpture.IsMask(true);
        }
      }
    }
  }

  public bool CanDragCamera {
    get { return canDragCamera; }
    // This also resets the target rotation to the pivot's current one so the camera does not jump;
    // it needs the pivot, which exists only after the shooter setup in Intial.
    set { canDragCamera = value;newRotation= shootCameraRotatePivot.transform.rotation; }
  }


  /// <summary>
  /// Updates the shooter's head mask with the share of time left, shows whole seconds under 5,
  /// blinks red from 3 and auto-kicks at 0. For example, 15 seconds total with 12.4 used leaves
  /// 2.6, which gives progress 0.17 and text "2".
  /// </summary>
  void CountDown() {
    if (!NeedCountDown) {
      return;
    }
    uint dt = PK2.Time.DeltaTimeMs;
    float timeLeft = Mathf.Clamp(operateAllTime - haveOperatedTime, 0, operateAllTime);
    float needTimeToProgress = timeLeft / operateAllTime;
    if (!ballShooted) {
      if (myPlayer.IsShooting) {
        myHeadSculpture.SetMaskProgress(needTimeToProgress);
        if ((uint)timeLeft < 5) {
          myHeadSculpture.SetMaskText(((uint)timeLeft).ToString());
        } else {
          myHeadSculpture.SetMaskText(string.Empty);
        }
        oppHeadSculpture.IsMask(false);
      } else {
        oppHeadSculpture.SetMaskProgress(needTimeToProgress);
        if ((uint)timeLeft < 5) {
          oppHeadSculpture.SetMaskText(((uint)timeLeft).ToString());
        } else {
          oppHeadSculpture.SetMaskText(string.Empty);
        }
        myHeadSculpture.IsMask(false);
      }
      if (timeLeft == 0) {
        // kill 闪烁
        if (myPlayer.IsShooting && countDownBling != null) {
          countDownBling.Kill();
          countDownBling = null;
        }
        // 自动射门
        if (myPlayer.IsShooter) {
          // AutoClumsyKick calls Kick, which sets ballShooted, so this branch is not entered again
          // after the auto kick.
          AutoClumsyKick();
        }
      }
      // 闪烁
      if ((uint)timeLeft == 3 && countDownBling == null) {
        // 玩家阶段
        if (myPlayer.IsShooting) {
          Image mask = myHeadSculpture.GetMask();
          countDownBling = mask.DOColor(Color.red, .5f).SetLoops(-1, LoopType.Yoyo);
        } else {
          Image mask = oppHeadSculpture.GetMask();
          countDownBling = mask.DOColor(Color.red, .3f).SetLoops(-1, LoopType.Yoyo);
        }
      }

      // Elapsed time is converted from milliseconds using the tick's DeltaTimeMs.
      haveOperatedTime += (float)dt / Constants.SecondToMs;
    } else {
      if (countDownBling != null) {
        countDownBling.Kill();
        countDownBling = null;
      }
    }
  }

  /// <summary>
  /// Fires a fixed weak shot with no tap offset: slider value 0.2 maps to a speed factor of 0.4,
  /// and the spin is fixed. It marks the strength as -1 and shows a text entry instead of a speed.
  /// </summary>
  void AutoClumsyKick() {
    if (myPlayer.IsShooter) {
      CloseBg();
      handImage.color = new Color(105f / 255, 105f / 255, 105f / 255, 1);
      powerSlider.DOValue(0, 1f);
      powerVal.gameObject.SetActive(true);
      powerVal.text = (string)Singleton<TextManager>.Instance["TXT_00324"];
    }
    // 自动踢蠢射
    Kick(new Vector2(0, 0), 0.2f, Quaternion.Euler(30, 0, 0));
    shooter.ShootStrength = -1;
    ballShooted = true;
    keeper.haveOperateChance = true;
  }

  /// <summary>
  /// Only the shooting client reports. It waits each frame until the keeper has used its chance
  /// (cleared at once in local test mode) and then sends whether the ball went in.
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
    ShootingResultMsg msg = new ShootingResultMsg();
    msg.IsGoal = ball.BallResult == BallResult.Goal;
    Debug.Log("is goal:" + msg.IsGoal);
    Singleton<Game>.Instance.SendExternalMsg(msg);
  }

  public override void ReciveMessage(Google.Protobuf.IMessage message) {
    base.ReciveMessage(message);
    switch (message.OpCode()) {
      case OPCODE_GAME.OpSyncShootingCmd:
        keeper.haveOperateChance = true;
        Debug.Log("receive sync shoot cmd");
        SyncShootingCmdMsg syncShootingCmdMsg = message as SyncShootingCmdMsg;
        Pk2Proto.SShootingParams BallParams = syncShootingCmdMsg.BallParams;

        // 超时则直接踢
        if ((float)(syncShootingCmdMsg.FrameId / Singleton<FrameManager>.Instance.FrameRate) >= operateAllTime) {
          shooter.ShootStrength = -1;
        }
        UnityEngine.Vector3 ballDir = new UnityEngine.Vector3(syncShootingCmdMsg.BallParams.Direction[0], syncShootingCmdMsg.BallParams.Direction[1], syncShootingCmdMsg.BallParams.Direction[2]);
        float rotateSpeed = syncShootingCmdMsg.BallParams.RotSpeed;
        float rightMaxAcc = Player.GetShooterConfig<float>("MaxHorRightAcc");
        float leftMaxac = Player.GetShooterConfig<float>("MaxHorLeftAcc");
        float finalMaxAcc = 0;
        // The larger of the two side acceleration limits, times 1000, scales the sideways spin.
        // For example, a rotate speed of 500 over 2000 gives 0.25 * 0.25 * 60 = 3.75.
        if (leftMaxac > rightMaxAcc) {
          finalMaxAcc = leftMaxac * 1000;
        } else {
          finalMaxAcc = rightMaxAcc * 1000;
        }

        // The components of the synced direction are reordered into local axes, and the x part is
        // dropped so that only the vertical plane is measured.
        Vector3 standardDir = new Vector3(-ballDir.y, ballDir.z, ballDir.x);
        standardDir = new Vector3(0, standardDir.y, standardDir.z);
        float width = (rotateSpeed / finalMaxAcc) * 0.25f * 60;



        float horizontalAngle = UnityEngine.Vector3.Angle(standardDir, UnityEngine.Vector3.forward) * UnityEngine.Mathf.Sign(UnityEngine.Vector3.Dot(standardDir, UnityEngine.Vector3.forward));
        float minAngle = Player.GetShooterConfig<float>("minElevationAngle");
        float maxAngle = Player.GetShooterConfig<float>("maxElevationAngle");
        // Angles below the minimum give positive spin scaled by how far below they are; other
        // angles give negative spin in proportion to the maximum. For example, with min 10 and max
        // 40, an angle of 5 gives 7.5 and an angle of 20 gives -7.5.
        if (horizontalAngle < minAngle) {
          horizontalAngle = ((minAngle - horizontalAngle) / minAngle) * 0.25f * 60;
        } else {
          horizontalAngle = (horizontalAngle / maxAngle) * 0.25f * 60;
          horizontalAngle = -horizontalAngle;
        }
        Quaternion value = Quaternion.Euler(horizontalAngle, width, 0);
        float x = AITool.RoundAngle(value.eulerAngles.x);
        float y = AITool.RoundAngle(value.eulerAngles.y);
        float z = 0;
        Quaternion rz = Quaternion.Euler(x, y, z);
        Ball.GetBall().SetRotateSpeed(rz.ToMyRotation());
        shooter.Shoot(BallParams);
        ballShooted = true;
        // Against a robot, the opponent's tiredness is updated here with the same formula Kick
        // uses for the local player.
        if (oppPlayer.IsRobot) {
          float fastestSpeed = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
          float leapValue = Player.GetShooterConfig<float>("TiredValueLeapFactor");
          Singleton<DataCenter>.Instance.OppTiredValue += (ball.m_initSpeed.Speed / fastestSpeed) * leapValue;
        }
        break;
      case OPCODE_GAME.OpRoundFinished:
        bool isShooterMy = shooter.IsMyPlayer();
        RoundFinishedMsg resultMsg = message as RoundFinishedMsg;
        // The goal or miss text appears only on the shooter's client; both clients go on to the
        // result view.
        if (isShooterMy && resultMsg != null) {
          if (ball.BallResult == BallResult.Goal) {
            GoalResultText.Show(GoalResultText.GoalResult.Goal);
          } else {
            GoalResultText.Show(GoalResultText.GoalResult.OhNo);
          }
        }
        StartCoroutine(GoToRoundResultView());
        break;
      case OPCODE_GAME.MsgBallShooted:
        arrows.gameObject.SetActive(false);
        break;
      case OPCODE_GAME.MsgShootReplay:
        ClientInnerMsg clientMsg = message as ClientInnerMsg;
        bool isReplay = clientMsg.Get<bool>("replay");
        if (isReplay) {

        }
        break;
      case OPCODE_GAME.MsgBallModelChanged:
        RefreshHighBall();
        break;
    }
  }

  IEnumerator GoToRoundResultView() {
    // STResultDelay is converted to seconds with SecondToMs before the wait.
    float waitSecond = Player.GetShooterConfig<int>("STResultDelay") / Constants.SecondToMs;
    yield return new WaitForSeconds(waitSecond);
    Singleton<ViewManager>.Instance.SwitchView("GameCore/RoundResultView");
  }

  /// <summary>
  /// Undoes Intial: it detaches and frees the camera pivot, stops the state machine, removes the
  /// config handler and triggers, stops tweens and resets all round state, so the next Intial
  /// starts clean.
  /// </summary>
  public override void OnLeave() {
    base.OnLeave();
    if (powerSlider != null) {
      powerSlider.gameObject.SetActive(false);
    }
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
    trigger.triggers.Clear();
    Destroy(trigger);

    touchTrigger.triggers.Clear();
    Destroy(touchTrigger);

    if (countDownBling != null) {
      countDownBling.Kill();
    }
    currentArrowAngleEluer = Vector3.zero;
    currentSwingVel = new Vector3(0, 2f, 0);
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

    operateAllTime = 15;
    haveOperatedTime = 0;
    ballShooted = false;
    lastResult = BallResult.Unknow;
    touchPoint = Vector3.zero;
    ballRotateSpeed = Quaternion.Euler(-10f, 0, 0);
    maxSpeedFactor = 1;
    initialSwingSpeed = Vector3.zero;

    startAjustAcc = false;
    shootCameraNewPos = Vector3.zero;
    haveKick = false;
    newRotation = null;
    currentHintPar = null;
    needCountDown = true;
    // The blink tween recolours the masks, so their colour is set back to translucent black here.
    Image mask = myHeadSculpture.GetMask();
    mask.color = new Color(0, 0, 0, 180f / 255);
    haveNotifyPowerChanged = false;

    Image mask2 = oppHeadSculpture.GetMask();
    mask2.color = new Color(0, 0, 0, 180f / 255);

    if (kickTrigger != null) {
      Destroy(kickTrigger);
    }

    noAnyKeyTime = 0;
    if (currentHintTweener != null) {
      currentHintTweener.Kill();
    }
  }
}

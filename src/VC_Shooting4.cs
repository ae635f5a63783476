/*
 * Runs one shooting turn of a shooter-versus-keeper duel. Intial caches UI, camera and sprite
 * references once, then sets up each turn: the countdown masks, the shooter and keeper, and the
 * arrow's angle limits. OnRenderUpdate records the local shooter's swipe and sends the resulting
 * shot parameters. OnFixedUpdate advances the state machine and the ball, auto-kicks when the
 * countdown runs out, and reports the result once the keeper has one. ReciveMessage replays a shot
 * that arrives over the network and moves to the round result view. OnLeave tears the turn down
 * and restores the fields for the next Intial.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Most per-turn fields below are set back to their declared defaults in OnLeave, so a change to a
/// default must be made in both places.
/// </summary>
public class VC_Shooting4 : VC_Fight
{
	private Transform result;
	private Player shooter;
	private Player keeper;
	private Camera shootCamera;

	private Image powerFill;
	private EventTrigger trigger;
	private Text powerVal;
	private Transform clickBallBg;
	private VC_HeadSculpture myHeadSculpture;
	private VC_HeadSculpture oppHeadSculpture;
	private GameObject powerSliderGo;

	private GameObject shootCameraRotatePivot;
	private Transform arrows;
	private Transform touchArea;
	private EventTrigger touchTrigger;
	private float touchAreaHeight;
	private Vector3 currentArrowAngleEluer;

	/// <summary>
	/// Reset to this same value in OnLeave.
	/// </summary>
	private Vector3 currentSwingVel = new Vector3 (0, 2, 0);
	private float operateTime;
	private float touspeed;
	private bool slide;
	/// <summary>
	/// Stays null until a touch begins. OnShootTouched records nothing while it is null.
	/// </summary>
	private uint? touchStartTime;
	/// <summary>
	/// A value of -1 marks "not set yet". These markers are cleared again by ResetAllShootPara and
	/// OnLeave.
	/// </summary>
	private float startY = -1;
	private float startTouchTime = -1;
	private float endY = -1;
	private float preTouchy = -1;
	private float slideTime;
	private float haveOperatedTime;
	/// <summary>
	/// Total countdown length. Intial and OnLeave overwrite it from the "ShooterOperateAllTime"
	/// config. It is compared with haveOperatedTime and with the frame id divided by the frame
	/// rate.
	/// </summary>
	private float operateAllTime = 15;
	private string powerSliderUint = "km/h";
	/// <summary>
	/// Set once a shot leaves. From then on CountDown stops updating the masks and kills the
	/// blinking tween.
	/// </summary>
	private bool ballShooted;
	private Tweener countDownBling;


	private Vector3 touchPoint = Vector3.zero;
	/// <summary>
	/// Default spin passed to Kick. OnLeave restores it to this value.
	/// </summary>
	private Quaternion ballRotateSpeed = Quaternion.Euler(-10, 0, 0);
	/// <summary>
	/// Multiplies the configured maximum ball speed in Kick. At 1 the configured value is
	/// unchanged.
	/// </summary>
	private float maxSpeedFactor = 1f;
	/// <summary>
	/// Last ball result seen by OnFixedUpdate. A change to it starts ShooterSendResult once per new
	/// result.
	/// </summary>
	private BallResult lastResult;

	private Vector3 initialSwingSpeed;
	private bool startAjustAcc;
	private bool haveKick;

	private CurvedUISettings curedUiSetting;

	private VC_Keeping keeping;

	private RectTransform powerBg;
	private RectTransform powerSliderHandle;
	private Sprite powerFillSprite;
	private Sprite powerFillNoBlendSprite;
	private Sprite powerFillExceedSprite;
	private Image bg;
	private RectTransform dymanicPower;
	private Vector3 powerBgPreLocalScale;
	private Vector3 blendSliderPreLocalScale;
	private Transform highPolyBall;
	/// <summary>
	/// Target that OnRenderUpdate eases the camera pivot toward. Null means the pivot is left
	/// alone.
	/// </summary>
	private Quaternion? newRotation;
	private ParticleSystem currentHintPar;
	private KeyValuePair<Vector3, RaycastHit?> lastTouchPoint;
    
	private RapidBlurEffect rapidBulrEffect;

	private GameObject powerObj;
	private bool cacheFlag;
	private RectTransform blendSliderRect;
	private bool needBlendSpeedSlider;
	private Slider powerSlider;
	private RectTransform powerSliderBg;
	private Transform handle;
	private bool haveNotifyPowerChanged;
	private EndDragCallBack endrag;
	private RectTransform kickBg;
	private Button kick;
	private MoveDirection powerMoveDirection;
	private Image handImage;
	private float currentPowrDeltaTime;
	private EventTrigger.Entry handlePointDownTrigger;
	/// <summary>
	/// Screen-space centre and pixel radius of the high-poly ball clone. Both are recomputed by
	/// RefreshHighBall.
	/// </summary>
	private Vector2 highPolyBallScreenPoint;
	private float highPolyBallScreenRadius;
	private MoveDirection arrowMoveDirection = MoveDirection.None;
	/// <summary>
	/// Swipe samples gathered while sliding. Each new touch clears the list.
	/// </summary>
	private List<TouchRecord> touchRecords = new List<TouchRecord> ();

	public float LeftAngle { get; set; }

	public float RightAngle { get; set; }

	public bool CanOverSpeed { get; set; }

	/// <summary>
	/// Runs at the start of every turn. The lookups inside the cacheFlag block run only on the
	/// first entry, because the flag is set at the end of this method.
	/// </summary>
	public override void Intial (params object[] paras)
	{
		base.Intial ();
		if (!cacheFlag) {
			keeping = this.GetComponetInView<VC_Keeping> ();
            operateAllTime = Player.GetShooterConfig<float>("ShooterOperateAllTime");
			shootCamera = CameraManager.Instance.GetCamera (CameraManager.CameraType.ShootCamera);
			touchArea = CoordinateSysExt.FindChildRecursive (transform, "TouchArea", false);
			touchAreaHeight = touchArea.GetComponent<RectTransform> ().rect.height;

			//设置近戏者倒计时显示的复用ui
			Transform mask_Switching = Singleton<ViewManager>.Instance.GetWidget ("ScoreBoard");
			// Single throws unless exactly one head sculpture of each type sits under the
			// ScoreBoard widget.
			VC_HeadSculpture[] headSculpture = mask_Switching.GetComponentsInChildren<VC_HeadSculpture> ();
			myHeadSculpture = headSculpture.Single (V => V.headSculptureType == VC_HeadSculpture.HeadSculptureTye.MySculpture);
			oppHeadSculpture = headSculpture.Single (V => V.headSculptureType == VC_HeadSculpture.HeadSculptureTye.OppSculpture);


			result = transform.Find ("Result");
			clickBallBg = transform.Find ("ClickBallBg");
			rapidBulrEffect = shootCamera.GetComponent<RapidBlurEffect> ();


			powerFillSprite = Singleton<SpritePool>.Instance.GetSprite ("UI/Match/powerfill");
			powerFillExceedSprite = Singleton<SpritePool>.Instance.GetSprite ("UI/Match/powerfill_exceed");
			powerFillNoBlendSprite = Singleton<SpritePool>.Instance.GetSprite ("UI/Match/powerfill01");

			arrows = ball.transform.Find ("Arrows");
		}
		// A new trigger is added on every entry. OnLeave destroys it, so entries and leaves must
		// stay paired.
		touchTrigger = touchArea.gameObject.AddComponent<EventTrigger> ();
		// The side whose turn it is gets a full mask (progress 1), and the other side is unmasked.
		// CountDown then shrinks that progress.
		if (myPlayer.IsShooting) {
			oppHeadSculpture.IsMask (false);

			oppHeadSculpture.SetMaskProgress (1);
			oppHeadSculpture.SetMaskText (string.Empty);


			myHeadSculpture.IsMask (true);
			myHeadSculpture.SetMaskText (string.Empty);
			myHeadSculpture.SetMaskProgress (1);
		} else {
			oppHeadSculpture.IsMask (true);

			oppHeadSculpture.SetMaskText (string.Empty);
			oppHeadSculpture.SetMaskProgress (1);

			myHeadSculpture.IsMask (false);
			myHeadSculpture.SetMaskProgress (1);
			myHeadSculpture.SetMaskText (string.Empty);

		}

		slideTime = 0;
		shooter = GetShooter ();
		keeper = GetKeeper ();
		// The operate chance enables touch handling in OnRenderUpdate until a shot is sent.
		shooter.haveOperateChance = true;
		CanOverSpeed = true;

		clickBallBg.gameObject.SetActive (false);
		// Only the local shooter switches to the shoot camera and gets a pivot.
		if (shooter.IsMyPlayer ()) {
			CameraManager.Instance.SwitchCamera (CameraManager.CameraType.ShootCamera);

			// Changing sharedMaterial tints every renderer that shares this material, not just
			// this arrow.
			arrows.transform.GetChild (0).GetComponent<Renderer> ().sharedMaterial.SetColor ("_TintColor", new Color (90f / 255, 90f / 255, 90f / 255));
			shootCameraRotatePivot = new GameObject ("ShootCameraRotatePivot");
			shootCameraRotatePivot.transform.position = ball.transform.position;
			Vector3 forward = shootCamera.transform.forward;
			// The pivot faces the camera's horizontal forward. Zeroing y keeps the pivot from
			// tilting.
			forward = new Vector3 (forward.x, 0, forward.z);
			shootCameraRotatePivot.transform.forward = forward;
            arrows.gameObject.SetActive(false);
        } else {
            arrows.gameObject.SetActive(false);
        }

		shooter.StateMachine.StartPlayerStateMachine ();
		rapidBulrEffect.enabled = false;

		// The goal edges are projected onto the XZ plane with x negated. Each arrow limit is the
		// unsigned angle from +Z to an edge, signed by which side of the ball that edge lies on,
		// then widened by tiredness. Example: with the ball at (0,0) and lp at (-3,11), the angle
		// is about 15.3, the sign is -1, and exAngle is 5 (tired 50 of 100, max 10), so LeftAngle
		// is about -20.3.
		Vector2 pos = new Vector2 (ball.transform.position.x, ball.transform.position.z);
		Vector2 lp = new Vector2 (-goal.MinEdge.ToUnityVector3 ().x, goal.MinEdge.ToUnityVector3 ().z);
		// The right edge reuses lp.y, so both edge points share the same depth.
		Vector2 rp = new Vector2 (-goal.MaxEdge.ToUnityVector3 ().x, lp.y);
		Vector2 lDir = lp - pos;
		Vector2 rDir = rp - pos;
		Vector2 forwardDir = new Vector2 (0, 1);

        float maxTicedVal = Player.GetShooterConfig<float>("Global_TiredValueMax");
        float exAngleMax = Player.GetShooterConfig<float>("Global_ArrowSwingExAngleMax");
        float exAngle = Singleton<DataCenter>.Instance.MyTiredValue / maxTicedVal * exAngleMax;

        LeftAngle = Vector2.Angle (lDir, forwardDir) * Mathf.Sign (lp.x - ball.transform.position.x) - exAngle;
		RightAngle = Vector2.Angle (rDir, forwardDir) * Mathf.Sign (rp.x - ball.transform.position.x) + exAngle;


        // OnLeave removes this handler, so repeated turns do not stack subscriptions.
        GameConfigurations.Instance.OnMyConfigChanged += InstanceOnMyConfigChanged;

		RefreshHighBall ();
		arrows.transform.rotation=Quaternion.Euler(Vector3.zero);

		cacheFlag = true;
		// Setting the property (not the field) reapplies the mask state to both head sculptures.
		NeedCountDown= true;
	}

	public Vector3 GetHandlePos ()
	{
		return kickBg.transform.position;
	}

	/// <summary>
	/// Ignores the drag end while the power background is not at full scale, and ignores it after a
	/// kick. The raw slider value is passed to Kick, which applies the strength mapping itself.
	/// </summary>
	private void Endrag_OnEndDragEvent (PointerEventData obj)
	{
		if (powerSliderBg.localScale != Vector3.one) {
			return;
		}
		if (haveKick) {
			return;
		}
		ClientInnerMsg sendMsg = new ClientInnerMsg (OPCODE_GAME.MsgAjustPowerEnd);
		Singleton<MessageDispatcher>.Instance.DispatchMessage (sendMsg);


		touspeed = powerSlider.value;
		haveKick = true;
		shooter.haveOperateChance = false;
		Kick (touchPoint, touspeed, ballRotateSpeed);
		powerSlider.enabled = false;
		powerVal.gameObject.SetActive (true);
		// Maps the slider onto a triangle that peaks at the middle. A value of 0.75 gives 1 - |1.5
		// - 1| = 0.5, and 0 or 1 give 0. The displayed speed is that factor's speed scaled by 36,
		// shown with one decimal.
		float speedFactor = 1- Mathf.Abs (2 * powerSlider.value - 1);
		powerVal.text = (ball.TouchFactorToSpeed (speedFactor, maxSpeedFactor) * 36).ToString ("f1") + powerSliderUint;
	}

	/// <summary>
	/// Rebuilds the ball clone shown by the high-poly camera. It is called from Intial and on
	/// MsgBallModelChanged. The previous clone is destroyed immediately, so only one clone exists
	/// at a time.
	/// </summary>
	private void RefreshHighBall ()
	{
		Camera highPolyCameraComponent = CameraManager.Instance.GetCamera (CameraManager.CameraType.HighPolyCamera);
		if (highPolyBall != null) {
			DestroyImmediate (highPolyBall.gameObject);
		}
		Transform originBall = ball.GetModel ();
		highPolyBall = Instantiate (originBall, highPolyCameraComponent.transform);
		Transform highpolyPin = highPolyCameraComponent.transform.Find ("ball_highpolyPin");
		highPolyBall.localPosition = highpolyPin.localPosition;
		highPolyBall.name = "ball_highpoly";
		highPolyBall.gameObject.layer = LayerMask.NameToLayer ("HighPolyCamera");
		highPolyBall.gameObject.SetActive (true);
        
		// Resizes the collider of the in-game ball model, not of the clone.
		originBall.GetComponent<SphereCollider> ().radius = 0.8f;
		Vector3 highPolyBallWorldPos = highPolyBall.transform.position;
		float ballColliderExtents = highPolyBall.GetComponent<Renderer> ().bounds.extents.x - 0.005f;
		//向左边偏移ballColliderExtents后、在dummyball x轴负方向上，所以鼠标触碰的点深入至少ballColliderExtents。
		Vector3 ballRightPos = new Vector3 (highPolyBallWorldPos.x - ballColliderExtents, highPolyBallWorldPos.y, highPolyBallWorldPos.z);
		highPolyBallScreenPoint = highPolyCameraComponent.WorldToScreenPoint (highPolyBallWorldPos);
		Vector2 screenPoint1 = highPolyCameraComponent.WorldToScreenPoint (ballRightPos);
		// Projects the centre and an edge point (offset by the renderer's x extent) to the screen,
		// and takes their x distance in pixels as the radius.
		highPolyBallScreenRadius = Math.Abs (screenPoint1.x - highPolyBallScreenPoint.x);
	}

	private void InstanceOnMyConfigChanged (string key, object newValue)
	{
		switch (key) {
		case "ArrowSwingSpeed":
			break;
		default:
			break;
		}
	}

	public void PauseRotateArrow ()
	{
		arrowMoveDirection = MoveDirection.None;
	}

	/// <summary>
	/// Returns the power slider and curved UI to their start state and clears the swipe markers, so
	/// the next shot starts from zero strength.
	/// </summary>
	private void ResetAllShootPara ()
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
	/// Local kick path, used by the power slider's drag end and by AutoClumsyKick. It computes and
	/// sends the shot, adds tiredness, scales the spin, and frees the shoot camera.
	/// </summary>
	private void Kick (Vector2 touchPoint, float speedFactor, Quaternion ballRotateSpeed)
	{
		haveKick = true;
		// Applies the same triangle mapping as the slider. The 0.2 passed by AutoClumsyKick
		// becomes 1 - |0.4 - 1| = 0.4.
		speedFactor = 1 - Mathf.Abs (2 * speedFactor - 1);
        arrowMoveDirection = MoveDirection.None;
#region 根据力度、触地点等参数、计算出本次射门参数
		shooter.haveOperateChance = false;
		ballShooted = true;
        myPlayer.ShootStrength = speedFactor;
        float maxBallSpeed = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
		maxBallSpeed *= maxSpeedFactor;
		// Writes the speed maximum, scaled by maxSpeedFactor, back to the shooter config under the
		// same key.
		Player.GetShooter ().SetConfig ("Att_BallSpeed_Max", maxBallSpeed);
		// The shot is built from the touch point, the strength and the arrow direction. The
		// opponent receives it through SyncShootingCmdMsg, and the keeper's operate chance is
		// opened.
		SShootingParams shootingParams = shooter.CalShootParas (touchPoint, speedFactor, arrows.transform.forward);
		keeper.haveOperateChance = true;

		SyncShootingCmdMsg syncShootingMsg = new SyncShootingCmdMsg ();
		syncShootingMsg.Failed = false;
		syncShootingMsg.BallParams = shootingParams;
		Singleton<Game>.Instance.SendExternalMsg (syncShootingMsg);
		Debug.Log ("send shoot paras");
#endregion


        float maxSpeed = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
        float tiredLeapFactor = Player.GetShooterConfig<float>("TiredValueLeapFactor");
        // Tiredness grows with launch speed relative to the maximum. Example: speed 20, max 40 and
        // leap factor 10 add 5.
        Singleton<DataCenter>.Instance.MyTiredValue += ball.m_initSpeed.Speed / maxSpeed * tiredLeapFactor;

		float maxControlSpeed = Player.GetShooterConfig<float> ("MaxBallSpeed_CurvCtrl");
		float shootSpeed = ball.m_initSpeed.Speed;
		// The spin limit grows with shot speed. Each rounded euler angle is divided by 180 and
		// scaled by that limit. Example: an angle of 30 with a limit of 6 gives x = 30 / 180 * 6 =
		// 1.
		float factorLimit = Player.GetShooterConfig<float> ("BallMaxRotateSpeed") * shootSpeed / maxControlSpeed;
		Quaternion rotateSpd = ballRotateSpeed;
		float x = AITool.RoundAngle (rotateSpd.eulerAngles.x) / 180 * factorLimit;
		float y = AITool.RoundAngle (rotateSpd.eulerAngles.y) / 180 * factorLimit;
		float z = 0;
		rotateSpd = Quaternion.Euler (x, y, z);
		ball.SetRotateSpeed (rotateSpd.ToMyRotation ());
        // Detaches the camera the same way OnLeave does, so it can move freely after the kick.
        shootCamera.transform.SetParent(CameraManager.Instance.transform.Find("DummyShootCamera"));
        CameraManager.Instance.ShooterCameraFreedom = true;
	}

	public override void OnFixedUpdate ()
	{
		// The shooter is fetched again every tick, so the field always points at the current
		// shooter.
		shooter = GetShooter ();
		shooter.StateMachine.OnFixedUpdate ();
		ball.OnFixedUpdate ();
		// Fires only after the ball has left Ready, once per change of result, and only after the
		// keeper has its result. Updating lastResult keeps the coroutine from restarting on every
		// tick.
		if (ball.BallState != BallState.Ready && ball.BallResult != lastResult && keeper.KeeperHaveGetResult()) {
			StartCoroutine (ShooterSendResult ());
			lastResult = ball.BallResult;
		}
		CountDown ();
	}

	/// <summary>
	/// Driven from OnFixedUpdate. The time left is clamped to [0, operateAllTime]. Example: a total
	/// of 15 with 12.4 elapsed gives 2.6 seconds left, a mask scale of about 0.17, and the text "2"
	/// once 2 is below CountDownSingalTime.
	/// </summary>
	private void CountDown ()
	{
		if (!NeedCountDown) {
            return;
        }
        uint deltaTimeMs = PK2.Time.DeltaTimeMs;
		float countdown = Mathf.Clamp (operateAllTime - haveOperatedTime, 0, operateAllTime);
		float scale = countdown / operateAllTime;
		if (!ballShooted) {

			if (myPlayer.IsShooting) {
				myHeadSculpture.SetMaskProgress (scale);
				if ((int)countdown < Constants.CountDownSingalTime) {
					myHeadSculpture.SetMaskText (((int)countdown).ToString ());
				} else {
					myHeadSculpture.SetMaskText (string.Empty);
				}
				oppHeadSculpture.IsMask (false);
			} else {
				oppHeadSculpture.SetMaskProgress (scale);
				if ((int)countdown < Constants.CountDownSingalTime) {
					oppHeadSculpture.SetMaskText (((int)countdown).ToString ());
				} else {
					oppHeadSculpture.SetMaskText (string.Empty);
				}
				myHeadSculpture.IsMask (false);
			}

			// At zero the local shooter auto-kicks. The kick sets ballShooted, so this branch runs
			// only once.
			if (countdown == 0) {
				if ((myPlayer.IsShooting) && countDownBling != null) {
					countDownBling.Kill ();
					countDownBling = null;
				}
				if (myPlayer.IsShooter) {
					AutoClumsyKick ();
				}
			}

			// The null check starts the endless red yoyo blink only once per turn. The local side
			// blinks every 0.5 s and the opponent's side every 0.3 s.
			if ((int)countdown == 3 && countDownBling == null) {
				if (myPlayer.IsShooting) {
					Image maskImage = myHeadSculpture.GetMask ();
					countDownBling = maskImage.DOBlendableColor (Color.red, 0.5f).SetLoops (-1, LoopType.Yoyo);
				} else {
					Image maskImage = oppHeadSculpture.GetMask ();
					countDownBling = maskImage.DOBlendableColor (Color.red, 0.3f).SetLoops (-1, LoopType.Yoyo);
				}
			}
			// Elapsed time is added after the checks, so the first tick still shows the full
			// countdown.
			haveOperatedTime += deltaTimeMs / Constants.SecondToMs;
		} else {
			if ((countDownBling != null)) {
                countDownBling.Kill ();
				countDownBling = null;
			}
		}
	}
    private bool needCountDown = true;
    public bool NeedCountDown {
        get {
            return needCountDown;
        }
        set {
            needCountDown = value;
            // Returns early until Intial has cached the head sculptures. The field still keeps the
            // new value.
            if (oppHeadSculpture == null || myHeadSculpture == null) {
                return;
            }
            if (!needCountDown) {
                oppHeadSculpture.IsMask (false);
                myHeadSculpture.IsMask (false);
            } else if (myPlayer.IsShooting) {
                myHeadSculpture.IsMask (true);
                oppHeadSculpture.IsMask (false);
            } else {
                myHeadSculpture.IsMask (false);
                oppHeadSculpture.IsMask (true);
            }
        }
    }

    /// <summary>
    /// Handles the local shooter's swipe. The camera pivot eases 10% of the remaining way toward
    /// newRotation on each frame.
    /// </summary>
    public override void OnRenderUpdate ()
	{
		if (shootCameraRotatePivot != null && newRotation != null) {
			shootCameraRotatePivot.transform.rotation = Quaternion.Lerp (shootCameraRotatePivot.transform.rotation, newRotation.Value, 0.1f);
		}
        //滑动相关
        if (myPlayer.IsKeeper || !shooter.haveOperateChance) {
			return;
		}
		if ((Input.touchCount) > 0 && (Input.GetTouch (0).phase == TouchPhase.Began)) {
			slide = true;
			touchStartTime = Tool.GetFrameTime ();
			touchRecords.Clear ();
		}

		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Ended) {
			// A touch is not treated as a shot if it has fewer than 10 samples or its start and
			// end lie under 10 pixels apart. Its samples are dropped and the shooter may swipe
			// again. The count check also keeps Last/First from running on an empty list.
			if (touchRecords.Count < 10 || Vector2.Distance (
				                                                                          new Vector2 (touchRecords.Last ().posX, touchRecords.Last ().posY), 
				                                                                          new Vector2 (touchRecords.First ().posX, touchRecords.First ().posY)
				                                                                      ) < 10f) {
				slide = false;
				touchRecords.Clear ();
				return;	
			}
			slide = false;
            if (shooter.IsMyPlayer() )
            {
                ball.TouchSpeedFactor = 1;
                SShootingParams shootingParams = shooter.CalShootParas(touchRecords);
                keeper.haveOperateChance = true;
                SyncShootingCmdMsg syncShootingMsg = new SyncShootingCmdMsg();
                syncShootingMsg.Failed = false;
                syncShootingMsg.BallParams = shootingParams;
                Singleton<Game>.Instance.SendExternalMsg(syncShootingMsg);
                Debug.Log("send shoot paras");
                touchRecords.Clear();

                // Clearing powerSlider makes OnLeave skip hiding it. Clearing the operate chance
                // ends input until the next turn.
                powerSlider = null;
                shooter.haveOperateChance = false;
			}
		}

		if (slide) {
			ShowFingerTrail(Player.TrailRenderer, shootCamera);
			OnShootTouched ();
		}
	}

    /// <summary>
    /// Adds a sample only when the pointer has moved. Positions are truncated to ushort, and y is
    /// flipped so that 0 is the top of the screen. The time is measured from touch start and also
    /// truncated to ushort.
    /// </summary>
    void OnShootTouched()
    {
        if (touchStartTime == null)
            return;
        bool hasNewPoint = true;
        uint deltaTime = Tool.GetFrameTime() - touchStartTime.Value;
        if (touchRecords.Count != 0)
        {
            var lastPoint = touchRecords.Last();
            hasNewPoint = !(lastPoint.posX == Input.mousePosition.x && lastPoint.posY == Input.mousePosition.y);
        }

        if (hasNewPoint)
        {
            var touchRecord = new TouchRecord();
            touchRecord.posX = (ushort)Input.mousePosition.x;
            touchRecord.posY = (ushort)(Screen.height - Input.mousePosition.y);
            touchRecord.time = (ushort)deltaTime;
            touchRecords.Add(touchRecord);
        }
    }

    /// <summary>
    /// Timeout kick with no touch point, low strength and a fixed spin. A ShootStrength of -1 marks
    /// a timed-out shot, as the receiving side also sets when the message frame is past the time
    /// limit.
    /// </summary>
    private void AutoClumsyKick ()
	{
		Kick (Vector2.zero, 0.2f, Quaternion.Euler (30, 0, 0));
		shooter.ShootStrength = -1;
		ballShooted = true;
		keeper.haveOperateChance = true;
	}

	/// <summary>
	/// Only the local shooter reports the result. It waits one frame at a time until the keeper has
	/// used its operate chance, and in LocalTest mode it clears that chance at once.
	/// </summary>
	IEnumerator ShooterSendResult ()
	{
		Player keeper = GetKeeper ();
		Player shooter = GetShooter ();
		if (!shooter.IsMyPlayer ()) {
			yield break;
		}
		while (keeper.haveOperateChance) {
			Debug.Log ("wait keeping paras");
			if (Constants.LocalTest) {
				keeper.haveOperateChance = false;
			}
			yield return null;
		}

		ShootingResultMsg shootResult = new ShootingResultMsg ();
		shootResult.IsGoal = ball.BallResult == BallResult.Goal;
		Debug.Log ("is goal:" + shootResult.IsGoal);
		Singleton<Game>.Instance.SendExternalMsg (shootResult);
	}

	public override void ReciveMessage (IMessage message)
	{
		base.ReciveMessage (message);
		switch (message.OpCode ()) {
		// Replays the opponent's shot on this side. A frame time at or past operateAllTime marks
		// the shot as timed out. Example: frame 900 at 60 frames per second gives 15, which is at
		// least 15.
		case OPCODE_GAME.OpSyncShootingCmd:
			keeper.haveOperateChance = true;
			Debug.Log ("receive sync shoot cmd");
			SyncShootingCmdMsg syncShootMessage = message as SyncShootingCmdMsg;
			SShootingParams ballParams = syncShootMessage.BallParams;
			if (syncShootMessage.FrameId / Singleton<FrameManager>.Instance.FrameRate >= operateAllTime) {
				shooter.ShootStrength = -1;
			}

			Vector3 ballDirection = new Vector3 (syncShootMessage.BallParams.Direction [0], syncShootMessage.BallParams.Direction [1], syncShootMessage.BallParams.Direction [2]);
			float rotSpeed = syncShootMessage.BallParams.RotSpeed;
			float maxRightBallShootAcc = Player.GetShooterConfig<float> ("MaxHorRightAcc");
			float maxLeftBallShootAcc = Player.GetShooterConfig<float> ("MaxHorLeftAcc");
			float maxHorizontalBallShootAcc = 0;
			// The larger of the two horizontal acceleration limits, times 1000, normalises the
			// received spin into the swing speed.
			if (maxLeftBallShootAcc > maxRightBallShootAcc) {
				maxHorizontalBallShootAcc = maxLeftBallShootAcc * 1000;
			} else {
				maxHorizontalBallShootAcc = maxRightBallShootAcc * 1000;
			}
			// The direction is remapped from (x,y,z) to (-y,z,x) and its x is dropped, leaving
			// only the elevation in the YZ plane. That angle to forward is signed negative only
			// when the direction points backward.
			Vector3 dir = new Vector3 (-ballDirection.y, ballDirection.z, ballDirection.x);
			dir = new Vector3 (0, dir.y, dir.z);

			float swingSpeed = rotSpeed / maxHorizontalBallShootAcc * 15;
			float dirSymbol = Vector3.Angle (dir, Vector3.forward) * Mathf.Sign (Vector3.Dot (dir, Vector3.forward));
            float minAngle = Player.GetShooterConfig<float>("minElevationAngle");
            float maxAngle = Player.GetShooterConfig<float>("maxElevationAngle");

            // Elevation below the minimum becomes positive spin, and anything else becomes
            // negative. Example: with a minimum of 5 and a maximum of 40, an angle of 2 gives (5 -
            // 2) / 5 * 15 = 9, and an angle of 20 gives -7.5.
            if (dirSymbol < minAngle) {
				dirSymbol = (minAngle - dirSymbol) / minAngle * 15;
			} else {
				dirSymbol = dirSymbol / maxAngle * 15;
				dirSymbol = -dirSymbol;
			}

			Quaternion rotateSpd = Quaternion.Euler (dirSymbol, swingSpeed, 0);
			float x = AITool.RoundAngle (rotateSpd.eulerAngles.x);
			float y = AITool.RoundAngle (rotateSpd.eulerAngles.y);
			float z = 0;
			rotateSpd = Quaternion.Euler (x, y, z);
			Ball.GetBall ().SetRotateSpeed (rotateSpd.ToMyRotation ());

			shooter.Shoot (ballParams);

			ballShooted = true;
			// A robot opponent's tiredness is raised with the same formula that Kick uses for the
			// local player.
			if (oppPlayer.IsRobot) {
                var maxSpeed = Player.GetShooterConfig<float>("Att_BallSpeed_Max");
                var tiredAdd = ball.m_initSpeed.Speed / maxSpeed * Player.GetShooterConfig<float>("TiredValueLeapFactor");
                Singleton<DataCenter> .Instance.OppTiredValue += tiredAdd;
            }
            break;
		case OPCODE_GAME.OpRoundFinished:
			bool isShooter = shooter.IsMyPlayer ();
			RoundFinishedMsg roundFinishedMsg = (message as RoundFinishedMsg);
			// Only the local shooter sees the goal text, but every client moves to the result
			// view.
			if (isShooter && roundFinishedMsg != null) {
				if (ball.BallResult == BallResult.Goal) {
					GoalResultText.Show (GoalResultText.GoalResult.Goal);

				} else {
					GoalResultText.Show (GoalResultText.GoalResult.OhNo);
				}
			}

			StartCoroutine (GoToRoundResultView ());
			break;
		case OPCODE_GAME.MsgBallShooted:
			arrows.gameObject.SetActive (false);
			break;
		case OPCODE_GAME.MsgShootReplay:
			ClientInnerMsg replay = message as ClientInnerMsg;
			bool toReplay = replay.Get<bool> ("replay");
			break;
		case OPCODE_GAME.MsgBallModelChanged:
			RefreshHighBall ();
			break;
		}
	}

	IEnumerator GoToRoundResultView ()
	{
		// The result delay is read from config and converted with SecondToMs before waiting.
		float waitSecond = Player.GetShooterConfig<int> ("STResultDelay") / Constants.SecondToMs;
		yield return new WaitForSeconds (waitSecond);
		Singleton<ViewManager>.Instance.SwitchView ("GameCore/RoundResultView");
	}

    /// <summary>
    /// Undoes Intial: it destroys the pivot, the trigger and the ball clone, unsubscribes, and
    /// kills the blink. It then restores each per-turn field. Writing the needCountDown field
    /// directly leaves the masks untouched here.
    /// </summary>
    public override void OnLeave ()
    {
        base.OnLeave ();
        if (powerSlider != null) {
            powerSlider.gameObject.SetActive (false);
        }
        shootCamera.transform.SetParent(CameraManager.Instance.transform.Find("DummyShootCamera"));
        if (shootCameraRotatePivot != null) {
            Destroy (shootCameraRotatePivot);
        }
		arrowMoveDirection = MoveDirection.None;
		shooter.StateMachine.Stop ();
		GameConfigurations.Instance.OnMyConfigChanged -= InstanceOnMyConfigChanged;
		if (highPolyBall != null) {
			Destroy (highPolyBall.gameObject);
		}
		Destroy (touchTrigger);

		if (countDownBling != null) {
			countDownBling.Kill ();
		}
		currentArrowAngleEluer = Vector3.zero;
		currentSwingVel = new Vector3 (0, 2, 0);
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
		ballRotateSpeed = Quaternion.Euler (-10, 0, 0);
		maxSpeedFactor = 1f;
		initialSwingSpeed = Vector3.zero;
		startAjustAcc = false;
		haveKick = false;
		newRotation = null;
		currentHintPar = null;
		needCountDown = true;

		// The blink tween blends the mask colors toward red, so both masks go back to translucent
		// black (alpha 180/255).
		Image maskImage = myHeadSculpture.GetMask ();
		maskImage.color = new Color (0, 0, 0, 180f / 255);
		haveNotifyPowerChanged = false;

        Image oppMaskImage = oppHeadSculpture.GetMask ();
        oppMaskImage.color = new Color (0, 0, 0, 180f / 255);
    }
}

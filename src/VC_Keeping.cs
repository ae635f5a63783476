/*
 * Runs the goalkeeper's side of a penalty round: it reads the keeper's movement limits from
 * config, plays a fade-in on the keeper camera, and shows a skill-ready countdown that ends with a
 * whistle. Arrow taps are buffered, and each step goes to the server through SyncMove; the
 * server's OpSyncMovingCmd reply sets countFrame, and KeeperMove then moves the keeper a fixed
 * distance on each fixed tick. A touch stores a screen point that the next fixed tick turns into a
 * click dive. A server dive command sets HaveDived, which blocks all movement until OpRedive plays
 * a get-up clip and SwitchAni clears it. Intial and OnLeave must be paired, because config-change
 * handlers are subscribed in one and removed in the other.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using PK2;
using LitJson;
using Pk2Proto;
using System.Linq;
using DG.Tweening;
using Google.Protobuf;

public class VC_Keeping: VC_Fight
{
	//ball相关 
	Transform result;

	//守门员相关
	Player keeper;
	/// <summary>
	/// Used both to turn the touched screen point into world space for the edge check and to
	/// project the keeper's spine onto the screen for the climb-up button.
	/// </summary>
	Camera keeperCamera;
    /// <summary>
    /// A touch is rejected when the keeper's Unity x lies beyond this value and the touch's world x
    /// is farther out still.
    /// </summary>
    private float keeperMaxHorDis = 8;
    /// <summary>
    /// Each moving tick covers this value times PK2.Application.Instance.FrameLength.
    /// </summary>
    float keeperMoveSpeed;

	float keeperMoveStep;
	Button leftArrow;
	Button rightArrow;

	/// <summary>
	/// Clamp range for the keeper's lateral (game-space y) position: the DummyGK y plus or minus
	/// KeeperMoveMaxOffset, so a dummy at 0 with an offset of 3 gives -3..3.
	/// </summary>
	float minKeeperY;
	float maxKeeperY;

	/// <summary>
	/// Set by the server dive command and cleared by SwitchAni or MsgRevertWorld; while true,
	/// SyncMove, KeeperMove, the cached click dive and incoming move commands do nothing.
	/// </summary>
	public bool HaveDived;

	/// <summary>
	/// Number of fixed ticks one step lasts; 0 when speed or step config is 0.
	/// </summary>
	int keepOnceStepNeedFrame;

	GameObject text_out;
	bool pressLeft;
	bool pressRight;
	bool isMoving;
	/// <summary>
	/// While true, OnRenderUpdate drops the current gesture and reads no touch input.
	/// </summary>
	bool isAjustArrow;
	/// <summary>
	/// -1 means idle, a positive value counts the ticks left in a step, and 0 means a step has just
	/// ended, so the next KeeperMove adds tiredness and calls StopMove.
	/// </summary>
	int countFrame = -1;

	/// <summary>
	/// Ball result seen on the previous fixed tick, so a change is reported only once.
	/// </summary>
	BallResult lastResult;

	/// <summary>
	/// Set when a touch begins and cleared later in the same OnRenderUpdate, so each touch yields
	/// exactly one dive point.
	/// </summary>
	bool slide;
	List<Vector2> gesture = new List<Vector2>();
	/// <summary>
	/// Holds only runs of one direction; for example Left, Left, Right leaves the queue empty, and
	/// the Right tap is not kept.
	/// </summary>
	Queue<SyncMovingCmdMsg.Types.Direction> bufferedMoveCmds = new Queue<SyncMovingCmdMsg.Types.Direction>();

	public bool getDiveEvent =false;
	/// <summary>
	/// After the first Intial, the arrow, result and climb-up lookups are skipped and the cached
	/// references are reused.
	/// </summary>
	bool cacheFlag;
	Button climbUp;

	float preDis = float.MaxValue;
	/// <summary>
	/// PopKeeperMoveCmd sends nothing while this is false; each OpSyncMovingCmd sets it back to
	/// true.
	/// </summary>
	bool moveRecieveFlag = true;

	private List<Vector2> cachedDivePoints = new List<Vector2>();

	private Transform SkillReadyBlock;
	private Text skillReadyTimeText;
	private Text tempSkillReadyTimeText;
	private Image skillReadyAnimtionImage;
	private Image skillReadyBgImage;
	/// <summary>
	/// Colours the shrinking countdown image, evaluated from 1 at the start down to 0 after four
	/// seconds.
	/// </summary>
	[SerializeField] Gradient _skillGradient;


	AnimationClip fadeInClip;
	Animator keeperCameraAnimator;
	/// <summary>
	/// While true, OnFixedUpdate steps the camera animator by hand with PK2.Time.DeltaTimeS until
	/// FadeInOver turns it off.
	/// </summary>
	bool keeperCameraUpdate;
	bool checkNeedHideDiveIcon;

	/// <summary>
	/// After OpRoundFinished, get-up handling and SwitchAni are skipped, except in replays.
	/// </summary>
	bool roundFinish;

	public float lastGetUpTime;

	/// <summary>
	/// Playing time given to every get-up clip except the right short-jump one, which uses 1
	/// second.
	/// </summary>
	float standUpOverTime = 0.8f;

	IEnumerator SkillReadyBlockTime()
	{
		// In the tutorial the block is hidden and the whistle plays at once.
		if (Singleton<Game>.Instance.IsIingTutorial)
		{
			SkillReadyBlock.gameObject.SetActive (false);
			Singleton<SoundsManger>.Instance.Play(SoundID.Whistle,false,false);
		}
		// Only a local keeper sees the countdown, and in the tutorial it stops here. The whole
		// sequence takes 4 seconds of countdown plus 1 second before the second whistle.
		if (GetKeeper().IsMyPlayer())
		{
			if (Singleton<Game>.Instance.IsIingTutorial)
			{
				yield break;
			}
			// Which skill count is shown depends on whether the local player is shooting.
			int skillCount = 0;
            if (this.myPlayer.IsShooting)
            {
                skillCount = Singleton<SkillManager>.Instance.GetEquipedShootSkillCount();
            }
            else
            {
                skillCount = Singleton<SkillManager>.Instance.GetEquipedKeepSkillCount();
            }

            //开始动画
            StartCoroutine(SkillCountTimeAimation(skillCount));
			SkillReadyBlock.gameObject.SetActive(true);
			SkillReadyBlock.GetComponentInChildren<Empty4Raycast>().enabled = false;

			//占时的时间
			tempSkillReadyTimeText.text = string.Empty;
			//显示时间倒计时
			if (skillCount == 0)
			{
				skillReadyTimeText.text = string.Empty;
				yield return new WaitForSeconds( 4f);
			}
			else
			{
				// Three numbers, each held for 4/3 s, fill the same 4 seconds as the blank wait
				// used when no skill is equipped.
				skillReadyTimeText.text = 3.ToString();
				yield return new WaitForSeconds( 4f/3f);
				skillReadyTimeText.text = 2.ToString();
				yield return new WaitForSeconds(4f / 3f);
				skillReadyTimeText.text = 1.ToString();
				yield return new WaitForSeconds( 4f/3f);
			}
			// Hiding the block also makes the image inactive, which ends the
			// SkillCountTimeAimation loop.
			SkillReadyBlock.gameObject.SetActive (false);
			transform.parent.FindNextLayerChild("VC_Skill").gameObject.SetActive (false);

			yield return new WaitForSeconds( 1f);
			Singleton<SoundsManger>.Instance.Play(SoundID.Whistle,false,false);
        }
	}

	/// <summary>
	/// Scales the image to 0.7, 0.9 or 1 for one, two or three equipped skills; other counts above
	/// zero keep their scale with a size of 1. It then shrinks the image toward 0 over four
	/// seconds. For example, with size 0.9 and two seconds left, the scale is Lerp(0, 0.9, 0.5) =
	/// 0.45. Because Lerp clamps, the scale stays at 0 after time goes negative, until the image is
	/// disabled.
	/// </summary>
	private IEnumerator  SkillCountTimeAimation(int equipedSkillCount)
	{
		//能量条件提醒
		skillReadyAnimtionImage.enabled = true;

		skillReadyBgImage.enabled = true;

		skillReadyAnimtionImage.SetNativeSize();
		skillReadyBgImage.SetNativeSize();

		float size = 1;

		switch (equipedSkillCount)
		{
			case 0:
				skillReadyAnimtionImage.enabled = false;
				skillReadyBgImage.enabled = false;
				yield break;
			case 1:
				skillReadyAnimtionImage.rectTransform.localScale = new Vector3(0.7f,0.7f,1);
				skillReadyBgImage.rectTransform.localScale = new Vector3(0.7f,0.7f,1);
				skillReadyTimeText.rectTransform.localScale = new Vector3(0.7f,0.7f,1);
				size = 0.7f;
				break;
			case 2:
				skillReadyAnimtionImage.rectTransform.localScale = new Vector3(0.9f,0.9f,1);
				skillReadyBgImage.rectTransform.localScale = new Vector3(0.9f,0.9f,1);
				skillReadyTimeText.rectTransform.localScale = new Vector3(0.9f,0.9f,1);
				size = 0.9f;
				break;
			case 3:
				skillReadyAnimtionImage.rectTransform.localScale = new Vector3(1f,1f,1);
				skillReadyBgImage.rectTransform.localScale = new Vector3(1f,1f,1);
				skillReadyTimeText.rectTransform.localScale = new Vector3(1f,1f,1);
				size = 1f;
				break;
		}

		float time = 4;
		while (skillReadyAnimtionImage.isActiveAndEnabled)
		{
			yield return null;
			// The coroutine yields before its first update, so the first frame still uses the full
			// time of 4.
			float animationSize = Mathf.Lerp(0,size,time / 4);
			skillReadyAnimtionImage.rectTransform.localScale = new Vector3(animationSize,animationSize,1);
			skillReadyAnimtionImage.color = _skillGradient.Evaluate(time / 4);
			time -= UnityEngine.Time.deltaTime;
		}
	}

	/// <summary>
	/// The UI lookups must finish before CalMoveFrame, because CalMoveFrame may hide the arrows.
	/// </summary>
	public override void Intial (params object[] paras)
	{
		base.Intial ();
		getDiveEvent = false;
		keeper = GetKeeper ();


        SkillReadyBlock = transform.parent.FindNextLayerChild("SkillReadyBlock");
		skillReadyTimeText = SkillReadyBlock.transform.FindChildRecursive("SkillReadyText").GetComponent<Text>();
		tempSkillReadyTimeText = SkillReadyBlock.transform.FindChildRecursive("TempText").GetComponent<Text>();
		skillReadyAnimtionImage = SkillReadyBlock.transform.FindChildRecursive("AnimationImage").GetComponent<Image>();
		skillReadyBgImage = SkillReadyBlock.transform.FindChildRecursive("BgImage").GetComponent<Image>();

		// The countdown starts on every round, whoever is keeper.
		StartCoroutine(SkillReadyBlockTime());

		if (!cacheFlag)
		{
			leftArrow = transform.FindChildRecursive("LeftArrow").GetComponent<Button> ();
			rightArrow = transform.FindChildRecursive("RightArrow").GetComponent<Button> ();
			result = transform.Find ("Result");
			climbUp = transform.Find("ClimbUp").GetComponent<Button>();
		}
		keeperCamera = CameraManager.Instance.GetCamera (CameraManager.CameraType.KeeperCamera);


		// KeeperMoveMaxOffset sets how far the keeper may move sideways from the DummyGK position.
		float keeperMoveMaxOffset = Player.GetKeeperConfig<float>("KeeperMoveMaxOffset");//守门员跳跃范围
		var keeperY = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyGK).position.ToMyVector3().y;

		minKeeperY = keeperY - keeperMoveMaxOffset;
		maxKeeperY = keeperY + keeperMoveMaxOffset;

		// Only a local keeper switches to and fades in the keeper camera. Camera following stays
		// off until FadeInOver.
		if (keeper.IsMyPlayer())
		{
			CameraManager.Instance.ResetCameraState (CameraManager.CameraType.KeeperCamera);
			CameraManager.Instance.SwitchCamera (CameraManager.CameraType.KeeperCamera);
			CameraManager.Instance.stopMoveKeeprCamera =true;
			keeperCameraAnimator = CameraManager.Instance.GetCamera (CameraManager.CameraType.KeeperCamera).GetComponent<Animator> ();
			keeperCameraAnimator.Play ("KeeperCameraFadeIn",0, 0);
			keeperCameraAnimator.Update (0);
			fadeInClip = AnimationManager.Instance.GetClip (keeperCameraAnimator,"KeeperCameraFadeIn");
			float time = fadeInClip.length;
			keeperCameraUpdate = true;

			// In the match guide, guide round 6 also opens a blocking window unless the beginner
			// tutorial is skipped.
			var skipBeginTutorial = GameConfigurations.Instance.GetMyConfig<bool>("SkipBeginerTutorial");
			if (!skipBeginTutorial && Archive.GetGuidLevel() == GuidLevel.MatchGuide)
			{
				if (ViewOperateGuidBase.Round == 6) {
					Singleton<ViewManager>.Instance.OpenWindow("EmptyBlockWindow", false);
				}
			}

			// The clip length is converted to milliseconds, so FadeInOver runs as a logic tick
			// task once the fade ends.
			Singleton<LogicTickTaskManager>.Instance.AddTask (new LogicFrameTask{Duration = (uint)(time * Constants.SecondToMs),Task = FadeInOver});
		}
		// A local, non-beginner keeper gets pointer-up listeners that feed AddToMoveBuffer. In
		// both branches the arrows start hidden.
		if (keeper.IsMyPlayer() && !Singleton<Game>.Instance.IsBeginner)
		{
			leftArrow.gameObject.SetActive (false);
			rightArrow.gameObject.SetActive (false);

			EventTrigger leftArrowTrigger = leftArrow.GetComponent<EventTrigger> ();
			EventTrigger.Entry entryLeftArrow = new EventTrigger.Entry ();
			//点击抬手
			entryLeftArrow.eventID = EventTriggerType.PointerUp;
			entryLeftArrow.callback.AddListener(OnLeftArrowUp);
			leftArrowTrigger.triggers.Add(entryLeftArrow);

			EventTrigger rightArrowTrigger = rightArrow.GetComponent<EventTrigger> ();
			EventTrigger.Entry entryRightArrow = new EventTrigger.Entry ();
			entryRightArrow.eventID = EventTriggerType.PointerUp;
			entryRightArrow.callback.AddListener(OnRightArrowPointUp);
			rightArrowTrigger.triggers.Add(entryRightArrow);
		}
		else 
		{
			leftArrow.gameObject.SetActive (false);
			rightArrow.gameObject.SetActive (false);
		}

		climbUp.gameObject.SetActive(false);

		keeper.haveOperateChance = true;

		checkNeedHideDiveIcon = false;

		keeper.StateMachine.StartPlayerStateMachine();

		CalMoveFrame ();
		// These handlers are removed in OnLeave; if they were not, each later Intial would add
		// another copy.
		GameConfigurations.Instance.OnMyConfigChanged += OnConfigChanged;
		GameConfigurations.Instance.OnOppConfigChanged+= OnConfigChanged;
		cacheFlag = true;
		roundFinish = false;

		cachedDivePoints.Clear ();
		// Lets OnClimbUp send one redive request until SwitchAni allows another.
		keeper.CanReDive = true;
	}

	void FadeInOver()
	{
		// Only when the local player is keeper does camera movement resume and the animator go
		// back to its default state; the guide start message is sent in every case.
		if (myPlayer.IsKeeper)
		{
			CameraManager.Instance.stopMoveKeeprCamera =false;

			keeperCameraUpdate = false;
			keeperCameraAnimator.Play ("Default");
		}
		ClientInnerMsg btn_out = new ClientInnerMsg (OPCODE_GAME.MsgStartOperateGuide);
		Singleton<MessageDispatcher>.Instance.DispatchMessage (btn_out);
	}

	void OnClimbUp()
	{
		// Sends at most one RediveMsg until CanReDive is set again, and hides the button in every
		// case.
		if (keeper.CanReDive)
		{
			keeper.CanReDive = false;
			var reDiveMsg = new RediveMsg ();
			Singleton<Game>.Instance.SendExternalMsg (reDiveMsg);
		}
		climbUp.gameObject.SetActive(false);
	}

	void CalMoveFrame()
	{
		keeperMoveSpeed = Player.GetKeeperConfig<float>("KeeperMoveSpeed");
		keeperMoveStep = Player.GetKeeperConfig<float>("KeeperMoveStep");
		if (keeperMoveSpeed != 0 && keeperMoveStep != 0)
		{
			// Frames per step are step / (speed × frame length). For example, a step of 1, a speed
			// of 5 and a frame length of 0.02 give RoundToInt(1 / 0.1) = 10 ticks.
			keepOnceStepNeedFrame = Mathf.RoundToInt (keeperMoveStep / (keeperMoveSpeed * PK2.Application.Instance.FrameLength));
		}
		else 
		{
			keepOnceStepNeedFrame = 0;
			leftArrow.gameObject.SetActive (false);
			rightArrow.gameObject.SetActive (false);
		}
	}

	void OnConfigChanged(string arg1, object arg2)
	{
		// Only a change to KeeperMoveStep triggers a recompute, which then rereads both speed and
		// step.
		switch (arg1)
		{
		case "KeeperMoveStep":
			CalMoveFrame ();
			break;
		}
	}


	/// <summary>
	/// Raises the right arrow point up event.
	/// </summary>
	/// <param name="arg0">Arg0.</param>
	void OnRightArrowPointUp (BaseEventData arg0)
	{
		// A pointer-up on the right arrow buffers one step to the right.
		AddToMoveBuffer(SyncMovingCmdMsg.Types.Direction.Right);
	}

	/// <summary>
	/// Raises the left arrow up event.
	/// </summary>
	/// <param name="arg0">Arg0.</param>
	void OnLeftArrowUp (BaseEventData arg0)
	{
		// A pointer-up on the left arrow buffers one step to the left.
		AddToMoveBuffer(SyncMovingCmdMsg.Types.Direction.Left);
	}


	void SyncMove(SyncMovingCmdMsg.Types.Direction moveDirection)
	{
		if (HaveDived)
		{ // 倒地切换动画时禁止移动。
			return;
		}

		// Asks the server for one step from the current position; the keeper does not move locally
		// until the OpSyncMovingCmd reply arrives.
		var move = new SyncMovingCmdMsg ();
		move.Direction = moveDirection;
		var position = keeper.GetPosition ();

		move.StepCount =  1;
		move.NowKeeperPos = new MsgVector3{ X = position.x, Y = position.y, Z = position.z };

		Singleton<Game>.Instance.SendExternalMsg (move);
	}

	// 结束时收到服务器返回的坐标即可完全同步。
	void SyncStop()
	{
		// A zero-step message with no position, sent before a click dive so that the server stops
		// the keeper.
		var move = new SyncMovingCmdMsg ();
		move.StepCount = 0;
		move.NowKeeperPos = null;
		Singleton<Game>.Instance.SendExternalMsg (move);
	}

	/// <summary>
	/// A tap in the same direction as the last queued one is added, and a tap in the opposite
	/// direction cancels all pending taps.
	/// </summary>
	private void AddToMoveBuffer(SyncMovingCmdMsg.Types.Direction direction)
	{
		// buffer为空，或者相同向量添加到buffer尾部。
		if (bufferedMoveCmds.Count == 0 || bufferedMoveCmds.Last() == direction)
		{
			bufferedMoveCmds.Enqueue(direction);
		}
		else
		{
			// 否则（方向不同）清空buffer队列。
			bufferedMoveCmds.Clear();
		}
	}


	/// <summary>
	/// The order matters: send the next buffered step, advance the current step, run the cached
	/// click dive, update the keeper and its state machine, then check the ball result.
	/// </summary>
	public override void OnFixedUpdate ()
	{
		if (keeperCameraUpdate)
		{
			if (keeperCameraAnimator != null)
				keeperCameraAnimator.Update (PK2.Time.DeltaTimeS);
		}
		PopKeeperMoveCmd ();
		KeeperMove ();

		// 移动后滑动点击屏幕上其他区域可直接扑
		if (!HaveDived && cachedDivePoints.Count > 0)
		{
			// Only the latest touch point is used, and all cached points are dropped after the
			// dive.
			Vector2 cachedDivePoint = cachedDivePoints.Last ();
            if (myPlayer.IsKeeper)
			    SyncStop ();
			keeper.DiveByClick (cachedDivePoint);
			gesture.Clear ();
			cachedDivePoints.Clear ();
		}
		keeper.OnFixedUpdate ();
		keeper.StateMachine.OnFixedUpdate();

		// Because lastResult is updated on every tick, a result is reported once per change while
		// the ball is not Ready, and only by a local keeper.
		if (ball.BallState != BallState.Ready)
		{
			if (ball.BallResult != lastResult)
			{
				KeepingResultMsg msg = new KeepingResultMsg ();
				msg.IsGoal = ball.BallResult == BallResult.Goal;

                if (keeper.IsMyPlayer())
				{
					Singleton<Game>.Instance.SendExternalMsg (msg);
					ClientInnerMsg btn_out = new ClientInnerMsg (OPCODE_GAME.MsgLocalGetGoalResult);
					Singleton<Game>.Instance.ReciveMessage (btn_out);
				}
			}
		}
		lastResult = ball.BallResult;
	}

	/// <summary>
	/// Sends at most one step per tick, and only when countFrame is -1 or 0, so a step never
	/// overlaps the one still running.
	/// </summary>
	private void PopKeeperMoveCmd()
	{
		// 客户端没有从缓存里pop方向指令的情况
		if (bufferedMoveCmds.Count == 0)
		{
			return;
		}

		// 因为要计算为另外的玩家坐标，所以这个时候没办法滑动。
		if (!moveRecieveFlag)
		{
			return;
		}

		// 上一个指令没执行完，且时间差太小就发送该指令的情况下不可行。
		if(countFrame>0)
		{
			return;
		}

		var moveDirection = bufferedMoveCmds.Dequeue();
		SyncMove(moveDirection);
	}


	/// <summary>
	/// Resets the step state and plays GkReady only if another clip is playing, so the ready loop
	/// is not restarted.
	/// </summary>
	void StopMove()
	{
		isMoving = false;
		pressLeft = false;
		pressRight = false;
		countFrame = -1;
		if (keeper.CurrentAniName != keeper.AnimationIdToName(AnimationId.GkReady))
		{
			keeper.SetAnimationClip (AnimationId.GkReady, true);
		}
	}

	void KeeperMove()
	{
        // The FastMove trail is shown during any clip other than GkReady, even after a dive.
        if (Singleton<SkillManager>.Instance.IsUsingSkill(SkillName.FastMove))
        {
            if (this.keeper.GetAnimationCurrentClipId() == AnimationId.GkReady)
            {
                ramEffect.Instance.CloseTrailEffect(keeper.transform);
            }
            else
            {
                ramEffect.Instance.OpenTrailEffect(keeper.transform);
            }
        }

        if ( HaveDived )
		{
			return;
		}
		// A finished step adds TiredValueSidestepFactor to the local keeper's tiredness, or to the
		// opponent's if the keeper is a robot.
		if (countFrame == 0)
		{
           
            if (keeper.IsMyPlayer())
            {
                float TiredValueSidestepFactor = Player.GetKeeperConfig<float>("TiredValueSidestepFactor");
                Singleton<DataCenter>.Instance.MyTiredValue += TiredValueSidestepFactor;
            }
            if (keeper.IsRobot) 
            {
                float TiredValueSidestepFactor = Player.GetKeeperConfig<float>("TiredValueSidestepFactor");
                Singleton<DataCenter>.Instance.OppTiredValue += TiredValueSidestepFactor;
            }

            StopMove ();
		}

		// Moves along game-space y and clamps. For example, at 0.1 per tick from y 2.95 with a
		// maximum of 3, the keeper stops at 3.
		if (pressLeft && countFrame>0)
		{
			isMoving = true;

			var position = keeper.GetPosition();
			float temp = keeperMoveSpeed * PK2.Application.Instance.FrameLength;
			position = new Vector3(position.x, Mathf.Clamp(position.y - temp, minKeeperY, maxKeeperY), position.z);
			keeper.SetPosition(position);
			countFrame--;
		}
		if (pressRight && countFrame>0)
		{
			isMoving = true;

			var position = keeper.GetPosition();
			float temp = keeperMoveSpeed * PK2.Application.Instance.FrameLength;
			position = new Vector3(position.x, Mathf.Clamp(position.y + temp, minKeeperY, maxKeeperY), position.z);
			keeper.SetPosition(position);
			countFrame--;
		}
	}

	/// <summary>
	/// The base class and the state machine update every frame; after them, touch handling applies
	/// only to the keeper side.
	/// </summary>
	public override void OnRenderUpdate ()
	{
		base.OnRenderUpdate();
		keeper.StateMachine.OnRenderUpdate();
		if (myPlayer.IsShooter)
		{
			return;
		}

		if (isAjustArrow)
		{			
			slide = false;
			getDiveEvent = false;
			if (gesture != null)
			{
				gesture.Clear ();
			}
			return;
		}


		// A press or release over UI is ignored unless a touch has already started.
		if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
		{
			if (IsPointerOverUIObject())
			{
				if (!slide)
				{
					return;
				}
			}
		}
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				if (IsPointerOverUIObject())
				{
					if (!slide)
					{ // 在UI上滑动时，忽略。
						return;
					}
				}
			}
		}

		// 禁用双方点击
		if (!keeper.haveOperateChance)
		{
			// Turned off by the server dive command until SwitchAni or MsgRevertWorld turns it
			// back on.
			return;
		}

			if (Input.touchCount > 0)
			{
				// A new touch hides the arrows, shows the light marker and, outside the FAQ and
				// except in guide round 5, hides the guide hand.
				if (Input.GetTouch (0).phase == TouchPhase.Began)
				{
					//标识启动轨迹
					slide = true;
					//重置轨迹
					gesture.Clear ();
					leftArrow.gameObject.SetActive (false);
					rightArrow.gameObject.SetActive (false);

					KeeperClickControl.ShowLightState ();
					if (!Win_FAQ.isFAQ)
					{
						int round = Archive.GetGuideRound();
						if (round!=5)
						{
							ClientInnerMsg btn_out1 = new ClientInnerMsg(OPCODE_GAME.MsgGuideRround5HandHide);
							Singleton<MessageDispatcher>.Instance.DispatchMessage (btn_out1);
						}
					}
				}
			}
			if (slide)
			{
				gesture.Add (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				KeeperClickControl.SetScreenPos (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
			}


			if (slide)
			{
				slide = false;

				// A non-local keeper only clears slide, and the point is dropped at the next
				// touch.
				if (keeper.IsMyPlayer())
				{
					if (gesture.Count <= 0)
					{
						KeeperClickControl.Hide ();
						return;
					}
					// 过于接近边沿的时候，不可以扑进球。
                    if (Mathf.Abs(keeper.GetPosition().ToUnityVector3().x) > keeperMaxHorDis)
                    {
                        // Projects the touch at depth 1 through the keeper camera and compares
                        // absolute x values. For example, with the keeper at x 9, a touch at world
                        // x -10 is rejected and one at x 4 is accepted.
                        Vector2 lastPos = gesture.Last();
                        if (Mathf.Abs(keeperCamera.ScreenToWorldPoint(new Vector3(lastPos.x, lastPos.y, 1)).x) > Mathf.Abs(keeper.GetPosition().ToUnityVector3().x))
                        {
                            KeeperClickControl.FadeRedStateAlpha(0.5f, 0.3f, () => KeeperClickControl.Hide());
                            getDiveEvent = false;
                            gesture.Clear();
                            slide = false;
						return;
                    }
                    }
                    cachedDivePoints.Add(gesture.Last()); // 滑动手势的时候，直接使用最后一个滑动的屏幕坐标作为Dive的方向和时间
                    getDiveEvent = true;
                    gesture.Clear();
					KeeperClickControl.FadeDarkStateAlpha (0.5f,0.3f, KeeperClickControl.Hide);
				}
			}
	}

	public override void ReciveMessage (IMessage message)
	{
		base.ReciveMessage (message);
		var opcode = message.OpCode ();
		switch (opcode)
		{
		case OPCODE_GAME.OpSyncGkeepingCmd: // 服务器推送该指令。
			// A dive command is ignored if the message is of another type or if a dive is already
			// under way.
			if (!(message is SyncGKeepingCmdMsg gkeepCmd) || HaveDived)
			{
				return;
			}
			if (gkeepCmd == null) {
				return;
			}
			// 收到动画播放指令之后，阻止客户端播放移动动画，同时将动画播放完毕。

			keeper.haveOperateChance = false;
			HaveDived = true;

            // When IsJumpOpp is set and the keeper is not a robot, the dive is mirrored: direction
            // and velocity y and touch x are negated, so a Direction[1] of 0.4 becomes -0.4.
            if (Player.GetKeeperConfig<bool>("IsJumpOpp") && !(Player.GetKeeper().IsRobot))
            {
                gkeepCmd.KeepParams.Direction[1] = -gkeepCmd.KeepParams.Direction[1];
                gkeepCmd.KeepParams.Velocity[1] = -gkeepCmd.KeepParams.Velocity[1];
                gkeepCmd.KeepParams.Touch[0] = -gkeepCmd.KeepParams.Touch[0];
            }

            keeper.DiveByParas (gkeepCmd.KeepParams);
			getDiveEvent = false;
			checkNeedHideDiveIcon = true;
			break;
		case OPCODE_GAME.MsgShooterStartRun:
		case OPCODE_GAME.MsgBallShooted:
			SkillReadyBlock.gameObject.SetActive (false);
			break;
		case OPCODE_GAME.OpRoundFinished:
			KeeperClickControl.Hide ();
			roundFinish = true;
			break;
		case OPCODE_GAME.OpSyncMovingCmd: // 全局输入
			// Any move reply, even one ignored below, allows the next buffered step to be sent.
			moveRecieveFlag = true;
			if (HaveDived)
			{ // 扑的时候禁用移动
				return;
			}

			if (Singleton<Game>.Instance.IsBeginner)
			{ // 登场动画的时候不可以移动
				return;
			}

			var moveCmd = message as SyncMovingCmdMsg;
			// Any direction other than Right is handled as a left step.
			if (moveCmd.Direction == SyncMovingCmdMsg.Types.Direction.Right)
			{
				var rightPos = moveCmd.NowKeeperPos;
				if (rightPos != null)
				{
					keeper.SetPosition(new Vector3(rightPos.X, rightPos.Y, rightPos.Z));
				}
				isMoving = false;
				// For example, 10 ticks per step × StepCount 1 = 10 ticks. A StepCount of 0 gives
				// 0, which the next KeeperMove treats as a finished step.
				countFrame = (int)(keepOnceStepNeedFrame * moveCmd.StepCount);
				pressRight = true;
				pressLeft = false;
				keeper.SetAnimationClip (AnimationId.GkMoveToRight, true);
			}
			else
			{
				var leftPos = moveCmd.NowKeeperPos;
				if (leftPos != null)
				{
					keeper.SetPosition(new Vector3(leftPos.X, leftPos.Y, leftPos.Z));
				}
				isMoving = false;
				countFrame = (int)(keepOnceStepNeedFrame * moveCmd.StepCount);
				pressLeft = true;
				pressRight = false;
				keeper.SetAnimationClip (AnimationId.GkMoveToLeft, true);
			}
			break;
		case OPCODE_GAME.MsgRevertWorld:
			// Taking the current result as already seen stops the reverted state from being
			// reported again.
			lastResult = ball.BallResult;
			keeper.haveOperateChance = true;
			HaveDived = false;

			bufferedMoveCmds.Clear();
			cachedDivePoints.Clear ();
			break;
		case OPCODE_GAME.MsgCanRedive:
			if (myPlayer.IsShooter)
				return;
			string currentAniName = keeper.GetAnimationCurrentName ();
			// No climb-up button is shown while a clip whose name contains "wb" (in any case) is
			// playing.
			if (currentAniName.ToLower ().Contains ("wb")) {
				return;
			}
			Vector3 middlePosition = Singleton<Dummys>.Instance.GetDummyTransform (Dummys.DummyType.Dummy_Bip01Spine1, keeper.transform).position;

			// The keeper's spine is mapped from world space to screen space through the keeper
			// camera, then into the button parent's local space through the UI camera.
			Vector2 recoverScreenPositin = (Vector2)keeperCamera.WorldToScreenPoint (middlePosition);
			Vector2 localPosition;
			RectTransformUtility.ScreenPointToLocalPointInRectangle (climbUp.transform.parent.GetComponent<RectTransform> (), recoverScreenPositin, CameraManager.Instance.GetCamera (CameraManager.CameraType.UICamera), out localPosition);
			climbUp.GetComponent<RectTransform> ().anchoredPosition = localPosition;
			climbUp.gameObject.SetActive (true);

			break;
		case OPCODE_GAME.OpRedive:
			//如果这一轮结束了
			if (roundFinish && Singleton<Game>.Instance.GameType!= GAME_TYPE.GAME_REPLAY)
			{
				//不跳转动画
				return;
			}

			// Stops the state machine so that it cannot replace the get-up clip.
			keeper.StateMachine.Stop();
			var currentClipId = keeper.GetAnimationCurrentClipId ();

			lastGetUpTime = UnityEngine.Time.time;

			if (keeper.IsMyPlayer())
			{
				// Speeds up the get-up clip for the keeper's side. ReStartKeep sets both speeds
				// back to 1.
				var getupSpeed = GameConfigurations.Instance.GetMyConfig<float>("AnimationGetUpSpeed");
				AnimationManager.Instance.mySpeed = 1f * getupSpeed;
			}
			else
			{
				var getupSpeed = GameConfigurations.Instance.GetOppConfig<float>("AnimationGetUpSpeed");
				AnimationManager.Instance.oppSpeed = 1f * getupSpeed;
			}
			// Each landing clip has its own get-up clip, which then calls ReStartKeep with offset
			// correction. GkLanding90 and standing clips restart straight away.
			switch (currentClipId)
			{
				case AnimationId.GkLanding_45:
					StandUpFromLanding45 ();
					break;
				case AnimationId.GkLanding135:
					StandUpFromLanding135 ();
					break;
				case AnimationId.GkLanding45Roll:
					StandUpFromLanding45Roll ();
					break;
				case AnimationId.GkLanding135Roll:
					StandUpFromLanding135Roll ();
					break;
				case AnimationId.GkLanding90:
					ReStartKeep (); // 收地坐姿起身到站姿时，没有偏移，不需要re-start动画
					break;
				case AnimationId.GkShortJumpLNB:
					StandUpFromShortJumpLNB ();
					break;
				case AnimationId.GkShortJumpRNB:
					StandUpFromShortJumpRNB ();
					break;
				default: // 站姿时，不用执行起身动画，用Re-Start动画覆盖不需要起身动画。
					ReStartKeep ();
					break;
			}
			// 起身动画播完，可进行移动操作，且可以扑开等待服务器推送。
			Debug.Log ("recive can dive msg");
			break;
		}
	}

	private void StandUpFromShortJumpRNB()
	{
		// Uses a fixed 1 second in place of standUpOverTime.
		keeper.SetAnimationClip (AnimationId.gkSaveMiddleRNbGetUp, true, time: 1f, callBack: a => {
			ReStartKeep (true);
		});
	}

	private void StandUpFromShortJumpLNB()
	{
		keeper.SetAnimationClip (AnimationId.gkSaveMiddleLNbGetUp, true, time: standUpOverTime, callBack: a => {
			ReStartKeep (true);
		});
	}

	private void StandUpFromLanding135Roll()
	{
		keeper.SetAnimationClip (AnimationId.gk_landingOver135NBGetUp, true, time: standUpOverTime, callBack: a => {
			ReStartKeep (true);
		});
	}

	private void StandUpFromLanding45Roll()
	{
		keeper.SetAnimationClip (AnimationId.gkLandingBelow45NbGetUp, true, time: standUpOverTime, callBack: a => {
			ReStartKeep (true);
		});
	}

	private void StandUpFromLanding135()
	{
		keeper.SetAnimationClip (AnimationId.gkLanding135NBGetUp,true, time: standUpOverTime,callBack: a => {
			ReStartKeep (true);
		});
	}

	private void StandUpFromLanding45()
	{
		keeper.SetAnimationClip (AnimationId.gkLanding45NBGetUp, true, time: standUpOverTime, callBack: a => {
			ReStartKeep (true);
		});
	}


	// needCalAniOffsetWhenAniEnd 结束之后，通常根据骨架root和骨盆节点8pp7的位置重新计算位置坐标，因为扑倒的时候，位置坐标是不为零点的，站起来之后没有8pp7的Dummy没办法为零点。此时需要通过dummy的位置来计算玩家的正确位置。
	private void ReStartKeep(bool needCalAniOffset=false)
	{
		// Defers the speed reset and SwitchAni to a zero-duration LogicTickTaskManager task, so
		// they run on the logic tick rather than inside the animation callback.
		Singleton<LogicTickTaskManager>.Instance.AddTask (new LogicFrameTask{ Duration = 0, Task = () =>{
			AnimationManager.Instance.mySpeed = 1;
			AnimationManager.Instance.oppSpeed = 1;
			SwitchAni(needCalAniOffset);
		} });
	}


	void SwitchAni(bool needCalAniOffset=false)
	{
		if (roundFinish && Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_REPLAY)
		{
			return;
		}
		if (needCalAniOffset)
		{
			// Replays the current clip, then places the keeper at the Unity x of the boot dummy,
			// where the body lies, while height and depth come from the goalkeeper dummy.
			keeper.SetAnimationClip (keeper.GetAnimationCurrentClipId ());

			Vector3 bootPosition = Singleton<Dummys>.Instance.GetDummyCenterPos (Dummys.DummyType.DummyBoot, keeper.transform);
			Vector3 dummyGKPosition = Singleton<Dummys>.Instance.GetDummyTransform (Dummys.DummyType.DummyGK).position;
			bootPosition = new Vector3 (bootPosition.x, dummyGKPosition.y, dummyGKPosition.z);
			keeper.SetPosition (bootPosition.ToMyVector3 ());
		}
		// Turns movement, touches, dive commands and the climb-up redive back on.
		keeper.StateMachine.StartPlayerStateMachine();
		keeper.haveOperateChance = true;
		HaveDived = false;

		keeper.CanReDive = true;
	}

	public override void OnLeave ()
	{
		// Removes the config handlers added in Intial and sets the movement, gesture and result
		// state back to idle, so that the next Intial starts clean.
		base.OnLeave ();
		GameConfigurations.Instance.OnMyConfigChanged -= OnConfigChanged;
		GameConfigurations.Instance.OnOppConfigChanged-= OnConfigChanged;
		keeper.StateMachine.Stop();
		keeperMoveSpeed = 0;
		keeperMoveStep = 0;
		minKeeperY = 0;
		maxKeeperY = 0;
		HaveDived = false;
		keepOnceStepNeedFrame = 0;
		pressLeft = false;
		pressRight = false;
		isMoving = false;
		isAjustArrow = false;
		countFrame = -1;
		lastResult = BallResult.Unknow;
		slide = false;
		// Replaced with a new list rather than cleared.
		gesture = new List<Vector2>();
		getDiveEvent = false;
		ramEffect.Instance.CloseTrailEffect (keeper.transform);

		KeeperClickControl.Hide ();

		cachedDivePoints.Clear ();
	}
}

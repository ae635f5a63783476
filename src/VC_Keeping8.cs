/*
 * Runs the goalkeeper's side of a keeping round. Arrow presses queue one-step sidestep commands
 * that go out through Game.SendExternalMsg one at a time. Each echoed move command gives the
 * keeper a frame budget to slide along Y between clamp bounds. A screen touch stores a dive point
 * that the fixed update turns into a dive, and a server keeping command dives the keeper by
 * parameters and blocks further moves. A redive message plays a get-up clip, then restarts keeping
 * through a logic task. Intial must run before the updates, and OnLeave undoes its subscriptions
 * and state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using PK2;
using Pk2Proto;
using UnityEngine.EventSystems;
using System.Linq;
using DG.Tweening;
public class VC_Keeping8 : VC_Fight
{
    /// <summary>
    /// Step counter: -1 means idle, above 0 means frames of the current step still to move, and 0
    /// means the step has just ended, so the next KeeperMove stops and adds tiredness.
    /// </summary>
    private int countFrame = -1;
    private Transform result;
    private Player keeper;
    private Camera keeperCamera;
    private float keeperMoveSpeed;
    private float keeperMoveStep;
    private Button leftArrow;
    private Button rightArrow;
    /// <summary>
    /// Vertical bounds for the keeper's position, centred on the DummyGK transform; sidesteps
    /// change Y, not X.
    /// </summary>
    private float minKeeperY;
    private float maxKeeperY;
    /// <summary>
    /// When the keeper's absolute X is beyond this, a touch farther out in world X than the keeper
    /// is rejected instead of becoming a dive.
    /// </summary>
    private float keeperMaxHorDis = 8f;
    /// <summary>
    /// Screen points of the current touch; it is cleared when a touch begins and after each dive
    /// point is taken.
    /// </summary>
    private List<Vector2> gesture = new List<Vector2>();
    public bool HaveDived = false;
    /// <summary>
    /// Number of fixed frames one sidestep lasts, from CalMoveFrame; 0 makes every move stop at
    /// once.
    /// </summary>
    private int keepOnceStepNeedFrame = 0;
    private GameObject text_out;
    private bool pressLeft;
    private bool pressRight;
    private bool isMoving;
    private bool isAjustArrow;
    /// <summary>
    /// Ball result seen on the previous fixed update, so a result change is reported only once.
    /// </summary>
    private BallResult lastResult;
    /// <summary>
    /// Holds only presses in one direction; a press the other way empties it instead of being
    /// queued.
    /// </summary>
    Queue<SyncMovingCmdMsg.Types.Direction> bufferedMoveCmds = new Queue<SyncMovingCmdMsg.Types.Direction>();

    bool slide = false;
    float preDis = float.MaxValue;
    public bool getDiveEvent = false;
    private bool cacheFlag = false;
    private Button climbUp;
    /// <summary>
    /// Cleared by SyncMove and set again when OpSyncMovingCmd arrives, so only one move command is
    /// in flight at a time.
    /// </summary>
    private bool moveRecieveFlag = true;
    private bool checkNeedHideDiveIcon = false;
    /// <summary>
    /// Set on OpRoundFinished; outside replays it blocks redive handling and the restart in
    /// SwitchAni.
    /// </summary>
    private bool roundFinish = false;
    private EventTrigger.Entry leftArrowEntry;
    private EventTrigger.Entry rightArrowEntry;
    /// <summary>
    /// Dive points taken in OnRenderUpdate and consumed in OnFixedUpdate, which uses only the last
    /// one.
    /// </summary>
    private List<Vector2> cachedDivePoints = new List<Vector2>();
    /// <summary>
    /// Passed to SetAnimationClip for most get-up clips.
    /// </summary>
    private float standUpOverTime = 0.8f;
    /// <summary>
    /// Resets per-round state and hooks config events; OnLeave removes the same handlers, so the
    /// two calls must stay paired.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial();
        getDiveEvent = false;
        keeper = GetKeeper();
        // Child lookups happen only on the first Intial; later rounds reuse the cached references.
        if (!cacheFlag)
        {
            leftArrow = this.transform.FindChildRecursive("LeftArrow").GetComponent<Button>();
            rightArrow = this.transform.FindChildRecursive("RightArrow").GetComponent<Button>();
            result = this.transform.Find("Result");
            climbUp = this.transform.Find("ClimbUp").GetComponent<Button>();
        }

        keeperCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.KeeperCamera);
        float maxOffset = Player.GetKeeperConfig<float>("KeeperMoveMaxOffset");
        float centerY = Dummys.Instance.GetDummyTransform(Dummys.DummyType.DummyGK).position.ToMyVector3().y;
        // Example: a centre Y of 0 and a KeeperMoveMaxOffset of 2 give a range of -2 to 2.
        minKeeperY = centerY - maxOffset;
        maxKeeperY = centerY + maxOffset;

        if (keeper.IsMyPlayer())
        {
            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.KeeperCamera);
        }
        if (keeper.IsMyPlayer() && !Game.Instance.IsBeginner)
        {
            leftArrow.gameObject.SetActive(false);
            {
                EventTrigger trigger = leftArrow.GetComponent<EventTrigger>();
                trigger.triggers.Remove(leftArrowEntry);
                EventTrigger.Entry entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.PointerDown;
                entry.callback.AddListener(OnLeftArrowUp);
                // The entry from an earlier round is removed first, so each arrow keeps one
                // entry.
                trigger.triggers.Add(entry);
                leftArrowEntry = entry;
            }

            rightArrow.gameObject.SetActive(false);
            {
                EventTrigger trigger = rightArrow.GetComponent<EventTrigger>();
                trigger.triggers.Remove(rightArrowEntry);
                EventTrigger.Entry entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.PointerDown;
                entry.callback.AddListener(OnRightArrowPointUp);
                trigger.triggers.Add(entry);
                rightArrowEntry = entry;
            }
        }
        else
        {
            leftArrow.gameObject.SetActive(false);
            rightArrow.gameObject.SetActive(false);
        }
        climbUp.gameObject.SetActive(false);
        // Lets OnRenderUpdate accept touches until a server dive command clears this.
        keeper.haveOperateChance = true;
        checkNeedHideDiveIcon = false;
        keeper.StateMachine.StartPlayerStateMachine();

        // Runs before the config handlers are attached, so frame counts are ready for the first
        // move message.
        CalMoveFrame();
        GameConfigurations.Instance.OnMyConfigChanged += OnConfigChanged;
        GameConfigurations.Instance.OnOppConfigChanged += OnConfigChanged;
        cacheFlag = true;
        roundFinish = false;
        cachedDivePoints.Clear();
        // Allows one redive request from OnClimbUp; SwitchAni sets it again after the keeper gets
        // up.
        keeper.CanReDive = true;
    }

    /// <summary>
    /// Sends one RediveMsg per dive. CanReDive is cleared here and set again only by SwitchAni, so
    /// repeated presses send nothing more. The button is hidden either way.
    /// </summary>
    private void OnClimbUp()
    {
        if(keeper.CanReDive)
        {
            keeper.CanReDive = false;
            RediveMsg msg = new RediveMsg();
            Game.Instance.SendExternalMsg(msg);
        }
        climbUp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Works out how many fixed frames one step takes. Example: a step of 1, a speed of 5 and a
    /// frame length of 0.05 give 1 / 0.25 = 4 frames. If either value is zero, the count is 0 and
    /// both arrows are hidden.
    /// </summary>
    void CalMoveFrame()
    {
        keeperMoveSpeed = Player.GetKeeperConfig<float>("KeeperMoveSpeed");
        keeperMoveStep = Player.GetKeeperConfig<float>("KeeperMoveStep");
        if (keeperMoveSpeed != 0 && keeperMoveStep != 0)
        {
            keepOnceStepNeedFrame = Mathf.RoundToInt((keeperMoveStep / (keeperMoveSpeed * PK2.Application.Instance.FrameLength)));
        }
        else
        {
            keepOnceStepNeedFrame = 0;
            leftArrow.gameObject.SetActive(false);
            rightArrow.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only KeeperMoveStep triggers a recount; other keys are ignored.
    /// </summary>
    private void OnConfigChanged(string arg1, object arg2)
    {
        switch (arg1)
        {
            case "KeeperMoveStep":
                CalMoveFrame();
                break;
        }
    }

    private void OnRightArrowPointUp(BaseEventData arg0)
    {
        AddToMoveBuffer(SyncMovingCmdMsg.Types.Direction.Right);
    }

    private void OnLeftArrowUp(BaseEventData arg0)
    {
        AddToMoveBuffer(SyncMovingCmdMsg.Types.Direction.Left);
    }

    /// <summary>
    /// Sends a one-step move with the keeper's current position, then blocks further sends until
    /// the echo arrives. Does nothing once the keeper has dived.
    /// </summary>
    void SyncMove(SyncMovingCmdMsg.Types.Direction moveDirection)
    {

        if (HaveDived)
        {
            return;
        }

        SyncMovingCmdMsg moveCmd = new SyncMovingCmdMsg();
        moveCmd.Direction = moveDirection;

        Vector3 pos = keeper.GetPosition();
        moveCmd.StepCount = 1;
        moveCmd.NowKeeperPos = new MsgVector3
        {
            X = pos.x,
            Y = pos.y,
            Z = pos.z,
        };

        Game.Instance.SendExternalMsg(moveCmd);
        moveRecieveFlag = false;
    }


    /// <summary>
    /// Sends a zero-step command with no position; OnFixedUpdate uses it just before a local dive.
    /// </summary>
    void SyncStop()
    {
        SyncMovingCmdMsg moveCmd = new SyncMovingCmdMsg();
        moveCmd.StepCount = 0;
        moveCmd.NowKeeperPos = null;

        Game.Instance.SendExternalMsg(moveCmd);
    }

    /// <summary>
    /// Example: Left, Left gives two queued lefts; a following Right clears the queue and is itself
    /// dropped.
    /// </summary>
    void AddToMoveBuffer(SyncMovingCmdMsg.Types.Direction direction)
    {
        if (bufferedMoveCmds.Count == 0)
        {
            bufferedMoveCmds.Enqueue(direction);
        }
        else
        {
            if (bufferedMoveCmds.Last() == direction)
            {
                bufferedMoveCmds.Enqueue(direction);
            }
            else
            {
                bufferedMoveCmds.Clear();
            }
        }
    }

    /// <summary>
    /// Order matters: queued moves are sent, the current step advances, a cached dive is applied,
    /// and then the keeper's state machine and the result check run.
    /// </summary>
    public override void OnFixedUpdate()
    {
        PopKeeperMoveCmd();

        KeeperMove();

        // The dive uses the newest cached point, and all points and gesture samples are then
        // dropped.
        if (!HaveDived && cachedDivePoints.Count > 0)
        {
            var popPoint = cachedDivePoints.Last();
            if (myPlayer.IsKeeper)
            {
                SyncStop();
            }
            keeper.DiveByClick(popPoint);
            gesture.Clear();
            cachedDivePoints.Clear();
        }

        keeper.StateMachine.OnFixedUpdate();
        keeper.OnFixedUpdate();

        // A result change while the ball is not Ready is reported once: externally and as a local
        // inner message, but only when this client controls the keeper.
        if (ball.BallState != BallState.Ready)
        {
            if (ball.BallResult != lastResult)
            {
                KeepingResultMsg msg = new KeepingResultMsg();
                msg.IsGoal = ball.BallResult == BallResult.Goal;
                if (keeper.IsMyPlayer())
                {
                    Game.Instance.SendExternalMsg(msg);

                    ClientInnerMsg innerMsg = new ClientInnerMsg(OPCODE_GAME.MsgLocalGetGoalResult);
                    Game.Instance.ReciveMessage(innerMsg);
                }
            }
        }

        // Updated every frame, including while Ready, so a change is caught only on the frame it
        // happens.
        lastResult = ball.BallResult;
    }

    /// <summary>
    /// Sends the next queued direction only when no echo is pending and the previous step has
    /// finished (countFrame is 0 or -1).
    /// </summary>
    void PopKeeperMoveCmd()
    {
        if(bufferedMoveCmds.Count>0)
        {
            if(!moveRecieveFlag)
            {
                return;
            }
            if(countFrame>0)
            {
                return;
            }

            var direct = bufferedMoveCmds.Dequeue();
            SyncMove(direct);
        }
    }

    /// <summary>
    /// Returns to idle with countFrame -1; the ready clip is restarted only if it is not already
    /// playing.
    /// </summary>
    void StopMove()
    {
        isMoving = false;
        pressLeft = false;
        pressRight = false;
        countFrame = -1;

        if (keeper.CurrentAniName != keeper.AnimationIdToName(AnimationId.GkReady))
        {
            keeper.SetAnimationClip(AnimationId.GkReady, true);
        }
    }

    /// <summary>
    /// Advances the current sidestep by one frame. Each frame moves speed times frame length, so
    /// over keepOnceStepNeedFrame frames the keeper covers about one step, clamped to the Y bounds.
    /// </summary>
    private void KeeperMove()
    {
        // While the FastMove skill is active, the trail effect follows whether a sideways move
        // clip is playing.
        if(SkillManager.Instance.IsUsingSkill(SkillName.FastMove))
        {
            if(keeper.GetAnimationCurrentClipId() == AnimationId.GkMoveToLeft||keeper.GetAnimationCurrentClipId()==AnimationId.GkMoveToRight)
            {
                ramEffect.Instance.OpenTrailEffect(keeper.transform);
            }
            else{
                ramEffect.Instance.CloseTrailEffect(keeper.transform);
            }
        }

        if (HaveDived)
        {
            return;
        }

        // The step has ended: tiredness is added to the local player's or the robot's value, and
        // the keeper goes idle.
        if (countFrame == 0)
        {
            if (keeper.IsMyPlayer())
            {
                float tiredFactor = Player.GetKeeperConfig<float>("TiredValueSidestepFactor");
                DataCenter.Instance.MyTiredValue += tiredFactor;
            }
            if (keeper.IsRobot)
            {
                float tiredFactor = Player.GetKeeperConfig<float>("TiredValueSidestepFactor");
                DataCenter.Instance.OppTiredValue += tiredFactor;
            }

            StopMove();
        }

        // Left lowers Y and right raises it; each branch uses up one frame of the budget.
        if (pressLeft && countFrame > 0)
        {
            isMoving = true;
            Vector3 keeperPos = keeper.GetPosition();
            float offset = keeperMoveSpeed * PK2.Application.Instance.FrameLength;
            keeperPos = new Vector3(keeperPos.x, Mathf.Clamp(keeperPos.y - offset, minKeeperY, maxKeeperY), keeperPos.z);
            keeper.SetPosition(keeperPos);
            countFrame--;
        }

        if (pressRight && countFrame > 0)
        {
            isMoving = true;
            Vector3 keeperPos = keeper.GetPosition();
            float offset = keeperMoveSpeed * PK2.Application.Instance.FrameLength;
            keeperPos = new Vector3(keeperPos.x, Mathf.Clamp(keeperPos.y + offset, minKeeperY, maxKeeperY), keeperPos.z);
            keeper.SetPosition(keeperPos);
            countFrame--;
        }

    }

    /// <summary>
    /// Turns one touch into one dive point. Shooters, arrow adjustment and presses over UI are
    /// filtered out first.
    /// </summary>
    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();
        keeper.StateMachine.OnRenderUpdate();
        if (myPlayer.IsShooter)
        {
            return;
        }

        if (isAjustArrow)
        {
            {
                slide = false;
                getDiveEvent = false;
                if (gesture != null)
                {
                    gesture.Clear();
                }
                return;
            }
        }

        // Clicks or touches over UI are ignored unless a slide is already under way.
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
        {
            if (IsPointerOverUIObject())
                if (!slide)
                {
                    return;
                }
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (IsPointerOverUIObject())
                    if (!slide)
                    {
                        return;
                    }
            }
        }

        // After a server dive command, no new touches are taken until a revert or restart.
        if (!keeper.haveOperateChance)
            return;

        if (Input.touchCount > 0)
        {
            // A touch start begins a slide, clears old samples, hides the arrows and shows the
            // touch marker.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                slide = true;
                gesture.Clear();
                leftArrow.gameObject.SetActive(false);
                rightArrow.gameObject.SetActive(false);

                KeeperClickControl.ShowLightState();
            }
        }


        if (slide)
        {

            gesture.Add(new Vector2(Input.mousePosition.x, Input.mousePosition.y));

            KeeperClickControl.SetScreenPos(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
        }


        // The slide is used up in the same frame it starts, so the gesture holds the single point
        // recorded above.
        if (slide)
        {
            slide = false;

            if (keeper.IsMyPlayer())
            {
                if (gesture.Count <= 0)
                {
                    KeeperClickControl.Hide();
                    return;
                }

                // Example: with the keeper at X 9 and a touch that maps to world X 10, the touch
                // lies farther out, so it fades red and is dropped.
                if (Mathf.Abs(keeper.GetPosition().ToUnityVector3().x) > keeperMaxHorDis)
                {
                    var clickPoint = gesture.Last();
                    if (Mathf.Abs(keeperCamera.ScreenToWorldPoint(new Vector3(clickPoint.x, clickPoint.y, 1)).x) > Mathf.Abs(keeper.GetPosition().ToUnityVector3().x))
                    {
                        KeeperClickControl.FadeRedStateAlpha(0.5f, 0.3f, KeeperClickControl.Hide);
                        getDiveEvent = false;
                        gesture.Clear();
                        slide = false;
                        return;
                    }
                }

                // Queued for OnFixedUpdate instead of diving here.
                cachedDivePoints.Add(gesture.Last());

                getDiveEvent = true;
                gesture.Clear();

                KeeperClickControl.FadeDarkStateAlpha(0.5f, 0.3f, KeeperClickControl.Hide);
            }

        }
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpSyncGkeepingCmd:
                SyncGKeepingCmdMsg msg = message as SyncGKeepingCmdMsg;
                // A keeping command arriving after a dive is ignored.
                if (msg == null || HaveDived)
                    return;
                if (msg == null)
                    return;
                keeper.haveOperateChance = false;
                HaveDived = true;
                keeper.DiveByParas(msg.KeepParams);
                getDiveEvent = false;
                checkNeedHideDiveIcon = true;
                break;
            case OPCODE_GAME.OpRoundFinished:
                KeeperClickControl.Hide();
                roundFinish = true;
                break;
            case OPCODE_GAME.OpSyncMovingCmd:
                // Set before the early returns, so the move queue never stalls after a dive or in
                // beginner mode.
                moveRecieveFlag = true;
                if (HaveDived)
                {
                    return;
                }

                if (Game.Instance.IsBeginner)
                {
                    return;
                }

                var msgMoveCmd = message as SyncMovingCmdMsg;
                // Any direction other than Right is handled as Left.
                if (msgMoveCmd.Direction == SyncMovingCmdMsg.Types.Direction.Right)
                {
                    MsgVector3 ccVec3 = msgMoveCmd.NowKeeperPos;
                    if (ccVec3 != null)
                        keeper.SetPosition(new Vector3(ccVec3.X, ccVec3.Y, ccVec3.Z));
                    isMoving = false;
                    // The keeper snaps to the sent position, then gets a frame budget. Example: 4
                    // frames per step times 1 step gives countFrame 4.
                    countFrame = (int)(keepOnceStepNeedFrame * (int)msgMoveCmd.StepCount);
                    pressRight = true;
                    pressLeft = false;

                    keeper.SetAnimationClip(AnimationId.GkMoveToRight, true);
                }
                else
                {
                    MsgVector3 ccVec3 = msgMoveCmd.NowKeeperPos;
                    if (ccVec3 != null)
                        keeper.SetPosition(new Vector3(ccVec3.X, ccVec3.Y, ccVec3.Z));
                    isMoving = false;
                    countFrame = (int)(keepOnceStepNeedFrame * (int)msgMoveCmd.StepCount);
                    pressLeft = true;
                    pressRight = false;

                    keeper.SetAnimationClip(AnimationId.GkMoveToLeft, true);
                }

                break;
            case OPCODE_GAME.MsgRevertWorld:
                // Restores the pre-dive state and drops queued moves and dive points; lastResult
                // is synced so the revert does not count as a new result.
                lastResult = ball.BallResult;
                keeper.haveOperateChance = true;
                HaveDived = false;
                bufferedMoveCmds.Clear();
                cachedDivePoints.Clear();
                break;
            case OPCODE_GAME.MsgCanRedive:
                if(myPlayer.IsShooter)
                {
                    return;
                }
                var aniName = keeper.GetAnimationCurrentName();
                // Clips whose name contains "wb" get no climb-up button.
                if (aniName.ToLower().Contains("wb"))
                {
                    return;
                }
                var posV3 = Dummys.Instance.GetDummyTransform(Dummys.DummyType.Dummy_Bip01Spine1, keeper.transform).position;
                // Places the button over the keeper's spine dummy: world point to keeper-camera
                // screen point, then to a local point in the button's parent using the UI camera.
                Vector2 pos_ui = keeperCamera.WorldToScreenPoint(posV3);
                Vector2 anchor_pos;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(climbUp.transform.parent.GetComponent<RectTransform>(), pos_ui, CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera), out anchor_pos);
                climbUp.GetComponent<RectTransform>().anchoredPosition = anchor_pos;
                climbUp.gameObject.SetActive(true);
                break;
            case OPCODE_GAME.OpRedive:
                // After the round ends, redives are honoured only in replays.
                if(roundFinish && Game.Instance.GameType != GAME_TYPE.GAME_REPLAY)
                {
                    return;
                }
                keeper.StateMachine.Stop();
                var aniId = keeper.GetAnimationCurrentClipId();
                // Landing clips that have a get-up animation play it before restarting.
                // GkLanding90 and any other clip restart straight away without repositioning.
                switch(aniId)
                {
                    case AnimationId.GkLanding_45:
                        StandUpFromLanding45();
                        break;
                    case AnimationId.GkLanding135:
                        StandUpFromLanding135();
                        break;
                    case AnimationId.GkLanding45Roll:
                        StandUpFromLanding45Roll();
                        break;
                    case AnimationId.GkLanding135Roll:
                        StandUpFromLanding135Roll();
                        break;
                    case AnimationId.GkLanding90:
                        ReStartKeep();
                        break;
                    case AnimationId.GkShortJumpLNB:
                        StandUpFromShortJumpLNB();
                        break;
                    case AnimationId.GkShortJumpRNB:
                        StandUpFromShortJumpRNB();
                        break;
                    default:
                        ReStartKeep();
                        break;
                }
                Debug.Log("recive can dive msg");

                break;
        }
    }

    /// <summary>
    /// Like the other get-up methods, except this one passes 1 instead of standUpOverTime.
    /// </summary>
    private void StandUpFromShortJumpRNB()
    {
        keeper.SetAnimationClip(AnimationId.gkSaveMiddleRNbGetUp, true, 1,delegate(AnimationEventInfo a) {
            ReStartKeep(true);
        });
    }

    private void StandUpFromShortJumpLNB()
    {
        keeper.SetAnimationClip(AnimationId.gkSaveMiddleLNbGetUp, true, standUpOverTime, delegate (AnimationEventInfo a) {
            ReStartKeep(true);
        });
    }

    private void StandUpFromLanding135Roll()
    {
        keeper.SetAnimationClip(AnimationId.gk_landingOver135NBGetUp, true, standUpOverTime, delegate (AnimationEventInfo a) {
            ReStartKeep(true);
        });
    }

    private void StandUpFromLanding45Roll()
    {
        keeper.SetAnimationClip(AnimationId.gkLandingBelow45NbGetUp, true, standUpOverTime, delegate (AnimationEventInfo a) {
            ReStartKeep(true);
        });
    }

    private void StandUpFromLanding135()
    {
        keeper.SetAnimationClip(AnimationId.gkLanding135NBGetUp, true, standUpOverTime, delegate (AnimationEventInfo a) {
            ReStartKeep(true);
        });
    }

    private void StandUpFromLanding45()
    {
        keeper.SetAnimationClip(AnimationId.gkLanding45NBGetUp, true, standUpOverTime, delegate (AnimationEventInfo a) {
            ReStartKeep(true);
        });
    }

    /// <summary>
    /// The restart runs as a zero-duration logic frame task, not inline.
    /// </summary>
    private void ReStartKeep(bool needCalAniOffset = false)
    {
        LogicTickTaskManager.Instance.AddTask(new LogicFrameTask
        {
            Duration = 0,
            Task = delegate
            {
                SwitchAni(needCalAniOffset);
            }
        });
    }

    /// <summary>
    /// When needCalAniOffset is set, the current clip is reapplied and the keeper is moved to the
    /// boot dummy's X and DummyGK's Y and Z. Then the state machine restarts and dive flags clear,
    /// unless the round has finished outside a replay.
    /// </summary>
    void SwitchAni(bool needCalAniOffset = false)
    {
        if (roundFinish && Game.Instance.GameType!=GAME_TYPE.GAME_REPLAY)
        {
            return;
        }

        if(needCalAniOffset)
        {
            keeper.SetAnimationClip(keeper.GetAnimationCurrentClipId(), 1f);
            var originOffset = Dummys.Instance.GetDummyCenterPos(Dummys.DummyType.DummyBoot, keeper.transform);
            var dummyGkPos = Dummys.Instance.GetDummyTransform(Dummys.DummyType.DummyGK).position;
            originOffset = new Vector3(originOffset.x, dummyGkPos.y, dummyGkPos.z);
            keeper.SetPosition(originOffset.ToMyVector3());
        }
            

        keeper.StateMachine.StartPlayerStateMachine();
        keeper.haveOperateChance = true;
        HaveDived = false;
        keeper.CanReDive = true;
    }

    /// <summary>
    /// Removes the handlers added in Intial and returns movement, dive and touch state to their
    /// defaults for the next round.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        GameConfigurations.Instance.OnMyConfigChanged -= OnConfigChanged;
        GameConfigurations.Instance.OnOppConfigChanged -= OnConfigChanged;
        keeper.StateMachine.Stop();
        keeperMoveSpeed = 0f;
        keeperMoveStep = 0f;
        minKeeperY = 0f;
        maxKeeperY = 0f;
        HaveDived = false;
        keepOnceStepNeedFrame = 0;
        pressLeft = false;
        pressRight = false;
        isMoving = false;
        isAjustArrow = false;
        countFrame = -1;
        moveRecieveFlag = true;
        lastResult = BallResult.Unknow;

        slide = false;
        // A fresh list is assigned rather than clearing the old one.
        gesture = new List<Vector2>();
        getDiveEvent = false;

        ramEffect.Instance.CloseTrailEffect(keeper.transform);
        KeeperClickControl.Hide();

        cachedDivePoints.Clear();
    }
}

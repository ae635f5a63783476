/*
 * Runs the fifth match-tutorial round, in which the player must move toward one on-screen marker
 * and then another. A start-guide message sets the round up only when the tutorial is not skipped,
 * the archive is at the match-guide level and Round is 5; otherwise the object destroys itself.
 * While the round runs, every shot is zeroed and a prompt and hand pointer mark the current
 * target. OnRenderUpdate compares the player's x position with that marker. Reaching the left
 * marker switches the guide to the right, and reaching the right one sends a non-goal keeping
 * result and completes the round.
 */
using Google.Protobuf;
using Pk2Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VC_OperateGuide5 : ViewOperateGuidBase {
    private VC_Shooting7 shoot;

    private Camera uiCamera;
    private Camera shootCamera;

    private bool needSkipBeignerTutorial;

    GameObject UIClickHintOri;

    private Transform dummyLeftIcon;
    private Transform dummyRightIcon;
    private Transform leftEffectPos;
    private Transform rightEffectPos;

    private Vector3 startPlayerPos;
    private Vector3 laterPlayerPos;

    bool thisRound;

    /// <summary>
    /// Static, so one hand pointer is shared by all instances. ReciveMessage creates it lazily.
    /// After it is destroyed, Unity's null comparison reports it as null, so the next message
    /// creates a new one.
    /// </summary>
    static GameObject HandleGuild;
    GameObject particle;

    private bool guidRight;
    [NonSerialized]
    float lineWidth = .4f;
    private WaitForSeconds seconds = new WaitForSeconds(3f);
    private bool complete = false;
    public override void Intial(params object[] paras) {
        base.Intial(paras);
        gameObject.SetActive(false);
    }

    private void ShowEffect() {
        if (guidRight) {
            dummyRightIcon.gameObject.SetActive(true);
            // The click effect and hand pointer appear only after the prompt is closed, through
            // its callback, and are placed at the anchor for the current side.
            PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00954"], () => {
                Effects.Instance.AttachParticle(EffectID.UIClickHint, rightEffectPos, true, .4f, false, true);
                HandleGuild.transform.SetParent(rightEffectPos);
                HandleGuild.SetActive(true);
                HandleGuild.transform.position = rightEffectPos.position;
            });
        }
        else {
            dummyLeftIcon.gameObject.SetActive(true);
            PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00953"], () => {
                Effects.Instance.AttachParticle(EffectID.UIClickHint, leftEffectPos, true, .4f, false, true);
                HandleGuild.transform.SetParent(leftEffectPos);
                HandleGuild.SetActive(true);
                HandleGuild.transform.position = leftEffectPos.position;
            });
        }
    }

    public override void OnRenderUpdate() {
        if (startGuide == false) {
            return;
        }

        base.OnRenderUpdate();
        if (needSkipBeignerTutorial || Archive.GetGuidLevel() != GuidLevel.MatchGuide || Round != 5) return;

        // Once the right step has reported its result, nothing more is checked for the rest of the
        // round.
        if (complete == true) return;

        // Only frames where the player is in the GkReady clip and has moved since the last
        // recorded position are checked, and the position is recorded again after each check.
        if (this.myPlayer.transform.position != laterPlayerPos && myPlayer.GetAnimationCurrentClipId() == AnimationId.GkReady) {
            if (guidRight) {
                // The right step passes once the player's x is at most half a unit past the right
                // marker. For example, at x 2.3 the value is 1.8, which passes if the marker sits
                // at 1.8 or more.
                var temp = this.myPlayer.transform.position.x - .5f;
                if (temp <= dummyRightIcon.position.x) {
                    dummyRightIcon.gameObject.SetActive(false);
                    KeepingResultMsg msg = new KeepingResultMsg();
                    msg.IsGoal = false;
                    // Reports a non-goal keeping result to end the round, then removes the hand
                    // pointer.
                    Game.Instance.SendExternalMsg(msg);
                    complete = true;
                    if (HandleGuild != null) {
                        GameObject.Destroy(HandleGuild);
                    }
                }
            }
            else {
                var temp = this.myPlayer.transform.position.x + .5f;
                if (temp >= dummyLeftIcon.position.x) {
                    dummyLeftIcon.gameObject.SetActive(false);
                    // The right step can begin only after the left one. Flipping guidRight makes
                    // ShowEffect move the prompt, marker and hand pointer to the right side.
                    guidRight = true;
                    ShowEffect();
                }
            }
            laterPlayerPos = this.myPlayer.transform.position;
        }
        return;
    }

    #region protocol
    void OnShooted(SShootingParams shootPara) {
        // Every shot in this round goes out with zero speed, direction and rotation speed.
        // Direction must already hold three entries.
        shootPara.Speed = 0;
        shootPara.Direction[0] = 0;
        shootPara.Direction[1] = 0;
        shootPara.Direction[2] = 0;
        shootPara.RotSpeed = 0;
    }
    #endregion

    public override void OnLeave() {
        base.OnLeave();
        // thisRound is set only when this instance ran round 5, so other rounds skip removing a
        // handler they never added.
        if (!thisRound) return;
        Effects.Instance.Stop(EffectID.UIClickHint);
        ball.shooted -= OnShooted;
        if (HandleGuild != null) {
            GameObject.Destroy(HandleGuild);
        }
    }

    public override void ReciveMessage(IMessage message) {
        if (HandleGuild == null) {
            var oriHandler = ResourceManager.Instance.Load<GameObject>("GamePlay/HandGuide");
            HandleGuild = GameObject.Instantiate(oriHandler);
            HandleGuild.SetActive(false);
        }
        base.ReciveMessage(message);
        switch (message.OpCode()) {
        case OPCODE_GAME.MsgGuideRround5HandHide:
            // The hand is hidden now and shown again three seconds later by ActiveHandGuide. A
            // coroutine cannot start on an inactive object, which is why isActiveAndEnabled is
            // checked first.
            if (HandleGuild != null && isActiveAndEnabled) {
                HandleGuild.SetActive(false);
                StartCoroutine(ActiveHandGuide());
            }
            break;
        case (OPCODE_GAME.MsgStartOperateGuide):
            gameObject.SetActive(true);
            needSkipBeignerTutorial = GameConfigurations.Instance.GetMyConfig<bool>("SkipBeginerTutorial");

            if (!needSkipBeignerTutorial && Archive.GetGuidLevel() == GuidLevel.MatchGuide && Round == 5) {
                shoot = GetComponetInView<VC_Shooting7>();
                shoot.NeedCountDown = false;

                this.thisRound = true;
                ball.shooted += OnShooted;

                if (myPlayer == null) {
                    myPlayer = (Player)EntityManager.Instance.GetEntity(Etype.MyPlayer);
                }
                leftEffectPos = Dummys.Instance.GetDummyTransform(Dummys.DummyType.DummyLeft, this.myPlayer.gameObject.transform);
                rightEffectPos = Dummys.Instance.GetDummyTransform(Dummys.DummyType.DummyRight, this.myPlayer.gameObject.transform);
                dummyLeftIcon = Dummys.Instance.GetDummyTransform(Dummys.DummyType.DummyRightIcon);
                dummyRightIcon = Dummys.Instance.GetDummyTransform(Dummys.DummyType.DummyLeftIcon);

                // Both positions start at the player's current position, so the first movement
                // check measures from where the guide began.
                laterPlayerPos = this.myPlayer.transform.position;
                startPlayerPos = this.myPlayer.transform.position;
                ShowEffect();

                // In FAQ replays nothing is recorded. Otherwise the round event is recorded every
                // time, while the round-over event and the archive update happen only when the
                // saved guide round is below 5.
                if (Win_FAQ.isFAQ == false) {
                    Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuidRound5);
                    var round = Archive.GetGuideRound();
                    if (round < 5) {
                        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuideRound5Over);
                        Archive.SetGuideRound(5);
                    }
                }

                startGuide = true;
                break;
            }
            else {
                // Any other round removes this guide entirely, and OnDestroy then takes it off the
                // ViewManager's current list.
                UnityEngine.Object.Destroy(this.gameObject);
                break;
            }
        default:
            break;
        }
    }
    private IEnumerator ActiveHandGuide() {
        yield return seconds;
        if (HandleGuild != null) {
            HandleGuild.SetActive(true);
        }
    }

    void OnDisable() {
        // Cancels a pending ActiveHandGuide, so the hand does not reappear after the view is
        // disabled.
        StopAllCoroutines();
    }

    void OnDestroy() {
        StopAllCoroutines();
        Singleton<ViewManager>.Instance.CurrentVcsRemove(this);
    }
}

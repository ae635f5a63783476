/*
 * Runs the seventh match-tutorial round. A start-guide message sets it up only when the tutorial
 * is not skipped, the archive is at the match-guide level and Round is 7; otherwise the object
 * destroys itself. Setup freezes time behind a prompt, records the round's tutorial events, and
 * hooks OnShooted so that every shot in the round is replaced with one fixed shot until OnLeave
 * unhooks it.
 */
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class VC_OperateGuide7 : ViewOperateGuidBase {
    private Animator handAnimator;
    private RectTransform fingerTop;

    private Camera keeperCamera;
    private Camera uiCamera;
    protected bool isRound3;
    private VC_Keeping keeping;


    private bool thisRound = false;
    private Vector2 ballWillHitPos;
    private bool needSkipBeignerTutorial;

    private float speed = 0.95f;
    private float strength = 0.8F;

    public override void Intial(params object[] paras) {
        base.Intial();

        gameObject.SetActive(false);
    }

    public override void ReciveMessage(IMessage message) {
        base.ReciveMessage(message);
        var code = message.OpCode();

        switch (code) {
        case OPCODE_GAME.MsgStartOperateGuide:
            needSkipBeignerTutorial = GameConfigurations.Instance.GetMyConfig<bool>("SkipBeginerTutorial");
            if (!needSkipBeignerTutorial && Archive.GetGuidLevel() == GuidLevel.MatchGuide && Round == 7) {
                gameObject.SetActive(true);
                thisRound = true;

                // Time stays frozen until the prompt's callback restores the scale to 1.
                PK2.Time.TimeScale = 0;
                PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00993"], () => {
                    PK2.Time.TimeScale = 1;
                });

                // In FAQ replays nothing is recorded. Otherwise the round event is recorded every
                // time, while the round-over event and the archive update happen only when the
                // saved guide round is below 7.
                if (Win_FAQ.isFAQ == false) {
                    Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuidRound7);
                    var round = Archive.GetGuideRound();
                    if (round < 7) {
                        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuideRound7Over);
                        Archive.SetGuideRound(7);
                    }
                }

                ball.shooted += OnShooted;
                startGuide = true;
                break;
            }
            else {
                UnityEngine.Object.Destroy(gameObject);
                return;
            }
        default:
            break;
        }
    }

    #region protocol
    void OnShooted(SShootingParams sp) {
        // Speed is 1 times strength, so 0.8 with the current field value, and direction and
        // strength are fixed. Direction must already hold three entries.
        sp.Speed = 1f * strength;
        sp.Direction[0] = 0.96357334f;
        sp.Direction[1] = -0.13344246f;
        sp.Direction[2] = 0.44637725f;
        sp.Strength = 0.45049307f;
    }

    void OnShooted2(SShootingParams sp) {
        sp.Speed = 1f;
        // The integer Random.Range excludes its upper bound, so temp runs from 0 to 6. Values 1 to
        // 5 each pick their own preset, while 0 and 6 both fall through to the last one, giving it
        // two chances in seven.
        var temp = Random.Range(0, 7);
        if (temp == 1) {
            sp.Direction[0] = 0.46698707f;
            sp.Direction[1] = 0.10791108f;
            sp.Direction[2] = 0.40889022f;
            return;
        }
        else if (temp == 2) {
            sp.Direction[0] = 0.8126389f;
            sp.Direction[1] = -0.1894754f;
            sp.Direction[2] = 0.4547037f;
            return;
        }
        else if (temp == 3) {
            sp.Direction[0] = 0.7305043f;
            sp.Direction[1] = 0.1452242f;
            sp.Direction[2] = 0.4927796f;
            return;
        }
        else if (temp == 4) {
            sp.Direction[0] = 0.8110929f;
            sp.Direction[1] = 0.05841403f;
            sp.Direction[2] = 0.2105141f;
            return;
        }
        else if (temp == 5) {
            sp.Direction[0] = 0.5718049f;
            sp.Direction[1] = 0.1174259f;
            sp.Direction[2] = 0.4587667f;
            return;
        }
        sp.Direction[0] = 0.89189714f;
        sp.Direction[1] = 0.12460411f;
        sp.Direction[2] = 0.41482085f;
    }
    #endregion

    public override void OnLeave() {
        base.OnLeave();
        // thisRound is set only after the round check has passed, so other rounds skip removing a
        // handler they never added.
        if (!thisRound) {
            return;
        }
        ball.shooted -= OnShooted;
    }
}

/*
 * A popup panel that resolves its child UI elements once and hides itself when its close button is
 * clicked. Init does the lookups behind the inited flag, so Intial and Show can both call it and
 * only the first call does any work. Show then fetches the level's configuration and saved
 * progress from the PveManager singleton.
 */
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;

public class LevelInfoShowPanel : ViewComponetBase {
    private Button ChallengeButton;
    private Transform CupsRoot;
    private Transform AwardRoot;
    private Text LevelDescText;
    private Text ChallengeText;
    private Image TitleImage;
    private bool inited;

    private void Init() {
        if (inited) {
            return;
        }
        inited = true;
        var CloseButton = CoordinateSysExt.FindChildRecursive(transform, "CloseButton", false).GetComponent<Button>();
        // Closing only deactivates the object, so the cached references and listeners are still in
        // place the next time Show runs.
        CloseButton.onClick.AddListener(
            () => {
                gameObject.SetActive(false);
            }
        );

        ChallengeButton = CoordinateSysExt.FindChildRecursive(transform, "ChallengeButton", false).GetComponent<Button>();
        ChallengeText = ChallengeButton.GetComponentInChildren<Text>();
        ChallengeButton.onClick.AddListener(
            () => {

            }
        );
        CupsRoot = transform.FindNextLayerChild("CupsRoot");
        AwardRoot = transform.FindNextLayerChild("AwardRoot");
        LevelDescText = transform.FindNextLayerChild("LevelDescText").GetComponent<Text>();
        TitleImage = CoordinateSysExt.FindChildRecursive(transform, "TitleImage", false).GetComponent<Image>();
    }

    public override void Intial(params object[] paras) {
        base.Intial(paras);

        Init();
    }

    public void Show(uint levelId) {
        Init();
        // Both lookups return null when PveManager has no entry for levelId, for example before
        // any configs message has arrived.
        var config = Singleton<PveManager>.Instance.GetPveLevelConfig(levelId);
        var dadta = Singleton<PveManager>.Instance.GetPveLevelData(levelId);
    }
    public override void ReciveMessage(IMessage message) {
        base.ReciveMessage(message);
    }
}

/*
 * A level view whose back button returns to the main view through the ViewManager singleton. Init
 * resolves its child button, texts and title image once, guarded by inited. Show looks up a
 * level's configuration and progress in PveManager but does not call Init itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PveLevelView : MonoBehaviour {
    private Button ChallengeButton;
    private Text ChallengeText;
    private Image TitleImage;
    private Text LevelDescText;
    private bool inited;
    private void Init() {
        if (inited) {
            return;
        }
        inited = true;
        var BackButton = CoordinateSysExt.FindChildRecursive(transform, "BackButton", false).GetComponent<Button>();
        BackButton.onClick.AddListener(
            () => {
                Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
            }
        );

        ChallengeButton = CoordinateSysExt.FindChildRecursive(transform, "ChallengeButton", false).GetComponent<Button>();
        ChallengeText = ChallengeButton.GetComponentInChildren<Text>();
        LevelDescText = CoordinateSysExt.FindChildRecursive(transform, "LevelDescText", false).GetComponent<Text>();
        TitleImage = CoordinateSysExt.FindChildRecursive(transform, "TitleImage", false).GetComponent<Image>();
    }

    public void Show(uint levelId) {
        // Either lookup yields null for a level id that PveManager holds no entry for.
        var config = Singleton<PveManager>.Instance.GetPveLevelConfig(levelId);
        var dadta = Singleton<PveManager>.Instance.GetPveLevelData(levelId);
    }
}

/*
 * Club panel whose only action opens the exit confirmation window, Win_ExitSecConfirm. On open it
 * finds three labels and the exit button by child name and fills the labels from localized keys.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class Win_OtherMemberSetPart : UIWindowBase {

    public override bool EnabledBlock
    {
        get
        {
            return false;
        }
    }

    private Text titleText;
    private Text exitClubText;

    private Button exitButton;
    private Text exitText;

    /// <summary>
    /// Each read of this property switches to the main view and then returns false, so any code
    /// that reads it triggers the switch.
    /// </summary>
    public override bool EscKeyBack
    {
        get
        {
            Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
            return false;
        }
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        titleText = CoordinateSysExt.FindChildRecursive(transform, "TitleText").GetComponent<Text>();
        exitClubText = CoordinateSysExt.FindChildRecursive(transform, "ExitClubText").GetComponent<Text>();
        exitText = CoordinateSysExt.FindChildRecursive(transform, "ExitText").GetComponent<Text>();

        titleText.text = Singleton<TextManager>.Instance["TXT_00361"];
        exitClubText.text = Singleton<TextManager>.Instance["TXT_00377"];
        exitText.text = Singleton<TextManager>.Instance["TXT_00376"];

        exitButton = CoordinateSysExt.FindChildRecursive(transform, "ExitButton").GetComponent<Button>();

        exitButton.onClick.AddListener(() =>
        {
            // Only the confirmation window is opened here; the actual exit request is sent from
            // that window's confirm button.
            Singleton<ViewManager>.Instance.OpenWindow("Club/Win_ExitSecConfirm");
        });
    }
}

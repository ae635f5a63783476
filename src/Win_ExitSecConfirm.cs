/*
 * Confirmation dialog for leaving the current club. On open it finds its labels and buttons by
 * child name and fills the labels from localized text keys. It then wires the two buttons: cancel
 * closes this window by its path, and confirm sends an exit request for the club stored in
 * DataCenter and switches to the main view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Pk2Proto;

public class Win_ExitSecConfirm : UIWindowBase {

    private Text titleText;
    private Text confirmText;
    private Text cancleText;
    private Button confirmButton;
    private Button cancleButton;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        titleText = CoordinateSysExt.FindChildRecursive(transform, "TitleText").GetComponent<Text>();
        confirmText = CoordinateSysExt.FindChildRecursive(transform, "ConfirmText").GetComponent<Text>();
        cancleText = CoordinateSysExt.FindChildRecursive(transform, "CancleText").GetComponent<Text>();

        titleText.text = Singleton<TextManager>.Instance["TXT_00379"];
        confirmText.text = Singleton<TextManager>.Instance["TXT_00378"];
        cancleText.text = Singleton<TextManager>.Instance["TXT_00357"];

        confirmButton = CoordinateSysExt.FindChildRecursive(transform, "ConfirmButton").GetComponent<Button>();
        cancleButton = CoordinateSysExt.FindChildRecursive(transform, "CancleButton").GetComponent<Button>();

        cancleButton.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.CloseWindow("Club/Win_ExitSecConfirm");
        });

        confirmButton.onClick.AddListener(() =>
        {
            ExitClubMsg exitClubMsg = new ExitClubMsg();

            // The club id comes from DataCenter's stored club data, so that data must be set
            // before confirm is pressed.
            exitClubMsg.ClubId = Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubId;

            Singleton<Game>.Instance.SendExternalMsg(exitClubMsg);

            // The view switches right after sending, without waiting for a reply.
            Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
        });
    }
}

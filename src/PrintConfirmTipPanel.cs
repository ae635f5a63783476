/*
 * Shows a confirmation dialog before a number is printed. OnInit looks up the child widgets once.
 * OnOpen parses its arguments and hands them to Show, which rewires the confirm button and fills
 * in the number's rarity background, its icon and two fixed texts. Confirming closes the dialog
 * and then runs the caller's callback; the close button only closes.
 */
using DG.Tweening;
using Pk2Proto;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PrintConfirmTipPanel : UIWindowBase {
    private bool initited = false;
    private Button closeButton;
    private Button confirmButton;
    private Image numberBgImage;
    private Image numberIcon;
    private Text tipText;
    private Text confirmText;

    /// <summary>
    /// The initited flag stops a repeat OnInit from adding a second CloseWindow listener to the
    /// close button.
    /// </summary>
    protected override void OnInit() {
        if (initited) {
            return;
        }
        initited = true;
        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(CloseWindow);
        confirmButton = transform.FindChildRecursive("ConfirmButton").GetComponent<Button>();
        numberBgImage = transform.FindChildRecursive("NumberBGImage").GetComponent<Image>();
        numberIcon = transform.FindChildRecursive("NumberIcon").GetComponent<Image>();
        tipText = transform.FindChildRecursive("TipText").GetComponent<Text>();
        confirmText = transform.FindChildRecursive("ConfirmText").GetComponent<Text>();
    }

    /// <summary>
    /// Expects paras[0] to be any value whose ToString parses as a uint number id, and paras[1] to
    /// be an Action; a non-numeric or negative first value makes uint.Parse throw.
    /// </summary>
    public override void OnOpen(params object[] paras) {
        base.OnOpen(paras);
        Show(uint.Parse(paras[0].ToString()), paras[1] as Action);
    }

    private void Show(uint numberId, Action clickAction) {
        // Clearing first drops the callback from an earlier open, so one click runs only the
        // current action.
        confirmButton.onClick.RemoveAllListeners();
        confirmButton.onClick.AddListener(() => {
            CloseWindow();
            // The dialog is closed before the callback runs, so a callback that opens or closes
            // other windows sees this one already gone.
            clickAction();
        });

        var numberBaseData = EquipManager.Instance.GetNumberBaseData(numberId);
        numberBgImage.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(numberBaseData));
        numberIcon.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(numberBaseData));

        tipText.text = TextManager.Instance["TXT_00936"];
        confirmText.text = TextManager.Instance["TXT_00173"];
    }
}

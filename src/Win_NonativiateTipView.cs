/*
 * Shows a fixed tip window whose confirm and close buttons both close it. After base.OnOpen, it
 * looks up its widgets, sets the confirm and tip texts from TextManager and binds both buttons.
 * Listeners are added on each OnOpen call without being cleared first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Win_NonativiateTipView : UIWindowBase
{
	private Button confirmButton;
    private Text confirmText;
	private Text tipText;
    private Button closeButton;

	public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        confirmButton = transform.FindChildRecursive("ConfirmBtn").GetComponent<Button>();
        confirmButton.onClick.AddListener(() =>
        {
            CloseWindow();
        });
        confirmText = confirmButton.transform.FindChildRecursive("Text").GetComponent<Text>();
        confirmText.text = TextManager.Instance["TXT_00356"];
        tipText = transform.FindChildRecursive("Tip").GetComponent<Text>();
        tipText.text = TextManager.Instance["TXT_00665"];

        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(() =>
        {
            CloseWindow();
        });
    }
}

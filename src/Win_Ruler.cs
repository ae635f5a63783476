/*
 * Shows the localized task rules text and closes itself by its window path when the close button
 * is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Win_Ruler : UIWindowBase
{
    private Button closeButton;
    private Text tipText;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        tipText = transform.FindChildRecursive("TipText").GetComponent<Text>();
        tipText.text = TextManager.Instance[TipTextType.TXT_00946];
        closeButton.onClick.AddListener(() =>
        {
            ViewManager.Instance.CloseWindow("TaskReward/Win_Ruler");
        });
    }
}

/*
 * A two-button confirm dialog: OnOpen takes a description string and an Action<bool>, shows the
 * text, and wires Confirm to report true and Cancel to report false, each then closing the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class Win_DailyLoginConfirmDouble : UIWindowBase
{
    private bool isInit = false;
    private Text descText;
    private Button confirmButton;
    private Text confirmText;
    private Button cancelButton;
    private Text cancelText;

    private void Init()
    {
        // Child lookups run once per window instance, and later opens reuse the cached references.
        if (isInit)
            return;

        isInit = true;
        descText = transform.FindChildRecursive("DescText").GetComponent<Text>();
        confirmButton = transform.FindChildRecursive("ConfirmButton").GetComponent<Button>();
        confirmText = confirmButton.GetComponentInChildren<Text>();
        cancelButton = transform.FindChildRecursive("CancelButton").GetComponent<Button>();
        cancelText = cancelButton.GetComponentInChildren<Text>();

    }
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Init();
        Show((string)paras[0], paras[1] as System.Action<bool>);
    }
    private void Show(string descStr, System.Action<bool> onAction)
    {
        descText.text = descStr;
        // Listeners are cleared before new ones are added, so a reopened dialog invokes only the
        // newest callback, once per click.
        cancelButton.onClick.RemoveAllListeners();
        confirmButton.onClick.RemoveAllListeners();
        confirmButton.onClick.AddListener(() => 
        {
            onAction(true);
            CloseWindow();
        });

        cancelButton.onClick.AddListener(()=> 
        {
            onAction(false);
            CloseWindow();
        });
    }
}

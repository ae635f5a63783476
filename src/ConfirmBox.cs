/*
 * Shows a reusable yes/no dialog and reports the choice through a callback when the window closes.
 * OnOpen runs Init to find the child widgets, resets the confirmed flag and passes its six
 * arguments to ShowConfirmBox. ShowConfirmBox fills the texts, lays out one or two buttons and
 * rebinds their handlers. Each handler records the choice in confirmed before closing, and OnClose
 * hands that flag to the stored callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ConfirmBox:UIWindowBase
{
    private Text titleText;
    private Text messageText;
    private Button confirmBtn;
    private Text confirmText;
    private Button cancelBtn;
    private Text cancelText;
    private Transform dummy1;
    private Transform dummy2;
    private System.Action<bool> onFinished;
    private bool confirmed = false;

    void Init()
    {
        // Once cbl is true the lookups are skipped, so later openings reuse the widgets already
        // found.
        if (cbl)
        {
            return;
        }

        cbl = true;
        titleText = transform.FindChildRecursive("confirmTitle").GetComponent<Text>();
        messageText = transform.FindChildRecursive("conmessage").GetComponent<Text>();
        confirmBtn = transform.Find("confirmBtn").GetComponent<Button>();
        confirmText = confirmBtn.transform.FindChildRecursive("Text").GetComponent<Text>();
        cancelBtn = transform.FindChildRecursive("cancelBtn").GetComponent<Button>();
        cancelText = cancelBtn.transform.FindChildRecursive("Text").GetComponent<Text>();

        dummy1 = transform.FindChildRecursive("confirmDummy1");
        dummy2 = transform.FindChildRecursive("confirmDummy2");
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Init();
        // Reset on every opening, so a box closed without pressing confirm reports false even if
        // an earlier opening was confirmed.
        confirmed = false;
        // paras must hold, in order: message, title, a bool for showing the title, confirm label,
        // cancel label or null, and the callback; a non-Action<bool> sixth entry becomes null.
        ShowConfirmBox(paras[0].ToString(), paras[1].ToString(), (bool)paras[2],paras[3].ToString(),paras[4] == null ? null : paras[4].ToString(),paras[5] as System.Action<bool>);
    }
    public override void OnClose()
    {
        base.OnClose();
        if (onFinished != null)
        {
            onFinished(confirmed);
        }
    }

    private void ShowConfirmBox(string message, string title ,bool showTitle=true,string okStr="OK", string cancelStr = null, System.Action<bool> onFinished=null)
    {
        titleText.text = title;
        titleText.gameObject.SetActive(showTitle);
        messageText.text = message;
        this.onFinished = onFinished;
        confirmText.text = okStr;
        cancelText.text = cancelStr;
        // With no cancel label the cancel button is hidden and confirm moves to the dummy2 anchor;
        // otherwise confirm sits at dummy1 beside cancel.
        if (string.IsNullOrEmpty(cancelStr))
        {
            cancelBtn.gameObject.SetActive(false);
            confirmBtn.transform.position = dummy2.position;
        }
        else
        {
            cancelBtn.gameObject.SetActive(true);
            confirmBtn.transform.position = dummy1.position;
        }

        // The same buttons serve every opening, so old handlers are cleared first; otherwise one
        // click would also run each earlier opening's handler.
        confirmBtn.onClick.RemoveAllListeners();
        cancelBtn.onClick.RemoveAllListeners();
        confirmBtn.onClick.AddListener(() =>
            {
                confirmed = true;
                CloseWindow();
            });
        cancelBtn.onClick.AddListener(() =>
            {
                confirmed = false;
                CloseWindow();
            });
    }
}

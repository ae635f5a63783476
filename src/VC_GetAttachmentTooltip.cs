/*
 * Builds the banner's texts and hides it at start. Update adds up frame time and, once it reaches
 * 60, scans all mails and shows the banner if any is under a day from deletion. The scan only ever
 * shows it, and only the button hides it again.
 */
using Pk2Proto;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Banner shown when some mail is less than one day from deletion, checked once every 60 seconds.
/// </summary>
public class VC_GetAttachmentTooltip : MonoBehaviour
{
    private Text btngetText;
    private Button getAttachmentemailBtn;
    private Text gettoolTipText;
    private Image getAttachmentShowAll;
    private float time;

    private void Awake()
    {
        // Hiding goes through a CanvasGroup rather than SetActive, so the object stays active and
        // Update keeps running its checks.
        SetShown(false);
        gettoolTipText = transform.FindChildRecursive("gettoolTipText").GetComponent<Text>();
        btngetText = transform.FindChildRecursive("getText").GetComponent<Text>();
        getAttachmentemailBtn = transform.FindChildRecursive("getBtn").GetComponent<Button>();
        getAttachmentShowAll = transform.parent.FindChildRecursive("getAttachmentShowAll").GetComponent<Image>();
        getAttachmentemailBtn.onClick.AddListener(OnGetAllAttachmentEmailClick);
        Show();
    }

    public void Show()

    {
        string btnText = (string)TextManager.Instance["TXT_00173"];
        btngetText.text = "" + btnText;
        string givetipsText = (string)TextManager.Instance["TXT_00219"];
        gettoolTipText.text = "" + givetipsText;
    }
    private void Update()
    {
        // The first check comes about 60 seconds after the component starts, not on the first
        // frame.
        time += Time.deltaTime;
        if (time < 60)
        {
            return;
        }

        List<Email> allEmailList = EmailManager.Instance.GetAllEmails();
        foreach (var email in allEmailList)
        {

            long surplusTime = email.DelTime - TimeHelper.utcNow;
            // Less than one day (86400 seconds) left, as VC_EmailInfo flags a mail about to go.
            if (surplusTime < 1 * 24 * 60 * 60)
            {
                SetShown(true);
            }
        }

        // The counter resets to zero, so frame time past 60 is dropped and checks drift slightly
        // later.
        time = 0;
    }

    public void OnGetAllAttachmentEmailClick()
    {
        SetShown(false);
    }

    private void SetShown(bool shown)
    {
        CanvasGroup group = GetComponent<CanvasGroup>();
        if (group == null)
        {
            group = gameObject.AddComponent<CanvasGroup>();
        }
        // Alpha, interactable and blocksRaycasts change together, so a hidden banner also stops
        // taking clicks.
        group.alpha = shown ? 1f : 0f;
        group.interactable = shown;
        group.blocksRaycasts = shown;
    }
}

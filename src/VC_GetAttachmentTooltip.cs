using Pk2Proto;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Banner shown when some mail is exactly one second from deletion, checked once every 60 seconds.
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
        // Starts hidden; Update still runs only while the object is active.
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
        time += Time.deltaTime;
        if (time < 60)
        {
            return;
        }

        List<Email> allEmailList = EmailManager.Instance.GetAllEmails();
        foreach (var email in allEmailList)
        {

            long surplusTime = email.DelTime - TimeHelper.utcNow;
            // Matches only an exact difference of 1, so a mail is caught only if a check lands on
            // that second.
            if (surplusTime == 1)
            {
                SetShown(true);
            }
        }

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
        group.alpha = shown ? 1f : 0f;
        group.interactable = shown;
        group.blocksRaycasts = shown;
    }
}

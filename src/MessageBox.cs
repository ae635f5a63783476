using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the ConfirmBox window: an alert with one OK button, or a confirm with OK and cancel whose
/// callback gets true for OK. The callback runs when the box closes.
/// </summary>
public static class MessageBox
{
    public const string WindowId = "ConfirmBox";

    public static void ShowAlertBox(string message, string title = "", bool showTitle = true, Action onClose = null)
    {
        Action<bool> finished = null;
        if (onClose != null)
            finished = b => onClose();
        Singleton<ViewManager>.Instance.OpenWindow(WindowId, false, message, title ?? string.Empty, showTitle,
            "OK", string.Empty, finished);
    }

    public static void ShowConfirmBox(string message, string title, bool showTitle, string okText, string cancelText,
        string okButtonSprite, string cancelButtonSprite, Action<bool> onFinished)
    {
        var window = Singleton<ViewManager>.Instance.OpenWindow(WindowId, false, message, title ?? string.Empty, showTitle,
            okText, cancelText, onFinished);
        if (window == null)
            return;
        SetButtonSprite(window.transform.FindChildRecursive("confirmBtn"), okButtonSprite);
        SetButtonSprite(window.transform.FindChildRecursive("cancelBtn"), cancelButtonSprite);
    }

    private static void SetButtonSprite(Transform button, string spritePath)
    {
        if (button == null || string.IsNullOrEmpty(spritePath))
            return;
        var image = button.GetComponent<Image>();
        if (image != null)
            image.sprite = ResourceManager.Instance.Load<Sprite>(spritePath);
    }
}

using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial finger window: points a "Finger" child at a target control from the given side and
/// waits for the target to be clicked. The click runs onClick and onTargetClick before the target's
/// own listeners (which may open a view that reads the guide step onClick records); closeOnClick
/// closes the finger as well. CloseBlock closes it from outside.
/// </summary>
public class FingerGuid : UIWindowBase
{
    public enum MyDirection
    {
        up,
        down,
        left,
        right,
    }

    private const float FingerOffset = 80f;

    private Button targetButton;
    private Button.ButtonClickedEvent targetOwnClick;
    private Action onClick;
    private Action onTargetClick;
    private bool closeOnClick;

    public static void Show(RectTransform target, Action onClick = null, MyDirection direction = MyDirection.up,
        bool closeOnClick = false, Action onTargetClick = null)
    {
        if (target == null)
            return;
        Singleton<ViewManager>.Instance.OpenWindow(WindowID.Win_FingerGuid, false, target, onClick, direction, closeOnClick, onTargetClick);
    }

    public static void CloseBlock()
    {
        if (Singleton<ViewManager>.Instance.IsWindowOpen(WindowID.Win_FingerGuid))
            Singleton<ViewManager>.Instance.CloseWindow(WindowID.Win_FingerGuid);
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        var target = (RectTransform)paras[0];
        onClick = paras[1] as Action;
        var direction = (MyDirection)paras[2];
        closeOnClick = (bool)paras[3];
        onTargetClick = paras[4] as Action;

        // The finger sits beside the target on the named side, pointing at it.
        Transform finger = transform.FindChildRecursive("Finger");
        if (finger != null)
        {
            Vector3 offset = Vector3.zero;
            float angle = 0f;
            switch (direction)
            {
                case MyDirection.up: offset = new Vector3(0, -FingerOffset, 0); angle = 0f; break;
                case MyDirection.down: offset = new Vector3(0, FingerOffset, 0); angle = 180f; break;
                case MyDirection.left: offset = new Vector3(FingerOffset, 0, 0); angle = 90f; break;
                case MyDirection.right: offset = new Vector3(-FingerOffset, 0, 0); angle = -90f; break;
            }
            finger.position = target.position + offset;
            finger.localEulerAngles = new Vector3(0, 0, angle);
        }

        targetButton = target.GetComponent<Button>();
        if (targetButton != null)
        {
            targetOwnClick = targetButton.onClick;
            targetButton.onClick = new Button.ButtonClickedEvent();
            targetButton.onClick.AddListener(OnTargetClicked);
            targetButton.onClick.AddListener(targetOwnClick.Invoke);
        }
    }

    private void OnTargetClicked()
    {
        targetButton.onClick = targetOwnClick;
        targetButton = null;
        if (onClick != null)
            onClick();
        if (onTargetClick != null)
            onTargetClick();
        if (closeOnClick)
            CloseBlock();
    }

    public override void OnClose()
    {
        if (targetButton != null)
            targetButton.onClick = targetOwnClick;
        base.OnClose();
    }
}

/*
 * Asks whether to leave for the store. Cancel just closes; confirm closes without the window
 * animation and opens the store view with paras[1] and paras[2]. paras[0] is the title.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Win_SkipShop : UIWindowBase
{
    private Button cancleButton;
    private Button ensureButton;
    private Text titleText;
    private bool needAnimation = true;
    private Text cancleText;
    private Text ensureText;
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        cancleText = transform.FindChildRecursive("CancleText").GetComponent<Text>();
        ensureText = transform.FindChildRecursive("EnsureText").GetComponent<Text>();
        cancleButton = transform.FindChildRecursive("CancleButton").GetComponent<Button>();
        ensureButton = transform.FindChildRecursive("EnsureButton").GetComponent<Button>();
        titleText = transform.FindChildRecursive("TitleText").GetComponent<Text>();
        titleText.text = paras[0].ToString();

        cancleButton.onClick.AddListener(delegate {
            Singleton <ViewManager>.Instance.CloseWindow("Club/Win_SkipShop");
        });

        ensureText.text = Singleton<TextManager>.Instance["TXT_00100"];
        cancleText.text = Singleton<TextManager>.Instance["TXT_00357"];

        // Reset on each opening, so only a confirmed close skips the animation.
        needAnimation = true;
        ensureButton.onClick.AddListener(delegate {
            // Cleared before CloseWindow so NeedAnimation already reports false for this close.
            needAnimation = false;
            Singleton<ViewManager>.Instance.CloseWindow("Club/Win_SkipShop");
            Singleton<ViewManager>.Instance.OpenView("Store/NewStoreView", paras[1],paras[2]);
        });
    }
    /// <summary>
    /// Overrides the base hook with the flag above, false only after confirm in the current
    /// opening.
    /// </summary>
    public override bool NeedAnimation()
    {
        return needAnimation;
    }
}

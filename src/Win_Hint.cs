/*
 * Single-button message window: the first open parameter, if any, becomes the message text, and
 * the OK button closes the window by its path.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class Win_Hint : UIWindowBase {

    private Text hintText;
    public Button OkButton;
    public Text OKText;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        hintText = CoordinateSysExt.FindChildRecursive(transform, "HintText").GetComponent<Text>();

        string word = string.Empty;

        // Only the first parameter is shown; with none, the message is set to an empty string.
        if (paras.Length > 0)
        {
            word = paras[0].ToString();
        }

        hintText.text = word;

        OkButton = CoordinateSysExt.FindChildRecursive(transform, "OKButton").GetComponent<Button> ();

        OKText = CoordinateSysExt.FindChildRecursive(transform, "OKText").GetComponent<Text>();
        OkButton.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.CloseWindow("Club/Win_Hint");
        });

        // The button label comes from a localized key.
        OKText.text = Singleton<TextManager>.Instance["TXT_00116"];

    }
}

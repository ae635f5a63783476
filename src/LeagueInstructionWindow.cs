/*
 * Window that wires its close button once and, on every open, fills its content text from a
 * localized entry looked up by key.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeagueInstructionWindow : UIWindowBase
{
    private Text contentText;

    void Init()
    {
        // cbl guards the one-time setup so repeated opens don't add the close listener again.
        if (cbl) return;

        cbl = true;
        Button close = transform.FindChildRecursive("Button").GetComponent<Button>();
        close.onClick.AddListener(CloseWindow);
        contentText = transform.FindChildRecursive("ContentText").GetComponent<Text>();
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Init();
        contentText.text = Singleton<TextManager>.Instance["TXT_01040"];
    }
}

/*
 * Shows a modal prompt that pages through a list of texts with one button. Show opens
 * "GW_PromptBox" with the caption, texts and exit callback as parameters. OnOpen shows the first
 * text and resets paging. Each button press shows the next text, and the press after the last runs
 * onexit and closes the window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


public sealed class PromptBox : UIWindowBase
{
    public System.Action onexit;

    public List<string> texts;

    private int textIndex = 1;

    public Text tipText;
    public Button enterButton;

    public Text enterText;
    RectTransform bg;

    void Init()
    {
        // The cbl flag makes the lookups and the listener run once, so reopening the window does
        // not stack click handlers.
        if (cbl) return;
        cbl = true;

        tipText = CoordinateSysExt.FindChildRecursive(transform, "TipText").GetComponent<Text>();
        bg = tipText.transform.parent.GetComponent<RectTransform>();
        enterButton = CoordinateSysExt.FindChildRecursive(transform, "GuideButton").GetComponent<Button>();
        enterText = CoordinateSysExt.FindChildRecursive(transform, "EnterText").GetComponent<Text>();

        enterButton.onClick.AddListener(() =>
        {
            // With three texts: opening shows texts[0]; presses one and two show texts[1] and
            // texts[2], raising textIndex to 3; the third press invokes onexit and closes.
            if (textIndex < texts.Count)
            {
                tipText.text = texts[textIndex];
                // Rebuilding the parent's layout at once resizes the background to fit the new
                // text in the same frame.
                UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(bg);
                textIndex += 1;
                
                return;
            }
            onexit?.Invoke();
            CloseWindow();
        });
    }

    protected override void OnInit()
    {
        base.OnInit();
        Init();
    }

    public override bool EscKeyBack => false;

    public static void Show(string caption, string[] texts, Action onexit = null)
    {
        Singleton<ViewManager>.Instance.OpenWindow("GW_PromptBox", false, caption, texts, onexit);
    }

   
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        // Parameters arrive in Show's order: index 0 is the caption, which is not read here, 1 the
        // texts and 2 the callback. The texts array needs at least one entry, because texts[0] is
        // shown.
        onexit = (System.Action)paras[2];
        texts = new List<string>((string[])paras[1]);
        enterText.text = Singleton<TextManager>.Instance["TXT_00526"];
        tipText.text = texts[0];
        // textIndex restarts at 1 because texts[0] is already on screen.
        textIndex = 1;
        
    }
}

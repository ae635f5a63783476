/*
 * Lets the player skip the guided tutorial. Intial caches two dummy icon transforms, finds the
 * skip button and its label, localizes the label, and wires the click to SKipFun. A skip cancels
 * the guide server's pending timers, clears the beginner flag, switches to quick-start mode,
 * writes guide levels to the archive, closes the tutorial widgets, opens the main view and hides
 * both dummy icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class GW_QuitGuid : WidgetBase
{
    private Button skipButton;
    private Text skipText;
    private Transform dummyLeftIcon;
    private Transform dummyRightIcon;

    public GW_QuitGuid() { }

    public override void Intial(params object[] paras)
    {
        base.Intial();
        dummyLeftIcon = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyRightIcon);
        dummyRightIcon = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyLeftIcon);
        skipButton = this.transform.FindChildRecursive("SkipButton").GetComponent<Button>();
        skipText = this.transform.FindChildRecursive("SkipText").GetComponent<Text>();
        skipText.text = Singleton<TextManager>.Instance["TXT_01015"];
        skipButton.onClick.AddListener(SKipFun);
    }


    private void SKipFun()
    {
        // Each queued guide timer is cancelled before the list is emptied, so none of them can
        // still run after the skip.
        Singleton<GuidSever>.Instance.timeList.ForEach(s => s.Cancel());
        Singleton<GuidSever>.Instance.timeList.Clear();

        Singleton<Game>.Instance.IsBeginner = false;

        Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_QUICK_START;
        Archive.SetGuidLevel(GuidLevel.FirstEnterLeague);
        Archive.SetGuidLevel(Win_FAQ.beforeGuidLevel);
        Win_FAQ.isFAQ = false;
        Singleton<ViewManager>.Instance.CloseWidget("GW_GuidStart");
        Singleton<ViewManager>.Instance.CloseWidget("GW_QuitGuid");
        Singleton<ViewManager>.Instance.CloseWidget("ScoreBoard");
        Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
        dummyLeftIcon.gameObject.SetActive(false);
        dummyRightIcon.gameObject.SetActive(false);
    }
}

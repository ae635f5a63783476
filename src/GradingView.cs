/*
 * Rating prompt window with two buttons; either one appends a record through OrderManager, marks
 * the prompt as opened and no longer allowed to open, then closes the window. The bad choice opens
 * the help menu window, and the good choice opens the game's store page.
 */
using UnityEngine;
using UnityEngine.UI;

public class GradingView : UIWindowBase
{
    Button badButton;

    Button goodButton;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        badButton = transform.FindChildRecursive("BadButton").GetComponent<Button>();
        badButton.onClick.AddListener(GotoBadView);
        goodButton = transform.FindChildRecursive("GoodButton").GetComponent<Button>();
        goodButton.onClick.AddListener(GotoGoodView);
    }

    private void GotoBadView()
    {
        // This write is what GradingSystemManager.getGradingInfo reads back later.
        OrderManager.AppendRigisterInfo("111;HHH");

        GradingSystemManager.Instance.IsOpened = true;
        GradingSystemManager.Instance.canOpen = false;
        Singleton<ViewManager>.Instance.OpenWindow("HelpShift/Win_HelpShiftMenu", true);
        CloseWindow();
    }

    private void GotoGoodView()
    {
        OrderManager.AppendRigisterInfo("111;HHH");

        GradingSystemManager.Instance.IsOpened = true;
        GradingSystemManager.Instance.canOpen = false;
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.PrefectKick.Russia2018");

        CloseWindow();
    }
}

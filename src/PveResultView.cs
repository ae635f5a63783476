/*
 * Result screen for the PVE modes. It shows the win flag passed by the scoring classes' ResultFun
 * as "YOU WIN" or "YOU LOSE", hides the emotion object while open, and offers a back button to the
 * main view. On leaving it clears the robot opponent's basic data, resets the game type to quick
 * start and shows the emotion object again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PveResultView : ViewComponetBase
{
    private Button backButton;
    private GameObject pveBaziBoard;
    private Text resultText;
    //如果 True 则为胜利，反之亦然
    private bool youWin;

    private GameObject GW_Emotion;
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        if (paras.Length > 0)
        {
            // Without a parameter, youWin keeps its earlier value (false on a new instance), so
            // the screen shows YOU LOSE.
            this.youWin = (bool)paras[0];

        }
        else
        {
            Debug.LogError("PveResultView:there is no result");
        }

        Singleton<WidgetManager>.Instance.SetAllBoard();
        this.resultText = base.transform.FindChildRecursive("ResultText").GetComponent<Text>();
        if (youWin)
        {
            this.resultText.text = "YOU WIN";
        }
        else
        {
            this.resultText.text = "YOU LOSE";
        }
        this.backButton = base.transform.FindChildRecursive("BackButton").GetComponent<Button>();
        this.backButton.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
        });

        if (this.GW_Emotion == null)
        {
            // Found by its clone name and cached, so it can be shown again in OnLeave.
            this.GW_Emotion = GameObject.Find("GW_Emotion(Clone)");
        }

        if (this.GW_Emotion != null)
        {
            this.GW_Emotion.gameObject.SetActive(false);
        }
    }
    public override void OnLeave()
    {
        base.OnLeave();
        // Drops the basic data that the scoring classes' SetConfig created for the robot opponent.
        this.oppPlayer.Profile.BasicData = null;
        // Resetting the game type makes the PVE boards' game-type checks fail until a PVE
        // SetConfig sets it again.
        Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_QUICK_START;
        if (this.GW_Emotion != null)
        {
            this.GW_Emotion.gameObject.SetActive(true);
        }
    }

}

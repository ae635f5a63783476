/*
 * Shows the result of first entering a league, with the first league icon and level name. What its
 * confirm button does depends on the string passed as the first parameter.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Win_FirstEnterLeague : UIWindowBase
{
    private Text resultText;

    private Text leagueLevelText;

    private Image leagueImg;

    private Button joinConfirmButton;

    #region 界面打开关闭

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        resultText = this.transform.FindChildRecursive("ResultText").GetComponent<UnityEngine.UI.Text>();
        leagueLevelText = this.transform.FindChildRecursive("LeagueLevelText").GetComponent<UnityEngine.UI.Text>();
        leagueImg = this.transform.FindChildRecursive("LeagueImg").GetComponent<UnityEngine.UI.Image>();
        resultText.text = (string)Singleton<TextManager>.Instance["TXT_00306"];
        leagueLevelText.text = (string)Singleton<TextManager>.Instance["TXT_00309"] + " " + (string)Singleton<TextManager>.Instance["TXT_00266"];
        leagueImg.sprite = ResourceManager.Instance.Load<Sprite>("UI/LeagueIcon/icon_league01");
        joinConfirmButton = this.transform.FindChildRecursive("JoinConfirmButton").GetComponent<UnityEngine.UI.Button>();
        // Read with as, so a parameter that is not a string gives null. Only "guide" and "settled"
        // give the button an effect; any other value leaves it doing nothing.
        string type = paras[0] as string;
        joinConfirmButton.onClick.AddListener(() => {
            if (type == "guide")
            {
                Singleton<ViewManager>.Instance.CloseWindow("League/Win_FirstEnterLeague");
                Pk2Proto.ClientInnerMsg msg2 = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgGuidEnterRanking);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(msg2);
            }
            else if(type == "settled")
            {
                // Records 2 as the league-image flag in Archive, then closes the window.
                Archive.SetNeedShowLeagueImage(2);
                Singleton<ViewManager>.Instance.CloseWindow("League/Win_FirstEnterLeague");
            }
        });
    }

    #endregion
}

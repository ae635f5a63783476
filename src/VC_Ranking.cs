/*
 * Runs a ranking screen with four tabs: league, global, the friends-button tab (which shows the
 * club ranking) and integral. Intial finds and labels the child UI objects, opens the league tab
 * and writes the current week's range into LeagueTimeText. After a delay it attaches the tab click
 * handlers, each of which calls SwitchShow. SwitchShow turns panels and tab highlights on or off,
 * and the first time the global or club tab opens it asks the server for that leaderboard. The
 * three static tab buttons let SetButtonEnable lock them from outside, and ReciveMessage reacts to
 * window and player-detail messages.
 */
using Pk2Proto;
using System;
using UnityEngine;
using UnityEngine.UI;

public class VC_Ranking : ViewComponetBase
{
    /// <summary>
    /// Static, so they outlive this view: once a leaderboard request has been sent, reopening the
    /// screen in the same process never sends it again. Both flags are shared by every instance and
    /// are never set back to true here.
    /// </summary>
    private static bool isFisrtLoadGlobleRank = true;
    private static bool isFirstLoadClubRank = true;
    [SerializeField]
    private Text LeagueTimeText;
    public VC_Ranking() { }

    /// <summary>
    /// Builds the screen by finding children by name, so the prefab hierarchy must contain every
    /// name used below. Text comes from TextManager keys. The league tab is shown before any click
    /// handler exists.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        // Show must be -1 here, not a tab index, or SwitchShow(0) below would hit its early return
        // and leave the panels in their prefab state.
        this.Show = -1;
        base.Intial(paras);
        Singleton<DataCenter>.Instance.showUpArrow = false;
        Singleton<DataCenter>.Instance.showDownArrow = false;
        this.legendImage = base.transform.FindChildRecursive("LegendImage", false);
        this.topClubImage = base.transform.FindChildRecursive("TopClubImage", false);
        this.topPlayerImage = base.transform.FindChildRecursive("TopPlayerImage", false);
        this.tipText1 = base.transform.FindChildRecursive("TipText1", false).GetComponent<Text>();
        this.tipText2 = base.transform.FindChildRecursive("TipText2", false).GetComponent<Text>();
        this.tipText3 = base.transform.FindChildRecursive("TipText3", false).GetComponent<Text>();
        this.tipText1.text = (string)Singleton<TextManager>.Instance["TXT_00680"];
        this.tipText2.text = (string)Singleton<TextManager>.Instance["TXT_00448"];
        this.tipText3.text = (string)Singleton<TextManager>.Instance["TXT_00447"];
        this.legendImage.gameObject.SetActive(false);
        this.topClubImage.gameObject.SetActive(false);
        this.topPlayerImage.gameObject.SetActive(false);
        this.buttomBtn = base.transform.FindChildRecursive("ButtomImage", false);
        this.leagueBtn = base.transform.FindChildRecursive("LeagueBtn", false).GetComponent<Button>();
        // These three buttons are static, so each Intial overwrites them. SetButtonEnable then
        // acts on the buttons of the instance initialized last.
        VC_Ranking.globleRankingBtn = base.transform.FindChildRecursive("GlobleRankingBtn", false).GetComponent<Button>();
        VC_Ranking.friendsBtn = base.transform.FindChildRecursive("FriendBtn", false).GetComponent<Button>();
        VC_Ranking.integralRankingBtn = base.transform.FindChildRecursive("IntegralRankingBtn", false).GetComponent<Button>();
        this.integralRankingText = base.transform.FindChildRecursive("IntegralRankingText", false).GetComponent<Text>();
        this.integralRankingText.text = (string)Singleton<TextManager>.Instance["TXT_00673"];
        this.leagueText = base.transform.FindChildRecursive("LeagueText", false).GetComponent<Text>();
        this.leagueText.text = (string)Singleton<TextManager>.Instance["TXT_00314"];
        this.globleRankingText = base.transform.FindChildRecursive("GlobleRankingText", false).GetComponent<Text>();
        this.globleRankingText.text = (string)Singleton<TextManager>.Instance["TXT_00315"];
        this.friendText = base.transform.FindChildRecursive("FriendText", false).GetComponent<Text>();
        this.friendText.text = (string)Singleton<TextManager>.Instance["TXT_00316"];
        this.globleRankingObj = base.transform.FindChildRecursive("VC_GlobleRanking", false).transform;
        this.leagueObj = base.transform.FindChildRecursive("VC_League", false);
        this.clubRankObj = base.transform.FindChildRecursive("VC_ClubRank", false);
        this.integralRanking = base.transform.FindChildRecursive("VC_IntegralRanking", false);
        this.backButton = base.transform.Find("Back");
        this.backButton.GetComponent<Button>().onClick.AddListener(this.OnBack);
        // Shows the league panel with its highlight and hides LeagueTimeText, which is filled in
        // below but only shown on tabs 1 and 2.
        this.SwitchShow(0);
        DateTime utcNow = DateTime.UtcNow;
        // Steps back to Monday of the current UTC week. DayOfWeek counts Sunday as 0, so Sunday
        // goes back 6 days and any other day goes back (day − 1). For a Wednesday (3), 2 days are
        // subtracted.
        DateTime startTime = utcNow.Date - TimeSpan.FromDays((double)((utcNow.DayOfWeek == DayOfWeek.Sunday) ? 6 : (((int)utcNow.DayOfWeek) - 1)));
        // utcNow.Date is already midnight, so startTime stays at 00:00.
        startTime = startTime.Subtract(startTime.TimeOfDay);
        // endTime is the following Monday, seven days on, so the shown range runs from one Monday
        // to the next.
        DateTime endTime = startTime + TimeSpan.FromDays(7d);
        // Month and day are joined as plain integers with no zero padding, giving text such as
        // "3.4 - 3.11".
        LeagueTimeText.text = startTime.Month + "." + startTime.Day + " - " + endTime.Month  + "." + endTime.Day;
        // Handlers attach only after VC_League.delayTime + 0.5 have passed, so tab clicks before
        // then do nothing. If Intial runs again on the same buttons, handlers stack, but
        // SwitchShow's guard ignores a second call for the tab already shown.
        Timer.Register(VC_League.delayTime + 0.5f, () => 
        {
            this.leagueBtn.onClick.AddListener(() => this.SwitchShow(0));
            VC_Ranking.globleRankingBtn.onClick.AddListener(() => this.SwitchShow(1));
            VC_Ranking.friendsBtn.onClick.AddListener(() => this.SwitchShow(2));
            VC_Ranking.integralRankingBtn.onClick.AddListener(() => this.SwitchShow(3));
        });
    }
    /// <summary>
    /// Leaves for the main view, passing "Back3DCamera" as its parameter.
    /// </summary>
    private void OnBack()
    {
        Singleton<ViewManager>.Instance.SwitchView("Main/MainView", new string[]{ "Back3DCamera" });
    }

    /// <summary>
    /// Sends a loading message with isload false. MsgClosedRankingView goes out only when
    /// VC_League.OpenningLeague is false.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        ClientInnerMsg clientInnerMsg = new ClientInnerMsg(OPCODE_GAME.MsgLoading);
        clientInnerMsg.Put("isload", false);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(clientInnerMsg);
        if (!VC_League.OpenningLeague)
        {
            ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgClosedRankingView);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
        }
    }

    /// <summary>
    /// Maps show 0 to league, 1 to global, 2 to club rank, and any other value to integral. A
    /// repeat of the current tab returns at once, so a re-click costs nothing.
    /// </summary>
    private void SwitchShow(int show)
    {
        if(this.Show == show)
        {
            return;
        }
        // Show is set before the tab 2 level check. So when that check fails, Show is already 2
        // while the previous panels stay visible, and another click on tab 2 returns early without
        // showing the tip again.
        this.Show = show;
        if (this.Show == 0)
        {
            this.LeagueTimeText.gameObject.SetActive(false);
            this.integralRanking.gameObject.SetActive(false);
            this.leagueObj.gameObject.SetActive(true);
            this.globleRankingObj.gameObject.SetActive(false);
            this.clubRankObj.gameObject.SetActive(false);
            // The chosen tab gets selectedColor text and an image alpha of 1. The others get
            // unSelectedColor and alpha 0.
            this.leagueText.color = this.selectedColor;
            // Only alpha changes; the image's own RGB is read back and kept.
            Color clearColor2 = this.leagueBtn.gameObject.GetComponent<Image>().color;
            this.leagueBtn.gameObject.GetComponent<Image>().color = new Color(clearColor2.r, clearColor2.g, clearColor2.b, 1f);
            this.globleRankingText.color = this.unSelectedColor;
            clearColor2 = VC_Ranking.globleRankingBtn.gameObject.GetComponent<Image>().color;
            VC_Ranking.globleRankingBtn.gameObject.GetComponent<Image>().color = new Color(clearColor2.r, clearColor2.g, clearColor2.b, 0f);
            this.friendText.color = this.unSelectedColor;
            clearColor2 = VC_Ranking.friendsBtn.gameObject.GetComponent<Image>().color;
            VC_Ranking.friendsBtn.gameObject.GetComponent<Image>().color = new Color(clearColor2.r, clearColor2.g, clearColor2.b, 0f);
            this.integralRankingText.color = this.unSelectedColor;
            clearColor2 = VC_Ranking.integralRankingBtn.gameObject.GetComponent<Image>().color;
            VC_Ranking.integralRankingBtn.gameObject.GetComponent<Image>().color = new Color(clearColor2.r, clearColor2.g, clearColor2.b, 0f);

            this.legendImage.gameObject.SetActive(false);
            this.topClubImage.gameObject.SetActive(false);
            this.topPlayerImage.gameObject.SetActive(false);
        }
        else if (this.Show == 1)
        {
            this.LeagueTimeText.gameObject.SetActive(true);

            // The flag is cleared before sending LeaderBoardMsg, so rapid repeat visits never
            // queue a second request. The CircleLoading window opens while the reply is pending.
            if (isFisrtLoadGlobleRank)
            {
                isFisrtLoadGlobleRank = false;
                LeaderBoardMsg msg = new LeaderBoardMsg();
                Singleton<Game>.Instance.SendExternalMsg(msg);
                Singleton<ViewManager>.Instance.OpenWindow("Win_CircleLoading", true);
            }
            this.integralRanking.gameObject.SetActive(false);
            this.leagueObj.gameObject.SetActive(false);
            this.globleRankingObj.gameObject.SetActive(true);
            this.clubRankObj.gameObject.SetActive(false);
            this.legendImage.gameObject.SetActive(false);
            this.topClubImage.gameObject.SetActive(false);
            this.topPlayerImage.gameObject.SetActive(true);

            this.leagueText.color = this.unSelectedColor;
            Color backColor = this.leagueBtn.gameObject.GetComponent<Image>().color;
            this.leagueBtn.gameObject.GetComponent<Image>().color = new Color(backColor.r, backColor.g, backColor.b, 0f);
            this.globleRankingText.color = this.selectedColor;
            backColor = VC_Ranking.globleRankingBtn.gameObject.GetComponent<Image>().color;
            VC_Ranking.globleRankingBtn.gameObject.GetComponent<Image>().color = new Color(backColor.r, backColor.g, backColor.b, 1f);
            this.friendText.color = this.unSelectedColor;
            backColor = VC_Ranking.friendsBtn.gameObject.GetComponent<Image>().color;
            VC_Ranking.friendsBtn.gameObject.GetComponent<Image>().color = new Color(backColor.r, backColor.g, backColor.b, 0f);
            this.integralRankingText.color = this.unSelectedColor;
            backColor = VC_Ranking.integralRankingBtn.gameObject.GetComponent<Image>().color;
            VC_Ranking.integralRankingBtn.gameObject.GetComponent<Image>().color = new Color(backColor.r, backColor.g, backColor.b, 0f);
        }
        else if (this.Show == 2)
        {
            this.LeagueTimeText.gameObject.SetActive(true);

            // The club tab opens only when MaxStaNum is at least 3. Below that, panels, highlights
            // and images are left as they were.
            if (Singleton<DataCenter>.Instance.MaxStaNum >= 3)
            {
                this.legendImage.gameObject.SetActive(false);
                this.topClubImage.gameObject.SetActive(true);
                this.topPlayerImage.gameObject.SetActive(false);
                // Same one-time request as the global tab, using ClubLeaderBoardMsg and its own
                // static flag.
                if (isFirstLoadClubRank)
                {
                    isFirstLoadClubRank = false;
                    ClubLeaderBoardMsg msg = new ClubLeaderBoardMsg();
                    Singleton<Game>.Instance.SendExternalMsg(msg);
                    Singleton<ViewManager>.Instance.OpenWindow("Win_CircleLoading", true);
                }
                this.integralRanking.gameObject.SetActive(false);
                this.leagueObj.gameObject.SetActive(false);
                this.globleRankingObj.gameObject.SetActive(false);
                this.clubRankObj.gameObject.SetActive(true);

                this.integralRankingText.color = this.unSelectedColor;
                this.leagueText.color = this.unSelectedColor;
                Color backColor = this.leagueBtn.gameObject.GetComponent<Image>().color;
                this.leagueBtn.gameObject.GetComponent<Image>().color = new Color(backColor.r, backColor.g, backColor.b, 0f);
                this.globleRankingText.color = this.unSelectedColor;
                backColor = VC_Ranking.globleRankingBtn.gameObject.GetComponent<Image>().color;
                VC_Ranking.globleRankingBtn.gameObject.GetComponent<Image>().color = new Color(backColor.r, backColor.g, backColor.b, 0f);
                this.friendText.color = this.selectedColor;
                backColor = VC_Ranking.friendsBtn.gameObject.GetComponent<Image>().color;
                VC_Ranking.friendsBtn.gameObject.GetComponent<Image>().color = new Color(backColor.r, backColor.g, backColor.b, 1f);
                this.integralRankingText.color = this.unSelectedColor;
                backColor = VC_Ranking.integralRankingBtn.gameObject.GetComponent<Image>().color;
                VC_Ranking.integralRankingBtn.gameObject.GetComponent<Image>().color = new Color(backColor.r, backColor.g, backColor.b, 0f);
            }
            else
            {
                // Opens the tip box with argument "3" instead of switching panels.
                Singleton<ViewManager>.Instance.OpenWindow("Main/Win_TipBox", true, "3");
            }
        }
        else
        {
            // Reached for 3, the value from integralRankingBtn, and for any other value outside
            // 0–2. This is the only tab that shows legendImage.
            this.LeagueTimeText.gameObject.SetActive(false);
            this.integralRanking.gameObject.SetActive(true);
            this.leagueObj.gameObject.SetActive(false);
            this.globleRankingObj.gameObject.SetActive(false);
            this.clubRankObj.gameObject.SetActive(false);

            this.integralRankingText.color = this.selectedColor;
            Color backColor = VC_Ranking.integralRankingBtn.gameObject.GetComponent<Image>().color;
            VC_Ranking.integralRankingBtn.gameObject.GetComponent<Image>().color = new Color(backColor.r, backColor.g, backColor.b, 1f);
            this.leagueText.color = this.unSelectedColor;
            backColor = this.leagueBtn.gameObject.GetComponent<Image>().color;
            this.leagueBtn.gameObject.GetComponent<Image>().color = new Color(backColor.r, backColor.g, backColor.b, 0f);
            this.globleRankingText.color = this.unSelectedColor;
            backColor = VC_Ranking.globleRankingBtn.gameObject.GetComponent<Image>().color;
            VC_Ranking.globleRankingBtn.gameObject.GetComponent<Image>().color = new Color(backColor.r, backColor.g, backColor.b, 0f);
            this.friendText.color = this.unSelectedColor;
            backColor = VC_Ranking.friendsBtn.gameObject.GetComponent<Image>().color;
            VC_Ranking.friendsBtn.gameObject.GetComponent<Image>().color = new Color(backColor.r, backColor.g, backColor.b, 0f);

            this.legendImage.gameObject.SetActive(true);
            this.topClubImage.gameObject.SetActive(false);
            this.topPlayerImage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Locks or unlocks the global, friends and integral tab buttons. leagueBtn is left untouched.
    /// A disabled Button component ignores clicks, and the handlers stay attached.
    /// </summary>
    public static void SetButtonEnable(bool able)
    {
        VC_Ranking.globleRankingBtn.enabled = able;
        VC_Ranking.friendsBtn.enabled = able;
        VC_Ranking.integralRankingBtn.enabled = able;
    }

    /// <summary>
    /// Base handling runs first, then the opcode decides the reaction. Other opcodes are ignored
    /// here.
    /// </summary>
    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode()) {
            // Opening any window hides the bottom bar, and closing any window shows it again. Each
            // message sets the state directly, with no count of how many windows are open.
            case OPCODE_GAME.MsgOpenWindow:
                this.buttomBtn.gameObject.SetActive(false);
                break;
            case OPCODE_GAME.MsgCloseWindow:
                this.buttomBtn.gameObject.SetActive(true);
                break;
            case OPCODE_GAME.OpPlayerDetailtedInfo:
                PlayerDetailedInfoMsg pdim = message as PlayerDetailedInfoMsg;
                // The member info window opens only if it is not already open. A detail message
                // that arrives while it is open is dropped rather than updating it.
                if (!Singleton<ViewManager>.Instance.IsWindowOpen("Club/Win_ClubMemberInfo"))
                {
                    Singleton<ViewManager>.Instance.OpenWindow("Club/Win_ClubMemberInfo", false, new object[] { pdim, true });
                }
                break;
        }
    }
    



    private Color selectedColor = new Color(1f, 1f, 1f, 1f);
    /// <summary>
    /// RGB written as byte values over 255, fully opaque.
    /// </summary>
    private Color unSelectedColor = new Color(18f / 255f, 89f / 255f, 157f / 255f, 1f);
    private Button leagueBtn;
    private static Button globleRankingBtn;
    private static Button friendsBtn;
    private static Button integralRankingBtn;
    private Text integralRankingText;
    private Transform legendImage;
    private Transform topClubImage;
    private Transform topPlayerImage;
    private Text tipText1;
    private Text tipText2;
    private Text tipText3;
    private Text leagueText;
    private Text globleRankingText;
    private Text friendText;
    private Transform globleRankingObj;
    private Transform leagueObj;
    private Transform clubRankObj;
    private Transform integralRanking;
    private Transform backButton;
    private Transform buttomBtn;
    /// <summary>
    /// -1 means no tab is shown yet, and 0–3 index the tabs as laid out in SwitchShow.
    /// </summary>
    private int Show = -1;
}

/*
 * Shows one chat entry for a friendly-match invitation carried by an InviteFightMsg, and keeps its
 * look in step with the invitation's phase. Intial takes the message and a flag from its
 * parameters, looks up each child widget by name, fills the header, and then calls RefreshState.
 * RefreshState routes the phase to one of four Switch methods, which toggle the waiting panel, the
 * fighting panel and the score, result and VS widgets. Tapping the entry sends the message back as
 * a fight request, and tapping the head icon asks for the inviter's details. ReciveMessage swaps
 * in a newer copy of the same message and redraws, and UpdateTime refreshes the elapsed-time label
 * when called from outside.
 */
using UnityEngine;
using UnityEngine.UI;
using PK2;
using Pk2Proto;
using Google.Protobuf;
using UnityEngine.Events;

public class VC_InviteFight : ViewComponetBase
{
    RawImage headIcon;
    Button headIconButton;
    Image leagueImage;
    Text inviteFightText;
    Text secondLine;
    Text sourceName;
    Text timeText;
    Text hintText;
    [HideInInspector]
    public InviteFightMsg fightMsg;
    /// <summary>
    /// Reads through fightMsg, so it throws a NullReferenceException if used before Intial has set
    /// the message.
    /// </summary>
    public string MessageId { get { return fightMsg.MessageId; } }
    Transform waitFightPanel;
    Transform fightingPanel;
    Image fightingPanelBg;


    Button tap;

    Text player1Name;
    Text player2Name;
    Image player1Nation;
    Image player2Nation;
    Text player1Club;
    Text player2Club;
    Text fightingStateText;
    Text player1Score;
    Text player2Score;
    Image player1Result;
    Image player2Result;
    Image footer;
    Image Vs;
    Text Vs2;
    RectTransform thisRectTransform;
    /// <summary>
    /// When true, Intial shifts the Fight container horizontally by the chat window's width.
    /// </summary>
    bool isMyVS;
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        // Expects paras[0] to be an InviteFightMsg and paras[1] a bool; a single parameter makes
        // paras[1] throw, and with no parameters both fields keep their earlier values.
        if (paras.Length > 0)
        {
            fightMsg = paras[0] as InviteFightMsg;
            isMyVS = (bool)paras[1];
        }
        headIcon = transform.FindChildRecursive("headimage", false).GetComponent<RawImage>();
        Singleton<SpritePool>.Instance.SetHeadIcon(t => headIcon.texture = t, fightMsg.InviterHeadIcon, fightMsg.Appearances);
        if(FaceBook.IsFaceBook(fightMsg.InviterHeadIcon))
        {
            Singleton<SpritePool>.Instance.SetHeadIcon(t => headIcon.texture = t, fightMsg.InviterHeadIcon, null);
        }
        //如果是自己发起的比赛
        else if (fightMsg.InviterId == Singleton<DataCenter>.Instance.MyId)
        {
            headIcon.texture = HeadSculpture.Instance.myHeadRt;
        }
        else
        {
            Singleton<SpritePool>.Instance.SetHeadIcon(t => headIcon.texture = t, fightMsg.InviterHeadIcon, fightMsg.Appearances);
        }
        headIconButton = headIcon.GetComponent<Button>();
        headIconButton.onClick.AddListener(ShowPlayerDetailInfo);

        leagueImage = transform.FindChildRecursive("LeagueLv", false).GetComponent<Image>();
        // The league level is shifted by one and padded to two digits; for example level 0 gives
        // "UI/LeagueIcon/icon_league01" and level 11 gives "icon_league12", while values of 99 or
        // more give three digits unchanged.
        string path = "UI/LeagueIcon/icon_league" + ((uint)(fightMsg.InviterLeagueLv + 1)).ToString().PadLeft(2, '0') ;
        leagueImage.sprite =  Singleton<SpritePool>.Instance.GetSprite(path);

        inviteFightText = transform.FindChildRecursive("inviteText", false).GetComponent<Text>();

        tap = transform.FindChildRecursive("TapPanel", false).GetComponent<Button>();
        tap.onClick.AddListener(OnTapInviteFight);

        inviteFightText.text = Singleton<TextManager>.Instance["TXT_00512"];

        footer = transform.FindChildRecursive("footer", false).GetComponent<Image>();
        // Transform.Find takes a path relative to this object, so these three widgets must sit
        // directly under a child named "Fight", unlike the recursive lookups elsewhere.
        sourceName = transform.Find("Fight/Name").GetComponent<Text>();
        sourceName.text = fightMsg.InviterName;
        timeText = transform.Find("Fight/Time").GetComponent<Text>();
        timeText.text =  TimeHelper.GetTimeSpanStr(fightMsg.SendTime);
        hintText = transform.Find("Fight/Hint").GetComponent<Text>();
        // Kept hidden here; only the waiting phase turns the hint on again in RefreshState.
        hintText.gameObject.SetActive(false);
        waitFightPanel = transform.FindChildRecursive("WaitFight", false);
        fightingPanel = transform.FindChildRecursive("Fighting", false);
        fightingPanelBg = fightingPanel.Find("Panel").GetComponent<Image>();

        player1Name = transform.FindChildRecursive("player1Name", false).GetComponent<Text>();
        player2Name = transform.FindChildRecursive("player2Name", false).GetComponent<Text>();
        player1Nation = transform.FindChildRecursive("player1Nation", false).GetComponent<Image>();
        player2Nation = transform.FindChildRecursive("player2Nation", false).GetComponent<Image>();
        player1Club = transform.FindChildRecursive("player1Club", false).GetComponent<Text>();
        player2Club = transform.FindChildRecursive("player2Club", false).GetComponent<Text>();
        fightingStateText = transform.FindChildRecursive("FightingStateText", false).GetComponent<Text>();
        player1Score = transform.FindChildRecursive("player1Score", false).GetComponent<Text>();
        player2Score = transform.FindChildRecursive("player2Score", false).GetComponent<Text>();
        player1Result = transform.FindChildRecursive("player1Result", false).GetComponent<Image>();
        player2Result = transform.FindChildRecursive("player2Result", false).GetComponent<Image>();
        // Vs and Vs2 are looked up under player1Result's parent, so they must share that container
        // in the prefab.
        Vs = player1Result.transform.parent.FindChildRecursive("Vs", false).GetComponent<Image>();
        Vs2 = player1Result.transform.parent.Find("Vs2").GetComponent<Text>();

        // Needs every widget field assigned above, so it has to stay after all the lookups.
        RefreshState();
        float width = 0;
        // Takes the offset width from the first chat window found, checking Win_Chat before
        // Win_ClubChat, and falls back to 1920 when neither exists.
        if (FindObjectOfType<Win_Chat>() != null)
        {
            width = FindObjectOfType<Win_Chat>().OffSizeWidth;
        }
        else if (FindObjectOfType<Win_ClubChat>() != null)
        {
            width = FindObjectOfType<Win_ClubChat>().OffSizeWidth;
        }
        else
        {
            width = 1920;
        }
        thisRectTransform = transform.FindChildRecursive("Fight", false).GetComponent<RectTransform>();
        // Only the x position changes, to the chat width; y and z are kept. When isMyVS is false
        // the prefab layout is left as is.
        if (isMyVS)
        {
            thisRectTransform.localPosition = new Vector3(width, thisRectTransform.localPosition.y, thisRectTransform.localPosition.z);
        }
    }

    public void RefreshState()
    {
        // The phase is a single value, so at most one branch below runs; a phase matching none of
        // them leaves the view unchanged. InviteFightGameState must be non-null.
        InviteFightPhase state = fightMsg.InviteFightGameState.FightPhase;
        if (state == InviteFightPhase.Invite || state == InviteFightPhase.RequestFight
            || state == InviteFightPhase.InviterConfirmed || state == InviteFightPhase.WaitInviterConfirm)
        {
            SwitchToWaitFight();
        }
        if (state == InviteFightPhase.Fighting)
        {
            SwitchToFighting();
        }
        if (state == InviteFightPhase.NormalExit)
        {
            SwitchToNormalResult();
        }
        if (state == InviteFightPhase.AbnormalExit || state == InviteFightPhase.InviterGiveUp)
        {
            SwitchAbNormalResult();
        }
    }

    /// <summary>
    /// The player widgets are not touched because the whole fighting panel is hidden in this phase.
    /// </summary>
    private void SwitchToWaitFight()
    {
        footer.color = Color.white;
        fightingPanelBg.color = Color.white;
        waitFightPanel.gameObject.SetActive(true);
        fightingPanel.gameObject.SetActive(false);
        hintText.gameObject.SetActive(true);
        hintText.text = Singleton<TextManager>.Instance["TXT_00515"];
    }

    /// <summary>
    /// The match is under way, so the names, clubs and flags are shown with the VS image and the
    /// state text, while scores and result icons stay hidden.
    /// </summary>
    private void SwitchToFighting()
    {
        footer.color = new Color(131.0f / 225f, 117.0f / 255f, 97.0f / 255f);
        footer.color = Color.white;
        fightingPanelBg.color = Color.white;

        hintText.gameObject.SetActive(false);

        waitFightPanel.gameObject.SetActive(false);
        fightingPanel.gameObject.SetActive(true);
        fightingStateText.gameObject.SetActive(true);
        player1Score.gameObject.SetActive(false);
        player2Score.gameObject.SetActive(false);
        player1Result.gameObject.SetActive(false);
        player2Result.gameObject.SetActive(false);
        fightingStateText.text = Singleton<TextManager>.Instance["TXT_00516"];
        player1Name.text = fightMsg.InviterName;
        player1Club.text = ConvertToClubDisplay(fightMsg.InviterClubName);

        player2Name.text = fightMsg.ResponerName;
        player2Club.text =  ConvertToClubDisplay(fightMsg.ResponerClubName) ;

        CountryInfo.Instance().SetNationImage(player1Nation, fightMsg.InviterNation);
        CountryInfo.Instance().SetNationImage(player2Nation, fightMsg.ResponerNation);
        Vs.gameObject.SetActive(true);
        Vs2.gameObject.SetActive(false);
        player1Result.gameObject.SetActive(false);
        player2Result.gameObject.SetActive(false);
        // Runs after the names are assigned because it shortens whatever text the labels hold at
        // that moment.
        TrucateName();
    }


    /// <summary>
    /// For example null or "" gives "[No Club]", and "Lions" gives "[Lions]".
    /// </summary>
    private string ConvertToClubDisplay(string orign)
    {
        return string.IsNullOrEmpty(orign) ? "[No Club]" : "["+ orign + "]";
    }

    /// <summary>
    /// Shows the finished match with both scores. Vs2 replaces the VS image, and only the winner's
    /// result icon stays visible.
    /// </summary>
    private void SwitchToNormalResult()
    {
        footer.color = Color.white;
        fightingPanelBg.color = Color.white;
        hintText.gameObject.SetActive(false);
        waitFightPanel.gameObject.SetActive(false);
        fightingPanel.gameObject.SetActive(true);
        player1Score.gameObject.SetActive(true);
        player2Score.gameObject.SetActive(true);
        player1Result.gameObject.SetActive(true);
        player2Result.gameObject.SetActive(true);
        fightingStateText.gameObject.SetActive(false);
        player1Score.text = fightMsg.InviteFightGameState.InviterScore.ToString();
        player2Score.text = fightMsg.InviteFightGameState.ResponserScore.ToString();
        player1Name.text = fightMsg.InviterName;
        player1Club.text =  ConvertToClubDisplay(fightMsg.InviterClubName) ;
        player2Name.text = fightMsg.ResponerName;
        player2Club.text =  ConvertToClubDisplay(fightMsg.ResponerClubName) ;

        CountryInfo.Instance().SetNationImage(player1Nation, fightMsg.InviterNation);
        CountryInfo.Instance().SetNationImage(player2Nation, fightMsg.ResponerNation);
        // A strict comparison, so a draw falls to the else branch; with 2 to 2, player2Result is
        // shown and player1Result is hidden.
        if (fightMsg.InviteFightGameState.InviterScore > fightMsg.InviteFightGameState.ResponserScore)//player1 win
        {
            player1Result.gameObject.SetActive(true);
            player2Result.gameObject.SetActive(false);
        }
        else
        {
            player1Result.gameObject.SetActive(false);
            player2Result.gameObject.SetActive(true);
        }
        Vs.gameObject.SetActive(false);
        Vs2.gameObject.SetActive(true);
        TrucateName();
    }

    /// <summary>
    /// Both labels are cut by TruncateText with a limit of 10.
    /// </summary>
    private void TrucateName()
    {
        player1Name.TruncateText(10);
        player2Name.TruncateText(10);
    }

    /// <summary>
    /// Shows a match that ended without a normal result. The footer and panel get a brownish tint,
    /// scores and result icons are hidden, and the state text explains why the match stopped.
    /// </summary>
    private void SwitchAbNormalResult()
    {
        footer.color = new Color(131.0f / 225f, 117.0f / 255f, 97.0f / 255f);
        fightingPanelBg.color = new Color(131.0f / 255f, 117.0f / 255f, 97.0f / 255f);
        hintText.gameObject.SetActive(false);
        waitFightPanel.gameObject.SetActive(false);
        fightingPanel.gameObject.SetActive(true);
        player1Score.gameObject.SetActive(false);
        player2Score.gameObject.SetActive(false);
        player1Result.gameObject.SetActive(false);
        player2Result.gameObject.SetActive(false);
        fightingStateText.gameObject.SetActive(true);
        player1Name.text = fightMsg.InviterName;
        player1Club.text =  ConvertToClubDisplay(fightMsg.InviterClubName) ;

        // An empty responder name is shown as "?", so the right-hand slot is never blank.
        player2Name.text = fightMsg.ResponerName == string.Empty ? "?" : fightMsg.ResponerName;
        player2Club.text =  ConvertToClubDisplay(fightMsg.ResponerClubName) ;

        CountryInfo.Instance().SetNationImage(player1Nation, fightMsg.InviterNation);
        CountryInfo.Instance().SetNationImage(player2Nation, fightMsg.ResponerNation);

        // These checks are independent and the error is a single value, so at most one of them
        // sets the text. An error outside this set leaves fightingStateText with whatever it held
        // before.
        if (fightMsg.Error == InviteFightError.InviterDisconnect || fightMsg.Error == InviteFightError.ResponerDisconnect)
        {
            fightingStateText.text = Singleton<TextManager>.Instance["TXT_00519"] ;
        }
        if (fightMsg.Error == InviteFightError.TimeOut)
        {
            fightingStateText.text = Singleton<TextManager>.Instance["TXT_00520"];
        }
        if (fightMsg.Error == InviteFightError.InviterIsMatching)
        {
            // The localized format string gets the responder's name as its placeholder; the
            // give-up message below uses the inviter's name instead.
            fightingStateText.text = string.Format(Singleton<TextManager>.Instance["TXT_00521"] , fightMsg.ResponerName);
        }
        if (fightMsg.Error == InviteFightError.GiveUp)
        {
            fightingStateText.text = string.Format(Singleton<TextManager>.Instance["TXT_00522"], fightMsg.InviterName);
        }
        Vs.gameObject.SetActive(true);
        Vs2.gameObject.SetActive(false);
        player1Result.gameObject.SetActive(false);
        player2Result.gameObject.SetActive(false);
        TrucateName();
    }

    /// <summary>
    /// Ignored when no message is set or when the local player sent the invitation. Otherwise the
    /// shared fightMsg is changed in place to RequestFight, filled with the local id and club, and
    /// sent. The view does not redraw here; it updates when ReciveMessage gets the reply.
    /// </summary>
    private void OnTapInviteFight()
    {
        if (fightMsg == null)
        {
            return;
        }
        if (fightMsg.InviterId == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id)
        {
            return;
        }
            fightMsg.InviteFightGameState.FightPhase = InviteFightPhase.RequestFight;
            fightMsg.ResponseUserId = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id;
            // Without club data the responder club name keeps whatever value the message already
            // had.
            if (Singleton<DataCenter>.Instance.myClubDataMsg != null && Singleton<DataCenter>.Instance.myClubDataMsg.Club != null)
            {
                fightMsg.ResponerClubName = Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName;
            }
            Singleton<Game>.Instance.SendExternalMsg(fightMsg);
    }

    /// <summary>
    /// Asks for the inviter's details by sending a request with the inviter's id; the reply is not
    /// handled in this class.
    /// </summary>
    private void ShowPlayerDetailInfo()
    {
        PlayerDetailedInfoMsg msg = new PlayerDetailedInfoMsg();
        msg.UserId = fightMsg.InviterId;
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }

    /// <summary>
    /// Recomputes the relative time from SendTime on each call. Returns early when no message has
    /// been set yet.
    /// </summary>
    public void UpdateTime()
    {
        if (fightMsg == null)
        {
            return;
        }
        timeText.text = TimeHelper.GetTimeSpanStr(fightMsg.SendTime);
    }
    /// <summary>
    /// Only OpInviteFight messages whose MessageId matches the shown invitation replace fightMsg
    /// and trigger a redraw. Any other opcode or id is ignored.
    /// </summary>
    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        var opcode = message.OpCode();
        switch (opcode)
        {
            case OPCODE_GAME.OpInviteFight:
                {
                    var msg = message as InviteFightMsg;
                    if (fightMsg.MessageId == msg.MessageId)
                    {
                        fightMsg = msg;
                        RefreshState();
                    }
                    break;
                }
        }
    }
}

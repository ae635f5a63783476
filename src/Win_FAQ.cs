/*
 * A help window backed by the Helpshift SDK. OnOpen installs the SDK and logs the local player in
 * by id and nickname. It then finds the buttons and texts by child name, fills the texts from
 * TextManager keys and attaches the FAQ, conversation, back and guide handlers. The guide handler
 * replays the beginner match: it rewrites shared game state into a shooting tutorial against a
 * robot opponent and switches to the court preview.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Helpshift;

public class Win_FAQ : UIWindowBase
{
    Button FAQButton;
    Text faqText;
    Button ConversationBtn;
    Text conversationText;
    Button guideButton;
    Text guideText;
    Button vc_anBtn;

    /// <summary>
    /// Static, so the guide level in force before a replay can still be read from other classes
    /// after the archive is overwritten.
    /// </summary>
    public static GuidLevel beforeGuidLevel;

    Button backBtn;

    Helpshift.HelpshiftSdk helpshift;

    protected Player myPlayer;
    protected Player oppPlayer;
    /// <summary>
    /// Set true by the guide button and never cleared in this class, so it stays set across window
    /// instances.
    /// </summary>
    public static bool isFAQ = false;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        // Install and login run on every open, before any button can call showFAQs or
        // showConversation.
        helpshift = Helpshift.HelpshiftSdk.getInstance();
        helpshift.install();

        PlayerData playerData = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData;
        helpshift.login(playerData.Id.ToString(), playerData.Nickname, string.Empty);

        FAQButton = CoordinateSysExt.FindChildRecursive(transform, "FAQ", false).GetComponent<Button>();
        ConversationBtn = CoordinateSysExt.FindChildRecursive(transform, "Conversation", false).GetComponent<Button>();

        faqText = CoordinateSysExt.FindChildRecursive(transform, "faqText", false).GetComponent<Text>();
        conversationText = CoordinateSysExt.FindChildRecursive(transform, "conversationText", false).GetComponent<Text>();

        guideButton = CoordinateSysExt.FindChildRecursive(transform, "Guide", false).GetComponent<Button>();
        guideButton.onClick.AddListener(NewPlayeGuid);
        guideText = CoordinateSysExt.FindChildRecursive(transform, "GuideText", false).GetComponent<Text>();
        guideText.text = Singleton<TextManager>.Instance["TXT_00984"];

        backBtn = CoordinateSysExt.FindChildRecursive(transform, "backBtn", false).GetComponent<Button>();

        faqText.text = Singleton<TextManager>.Instance["TXT_00223"];
        conversationText.text = Singleton<TextManager>.Instance["TXT_00224"];
        FAQButton.onClick.AddListener(OnShowFAQS);
        ConversationBtn.onClick.AddListener(OnShowConversation);
        backBtn.onClick.AddListener(Onback);

    }

    void NewPlayeGuid()
    {
        // Player entities are fetched once and then cached in the window.
        if (myPlayer == null)
        {
            myPlayer = (Player)EntityManager.Instance.GetEntity(Etype.MyPlayer);
        }

        if (oppPlayer == null)
        {
            oppPlayer = (Player)EntityManager.Instance.GetEntity(Etype.OppPlayer);
        }
        isFAQ = true;
        ViewOperateGuidBase.Round = 1;
        // Read before SetGuidLevel replaces it; otherwise the previous level would be lost.
        beforeGuidLevel = Archive.GetGuidLevel();
        Archive.SetGuidLevel(GuidLevel.MatchGuide);
        Singleton<Game>.Instance.IsBeginner = true;
        Singleton<Game>.Instance.GameMode = E_GAME_MODE.EGM_SHOOTING;
        Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_GUID;


        // The opponent gets a new empty profile with new basic data. The profile is assigned to
        // the opponent player before it is marked as a robot, and ability recalculation runs after
        // the model swap.
        Singleton<DataCenter>.Instance.OppPlayerMsg = new Pk2Proto.LoadProfileMsg();
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData = new Pk2Proto.PlayerData();
        Player.GetOppPlayer().Profile = Singleton<DataCenter>.Instance.OppPlayerMsg;
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.IsRobot = true;
        Player.GetOppPlayer().ChangeModel(EntityGenerator.Instance.GuideOppPlayer(), false);
        myPlayer.RecalBaseAbilities();
        oppPlayer.RecalBaseAbilities();
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.RobotGrade = 1;

        Singleton<ViewManager>.Instance.ShowWidget("ScoreBoard");
        Singleton<ViewManager>.Instance.SwitchView("GameCore/CourtPreview");
    }

    void Onback()
    {
        CloseWindow();
    }

    void OnShowFAQS()
    {
        helpshift.showFAQs();
    }
    void OnShowConversation()
    {
        helpshift.showConversation();
    }

}

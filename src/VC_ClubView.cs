/*
 * The main club screen. It puts a blurred copy of the current camera image behind the UI and keeps
 * one of two button layouts depending on the player's club job position. It binds tab buttons that
 * open sub-windows through SwitchShow, and asks the server for join requests and match groups.
 * ReciveMessage writes club updates into DataCenter, shows the apply notice, and moves to the join
 * view after leaving or dissolving a club.
 */
using System.Collections.Generic;
using DG.Tweening;
using Pk2Proto;
using UnityEngine.UI;
using UnityEngine;
using SGF.Unity;

public class VC_ClubView : ViewComponetBase
{
    private Image applyNotificationTip;
    private Button clubButton;
    private Button clubRaceButton;
    private Button clubApplyButton;
    private Button setButton;
    private Button chatButton;
    private Text chatText;

    private Text clubButtonText;
    private Text clubRaceButtonText;
    private Text clubApplyButtonText;
    private Text setButtonText;

    private Button backButton;

    private Transform clubMemberBg;
    private Transform clubNotMemberBg;

    /// <summary>
    /// The selected tab text is white. Unselected text is a dark blue made from 0–255 channel
    /// values, for example 18/255 ≈ 0.07 red.
    /// </summary>
    private Color selectedColor = new Color(1, 1, 1, 1);
    private Color unSelectedColor = new Color(18.0f / 255.0f, 89 / 255.0f, 157 / 255.0f, 1);

    /// <summary>
    /// The current tab index: 0 chat, 1 my club, 2 club rank, 3 applications, any other value
    /// settings. Starting at -1 means the first SwitchShow call always opens a window.
    /// </summary>
    public int Show = -1;
    /// <summary>
    /// Only these four buttons are recoloured by setButtonColor, so selecting clubRaceButton dims
    /// all of them.
    /// </summary>
    private List<Button> buttonList = new List<Button>();

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);

        // The background is a blurred render texture of the current camera's view, shown through
        // this object's RawImage.
        Camera camera = CameraManager.Instance.CurrentCamera;
        RenderTexture ntr = Tool.GetACameraViewBlurTexture(camera);
        RawImage ri = GetComponent<RawImage>();
        ri.texture = ntr;
        clubMemberBg = transform.FindChildRecursive("ClubMemberBg");
        clubNotMemberBg = transform.FindChildRecursive("ClubNotMemberBg");

        string buttonIdex;
        // A job position other than the enum default keeps the ClubNotMemberBg layout and button
        // suffix "2"; otherwise ClubMemberBg and suffix "1" are kept. Destroy takes effect at the
        // end of the frame, so the suffix is what picks the kept layout's children in the lookups
        // below.
        if (Singleton<DataCenter>.Instance.myPlayerProperty != default(ClubJobPos))
        {
            clubNotMemberBg.gameObject.SetActive(true);
            Destroy(clubMemberBg.gameObject);
            buttonIdex = "2";
        }
        else
        {
            clubMemberBg.gameObject.SetActive(true);
            Destroy(clubNotMemberBg.gameObject);
            buttonIdex = "1";
        }

        applyNotificationTip = transform.FindChildRecursive("ApplyNotificationTip").GetComponent<Image>();
        // The application notice follows the DataCenter flag, which SwitchShow(3) clears.
        if (Singleton<DataCenter>.Instance.isShowApplyRedTip)
        {
            applyNotificationTip.gameObject.SetActive(true);
        }
        else
        {
            applyNotificationTip.gameObject.SetActive(false);
        }

        clubButton = transform.FindChildRecursive("ClubButton" + buttonIdex).GetComponent<Button>();
        clubRaceButton = transform.FindChildRecursive("ClubRaceButton" + buttonIdex).GetComponent<Button>();
        // The race button is disabled and hidden, although it still gets a click listener below.
        clubRaceButton.interactable = false;
        clubRaceButton.gameObject.SetActive(false);
        setButton = transform.FindChildRecursive("SetButton" + buttonIdex).GetComponent<Button>();
        chatButton = transform.FindChildRecursive("ChatButton" + buttonIdex).GetComponent<Button>();
        chatText = transform.FindChildRecursive("ChatButtonText" + buttonIdex).GetComponent<Text>();
        chatText.text = Singleton<TextManager>.Instance["TXT_00427"];
        clubApplyButton = transform.FindChildRecursive("ClubApplyButton" + buttonIdex).GetComponent<Button>();

        clubButtonText = transform.FindChildRecursive("ClubButtonText" + buttonIdex).GetComponent<Text>();
        clubButtonText.text = Singleton<TextManager>.Instance["TXT_00405"];
        clubRaceButtonText = transform.FindChildRecursive("ClubRaceButtonText" + buttonIdex).GetComponent<Text>();
        clubRaceButtonText.text = Singleton<TextManager>.Instance["TXT_00359"];
        setButtonText = transform.FindChildRecursive("SetButtonText" + buttonIdex).GetComponent<Text>();
        setButtonText.text = Singleton<TextManager>.Instance["TXT_00361"];
        clubApplyButtonText = transform.FindChildRecursive("ClubApplyButtonText" + buttonIdex).GetComponent<Text>();
        clubApplyButtonText.text = Singleton<TextManager>.Instance["TXT_00327"];

        buttonList.Add(clubButton);
        buttonList.Add(clubApplyButton);
        buttonList.Add(setButton);
        buttonList.Add(chatButton);

        backButton = transform.FindChildRecursive("BackButton").GetComponent<Button>();
        // GetComponent on an object that is already a Button returns that same button.
        backButton.GetComponent<Button>().onClick.AddListener(OnBack);

        // A new club whose player is Cdr, or a join that has just succeeded, opens the my-club
        // tab; every other case opens chat. This runs before the click listeners are attached.
        if ((Singleton<DataCenter>.Instance.isNewClub && Singleton<DataCenter>.Instance.myPlayerProperty == ClubJobPos.Cdr) ||
            Singleton<DataCenter>.Instance.isJoinClubSuccess)
        {
            SwitchShow(1);
        }
        else
        {
            SwitchShow(0);
        }

        chatButton.onClick.AddListener(() =>
        {
            SwitchShow(0);

        });
        clubButton.onClick.AddListener(() =>
        {
            SwitchShow(1);
        });
        clubRaceButton.onClick.AddListener(() =>
        {
            SwitchShow(2);
        });
        clubApplyButton.onClick.AddListener(() =>
        {
            SwitchShow(3);
        });
        setButton.onClick.AddListener(() =>
        {
            SwitchShow(4);
        });

        // The replies arrive as OpAllJoinClubRequests and OpClubMatchGroup and are stored in
        // DataCenter by ReciveMessage.
        TellSever();

        // The view opens with a flag after a creation (true) or a join (false), which the success window tells.
        if (paras.Length > 0)
        {
            ViewManager.Instance.OpenWindow("Club/Win_CreatClubSuccess", false, paras[0]);
        }
    }

    /// <summary>
    /// Sends the two requests without waiting for a reply; the responses are handled later in
    /// ReciveMessage.
    /// </summary>
    void TellSever()
    {
        AllJoinClubRequestsMsg allJoinClubRequestsMsg = new AllJoinClubRequestsMsg();
        Game.Instance.SendExternalMsg(allJoinClubRequestsMsg);

        ClubMatchGroupMsg clubMatchGroup = new ClubMatchGroupMsg();
        Game.Instance.SendExternalMsg(clubMatchGroup);
    }

    private void OnBack()
    {
        ViewManager.Instance.SwitchView("Main/MainView");
    }

    /// <summary>
    /// Picking the tab that is already shown returns early, so its window is not opened a second
    /// time.
    /// </summary>
    public void SwitchShow(int show)
    {
        if (Show == show)
        {
            return;
        }
        Show = show;
        if (Show == 0)
        {
            ViewManager.Instance.OpenWindow("Club/Win_ClubChat", true);
            setButtonColor(chatButton);
        }
        else if (Show == 1)
        {
            ViewManager.Instance.OpenWindow("Club/Win_MyClubPart", true);
            setButtonColor(clubButton);
        }
        else if (Show == 2)
        {
            setButtonColor(clubRaceButton);
            ViewManager.Instance.OpenWindow("Club/Win_ClubRank", true);
        }
        else if (show == 3)
        {
            // Opening the applications tab clears both the stored red-tip flag and the visible
            // notice.
            Singleton<DataCenter>.Instance.isShowApplyRedTip = false;
            setButtonColor(clubApplyButton);
            applyNotificationTip.gameObject.SetActive(false);
            ViewManager.Instance.OpenWindow("Club/Win_ApplyPart", true);
        }
        else
        {
            // Every index other than 0–3 reaches this branch. Cdr gets the president settings
            // window, and any other position gets the member settings window.
            setButtonColor(setButton);
            if (Singleton<DataCenter>.Instance.myPlayerProperty == ClubJobPos.Cdr)
            {
                ViewManager.Instance.OpenWindow("Club/Win_PresidentSetPart", true);
            }
            else
            {
                ViewManager.Instance.OpenWindow("Club/Win_OtherMemberSetPart", true);
            }
        }
    }

    /// <summary>
    /// The chosen button keeps its background colour at full alpha with white text; the others keep
    /// their colour at zero alpha with blue text. A button not in the list leaves every entry
    /// unselected.
    /// </summary>
    public void setButtonColor(Button btn)
    {
        for (int i = 0; i < buttonList.Count; i++)
        {
            if (buttonList[i] == btn)
            {
                Color bgColor = buttonList[i].gameObject.GetComponent<Image>().color;
                buttonList[i].gameObject.GetComponent<Image>().color = new Color(bgColor.r, bgColor.g, bgColor.b, 1);
                // GetComponentInChildren takes the first Text found on the button or its children.
                buttonList[i].GetComponentInChildren<Text>().color = selectedColor;
            }
            else
            {
                Color bgColor = buttonList[i].gameObject.GetComponent<Image>().color;
                buttonList[i].gameObject.GetComponent<Image>().color = new Color(bgColor.r, bgColor.g, bgColor.b, 0);
                buttonList[i].GetComponentInChildren<Text>().color = unSelectedColor;
            }
        }
    }

    public override void ReciveMessage(global::Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        var opcode = message.OpCode();
        switch (opcode)
        {
            // Each part of the change message is optional, and only the parts present are copied
            // into the cached club data.
            case OPCODE_GAME.OpChangeClubBaseSet:
                ClubChangeBaseSetMsg changeBaseSetMsg = message as ClubChangeBaseSetMsg;
                if (changeBaseSetMsg.JoinSwitch != null)
                {
                    Singleton<DataCenter>.Instance.myClubDataMsg.Club.JoinSwitch = changeBaseSetMsg.JoinSwitch.JoinSwitch;
                    Singleton<DataCenter>.Instance.myClubDataMsg.Club.JoinCondition = changeBaseSetMsg.JoinSwitch.JoinCondition;
                }
                if (changeBaseSetMsg.NoticeBoard !=null)
                {
                    Singleton<DataCenter>.Instance.myClubDataMsg.Club.NoticeBoard = changeBaseSetMsg.NoticeBoard.NoticeBoard;
                }
                if (changeBaseSetMsg.Nation != null)
                {
                    Singleton<DataCenter>.Instance.myClubDataMsg.Club.Nation = changeBaseSetMsg.Nation.Nation;
                }
                if (changeBaseSetMsg.Flag != null)
                {
                    Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1 = changeBaseSetMsg.Flag.Flag1;
                    Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2 = changeBaseSetMsg.Flag.Flag2;
                    Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1Color = changeBaseSetMsg.Flag.Flag1Color;
                    Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2Color = changeBaseSetMsg.Flag.Flag2Color;
                }
                break;
            case OPCODE_GAME.OpChangeClubName:
                ClubChangeNameMsg clubChangeNameMsg = message as ClubChangeNameMsg;
                Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName = clubChangeNameMsg.Name;
                break;
            case OPCODE_GAME.OpAllJoinClubRequests:
                AllJoinClubRequestsMsg allJoinClubRequestsMsg = message as AllJoinClubRequestsMsg;
                Singleton<DataCenter>.Instance.allJoinClubRequestsMsg = allJoinClubRequestsMsg;
                break;
            case OPCODE_GAME.OpClubMatchGroup:
                ClubMatchGroupMsg clubMatchGroupMsg = message as ClubMatchGroupMsg;
                Singleton<DataCenter>.Instance.clubMatchGroupMsg = clubMatchGroupMsg;
                break;
            // Only the visible notice is turned on here; the DataCenter flag is not set.
            case OPCODE_GAME.OpJoinClubRequest:
                applyNotificationTip.gameObject.SetActive(true);
                break;
            // The reply is stored, then the join view opens with a layout state. For example, 3
            // clubs give 0 and 5 or more give 1, while zero clubs open it with no argument.
            case OPCODE_GAME.OpNextCanJoinClubs:
                NextCanJoinClubsMsg clubsMsg = message as NextCanJoinClubsMsg;
                Singleton<DataCenter>.Instance.nextCanJoinClubsMsg = clubsMsg;
                if (clubsMsg.Clubs.Count > 0)
                {
                    int joinClubState = 0;
                    if (0 < clubsMsg.Clubs.Count && clubsMsg.Clubs.Count < 5)
                    {
                        joinClubState = 0;
                    }
                    else
                    {
                        joinClubState = 1;
                    }
                    ViewManager.Instance.SwitchView("Club/JoinClubView", joinClubState);
                }
                else
                {
                    ViewManager.Instance.SwitchView("Club/JoinClubView");
                }
                break;
            // A hint is shown, then after a delay of 2 isNewClub is set and the first 5 joinable
            // clubs from offset 0 are requested. When the reply reaches the OpNextCanJoinClubs
            // case, it switches to the join view.
            case OPCODE_GAME.MsgExitClubView:
                ViewManager.Instance.OpenWindow("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00421"]);

                Timer.Register(2, () =>
                {
                    Singleton<DataCenter>.Instance.isNewClub = true;
                    NextCanJoinClubsMsg getNextCanJoinClubsMsg = new NextCanJoinClubsMsg();
                    getNextCanJoinClubsMsg.Count = 5;
                    getNextCanJoinClubsMsg.OffsetIndex = 0;
                    Game.Instance.SendExternalMsg(getNextCanJoinClubsMsg);
                });
                break;
            // Dissolving the club follows the same hint, delay and request path as leaving, with a
            // different hint text.
            case OPCODE_GAME.OpDissolveClub:
                ViewManager.Instance.OpenWindow("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00422"]);


                Timer.Register(2, () =>
                {
                    Singleton<DataCenter>.Instance.isNewClub = true;
                    NextCanJoinClubsMsg getNextCanJoinClubsMsg = new NextCanJoinClubsMsg();
                    getNextCanJoinClubsMsg.Count = 5;
                    getNextCanJoinClubsMsg.OffsetIndex = 0;
                    Game.Instance.SendExternalMsg(getNextCanJoinClubsMsg);
                });
                break;
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // On leaving, the Cam_Leaderboard state on the Back3DCamera animator restarts from
        // normalized time 0 with no layer given, and the speed float is then set to -1.
        Camera camera = CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera);
        camera.GetComponent<Animator>().Play("Cam_Leaderboard", -1, 0);
        camera.GetComponent<Animator>().SetFloat("speed", -1f);
    }
}

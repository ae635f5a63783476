/*
 * Runs a chat window with a world tab and a club tab, each holding a scroll list of message rows.
 * OnOpen looks up child objects, wires the buttons, loads the row prefabs, and replays every
 * message ChatManager has stored through ReciveMessage. It then picks a tab from
 * ChatManager.MainChatType or from the open parameters. ReciveMessage routes each incoming message
 * by opcode to a new row in the world or club content, an update of a tracked invite-fight row, or
 * another window. OnRenderUpdate slides the panel above the on-screen keyboard while typing, and
 * every method relies on fields that OnOpen assigns first.
 */
using Pk2Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Win_Chat : UIWindowBase
{
    #region parameters and references

    /// <summary>
    /// Resources paths for the row prefabs; OnOpen loads five of them, and the two invite-fight
    /// paths are passed to AddVCInCurrentView when an invite row is created.
    /// </summary>
    private const string MY_CHAT_ITEM_PREFAB = "UIPrefab/Window/Chat/MyChatItem";
    private const string OTHER_CHAT_ITEM_PREFAB = "UIPrefab/Window/Chat/OtherChatItem";
    private const string BOARD_CAST_ITEM_PREAB = "UIPrefab/Window/Chat/BoastCastItem";
    private const string INVITE_FIGHT_RGIHT = "UIPrefab/Window/Chat/InviteFightRight";
    private const string INVITE_FIGHT_LEFT = "UIPrefab/Window/Chat/InviteFightLeft";
    private const string CLUB_INVITATION_LEFT = "UIPrefab/Window/Chat/ClubInvitationLeft";
    private const string CLUB_INVITATION_RIGHT = "UIPrefab/Window/Chat/ClubInvitationRight";

    private GameObject boardCastPrefab;

    private Button WorldChatBtn;
    private GameObject WorldChatBtnBg;
    private Text WorldChatBtnText;
    private Button ClubChatBtn;
    private GameObject ClubChatBtnBg;
    private Text ClubChatBtnText;
    private GameObject WorldChatScrollView;
    private GameObject ClubChatScrollView;
    private GameObject MyChatItem;
    private GameObject OtherChatItem;
    private GameObject ClubInvitationLeft;
    private GameObject ClubInvitationRight;

    private Transform WorldChatContent;
    private Transform ClubChatContent;

    private Canvas canvas;
    private Button SendBtn;
    private InputField inputField;
    private Image inputField_bg;
    private RectTransform _adaptPanelRt;
    private RectTransform _transform;


    private bool isInputFieldFocused;
    private Vector2 screenPosUnscaled = Vector2.zero;
    private int targetDifference;
    ChatType currentChatType = ChatType.World;

    /// <summary>
    /// Cleared in OnOpen so each opening starts with an empty list.
    /// </summary>
    List<MyChatItem> sameTypeEquips = new List<MyChatItem>();

    /// <summary>
    /// Reference height used to turn keyboard pixel heights into the panel's layout units in
    /// OnRenderUpdate.
    /// </summary>
    private float RESOULUTION_HEIGHT = 1280f;

    private RectTransform NoClubWindow;
    private Button gotoClubBtn;

    //滑动条value设置
    private Button exitButton;
    private Scrollbar worldScrollbar;
    private Scrollbar clubScrollbar;

    //滑动列表宽度(区分部分机型)
    private RawImage BackGroundRawImage;
    private Camera Camera3D;
    
    /// <summary>
    /// Width of the world scroll view's rect, read once when the window opens.
    /// </summary>
    [HideInInspector] public float OffSizeWidth;
    /// <summary>
    /// World position of the panel captured at open; ResetInputFieldPosition restores it when
    /// editing ends, undoing the keyboard slide.
    /// </summary>
    private Vector3 oldRtPanelPos;

    /// <summary>
    /// Emptied at the start of every OnOpen.
    /// </summary>
    public List<IHaveSendTime> haveTimes = new List<IHaveSendTime>();

    private Button vsButton;
    private Text worldInviteFightTime;
    /// <summary>
    /// 这里申明一个列表存储，世界聊天中的邀战，不然邀战状态更新会有问题,已经邀战过的item
    /// </summary>
    private List<VC_InviteFight> allInviteItems = new List<VC_InviteFight>();
    /// <summary>
    /// Seconds since the last UpdateTime pass over allInviteItems; OnRenderUpdate adds frame time
    /// and resets it past 60.
    /// </summary>
    private float refreshInvitedItemsTime;
    #endregion
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        // The window object can be opened more than once, so lists carried over from an earlier
        // opening are emptied before the replay below refills the rows.
        haveTimes.Clear();

        Camera3D = CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera);
        // The last tab the player chose survives reopening, because both tab buttons also write
        // MainChatType.
        currentChatType = ChatManager.Instance.MainChatType;

        #region find components
        {
            exitButton = transform.FindChildRecursive("EixtButton").GetComponent<Button>();
            exitButton.onClick.AddListener(CloseWindow);

            WorldChatScrollView = transform.FindChildRecursive("WorldScroll View").gameObject;

            worldScrollbar = WorldChatScrollView.transform.FindChildRecursive("Scrollbar Vertical").GetComponent<Scrollbar>();
            // The width is read before any tab switch, while the world scroll view is still in its
            // prefab state.
            OffSizeWidth = WorldChatScrollView.GetComponent<RectTransform>().rect.width;
            ClubChatScrollView = transform.FindChildRecursive("ClubScroll View").gameObject;
            clubScrollbar=ClubChatScrollView.transform.FindChildRecursive("Scrollbar Vertical").GetComponent<Scrollbar>();

            WorldChatBtnBg = transform.FindChildRecursive("GlobalChatBg").gameObject;
            ClubChatBtnBg = transform.FindChildRecursive("ClubChatBg").gameObject;

            WorldChatBtnText = transform.FindChildRecursive("GlobalChatText").GetComponent<Text>();
            WorldChatBtnText.text = Singleton<TextManager>.Instance["TXT_00433"];
            ClubChatBtnText = transform.FindChildRecursive("ClubChatText").GetComponent<Text>();
            ClubChatBtnText.text = Singleton<TextManager>.Instance["TXT_00434"];

         Transform bottom =    transform.FindChildRecursive("Bottom");
            vsButton = bottom.FindChildRecursive("Vs").GetComponent<Button>();
            worldInviteFightTime = vsButton.transform.Find("Image/RemainTime").GetComponent<Text>();
            vsButton.onClick.AddListener(OnVsButtonClick);

            WorldChatBtn = transform.FindChildRecursive("GlobalChat").GetComponent<Button>();
            // Writes the tab to both the local field and ChatManager so later sends and the next
            // opening agree on the channel.
            WorldChatBtn.onClick.AddListener(()=> {
                currentChatType = ChatType.World;
                ChatManager.Instance.MainChatType = ChatType.World;
                WorldChatInit();
            });

            ClubChatBtn = transform.FindChildRecursive("ClubChat").GetComponent<Button>();
            ClubChatBtn.onClick.AddListener(() => {
                // The club tab stays closed until MaxStaNum reaches 3; below that a tip box opens
                // with the string "3" and the tab does not change.
                if (Singleton<DataCenter>.Instance.MaxStaNum < 3)
                {
                    Singleton<ViewManager>.Instance.OpenWindow("Main/Win_TipBox", false, "3");
                    return;
                }

                currentChatType = ChatType.Club;
                ChatManager.Instance.MainChatType = ChatType.Club;
                ClubChatInit();
            });


            sameTypeEquips.Clear();


            // _adaptPanelRt and _transform both refer to this window's own RectTransform; the
            // keyboard logic moves the whole window.
            _adaptPanelRt = transform.GetComponent<RectTransform>();
            oldRtPanelPos = _adaptPanelRt.transform.position;
            _transform = transform.GetComponent<RectTransform>();
            inputField = transform.FindChildRecursive("Massege_InputField").GetComponent<InputField>();
            inputField_bg = transform.FindChildRecursive("InputFeild_bg").GetComponent<Image>();


            // onEndEdit fires when the field loses focus or the user submits, which is when the
            // keyboard slide must be undone.
            inputField.onEndEdit.AddListener(ResetInputFieldPosition); 


            SendBtn = transform.FindChildRecursive("SendButton").GetComponent<Button>();
            SendBtn.onClick.AddListener(OnSendBtnClick);            

            WorldChatContent = transform.FindChildRecursive("WorldChatContent");
            ClubChatContent = transform.FindChildRecursive("ClubChatContent");
            MyChatItem = ResourceManager.Instance.Load<GameObject>(MY_CHAT_ITEM_PREFAB);
            OtherChatItem = ResourceManager.Instance.Load<GameObject>(OTHER_CHAT_ITEM_PREFAB);
            boardCastPrefab = ResourceManager.Instance.Load<GameObject>(BOARD_CAST_ITEM_PREAB);
            ClubInvitationLeft = ResourceManager.Instance.Load<GameObject>(CLUB_INVITATION_LEFT);
            ClubInvitationRight = ResourceManager.Instance.Load<GameObject>(CLUB_INVITATION_RIGHT);

            NoClubWindow = transform.FindChildRecursive("NoClubTipWindow").GetComponent<RectTransform>();
            NoClubWindow.gameObject.SetActive(false);
            gotoClubBtn = transform.FindChildRecursive("GotoClub").GetComponent<Button>();
            // Same MaxStaNum gate as the club tab; after it, only a player in one of the four
            // no-club states sends a request.
            gotoClubBtn.onClick.AddListener(() =>
            {
                if (Singleton<DataCenter>.Instance.MaxStaNum < 3)
                {
                    Singleton<ViewManager>.Instance.OpenWindow("Main/Win_TipBox", false, "3");
                    return;
                }
                ClubState cs = Singleton<DataCenter>.Instance.myClubDataMsg.State;
                // For these states the player has no usable club, so isNewClub is set and the
                // first page of joinable clubs (Count 3, OffsetIndex 0) is requested; the
                // OpNextCanJoinClubs case in ReciveMessage opens the join view from the reply.
                if ((cs == ClubState.NoClub) || (cs == ClubState.Dissolved) || (cs == ClubState.KickedOut) || (cs == ClubState.NeverBefore))
                {
                    Singleton<DataCenter>.Instance.isNewClub = true;
                    NextCanJoinClubsMsg msg = new NextCanJoinClubsMsg();
                    msg.Count = 3;
                    msg.OffsetIndex = 0;
                    Singleton<Game>.Instance.SendExternalMsg(msg);
                }
            });
            NoClubWindow.transform.FindChildRecursive("TipText").GetComponent<Text>().text = Singleton<TextManager>.Instance["TXT_00431"];
            gotoClubBtn.transform.FindChildRecursive("Text").GetComponent<Text>().text = Singleton<TextManager>.Instance["TXT_00432"];



        }
        #endregion
        // The scrollbar is reset before the replay, and the coroutines at the end set it again
        // once the replayed rows have had frames to lay out.
        worldScrollbar.value = 0;
        // Each stored message goes through the same ReciveMessage path as live traffic, so the
        // world and club lists are rebuilt with the same row rules.
        ChatManager.Instance.GetAllMsg().ForEach(
            m =>
            {
                ReciveMessage(m as Google.Protobuf.IMessage);
            }
            );
        clubScrollbar.value = 0;
        // Shows the remembered tab first; the parameter block below can then override it.
        ShowChat(ChatManager.Instance.MainChatType);
        // Parameters: paras[0] is a ChatType. For World, paras[1] to paras[7] are also read, so
        // the array needs at least eight items, and paras[2] must be a boxed uint, because
        // unboxing to a different type throws InvalidCastException.
        if (paras != null && paras.Length != 0)
        {
            ChatType chatType = (ChatType)paras[0];
            if (chatType == ChatType.World)
            {
                currentChatType = ChatType.World;
                ChatManager.Instance.MainChatType = ChatType.World;
                WorldChatInit();
                // Switches to the world tab and then posts the club recruitment message built from
                // the passed club data.
                ChatViewForClubRecruit(paras[1].ToString(), (uint)paras[2], paras[3].ToString(), paras[4].ToString(), paras[5].ToString(), paras[6].ToString(), paras[7].ToString());
            }
            if (chatType == ChatType.Club)
            {
                currentChatType = ChatType.Club;
                ChatManager.Instance.MainChatType = ChatType.Club;
                ShowChat(ChatType.Club);
            }
        }

        
        // The invite counter label is shown only on the world tab; this runs after the parameter
        // block so it matches the final tab.
        if (currentChatType == ChatType.World)
        {

            worldInviteFightTime.transform.parent.gameObject.SetActive(true);
            worldInviteFightTime.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.InviteFightRemainTimes.ToString();

        }
        else
        {
            worldInviteFightTime.transform.parent.gameObject.SetActive(false);

        }
        // Started by string name, so each call starts a fresh coroutine instance; the two run at
        // once and each resets its own scrollbar.
        StartCoroutine("SetClubScrollbarValue");
        StartCoroutine("SetWorldScrollbarValue");

    }

    /// <summary>
    /// Sends an invite-fight request stamped with the player's league level, id, appearance and,
    /// when available, club name, in the Invite phase.
    /// </summary>
    private void OnVsButtonClick()
    {
        //通用邀战
        if (currentChatType == ChatType.World)
        {
            // A world invite is sent only while the remaining-invites count is above zero; at zero
            // the click does nothing.
            if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.InviteFightRemainTimes > 0)
            {
                InviteFightMsg msg = new InviteFightMsg();
                msg.InviterLeagueLv = (uint)Singleton<DataCenter>.Instance.playerLeagueLevel;
                msg.InviterId = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id;
                // A freshly built protobuf message has no game state yet, so one is created before
                // FightPhase is written below.
                if (msg.InviteFightGameState == null)
                {
                    msg.InviteFightGameState = new IniviteFightGameState();
                }
                if (Singleton<DataCenter>.Instance.myClubDataMsg != null && Singleton<DataCenter>.Instance.myClubDataMsg.Club != null)
                {
                    msg.InviterClubName = Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName;
                }

                msg.InviteFightGameState.FightPhase = InviteFightPhase.Invite;
                msg.Appearances = HeadSculpture.Instance.GetMyAppearanceData();
                Singleton<Game>.Instance.SendExternalMsg(msg);
            }
        }
        else
        {
            // The club branch checks no remaining count and marks the invite with IsClubFight,
            // which ReciveMessage uses to put the resulting row in the club list.
            InviteFightMsg msg = new InviteFightMsg();
            msg.InviterLeagueLv = (uint)Singleton<DataCenter>.Instance.playerLeagueLevel;
            msg.InviterId = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id;
            if (msg.InviteFightGameState == null)
            {
                msg.InviteFightGameState = new IniviteFightGameState();
            }
            if (Singleton<DataCenter>.Instance.myClubDataMsg != null && Singleton<DataCenter>.Instance.myClubDataMsg.Club != null)
            {
                msg.InviterClubName = Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName;
            }
            msg.IsClubFight = true;
            msg.InviteFightGameState.FightPhase = InviteFightPhase.Invite;
            msg.Appearances = HeadSculpture.Instance.GetMyAppearanceData();
            Singleton<Game>.Instance.SendExternalMsg(msg);
        }
    }

    /// <summary>
    /// Chooses which tab is shown; the Club case also stores Club as the main and current type so
    /// later sends go to the club channel.
    /// </summary>
    void ShowChat(ChatType chatType)
    {
        switch (chatType)
        {
            case ChatType.World:
                {
                    WorldChatInit();

                }
                break;
            case ChatType.Club:
                ClubChatInit();
                ChatManager.Instance.MainChatType = ChatType.Club;
                currentChatType = ChatManager.Instance.MainChatType;
                ClubChatInit();
                break;
        }
    }

   /// <summary>
   /// Highlights the world tab, shows its list and input controls, hides the no-club tip, and
   /// refreshes the remaining-invites label from player data.
   /// </summary>
   void   WorldChatInit()
    {
        WorldChatBtnBg.gameObject.SetActive(true);
        ClubChatBtnBg.gameObject.SetActive(false);

        WorldChatBtnText.color = Color.white;
        // Inactive tab text color, given as 8-bit RGB components 0x11, 0x58, 0x98 divided by 255
        // (about 0.067, 0.345, 0.596).
        ClubChatBtnText.color = new Color(0x11 / 255f, 0x58 / 255f, 0x98 / 255f);

        WorldChatScrollView.SetActive(true);
        ClubChatScrollView.SetActive(false);

        NoClubWindow.gameObject.SetActive(false);

        SendBtn.gameObject.SetActive(true);
        SetInputFeildActive(true);
        worldInviteFightTime.transform.parent.gameObject.SetActive(true);
        worldInviteFightTime.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.InviteFightRemainTimes.ToString();

        // Pulls the world list back to its reset position each time the tab is shown.
        StartCoroutine("SetWorldScrollbarValue");
    }

    /// <summary>
    /// 战队招募点击发送聊天信息
    /// </summary>
    void ChatViewForClubRecruit(string ClubName, uint clubId, string clubIcon, string clubIconBg, string nationIcon,string clubIconColor,string clubIconBgColor)
    {
        // Sets up the world list and input like WorldChatInit, but leaves the tab buttons'
        // highlight and the invite counter unchanged.
        WorldChatScrollView.SetActive(true);
        ClubChatScrollView.SetActive(false);

        NoClubWindow.gameObject.SetActive(false);

        SendBtn.gameObject.SetActive(true);
        SetInputFeildActive(true);

        StartCoroutine("SetWorldScrollbarValue");

        ChatMsg msg = new ChatMsg();
        // The message text is the TXT_00429 template with the club name inserted into its format
        // slot.
        msg.MessageContent = string.Format(Singleton<TextManager>.Instance["TXT_00429"], ClubName);
        msg.Name = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nickname;
        if (Singleton<DataCenter>.Instance.myClubDataMsg.Club != null && Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName != null)
        {
            msg.ClubName = Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName;
        }
        msg.HeadIcon = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.HeadIcon;
        msg.SendTime = TimeHelper.utcNow;
        // A nonzero ClubId is what makes ReciveMessage draw this ChatMsg as a club invitation row
        // instead of a plain chat line; normal world sends set it to 0.
        msg.ClubId = clubId;
        msg.ClubIcon = clubIcon;
        msg.ClubIconBg = clubIconBg;
        msg.ClubIconColor = clubIconColor;
        msg.NationIcon = nationIcon;
        msg.ClubIconBgColor = clubIconBgColor;
        msg.UserId = Singleton<DataCenter>.Instance.MyId;
        msg.Nation = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation;
        Singleton<Game>.Instance.SendExternalMsg(msg);
        // Clears anything the player had typed, since this message replaces manual input.
        inputField.text = string.Empty;
    }

    /// <summary>
    /// Shows the club tab and list, hides the invite counter, and shows the input controls only
    /// when the player has a club.
    /// </summary>
    void ClubChatInit()
    {
        WorldChatBtnBg.gameObject.SetActive(false);
        ClubChatBtnBg.gameObject.SetActive(true);

        WorldChatBtnText.color = new Color(0x11 / 255f, 0x58 / 255f, 0x98 / 255f);
        ClubChatBtnText.color = Color.white;

        WorldChatScrollView.SetActive(false);
        ClubChatScrollView.SetActive(true);

        // Resets the club list when the tab is shown; the coroutine waits four frames before
        // acting.
        StartCoroutine("SetClubScrollbarValue");
        Pk2Proto.ClubState state = Singleton<DataCenter>.Instance.myClubDataMsg.State;
        worldInviteFightTime.transform.parent.gameObject.SetActive(false);
        // Input is switched on first and switched off again below only for the no-club states, so
        // a player with a club always gets the input shown.
        SetInputFeildActive(true);

        // For NoClub, Dissolved, KickedOut or NeverBefore the tip window takes the place of the
        // input, which keeps OnSendBtnClick's club branch from reading club data that is not
        // there.
        if ((state == ClubState.NoClub) || (state == ClubState.Dissolved) || (state == ClubState.KickedOut) || (state == ClubState.NeverBefore))
        {
            NoClubWindow.gameObject.SetActive(true);
            SendBtn.gameObject.SetActive(false);
            SetInputFeildActive(false);
        }

    }

    /// <summary>
    /// The text field, its background and the invite button are always shown or hidden together.
    /// </summary>
    void SetInputFeildActive(bool is_active)
    {
        inputField.transform.gameObject.SetActive(is_active);
        vsButton.gameObject.SetActive(is_active);
        inputField_bg.gameObject.SetActive(is_active);
    }

    /// <summary>
    /// Builds a chat message from the input text and sends it on the current tab's channel; the
    /// message is not drawn here, only when it comes back through ReciveMessage.
    /// </summary>
    void OnSendBtnClick()
    {
        //判空
        if (string.IsNullOrEmpty(inputField.text))
        {
            return;
        }

        //世界聊天
        if (currentChatType == ChatType.World)
        {
            ChatMsg msg = new ChatMsg();
            msg.MessageContent = inputField.text;
            msg.Name = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nickname;
            if (Singleton<DataCenter>.Instance.myClubDataMsg.Club != null && Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName != null)
            {
                msg.ClubName = Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName;
            }
            msg.HeadIcon = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.HeadIcon;
            msg.SendTime = TimeHelper.utcNow;
            msg.UserId = Singleton<DataCenter>.Instance.MyId;
            // ClubId 0 marks a plain world chat line, as opposed to a recruitment post.
            msg.ClubId = 0;
            msg.Nation= Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation;
            msg.Appearances = HeadSculpture.Instance.GetMyAppearanceData();
            Singleton<Game>.Instance.SendExternalMsg(msg);
            inputField.text = string.Empty;
        }
        //战队聊天
        if (currentChatType == ChatType.Club)        {
            ClubChatMsg msg = new ClubChatMsg();
            msg.MessageContent = inputField.text;
            msg.Name = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nickname;
            msg.ClubId = Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubId;
            msg.HeadIcon = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.HeadIcon;
            msg.SendTime = TimeHelper.utcNow;
            msg.UserId = Singleton<DataCenter>.Instance.MyId;
            msg.Appearances = HeadSculpture.Instance.GetMyAppearanceData();
            Singleton<Game>.Instance.SendExternalMsg(msg);
            inputField.text = string.Empty;
        }
    }

    /// <summary>
    /// Runs every frame: a timed refresh of invite rows, then the keyboard slide while the input
    /// field is focused.
    /// </summary>
    public override void OnRenderUpdate()
    {
         base.OnRenderUpdate();
        refreshInvitedItemsTime += Time.deltaTime;
        // Example: at 0.5 s per frame the sum passes 60 at 60.5 s, every tracked invite row gets
        // UpdateTime, and the count restarts at 0, so the extra 0.5 s is dropped.
        if (refreshInvitedItemsTime > 60)
        {
            allInviteItems.ForEach((i) => { i.UpdateTime();});
            refreshInvitedItemsTime = 0;
        }
        if (inputField.isFocused)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // Target height is the keyboard height scaled to the 1280 reference plus a tenth
                // of the raw screen height; e.g. a 600 px keyboard on a 1920 px screen gives
                // 600*1280/1920 = 400 plus 192 = 592.
                float keyboardOffset = GetKeyboardHeight() * RESOULUTION_HEIGHT / Screen.height + (Screen.height / 10f);

                Vector2 newPos = _adaptPanelRt.anchoredPosition;

                // Moves at most a tenth of the target per frame, so from 0 the panel reaches 592
                // in ten frames at 59.2 per step; the target is worked out again every frame as
                // the keyboard changes.
                newPos = Vector2.MoveTowards(newPos, new Vector2(newPos.x, keyboardOffset), keyboardOffset / 10f);

                _adaptPanelRt.anchoredPosition = newPos;
            }

            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // Same offset formula as the Android branch. The keyboard height comes from
                // TouchScreenKeyboard.area on this platform.
                float keyboardOffset = TouchScreenKeyboard.area.height * RESOULUTION_HEIGHT / Screen.height + (Screen.height / 10f);

                Vector2 newPos = _adaptPanelRt.anchoredPosition;

                newPos = Vector2.MoveTowards(newPos, new Vector2(newPos.x, keyboardOffset), keyboardOffset / 10f);

                _adaptPanelRt.anchoredPosition = newPos;
            }
            else
            {
                // Other platforms use the same formula; when TouchScreenKeyboard.area is empty the
                // target is just a tenth of the screen height.
                float keyboardOffset = TouchScreenKeyboard.area.height * RESOULUTION_HEIGHT / Screen.height + (Screen.height / 10f);
                Vector2 newPos = _adaptPanelRt.anchoredPosition;

                newPos = Vector2.MoveTowards(newPos, new Vector2(newPos.x, keyboardOffset), keyboardOffset / 10f);

                _adaptPanelRt.anchoredPosition = newPos;   
            }
        }

    }

    /// <summary>
    /// Bound to onEndEdit; the edited text is ignored, and only the panel position is put back.
    /// </summary>
    void ResetInputFieldPosition(string arg)
    {
        _adaptPanelRt.transform.position = oldRtPanelPos;
    }

    /// <summary>
    /// Uses Android Java calls, so it is only called from the Android branch of OnRenderUpdate.
    /// </summary>
    public static int GetKeyboardHeight()
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            // Gets the view of the Unity player inside the current Android activity so its visible
            // display frame can be measured.
            AndroidJavaObject unityPlayerView = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity").Get<AndroidJavaObject>("mUnityPlayer").Call<AndroidJavaObject>("getView");
            using (AndroidJavaObject rect = new AndroidJavaObject("android.graphics.Rect"))
            {
                unityPlayerView.Call("getWindowVisibleDisplayFrame", rect);
                // The visible frame shrinks by the part the keyboard covers, so screen height
                // minus visible height gives the keyboard height in pixels, e.g. 1920 - 1320 =
                // 600.
                return Screen.height - rect.Call<int>("height");
            }
        }
    }

    /// <summary>
    /// After base cleanup, sends a MsgCloseChat inner message through MessageDispatcher so other
    /// listeners learn that the chat has closed.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
        ClientInnerMsg innerMsg = new ClientInnerMsg(OPCODE_GAME.MsgCloseChat);        
        Singleton<MessageDispatcher>.Instance.DispatchMessage(innerMsg);
    }

    /// <summary>
    /// The single entry point for replayed and live messages; each opcode case casts the message to
    /// its own type, so the opcode must match the message class.
    /// </summary>
    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpChatMsg:
                ChatMsg chatMsgItem = message as ChatMsg;
                // The player's own world messages are always drawn right-aligned, with no channel
                // filter.
                if (chatMsgItem.UserId == Singleton<DataCenter>.Instance.MyId)
                {
                    if (chatMsgItem.ClubId == 0)
                    {
                        GameObject item = GameObject.Instantiate(MyChatItem, WorldChatContent);
                        MyChatItem myChatItem = item.GetComponent<MyChatItem>();
                        myChatItem.SetParams(chatMsgItem.HeadIcon, chatMsgItem.Name, chatMsgItem.ClubName, chatMsgItem.MessageContent, chatMsgItem.SendTime, chatMsgItem.ClubId, true);
                    }
                    else
                    {
                        GameObject item = GameObject.Instantiate(ClubInvitationRight, WorldChatContent);
                        VC_ClubInvitationRight vc_cir = item.GetComponent<VC_ClubInvitationRight>();
                        vc_cir.SetParams(chatMsgItem);
                    }
                }
                else
                {
                    // When channel filtering is on, another player's message is shown only if the
                    // sender's nation maps to the same chat channel as the player's own nation;
                    // otherwise it is dropped with no row.
                    if (ChatManager.Instance.chat_channel_active == true)
                    {
                        if (ChatManager.Instance.getchat_channel(chatMsgItem.Nation) == ChatManager.Instance.getchat_channel(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation))
                        {
                            if (chatMsgItem.ClubId == 0)
                            {
                                GameObject item = GameObject.Instantiate(OtherChatItem, WorldChatContent);
                                OtherChatItem otherChatItem = item.GetComponent<OtherChatItem>();
                                otherChatItem.SetParams(chatMsgItem.HeadIcon, chatMsgItem.Name, chatMsgItem.ClubName, chatMsgItem.MessageContent, chatMsgItem.SendTime, chatMsgItem.UserId, chatMsgItem.ClubId, true, chatMsgItem.Appearances);
                            }
                            else
                            {
                                GameObject item = GameObject.Instantiate(ClubInvitationLeft, WorldChatContent);
                                VC_ClubInvitationLeft vc_cil = item.GetComponent<VC_ClubInvitationLeft>();
                                vc_cil.SetParams(chatMsgItem);
                            }
                        }
                    }
                    else
                    {
                        if (chatMsgItem.ClubId == 0)
                        {
                            GameObject item = GameObject.Instantiate(OtherChatItem, WorldChatContent);
                            OtherChatItem otherChatItem = item.GetComponent<OtherChatItem>();
                            otherChatItem.SetParams(chatMsgItem.HeadIcon, chatMsgItem.Name, chatMsgItem.ClubName, chatMsgItem.MessageContent, chatMsgItem.SendTime, chatMsgItem.UserId, chatMsgItem.ClubId, true, chatMsgItem.Appearances);
                        }
                        else
                        {
                            GameObject item = GameObject.Instantiate(ClubInvitationLeft, WorldChatContent);
                            VC_ClubInvitationLeft vc_cil = item.GetComponent<VC_ClubInvitationLeft>();
                            vc_cil.SetParams(chatMsgItem);
                        }
                    }
                }
                // Runs after any world chat message, shown or dropped.
                StartCoroutine("SetWorldScrollbarValue");
                break;
            //战队聊天信息
            case OPCODE_GAME.OpClubChatMsg:
                ClubChatMsg clubChatMsgItem = message as ClubChatMsg;

                // Club chat rows are split only by sender; the last SetParams argument is false
                // here and true for world rows.
                if (clubChatMsgItem.UserId == Singleton<DataCenter>.Instance.MyId)
                {
                    GameObject item = GameObject.Instantiate(MyChatItem, ClubChatContent);
                    MyChatItem myChatItem = item.GetComponent<MyChatItem>();
                    myChatItem.SetParams(clubChatMsgItem.HeadIcon, clubChatMsgItem.Name, clubChatMsgItem.ClubName, clubChatMsgItem.MessageContent, clubChatMsgItem.SendTime, clubChatMsgItem.ClubId, false);
                }
                else
                {
                    GameObject item = GameObject.Instantiate(OtherChatItem, ClubChatContent);
                    OtherChatItem otherChatItem = item.GetComponent<OtherChatItem>();
                    otherChatItem.SetParams(clubChatMsgItem.HeadIcon, clubChatMsgItem.Name, clubChatMsgItem.ClubName, clubChatMsgItem.MessageContent, clubChatMsgItem.SendTime,clubChatMsgItem.UserId, clubChatMsgItem.ClubId, false,clubChatMsgItem.Appearances);
                }

                StartCoroutine("SetClubScrollbarValue");
                break;
            #region 战队

            case OPCODE_GAME.OpNextCanJoinClubs:
                Pk2Proto.NextCanJoinClubsMsg msg = message as Pk2Proto.NextCanJoinClubsMsg;

                Singleton<DataCenter>.Instance.nextCanJoinClubsMsg = msg;
                // Example: 1 or 2 clubs give pageType 0, 3 or more give 1; an empty list opens the
                // join view without a page argument.
                if (msg.Clubs.Count > 0)
                {
                    int pageType = 0;
                    //0~2为一页 >2 为两页
                    if (0<msg.Clubs.Count && msg.Clubs.Count<3)
                    {
                        pageType = 0;
                    }
                    else{
                        pageType = 1;
                    }
                    Singleton<ViewManager>.Instance.SwitchView("Club/JoinClubView", pageType);
                }
                else
                {
                    Singleton<ViewManager>.Instance.SwitchView("Club/JoinClubView");
                }
                break;
            #endregion
            case OPCODE_GAME.OpClubChatSysMsg:
                Pk2Proto.ClubChatSysMsg sysMsg = message as Pk2Proto.ClubChatSysMsg;
                string showMessage = ChatManager.Instance.getClubSysMessage(sysMsg);
                // Only non-empty text from getClubSysMessage adds a broadcast row, so the club
                // system events it returns nothing for leave no trace.
                if (showMessage != string.Empty)
                {
                    GameObject item = GameObject.Instantiate(boardCastPrefab, ClubChatContent);
                    BoastCastItem boastCastItem = item.GetComponent<BoastCastItem>();
                    boastCastItem.SetParams(showMessage, sysMsg.SendTime);
                }
                break;
            case OPCODE_GAME.OpPlayerDetailtedInfo:
                Pk2Proto.PlayerDetailedInfoMsg playerDetailedInfo = message as Pk2Proto.PlayerDetailedInfoMsg;
                // Opens the member info window only when it is not already open, so repeated
                // detail replies don't stack windows.
                if (!Singleton<ViewManager>.Instance.IsWindowOpen("Club/Win_ClubMemberInfo"))
                {
                    Singleton<ViewManager>.Instance.OpenWindow("Club/Win_ClubMemberInfo", false, playerDetailedInfo, true);
                }
                break;
            case OPCODE_GAME.MsgMyPlayerDateChanged:
                {
                    ClientInnerMsg m = message as ClientInnerMsg;
                    // The inner message lists which player properties changed; the counter label
                    // is rewritten only when the invite-count property is among them.
                    var list = m.Get<List<PLAYER_DATA>>("propties");
                    if(list.Contains(PLAYER_DATA.PpInviteFightTimes))
                    {
                        worldInviteFightTime.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.InviteFightRemainTimes.ToString();
                    }
                }
                break;
            case OPCODE_GAME.OpInviteFight:
                var worldInfightMsg = message as Pk2Proto.InviteFightMsg;
                // A failed invite goes to DealError and leaves the method at once, so no row is
                // added and no scrollbar is reset.
                if (!worldInfightMsg.Sucess)
                {
                    DealError(worldInfightMsg);
                    return;
                }
                else
                {
                    // Each MessageId has at most one row, because rows are added only when this
                    // lookup finds none; later messages with the same id update that row's
                    // fightMsg and state instead. SingleOrDefault would throw if two rows ever
                    // shared an id.
                    var temp = allInviteItems.SingleOrDefault(fight => fight.MessageId == worldInfightMsg.MessageId);
                    // IsClubFight decides which list gets the row, so club invites go to the club
                    // tab and all others to the world tab.
                    Transform bg = worldInfightMsg.IsClubFight? ClubChatContent: WorldChatContent;
                    if (ChatManager.Instance.chat_channel_active == true)
                    {
                        // The same nation channel filter as for world chat; a filtered-out invite
                        // neither adds nor updates a row.
                        if (ChatManager.Instance.getchat_channel(worldInfightMsg.InviterNation) == ChatManager.Instance.getchat_channel(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation))
                        {
                            //自己邀战
                            if (temp == null)
                            {
                                // The player's own invites use the right-hand prefab with true,
                                // others' use the left-hand prefab with false.
                                if (worldInfightMsg.InviterId == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id)
                                {
                                    VC_InviteFight item =  Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_InviteFight>(INVITE_FIGHT_RGIHT, bg,worldInfightMsg,true);
                                    allInviteItems.Add(item);
                                }
                                else
                                {
                                    VC_InviteFight item = Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_InviteFight>(INVITE_FIGHT_LEFT, bg, worldInfightMsg, false);
                                    allInviteItems.Add(item);
                                }
                            }
                            else
                            {
                                temp.fightMsg = worldInfightMsg;
                                temp.RefreshState();
                            }
                        }
                    }
                    else
                    {
                        //自己邀战
                        if (temp == null)
                        {
                            if (worldInfightMsg.InviterId == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id)
                            {
                                VC_InviteFight item = Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_InviteFight>(INVITE_FIGHT_RGIHT, bg,worldInfightMsg,true);
                                allInviteItems.Add(item);
                            }
                            else
                            {
                                VC_InviteFight item = Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_InviteFight>(INVITE_FIGHT_LEFT, bg, worldInfightMsg, false);
                                allInviteItems.Add(item);
                            }
                        }
                        else
                        {
                            temp.fightMsg = worldInfightMsg;
                            temp.RefreshState();
                        }
                    }

                    // Resets the scrollbar of whichever list the invite went into, including when
                    // an existing row was only refreshed.
                    if(bg== ClubChatContent)
                    {
                        StartCoroutine(SetClubScrollbarValue());
                    }
                    else
                    {
                        StartCoroutine(SetWorldScrollbarValue());
                    }
                }

                break;
        }
    }

    #region 错误处理

    /// <summary>
    /// Called only for failed invite messages; a message without a game state returns at once, and
    /// the Invite and RequestFight phases each return as well.
    /// </summary>
    private void DealError(InviteFightMsg worldInfightMsg)
    {
        if(worldInfightMsg.InviteFightGameState == null)
        {
            return;
        }
        var fightPhase = worldInfightMsg.InviteFightGameState.FightPhase;
        if (fightPhase == InviteFightPhase.Invite  && worldInfightMsg.Sucess == false)
        {
            return;
            
        }
        else if(fightPhase == InviteFightPhase.RequestFight && worldInfightMsg.Sucess == false)
        {
            return;
        }

    }
    #endregion
    /// <summary>
    /// Waits four frames before setting the club scrollbar to 0, so rows added in the same frame
    /// get frames for layout before the scroll position is set.
    /// </summary>
    private IEnumerator SetClubScrollbarValue()
    {
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        clubScrollbar.value = 0;
    }
    /// <summary>
    /// Same four-frame wait as the club version, applied to the world scrollbar.
    /// </summary>
    private IEnumerator SetWorldScrollbarValue()
    {
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        worldScrollbar.value = 0;
    }


}

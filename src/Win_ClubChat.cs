/*
 * Club chat window. On open it finds its widgets and loads the bubble prefabs. It then replays
 * every message cached in ChatManager through ReciveMessage, so history goes through the same
 * handlers as live messages. ReciveMessage adds bubbles, system rows and fight invitation items
 * under ClubChatContent. Invitation items are tracked in allInviteItems by MessageId, which lets
 * later updates refresh an existing item instead of adding a new one. While the input has focus,
 * OnRenderUpdate moves the panel up by a height derived from the keyboard, and ending the edit
 * restores the position saved on open.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// 公会聊天界面
/// </summary>
public class Win_ClubChat :  UIWindowBase
{
    /// <summary>
    /// 我的聊天消息预设体
    /// </summary>
    private const string MY_CHAT_ITEM_PREFAB = "UIPrefab/Window/Chat/MyChatItem";

    /// <summary>
    /// 其他人聊天消息预设体
    /// </summary>
    private const string OTHER_CHAT_ITEM_PREFAB = "UIPrefab/Window/Chat/OtherChatItem";

    /// <summary>
    /// 公会聊天传播消息预设体
    /// </summary>
    private const string BOARD_CAST_ITEM_PREAB = "UIPrefab/Window/Chat/BoastCastItem";

    /// <summary>
    /// 比赛邀请message预设体右边
    /// </summary>
    private const string INVITE_FIGHT_RGIHT = "UIPrefab/Window/Chat/InviteFightRight";
    /// <summary>
    /// 比赛邀请message预设体左边
    /// </summary>
    private const string INVITE_FIGHT_LEFT = "UIPrefab/Window/Chat/InviteFightLeft";
    /// <summary>
    /// 公会邀请message预设体左边
    /// </summary>
    private const string CLUB_INVITATION_LEFT = "UIPrefab/Window/Chat/ClubInvitationLeft";
    /// <summary>
    /// 公会邀请message预设体右边
    /// </summary>
    private const string CLUB_INVITATION_RIGHT = "UIPrefab/Window/Chat/ClubInvitationRight";

    /// <summary>
    /// 公会聊天传播消息
    /// </summary>
    GameObject boardCastPrefab;

    /// <summary>
    /// 公会聊天滚动条
    /// </summary>
    GameObject ClubChatScrollView;

    /// <summary>
    /// 我的聊天气泡
    /// </summary>
    GameObject MyChatItem;

    /// <summary>
    /// 其他人聊的聊天气泡
    /// </summary>
    GameObject OtherChatItem;

    //公会聊天界面
    Transform ClubChatContent;
    /// <summary>
    /// 公会聊天界面
    /// </summary>
    Canvas canvas;

    /// <summary>
    /// 发送按钮
    /// </summary>
    Button SendBtn;

    /// <summary>
    /// 输入聊天内容的inputfield
    /// </summary>
    InputField inputField;

    /// <summary>
    /// 输入聊天内容域的背景
    /// </summary>
    Image inputField_bg;

    /// <summary>
    /// 公会聊天界面Rect
    /// </summary>
    RectTransform _adaptPanelRt;

    /// <summary>
    /// 输入聊天内容的inputfield是否被选中
    /// </summary>
    bool isInputFieldFocused;

    /// <summary>
    /// 目标差值
    /// </summary>
    int targetDifference;

    /// <summary>
    /// 横向滚动条
    /// </summary>
    Scrollbar clubScrollbar;

    /// <summary>
    /// This is set on every open to the current width of the club scroll view's rect.
    /// </summary>
    [HideInInspector]
    public float OffSizeWidth;

    /// <summary>
    /// World position of the panel, captured on open and restored by ResetInputFieldPosition.
    /// </summary>
    private Vector3 oldRtPanelPos;

    /// <summary>
    /// 发起切磋按钮
    /// </summary>
    private Button vsButton;

    /// <summary>
    /// 策划切磋的按钮显示剩余时间
    /// </summary>
    private Text worldInviteFightTime;
    /// <summary>
    /// 当前聊天的类型
    /// </summary>
    ChatType currentChatType = ChatType.Club;

    /// <summary>
    /// 盔甲武器本次替换的list
    /// </summary>
    private List<MyChatItem> sameTypeEquips = new List<MyChatItem>();

    /// <summary>
    /// Reference UI height, used to convert the keyboard height from screen pixels in
    /// OnRenderUpdate.
    /// </summary>
    private float RESOULUTION_HEIGHT = 1280;

    public List<IHaveSendTime> haveTimes = new List<IHaveSendTime>();
    
    public override bool EnabledBlock
    {
        get
        {
            return false;
        }
    }

    public override bool EscKeyBack
    {
        get
        {
            // Reading this property switches to the main view as a side effect, then returns
            // false.
            ViewManager.Instance.SwitchView("Main/MainView");
            return false;
        }
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        //清空聊天刷新次数
        haveTimes.Clear();
        // This value from ChatManager is replaced with Club further down, before it is used for
        // display.
        currentChatType = ChatManager.Instance.MainChatType;
        //公会聊天界面
        ClubChatScrollView = transform.FindChildRecursive("ClubScroll View").gameObject;
        //公会聊天界面滚动条
        clubScrollbar = ClubChatScrollView.transform.FindChildRecursive("Scrollbar Vertical").GetComponent<Scrollbar>();

        OffSizeWidth = ClubChatScrollView.GetComponent<RectTransform>().rect.width;
        vsButton = transform.FindChildRecursive("Vs").GetComponent<Button>();
        worldInviteFightTime = vsButton.transform.FindChildRecursive("RemainTime").GetComponent<Text>();
        vsButton.onClick.AddListener(OnVsButtonClick);

        sameTypeEquips.Clear();

        _adaptPanelRt = transform.GetComponent<RectTransform>();
        oldRtPanelPos = _adaptPanelRt.transform.position;
        inputField = transform.FindChildRecursive("Massege_InputField").GetComponent<InputField>() as InputField;
        inputField_bg = transform.FindChildRecursive("InputFeild_bg").GetComponent<Image>();
        //InputField 编辑结束事件
        inputField.onEndEdit.AddListener(ResetInputFieldPosition);
        SendBtn = transform.FindChildRecursive("SendButton").GetComponent<Button>();
        SendBtn.onClick.AddListener(OnSendBtnClick);
        ClubChatContent = transform.FindChildRecursive("ClubChatContent");

        this.MyChatItem = ResourceManager.Instance.Load<GameObject>(MY_CHAT_ITEM_PREFAB);
        this.OtherChatItem = ResourceManager.Instance.Load<GameObject>(OTHER_CHAT_ITEM_PREFAB);
        boardCastPrefab = ResourceManager.Instance.Load<GameObject>(BOARD_CAST_ITEM_PREAB);

        // History replay runs before the type is forced to Club. Any cached message type handled
        // in ReciveMessage also triggers its side effects here, for example the view switch for
        // OpNextCanJoinClubs.
        ChatManager.Instance.GetAllMsg().ForEach(m => 
        {
            ReciveMessage(m as Google.Protobuf.IMessage);
        });

        // Set now, and again after the layout frames by SetClubScrollbarValue.
        clubScrollbar.value = 0;

        // Club is forced regardless of the stored type, and ChatManager is updated to match.
        currentChatType = ChatType.Club;
        ChatManager.Instance.MainChatType = ChatType.Club; ;
        ShowChat(ChatType.Club);

        // currentChatType is Club at this point, so on this path the else branch hides the
        // remaining-invites panel.
        if (currentChatType == ChatType.World)
        {
            worldInviteFightTime.transform.parent.gameObject.SetActive(true);
            worldInviteFightTime.text = DataCenter.Instance.MyPlayerMsg.BasicData.InviteFightRemainTimes.ToString();
        }
        else
        {
            worldInviteFightTime.transform.parent.gameObject.SetActive(false);
        }

        StartCoroutine("SetClubScrollbarValue");
    }


    private void OnVsButtonClick()
    {
        // Only world invites check the remaining count, and only when it is above 0. The club
        // branch sends with no count check.
        if (currentChatType == ChatType.World)
        {
            if (DataCenter.Instance.MyPlayerMsg.BasicData.InviteFightRemainTimes > 0)
            {
                InviteFightMsg worldInfightMsg = new InviteFightMsg();
                worldInfightMsg.InviterLeagueLv = (uint)DataCenter.Instance.playerLeagueLevel;
                worldInfightMsg.InviterId = DataCenter.Instance.MyPlayerMsg.BasicData.Id;

                // In C# protobuf, message-typed fields start as null, so the state must be created
                // before FightPhase is set.
                if (worldInfightMsg.InviteFightGameState == null)
                {
                    worldInfightMsg.InviteFightGameState = new IniviteFightGameState();
                }

                // The club name is filled in only when club data exists; otherwise it keeps its
                // default.
                if (DataCenter.Instance.myClubDataMsg != null && DataCenter.Instance.myClubDataMsg.Club != null)
                {
                    worldInfightMsg.InviterClubName = DataCenter.Instance.myClubDataMsg.Club.ClubName;
                }

                worldInfightMsg.InviteFightGameState.FightPhase = InviteFightPhase.Invite;
                worldInfightMsg.Appearances = HeadSculpture.Instance.GetMyAppearanceData();
                worldInfightMsg.Appearances = HeadSculpture.Instance.GetMyAppearanceData();
                Game.Instance.SendExternalMsg(worldInfightMsg);
            }
        }
        else
        {
            InviteFightMsg worldInfightMsg = new InviteFightMsg();
            worldInfightMsg.InviterLeagueLv = (uint)DataCenter.Instance.playerLeagueLevel;
            worldInfightMsg.InviterId = DataCenter.Instance.MyPlayerMsg.BasicData.Id;

            if (worldInfightMsg.InviteFightGameState == null)
            {
                worldInfightMsg.InviteFightGameState = new IniviteFightGameState();
            }

            if (DataCenter.Instance.myClubDataMsg != null && DataCenter.Instance.myClubDataMsg.Club != null)
            {
                worldInfightMsg.InviterClubName = DataCenter.Instance.myClubDataMsg.Club.ClubName;
            }

            // ReciveMessage ignores OpInviteFight replies whose IsClubFight is false.
            worldInfightMsg.IsClubFight = true;
            worldInfightMsg.InviteFightGameState.FightPhase = InviteFightPhase.Invite;
            worldInfightMsg.Appearances = HeadSculpture.Instance.GetMyAppearanceData();
            worldInfightMsg.Appearances = HeadSculpture.Instance.GetMyAppearanceData();
            Game.Instance.SendExternalMsg(worldInfightMsg);
        }

    }

    /// <summary>
    /// 展示传入类型的聊天
    /// </summary>
    /// <param name="chatType"></param>
    private void  ShowChat(ChatType chatType)
    {
        // Only Club is handled here, so any other type leaves the view unchanged.
        switch (chatType)
        {
            case ChatType.Club:  //选择公会聊天
                ClubChatInit();
                ChatManager.Instance.MainChatType = ChatType.Club;
                currentChatType = ChatManager.Instance.MainChatType;
                ClubChatInit();
                break;
        }
    }

    /// <summary>
    /// 公会聊天界面初始化、激活
    /// </summary>
    private void ClubChatInit()
    {

        ClubChatScrollView.SetActive(true);
        StartCoroutine("SetClubScrollbarValue");
        // myClubDataMsg is read without a null check, so DataCenter must hold club data before
        // this window opens.
        ClubState allianceState = DataCenter.Instance.myClubDataMsg.State;
        worldInviteFightTime.transform.parent.gameObject.SetActive(false);
        SetInputFeildActive(true);
        // For these four states the send button, input field, fight button and input background
        // are all hidden.
        if (allianceState == ClubState.NoClub || allianceState == ClubState.Dissolved || allianceState == ClubState.KickedOut || allianceState == ClubState.NeverBefore)
        {
            SendBtn.gameObject.SetActive(false);
    
            SetInputFeildActive(false);
    
            return;
        }
    }

    /// <summary>
    /// 设置输入框是否可用
    /// </summary>
    /// <param name="is_active"></param>
    private void SetInputFeildActive(bool is_active )
    {
        inputField.transform.gameObject.SetActive(is_active);
        // The fight button is shown or hidden together with the input.
        vsButton.gameObject.SetActive(is_active);
        inputField_bg.gameObject.SetActive(is_active);
    }

    /// <summary>
    /// 点击发送按钮回调
    /// </summary>
    private void OnSendBtnClick()
    {
        // 发送内容为空
        if (string.IsNullOrEmpty(inputField.text))
            return;

        // World branch: the club name is copied only when both Club and ClubName are non-null, and
        // ClubId is sent as 0.
        if (currentChatType == ChatType.World)
        {
            //世界聊天
            ChatMsg worldChatMag = new ChatMsg();
            worldChatMag.MessageContent = inputField.text;
            worldChatMag.Name = DataCenter.Instance.MyPlayerMsg.BasicData.Nickname;

            if (DataCenter.Instance.myClubDataMsg.Club != null && DataCenter.Instance.myClubDataMsg.Club.ClubName != null)
            {
                worldChatMag.ClubName = DataCenter.Instance.myClubDataMsg.Club.ClubName;
            }

            worldChatMag.HeadIcon = DataCenter.Instance.MyPlayerMsg.BasicData.HeadIcon;
            worldChatMag.SendTime = TimeHelper.utcNow;
            worldChatMag.UserId = DataCenter.Instance.MyId;
            worldChatMag.ClubId = 0;
            Game.Instance.SendExternalMsg(worldChatMag);
            inputField.text = string.Empty;
        }
        // Club branch: Club is dereferenced directly, so this relies on ClubChatInit having hidden
        // the input for the no-club states.
        if (currentChatType == ChatType.Club)
        {
            //公会聊天
            ClubChatMsg clubChatMsg = new ClubChatMsg();
            clubChatMsg.MessageContent = inputField.text;
            clubChatMsg.Name = DataCenter.Instance.MyPlayerMsg.BasicData.Nickname;
            clubChatMsg.ClubId = DataCenter.Instance.myClubDataMsg.Club.ClubId;

            clubChatMsg.HeadIcon = DataCenter.Instance.MyPlayerMsg.BasicData.HeadIcon;
            clubChatMsg.SendTime = TimeHelper.utcNow;
            clubChatMsg.UserId = DataCenter.Instance.MyId;
            Game.Instance.SendExternalMsg(clubChatMsg);
            // No bubble is added here. Our own bubble appears only when a ClubChatMsg carrying our
            // UserId reaches ReciveMessage.
            inputField.text = string.Empty;
        }
    }


    /// <summary>
    /// 公会聊天界面实时滚动到最底部
    /// </summary>
    IEnumerator SetClubScrollbarValue()
    {
        yield return null;//方法1
        yield return null;//方法2
        yield return null;//方法3
        yield return null;//方法4,跳过方法3中会有滚动条定位不准确
        // This coroutine is started on open, in ClubChatInit, and after chat bubbles or invite
        // items are added. System broadcast rows do not start it.
        clubScrollbar.value = 0;
    }

    /// <summary>
    /// Seconds accumulated since invite items last refreshed their time.
    /// </summary>
    float refreshInvitedItemsTime = 0;

    /// <summary>
    /// Invite items created by this window, searched by MessageId in ReciveMessage.
    /// </summary>
    List<VC_InviteFight> allInviteItems = new List<VC_InviteFight>();

    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();

        refreshInvitedItemsTime += Time.deltaTime;

        // At 60 fps the check passes after about 3601 frames. The counter then resets to 0,
        // dropping any excess over 60.
        if (refreshInvitedItemsTime > 60)
        {
            allInviteItems.ForEach(i => { i.UpdateTime(); });
            refreshInvitedItemsTime = 0;
        }

        //安卓平台输入框位置由计算方式修改为 return getKeyboardHeight; 安卓屏幕镜像到电脑上会出现输入框上移半截 是系统bug
        if (inputField.isFocused)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                //上移    屏幕高度 的1/10
                float post_y = GetKeyboardHeight() *RESOULUTION_HEIGHT/ Screen.height + Screen.height / 10f;
                Vector2 post = _adaptPanelRt.anchoredPosition;
                post = Vector2.MoveTowards(post, new Vector2(post.x, post_y), post_y / 10);
                _adaptPanelRt.anchoredPosition = post;
            }else if (Application.platform==RuntimePlatform.IPhonePlayer)
            {
                // This branch computes the same as the Android branch. Only the keyboard height
                // source inside GetKeyboardHeight differs.
                float post_y = GetKeyboardHeight() * RESOULUTION_HEIGHT / Screen.height + Screen.height / 10f;
                Vector2 post = _adaptPanelRt.anchoredPosition;
                post = Vector2.MoveTowards(post, new Vector2(post.x, post_y), post_y / 10);
                _adaptPanelRt.anchoredPosition = post;
            }
            else
            {
                float post_y = GetKeyboardHeight() * RESOULUTION_HEIGHT / Screen.height + Screen.height / 10f;
                Vector2 post = _adaptPanelRt.anchoredPosition;
                post = Vector2.MoveTowards(post, new Vector2(post.x, post_y), post_y / 10);
                _adaptPanelRt.anchoredPosition = post;
            }
        }
    }

    /// <summary>
    /// 获取键盘的高度 安卓机可用
    /// </summary>
    /// <returns></returns>
    public static int GetKeyboardHeight()
    {

        // Off Android the keyboard area comes from TouchScreenKeyboard. On Android the visible
        // frame is read through Android Java classes.
        if (Application.platform != RuntimePlatform.Android)
        {
            // Returns the keyboard area height in screen pixels, truncated to int.
            return (int)TouchScreenKeyboard.area.height;
        }
        // Goes from the current activity to its mUnityPlayer field, then to the view that Unity
        // renders into.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject unityActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject unityPlayerd = unityActivity.Get<AndroidJavaObject>("mUnityPlayer");
            AndroidJavaObject unityView = unityPlayerd.Call<AndroidJavaObject>("getView");
            using (AndroidJavaObject rct = new AndroidJavaObject("android.graphics.Rect"))
            {
                // The visible frame excludes the area the keyboard covers. Example: a 2340 px
                // screen with a 1500 px visible frame returns 840.
                unityView.Call("getWindowVisibleDisplayFrame", rct);
                //通过总高度知道测试高度 转换为我们的需要的差值
                return Screen.height - rct.Call<int>("height");
            }
        }
    }

    /// <summary>
    /// 重新初始化在键盘消失时的位置
    /// </summary>
    /// <param name="arg0"></param>
    private void ResetInputFieldPosition(string arg0)
    {
        // Sets the world position, while OnRenderUpdate moves anchoredPosition. The edited text
        // argument is ignored.
        _adaptPanelRt.transform.position = oldRtPanelPos;
    }
    /// <summary>
    /// 窗口关闭时的处理
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
        // Sends MsgCloseChat as an inner client message through MessageDispatcher when the window
        // closes.
        ClientInnerMsg colsechatEvent = new ClientInnerMsg(OPCODE_GAME.MsgCloseChat);
        MessageDispatcher.Instance.DispatchMessage(colsechatEvent);
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);

        OPCODE_GAME opCode = message.OpCode();
        switch (opCode)
        {
            #region 关于公会聊天响应
            case OPCODE_GAME.OpClubChatMsg:
                {
                    // Each case casts by opcode, so the message type must match its opcode.
                    ClubChatMsg chatMsg = message as ClubChatMsg;
                    // Our own messages use MyChatItem, which is given no user id. Others use
                    // OtherChatItem, which also receives the sender's UserId and appearances.
                    if (chatMsg.UserId == DataCenter.Instance.MyId)
                    {
                        GameObject _prefab = GameObject.Instantiate(MyChatItem, ClubChatContent);
                        MyChatItem mychat = _prefab.GetComponent<MyChatItem>();
                        mychat.SetParams(chatMsg.HeadIcon, chatMsg.Name, chatMsg.ClubName, chatMsg.MessageContent, chatMsg.SendTime,chatMsg.ClubId,false);
                    }
                    else
                    {

                        GameObject obj = GameObject.Instantiate(OtherChatItem, ClubChatContent);
                        OtherChatItem otherChat = obj.GetComponent<OtherChatItem>();
                        otherChat.SetParams(chatMsg.HeadIcon, chatMsg.Name, chatMsg.ClubName, chatMsg.MessageContent, chatMsg.SendTime, chatMsg.UserId,chatMsg.ClubId, false,chatMsg.Appearances);
                    }
                    StartCoroutine("SetClubScrollbarValue");
                }
                break;
            #endregion

            case OPCODE_GAME.OpNextCanJoinClubs:
                {
                    NextCanJoinClubsMsg msg = message as NextCanJoinClubsMsg;
                    // The reply is cached in DataCenter before any view switch.
                    DataCenter.Instance.nextCanJoinClubsMsg = msg;
                    if (msg.Clubs.Count > 0)
                    {
                        int type;
                        // Example: 1 or 2 clubs gives type 0, and 3 or more gives type 1. With 0
                        // clubs the view switches without a type argument.
                        if (0 < msg.Clubs.Count && msg.Clubs.Count < 3)
                        {
                            type = 0;
                        }
                        else
                        {
                            type = 1;
                        }
                        ViewManager.Instance.SwitchView("Club/JoinClubView", type);
                        return;
                    }
                    ViewManager.Instance.SwitchView("Club/JoinClubView");
                }
                break;

            #region 关于公会聊天系统广播响应
            case OPCODE_GAME.OpClubChatSysMsg:
                {
                    //公会聊天系统广播
                    ClubChatSysMsg clubChatSysMsg = message as ClubChatSysMsg;
                    var strTip = ChatManager.Instance.getClubSysMessage(clubChatSysMsg);
                    // An empty tip from ChatManager adds no row.
                    if (strTip != string.Empty)
                    {
                        GameObject _chatSysPrefab = GameObject.Instantiate(boardCastPrefab, ClubChatContent);
                        BoastCastItem _prefabBoardCast = _chatSysPrefab.GetComponent<BoastCastItem>();
                        _prefabBoardCast.SetParams(strTip, clubChatSysMsg.SendTime);
                    }
                }
                break;
            #endregion

            //查看玩家信息
            case OPCODE_GAME.OpPlayerDetailtedInfo:
                PlayerDetailedInfoMsg playerInfoMsg = message as PlayerDetailedInfoMsg;
                //防止显示俩次窗口
                if (!ViewManager.Instance.IsWindowOpen("Club/Win_ClubMemberInfo"))
                {
                    ViewManager.Instance.OpenWindow("Club/Win_ClubMemberInfo", false, playerInfoMsg, true);
                }
                break;

            //当自己信息变化时
            case OPCODE_GAME.MsgMyPlayerDateChanged:
                ClientInnerMsg clientMsg = message as ClientInnerMsg;
                // The inner message carries its changed properties under the key "propties". The
                // label is refreshed only when the invite count is among them.
                List<PLAYER_DATA> plist = clientMsg.Get<List<PLAYER_DATA>>("propties");

                if (plist.Contains(PLAYER_DATA.PpInviteFightTimes))
                {
                    worldInviteFightTime.text = DataCenter.Instance.MyPlayerMsg.BasicData.InviteFightRemainTimes.ToString();
                }
                break;
            case OPCODE_GAME.OpInviteFight:
                InviteFightMsg infightMsg = message as InviteFightMsg;
                // Invitations that are not club fights are ignored by this window.
                if (!infightMsg.IsClubFight)
                {
                    return;
                }
                // A failed reply goes to DealError and adds no row.
                if (!infightMsg.Sucess)
                {
                    DealError(infightMsg);
                    return;
                }
                // SingleOrDefault throws if two items share a MessageId. Because items are added
                // only when none is found, there is at most one per id.
                VC_InviteFight exActivity = allInviteItems.SingleOrDefault(fight => fight.MessageId == infightMsg.MessageId);

                Transform parent = ClubChatContent;

                if (exActivity == null)
                {
                    // Our own invitations use the right-side prefab and others use the left. The
                    // trailing flag is passed as true or false to match.
                    if (infightMsg.InviterId == DataCenter.Instance.MyPlayerMsg.BasicData.Id)
                    {
                        VC_InviteFight vc = ViewManager.Instance.AddVCInCurrentView<VC_InviteFight>(INVITE_FIGHT_RGIHT, parent, infightMsg, true);
                        allInviteItems.Add(vc);
                    }
                    else
                    {
                        VC_InviteFight vc = ViewManager.Instance.AddVCInCurrentView<VC_InviteFight>(INVITE_FIGHT_LEFT, parent, infightMsg, false);
                        allInviteItems.Add(vc);
                    }
                }
                else
                {
                    // The existing item takes the new message and refreshes, so a phase change
                    // updates the row instead of adding one.
                    exActivity.fightMsg = infightMsg;
                    exActivity.RefreshState();
                }
                StartCoroutine(SetClubScrollbarValue());
                break;
        }
    }

    private void DealError(InviteFightMsg worldInfightMsg)
    {
        // A null game state returns at once, before the phase is read.
        if (worldInfightMsg.InviteFightGameState == null)
        {
            return;
        }
        InviteFightPhase phase = worldInfightMsg.InviteFightGameState.FightPhase;
        if (phase == InviteFightPhase.Invite && !worldInfightMsg.Sucess)
        {
            return;
        }
        if (phase == InviteFightPhase.RequestFight && !worldInfightMsg.Sucess)
        {
            return;
        }
    }
}

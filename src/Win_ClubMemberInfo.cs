/*
 * Shows a read-only profile of another player inside a club context. `OnOpen` first binds every UI
 * element through `Initial`, records the opponent camera's settings, and fills the text and icons
 * from a `PlayerDetailedInfoMsg`. It then requests that player's equipped appearance from the
 * server. `ReciveMessage` handles the reply by building the player model, moving it onto the
 * "Model" layer, and pointing the opponent camera at a shared render texture. `SetPlayerInfo` also
 * wires up the club management buttons according to both players' club roles. `OnClose` puts back
 * the camera settings, layers, animation and ball that the reply changed, and destroys the spawned
 * platform.
 */
using Google.Protobuf;
using Pk2Proto;
using System;
using System.Collections.Generic;
using System.Data;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Window opened under the id "Club/Win_ClubMemberInfo", which is the same id its two close buttons
/// pass to `ViewManager.CloseWindow`.
/// </summary>
public class Win_ClubMemberInfo : UIWindowBase
{
    private Text nickNameText, playerIdText, fansText, coinText, clubText;
    private RawImage playerHeadSculptureImg;
    private Image flag1, flag2, leagueLevelImg;
    private Text leagueNameText, totalGamesNameText, totalGamesValueText;
    private Text winRateNameText, winRateValueText, winStreakNameText, winStreakValueText;
    private Text trophiesNameText, trophiesValueText, bestRankingNameText, bestRankingValueText;
    private Button firstBtn, secondBtn, thirdBtn, closeButton1, closeButton;
    private Text firstBtnText, secondBtnText, thirdBtnText;
    private Image firstIcon, secondIcon, thirdIcon;
    private Transform clubButton;
    /// <summary>
    /// Club role of the player being shown, as taken from the message, or `NoJobPos` when they have
    /// no club; it decides which management buttons appear.
    /// </summary>
    private ClubJobPos otherPlayerProperty;
    /// <summary>
    /// True when the second open parameter parses as true; every management button is then hidden,
    /// whatever either player's role.
    /// </summary>
    private bool isApplyer;
    private Image nation;
    private static string leaguePath = "DataDesign/League";
    public DataSet leagueData;
    private List<GameObject> playerList = new List<GameObject>();
    private GameObject _platform;
    /// <summary>
    /// Render target the opponent camera draws into while the model is shown; it is detached again
    /// in `OnClose`.
    /// </summary>
    private RenderTexture playerTexture;
    private Camera oppCamera;
    /// <summary>
    /// The camera's field of view captured in `OnOpen`, and its local x position captured just
    /// before `ReciveMessage` moves it, so `OnClose` can put both back.
    /// </summary>
    private float oppCamFOV, oldCameraX;
    private int cullingMask;
    private Transform playerImage, attribute;
    private Text attributeText;
    /// <summary>
    /// Set once the ball has been attached to the shown model, so `OnClose` only resets the ball
    /// when it was actually moved.
    /// </summary>
    private bool needResetBall;
    private Timer timer;

    /// <summary>
    /// Lazily creates the platform from the "platform" resource on first access; `OnClose` destroys
    /// it and nulls the field, so each opening gets a fresh instance.
    /// </summary>
    private GameObject platform
    {
        get
        {
            if (_platform == null)
            {
                _platform = Instantiate(ResourceManager.Instance.Load<GameObject>("platform"));
            }
            return _platform;
        }
    }
    #region 打开窗口
    /// <summary>
    /// The order matters: `Initial` must bind the UI before `SetPlayerInfo` writes to it, and the
    /// camera values are captured before any reply can change them.
    /// </summary>
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Initial();
        // The attribute badge and the player image stay hidden until the appearance reply arrives
        // and the model is rendered.
        attribute = transform.FindChildRecursive("Attribute");
        attributeText = transform.FindChildRecursive("AttributeText").GetComponent<Text>();
        attribute.gameObject.SetActive(false);
        playerImage = transform.FindChildRecursive("PlayerImage");
        playerImage.gameObject.SetActive(false);
        // Captures the camera's current field of view and culling mask so `OnClose` can restore
        // them after the preview has overridden them.
        oppCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.OppPlayerCamera);
        oppCamFOV = oppCamera.fieldOfView;
        cullingMask = oppCamera.cullingMask;
        playerTexture = ResourceManager.Instance.Load<RenderTexture>("GamePlay/CommonPlayerTexture");
        // With no parameters the window stays with its bound but unfilled UI and sends no
        // appearance request.
        if (paras.Length > 0)
        {
            PlayerDetailedInfoMsg playerDetailedInfoMsg = (PlayerDetailedInfoMsg)paras[0];
            if (paras.Length > 1)
            {
                // `Boolean.Parse` accepts only "True"/"False" text in any case, so the second
                // parameter must be a bool or text of that form, otherwise a `FormatException` is
                // thrown.
                isApplyer = Boolean.Parse(paras[1].ToString());
            }
            // The appearance request goes out after the info is shown; its answer comes back
            // through `ReciveMessage` under `OpGetEquipedAppearanceData`.
            SetPlayerInfo(playerDetailedInfoMsg);
            EquipedAppearanceData msg = new EquipedAppearanceData();
            msg.UserId = playerDetailedInfoMsg.DetailedInfo.UserId;
            Game.Instance.SendExternalMsg(msg);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Loads the league table and looks up every named child once; a missing child name makes the
    /// following `GetComponent` call fail.
    /// </summary>
    public void Initial()
    {
        // Row i of the first table is later read by league level, with column 1 holding a text key
        // for the league name.
        leagueData = ReadExcel.GameReadExcel(leaguePath);
        nickNameText = transform.FindChildRecursive("NickNameText").GetComponent<Text>();
        playerIdText = transform.FindChildRecursive("PlayerIDText").GetComponent<Text>();
        playerHeadSculptureImg = transform.FindChildRecursive("PlayerHeadSculptureImg").GetComponent<RawImage>();
        fansText = transform.FindChildRecursive("FansText").GetComponent<Text>();
        coinText = transform.FindChildRecursive("CoinText").GetComponent<Text>();
        clubText = transform.FindChildRecursive("ClubText").GetComponent<Text>();
        clubButton = transform.FindChildRecursive("ClubButton");
        flag1 = transform.FindChildRecursive("Flag1").GetComponent<Image>();
        flag2 = transform.FindChildRecursive("Flag2").GetComponent<Image>();
        leagueLevelImg = transform.FindChildRecursive("LeagueLevelImg").GetComponent<Image>();
        leagueNameText = transform.FindChildRecursive("LeagueNameText").GetComponent<Text>();
        totalGamesNameText = transform.FindChildRecursive("TotalGamesNameText").GetComponent<Text>();
        totalGamesValueText = transform.FindChildRecursive("TotalGamesValueText").GetComponent<Text>();
        winRateNameText = transform.FindChildRecursive("WinRateNameText").GetComponent<Text>();
        winRateValueText = transform.FindChildRecursive("WinRateValueText").GetComponent<Text>();
        winStreakNameText = transform.FindChildRecursive("WinStreakNameText").GetComponent<Text>();
        winStreakValueText = transform.FindChildRecursive("WinStreakValueText").GetComponent<Text>();
        trophiesNameText = transform.FindChildRecursive("TrophiesNameText").GetComponent<Text>();
        trophiesValueText = transform.FindChildRecursive("TrophiesValueText").GetComponent<Text>();
        bestRankingNameText = transform.FindChildRecursive("BestRankingNameText").GetComponent<Text>();
        bestRankingValueText = transform.FindChildRecursive("BestRankingValueText").GetComponent<Text>();
        firstBtn = transform.FindChildRecursive("FirstBtn").GetComponent<Button>();
        firstBtnText = transform.FindChildRecursive("FirstBtnText").GetComponent<Text>();
        firstIcon = transform.FindChildRecursive("FirstIcon").GetComponent<Image>();
        secondBtn = transform.FindChildRecursive("SecondBtn").GetComponent<Button>();
        secondBtnText = transform.FindChildRecursive("SecondBtnText").GetComponent<Text>();
        secondIcon = transform.FindChildRecursive("SecondIcon").GetComponent<Image>();
        thirdBtn = transform.FindChildRecursive("ThirdBtn").GetComponent<Button>();
        thirdBtnText = transform.FindChildRecursive("ThirdBtnText").GetComponent<Text>();
        thirdIcon = transform.FindChildRecursive("ThirdIcon").GetComponent<Image>();
        nation = transform.FindChildRecursive("Nation").GetComponent<Image>();
        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        // Both close buttons close this same window by its view id.
        closeButton.onClick.AddListener(delegate () { ViewManager.Instance.CloseWindow("Club/Win_ClubMemberInfo"); });
        closeButton1 = transform.FindChildRecursive("CloseButton1").GetComponent<Button>();
        closeButton1.onClick.AddListener(delegate () { ViewManager.Instance.CloseWindow("Club/Win_ClubMemberInfo"); });
        totalGamesNameText.text = TextManager.Instance["TXT_00246"];
        winRateNameText.text = TextManager.Instance["TXT_00247"];
        winStreakNameText.text = TextManager.Instance["TXT_00248"];
        trophiesNameText.text = TextManager.Instance["TXT_00249"];
        bestRankingNameText.text = TextManager.Instance["TXT_00250"];
    }
    #endregion 打开窗口

    #region 冠军信息处理
    /// <summary>
    /// Fills the profile from the message: nation, name, id, club flags, head image, league,
    /// statistics, then the management buttons. Listeners are added with `AddListener`, so each
    /// call adds to any listeners already present on these buttons.
    /// </summary>
    public void SetPlayerInfo(PlayerDetailedInfoMsg playerDetailedInfoMsg)
    {
        CountryInfo.Instance().SetNationImage(nation, playerDetailedInfoMsg.DetailedInfo.Nation);
        nickNameText.text = playerDetailedInfoMsg.DetailedInfo.Nickname;
        playerIdText.text = "ID:" + playerDetailedInfoMsg.DetailedInfo.UserId;
        // With a club, flag1 and flag2 are drawn from the front and back icon folders and tinted
        // with the hex colours from the message. An empty `ClubFlag1` hides both flags instead.
        if (playerDetailedInfoMsg.DetailedInfo.ClubData != null)
        {
            clubText.text = playerDetailedInfoMsg.DetailedInfo.ClubData.ClubName;
            otherPlayerProperty = playerDetailedInfoMsg.DetailedInfo.ClubData.ClubJobPos;
            if (string.IsNullOrEmpty(playerDetailedInfoMsg.DetailedInfo.ClubData.ClubFlag1))
            {
                flag1.gameObject.SetActive(false);
                flag2.gameObject.SetActive(false);
            }
            else
            {
                flag1.sprite = SpritePool.Instance.GetSprite("UI/ClubIcons/Front/" + playerDetailedInfoMsg.DetailedInfo.ClubData.ClubFlag1);
                flag2.sprite = SpritePool.Instance.GetSprite("UI/ClubIcons/Back/" + playerDetailedInfoMsg.DetailedInfo.ClubData.ClubFlag2);
                ClubIconInfo.Instance.SetIconSize(flag1, 1);
                ClubIconInfo.Instance.SetIconSize(flag2, 1);
                flag1.color = ClubIconInfo.Instance.HexToColor(playerDetailedInfoMsg.DetailedInfo.ClubData.ClubFlag1Color);
                flag2.color = ClubIconInfo.Instance.HexToColor(playerDetailedInfoMsg.DetailedInfo.ClubData.ClubFlag2Color);
            }
        }
        else
        {
            // Without a club, only flag1 remains, showing the no-club icon, and the club button is
            // hidden.
            flag2.gameObject.SetActive(false);
            flag1.sprite = SpritePool.Instance.GetSprite("UI/ClubIcons/NoClub/clubicon_noclub");
            ClubIconInfo.Instance.SetIconSize(flag1, 1);
            clubText.text = TextManager.Instance["TXT_00428"];
            clubButton.gameObject.SetActive(false);
            otherPlayerProperty = ClubJobPos.NoJobPos;
        }
        // The handler reads `ClubData.ClubId`, so it depends on the no-club branch above having
        // hidden the button. Below a `MaxStaNum` of 3 it opens a tip box with "3" instead of
        // requesting the other club's data.
        clubButton.GetComponentInChildren<Button>(true).onClick.AddListener(delegate ()
        {
            if (DataCenter.Instance.MaxStaNum < 3)
            {
                ViewManager.Instance.OpenWindow("Main/Win_TipBox", false, "3");
            }
            else
            {
                OtherClubDataMsg msg = new OtherClubDataMsg();
                msg.ClubId = playerDetailedInfoMsg.DetailedInfo.ClubData.ClubId;
                Game.Instance.SendExternalMsg(msg);
            }
        });
        // The club button is also hidden when the current view is the club view itself, or the
        // ranking view while `isSendCloseWindMsg` is set; `OnClose` clears that flag.
        if (ViewManager.Instance.CurrentViewID == "Club/ClubView")
        {
            clubButton.gameObject.SetActive(false);
        }
        if (VC_ClubSecondItem.isSendCloseWindMsg && ViewManager.Instance.CurrentViewID == "League/RankingView1")
        {
            clubButton.gameObject.SetActive(false);
        }
        string headicon = playerDetailedInfoMsg.DetailedInfo.HeadIcon;
        // Head image source, in order: `FaceBook.IsFaceBook` icons load through the sprite pool
        // callback, the local user uses `myHeadRt`, and others use the cached `HeadSculpture`
        // texture. The callback is the fallback when no cached texture exists.
        if (FaceBook.IsFaceBook(headicon))
        {
            SpritePool.Instance.SetHeadIcon(t => playerHeadSculptureImg.texture = t, headicon);
        }
        else
        {
            if (playerDetailedInfoMsg.DetailedInfo.UserId == DataCenter.Instance.MyId)
            {
                playerHeadSculptureImg.texture = HeadSculpture.Instance.myHeadRt;
            }
            else
            {
                playerHeadSculptureImg.texture = HeadSculpture.Instance.GetHeadSculpture(playerDetailedInfoMsg.DetailedInfo.UserId);
                if (playerHeadSculptureImg.texture == null)
                {
                    SpritePool.Instance.SetHeadIcon(t => playerHeadSculptureImg.texture = t, headicon);
                }
            }
        }
        //判断联赛名称
        leagueNameText.text = TextManager.Instance[leagueData.Tables[0].Rows[(int)playerDetailedInfoMsg.DetailedInfo.LeagueLv][1].ToString().Trim()];
        #region 段位图标
        string leagueName;
        // Icon file names are the level plus one, padded to two digits. For example, level 3 gives
        // "icon_league04", level 0 is first raised to 1 and gives "icon_league02", and level 9
        // gives "icon_league10".
        if (playerDetailedInfoMsg.DetailedInfo.LeagueLv < 9)
        {
            //兼容机制：段位为0时按1处理
            if (playerDetailedInfoMsg.DetailedInfo.LeagueLv == 0)
            {
                playerDetailedInfoMsg.DetailedInfo.LeagueLv = 1;
            }
            // The zero-to-one adjustment writes back into the message object itself, so later
            // readers of this message see level 1.
            leagueName = "0" + (playerDetailedInfoMsg.DetailedInfo.LeagueLv + 1);
        }
        else
        {
            leagueName = (playerDetailedInfoMsg.DetailedInfo.LeagueLv + 1).ToString();
        }
        // The scale is reset to one after the sprite swap.
        leagueLevelImg.sprite = ResourceManager.Instance.Load<Sprite>("UI/LeagueIcon/icon_league" + leagueName);
        leagueLevelImg.transform.localScale = Vector3.one;
        #endregion
        fansText.text = playerDetailedInfoMsg.DetailedInfo.CurrentFans.ToString();
        coinText.text = playerDetailedInfoMsg.DetailedInfo.CoinCount.ToString();
        totalGamesValueText.text = playerDetailedInfoMsg.DetailedInfo.KickData.TotalMatchCount.ToString();
        totalGamesValueText.text = playerDetailedInfoMsg.DetailedInfo.KickData.TotalMatchCount.ToString();
        // Zero matches are shown as "0%" directly, so the division below never runs with a zero
        // divisor.
        if (playerDetailedInfoMsg.DetailedInfo.KickData.TotalMatchCount == 0)
        {
            winRateValueText.text = "0%";
        }
        else
        {
            // Wins times 100 divided by matches, formatted with one decimal. For example, 7 wins
            // in 20 matches gives 700 / 20 = 35, shown as "35.0%".
            winRateValueText.text = (playerDetailedInfoMsg.DetailedInfo.KickData.TotalWins * 100 / playerDetailedInfoMsg.DetailedInfo.KickData.TotalMatchCount).ToString("0.0") + "%";
        }
        winStreakValueText.text = playerDetailedInfoMsg.DetailedInfo.KickData.MaxWinningStreak.ToString();
        trophiesValueText.text = playerDetailedInfoMsg.DetailedInfo.HistoryIntegral.ToString();
        bestRankingValueText.text = playerDetailedInfoMsg.DetailedInfo.KickData.MaxGlobalRanking.ToString();

        #region 俱乐部按钮状态
        string image1Name = "icon_clubowner";
        string image2Name = "icon_clubremove";
        string image3Name = "icon_clubpromote";
        string image4Name = "icon_clubdemote";
        // Button layout depends on both roles. A `Cdr` viewer gets remove plus promote on a
        // `NormalMember`, and remove, demote and transfer on a `ViceCdr`. A `ViceCdr` viewer gets
        // only remove, and only on a `NormalMember`. Every other case hides all three buttons.
        if (!isApplyer)
        {
            if (DataCenter.Instance.myPlayerProperty == ClubJobPos.Cdr)
            {
                // The middle button is hidden here, so remove and promote sit on the first and
                // third buttons; each opens the second-confirm window with the target's id and
                // nickname.
                if (otherPlayerProperty == ClubJobPos.NormalMember)
                {
                    secondBtn.gameObject.SetActive(false);
                    firstBtnText.text = TextManager.Instance["TXT_00348"];
                    firstIcon.sprite = SpritePool.Instance.GetSprite("UI/Club/" + image2Name);
                    firstBtn.onClick.AddListener(delegate ()
                    {
                        ViewManager.Instance.OpenWindow("Club/Win_SecondConfirmWindow", false, TextManager.Instance["TXT_00353"], MemberState.Fire, playerDetailedInfoMsg.DetailedInfo.UserId, playerDetailedInfoMsg.DetailedInfo.Nickname);
                    });
                    thirdBtnText.text = TextManager.Instance["TXT_00350"];
                    thirdIcon.sprite = SpritePool.Instance.GetSprite("UI/Club/" + image3Name);
                    thirdBtn.onClick.AddListener(delegate ()
                    {
                        ViewManager.Instance.OpenWindow("Club/Win_SecondConfirmWindow", false, TextManager.Instance["TXT_00355"], MemberState.Update, playerDetailedInfoMsg.DetailedInfo.UserId, playerDetailedInfoMsg.DetailedInfo.Nickname);
                    });
                    // Promotion is hidden once the club's vice count has reached the configured
                    // maximum. For example, a maximum of 2 with 2 vices already hides it.
                    if (DataCenter.Instance.viceCdrNum >= DataCenter.Instance.clubConfigMsg.MaxViceCdrCount)
                    {
                        thirdBtn.gameObject.SetActive(false);
                    }
                }
                else if (otherPlayerProperty == ClubJobPos.ViceCdr)
                {
                    // All three buttons are used here, and each passes a different `MemberState`
                    // (Fire, Degradation, Transfer) to the same confirm window.
                    firstBtnText.text = TextManager.Instance["TXT_00348"];
                    secondBtnText.text = TextManager.Instance["TXT_00349"];
                    thirdBtnText.text = TextManager.Instance["TXT_00351"];
                    firstIcon.sprite = SpritePool.Instance.GetSprite("UI/Club/" + image2Name);
                    secondIcon.sprite = SpritePool.Instance.GetSprite("UI/Club/" + image4Name);
                    thirdIcon.sprite = SpritePool.Instance.GetSprite("UI/Club/" + image1Name);
                    firstBtn.onClick.AddListener(delegate ()
                    {
                        ViewManager.Instance.OpenWindow("Club/Win_SecondConfirmWindow", false, TextManager.Instance["TXT_00353"], MemberState.Fire, playerDetailedInfoMsg.DetailedInfo.UserId, playerDetailedInfoMsg.DetailedInfo.Nickname);
                    });
                    secondBtn.onClick.AddListener(delegate ()
                    {
                        ViewManager.Instance.OpenWindow("Club/Win_SecondConfirmWindow", false, TextManager.Instance["TXT_00354"], MemberState.Degradation, playerDetailedInfoMsg.DetailedInfo.UserId, playerDetailedInfoMsg.DetailedInfo.Nickname);
                    });
                    thirdBtn.onClick.AddListener(delegate ()
                    {
                        ViewManager.Instance.OpenWindow("Club/Win_SecondConfirmWindow", false, TextManager.Instance["TXT_00352"], MemberState.Transfer, playerDetailedInfoMsg.DetailedInfo.UserId, playerDetailedInfoMsg.DetailedInfo.Nickname);
                    });
                }
                else
                {
                    // A `Cdr` viewing anyone who is neither `NormalMember` nor `ViceCdr`,
                    // including someone with `NoJobPos`, gets no buttons.
                    firstBtn.gameObject.SetActive(false);
                    secondBtn.gameObject.SetActive(false);
                    thirdBtn.gameObject.SetActive(false);
                }
            }
            else if (DataCenter.Instance.myPlayerProperty == ClubJobPos.ViceCdr)
            {
                // A `ViceCdr` can act only on normal members; all other targets show no buttons.
                if (otherPlayerProperty != ClubJobPos.NormalMember)
                {
                    firstBtn.gameObject.SetActive(false);
                    secondBtn.gameObject.SetActive(false);
                    thirdBtn.gameObject.SetActive(false);
                }
                else
                {
                    // Only the middle button stays visible, carrying the remove action with the
                    // same confirm text and `MemberState.Fire` as the `Cdr` path.
                    firstBtn.gameObject.SetActive(false);
                    thirdBtn.gameObject.SetActive(false);
                    secondBtnText.text = TextManager.Instance["TXT_00348"];
                    secondIcon.sprite = SpritePool.Instance.GetSprite("UI/Club/" + image2Name);
                    secondBtn.onClick.AddListener(delegate ()
                    {
                        ViewManager.Instance.OpenWindow("Club/Win_SecondConfirmWindow", false, TextManager.Instance["TXT_00353"], MemberState.Fire, playerDetailedInfoMsg.DetailedInfo.UserId, playerDetailedInfoMsg.DetailedInfo.Nickname);
                    });
                }
            }
            else
            {
                // Viewers with any other role of their own get no management buttons.
                firstBtn.gameObject.SetActive(false);
                secondBtn.gameObject.SetActive(false);
                thirdBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            // Applicants never see management buttons.
            firstBtn.gameObject.SetActive(false);
            secondBtn.gameObject.SetActive(false);
            thirdBtn.gameObject.SetActive(false);
        }
        #endregion 俱乐部按钮状态
    }
    #endregion 冠军信息处理

    /// <summary>
    /// Undoes the preview set up in `ReciveMessage`. It relies on `OnOpen` having run, because
    /// `oppCamera` and the saved field of view and culling mask are read here.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
        // Clearing this static flag stops a later opening from the ranking view from hiding the
        // club button.
        VC_ClubSecondItem.isSendCloseWindMsg = false;
        if (playerList.Count != 0)
        {
            playerList.ForEach(s => Destroy(s.gameObject));
            playerList.Clear();
        }
        // Camera state goes back to what `OnOpen` recorded: disabled, saved field of view and
        // culling mask, no target texture, and skybox clearing.
        oppCamera.enabled = false;
        oppCamera.fieldOfView = oppCamFOV;
        oppCamera.targetTexture = null;
        oppCamera.cullingMask = cullingMask;
        oppCamera.clearFlags = CameraClearFlags.Skybox;
        // Moves the model's children back to "Default" and restores the idle animation, reversing
        // the "Model" layer switch used for the render texture.
        Player.GetOppPlayer().GetModel().GetChilds().ForEach(s => s.gameObject.layer = LayerMask.NameToLayer("Default"));
        Player.GetOppPlayer().SetAnimationClip(AnimationId.IdelMale1, true);
        // The ball is reset only if it was attached in `ReciveMessage`, and the flag is cleared
        // afterwards either way.
        if (needResetBall)
        {
            EntityGenerator.Instance.ResetBallToPlayerDummy();
        }
        needResetBall = false;
        // Destroys the platform only if it was ever created. Nulling the field makes the
        // `platform` property build a new one next time.
        if (_platform != null)
        {
            Destroy(_platform);
        }
        _platform = null;
        // Only x is restored; y and z keep their current values, matching the x-only move made in
        // `ReciveMessage`.
        oppCamera.transform.localPosition = new Vector3(oldCameraX, oppCamera.transform.localPosition.y, oppCamera.transform.localPosition.z);
    }

    /// <summary>
    /// Only `OpGetEquipedAppearanceData` is handled here; every other opcode is left to the base
    /// class.
    /// </summary>
    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpGetEquipedAppearanceData:
                {
                    EquipedAppearanceData msg = message as EquipedAppearanceData;
                    EntityGenerator.Instance.OppPlayer(msg);
                    // Attaching the ball sets `needResetBall`, so `OnClose` returns the ball to
                    // the player dummy.
                    EntityGenerator.Instance.SetBallToPlayerDummy(Player.GetOppPlayer());
                    needResetBall = true;
                    if (msg.Male)
                    {
                        Player.GetOppPlayer().SetAnimationClip(AnimationId.IdelMale1, true);
                    }
                    else
                    {
                        Player.GetOppPlayer().SetAnimationClip(AnimationId.IdelFemal1, true);
                    }
                    Player.GetOppPlayer().GetModel().gameObject.SetActive(true);
                    // Turns the model to face the opponent camera by pointing its forward opposite
                    // to the camera's.
                    Player.GetOppPlayer().GetModel().forward = oppCamera.transform.forward * -1;
                    // The model's children and the platform go on the "Model" layer, and the
                    // camera's culling mask is then limited to that layer, so only they are drawn
                    // into `playerTexture`.
                    Player.GetOppPlayer().GetModel().GetChilds().ForEach(s => s.gameObject.layer = LayerMask.NameToLayer("Model"));
                    platform.layer = LayerMask.NameToLayer("Model");
                    // This idle-with-ball clip replaces the gender-specific idle set just above.
                    Player.GetOppPlayer().SetAnimationClip(AnimationId.IdleWithBallNew, true);
                    // The x position is saved before the camera is shifted to 3.69, so `OnClose`
                    // can move it back.
                    oldCameraX = oppCamera.transform.localPosition.x;
                    oppCamera.transform.localPosition = new Vector3(3.69f, oppCamera.transform.localPosition.y, oppCamera.transform.localPosition.z);
                    platform.transform.SetParent(Player.GetOppPlayer().GetModel(), false);
                    // The platform becomes a child of the model without keeping its world
                    // position, then is enlarged to 1.2 times its prefab scale; a fresh platform
                    // per opening keeps this from compounding.
                    platform.transform.localScale *= 1.2f; 
                    oppCamera.clearFlags = CameraClearFlags.SolidColor;
                    // Solid-colour clearing with the model-only mask leaves the render texture
                    // showing just the model and the platform.
                    oppCamera.cullingMask = LayerMask.GetMask(Layers.Model);
                    oppCamera.targetTexture = playerTexture;
                    oppCamera.fieldOfView = 42;
                    oppCamera.enabled = true;
                    // The total attribute is divided by five and shown with one decimal. For
                    // example, 412 becomes 82.4 and is shown as "82.4". "N1" also adds the
                    // culture's group separators, so 6000 gives "1,200.0" under an English
                    // culture.
                    float f = msg.TotalAttr / 5f;
                    string num = string.Format("{0:N1}", Convert.ToDecimal(f.ToString()));
                    attributeText.text = num;
                    attribute.gameObject.SetActive(true);
                    playerImage.gameObject.SetActive(true);
                }
                break;
        }
    }
}

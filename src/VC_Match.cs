/*
 * Runs the matchmaking screen shown before a game. While it waits for an opponent, it cycles
 * random head images on the opponent portrait and loads the stadium's art scene additively in the
 * background. When ReciveMessage gets OpStartGame, ReceiveStartGame builds the opponent model and
 * starts a timed chain: walk-in, coin flip for home or away, show-up animations, and finally
 * SendPlayerIntroFinished, which waits for the scene load, swaps the art scene and switches to the
 * court preview. Flags such as changeHeadImage, isStadiumEnd and sceneLoadSucesss coordinate the
 * coroutines. OnLeave cancels timers and unloads surplus art scenes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Constants;

public class VC_Match : ViewComponetBase
{
    /// <summary>
    /// Set true at once when the stadium's art scene is already current, otherwise by the
    /// sceneLoaded callback; SendPlayerIntroFinished polls it before touching scenes.
    /// </summary>
    private bool sceneLoadSucesss;
    /// <summary>
    /// Name reported by the load callback; it becomes Constants.ArtSceneName once the old art scene
    /// has been unloaded.
    /// </summary>
    private string loadedArtName;
    private Transform player2, matchView, backButton;
    private Image backBtnBG;
    private Text backBtnText;
    private RectTransform leftImage, rightImage;
    private static RenderTexture rightRd;
    private static RenderTexture leftRd = null;
    private Camera myPlayerCamera, oppPlayerCamera;
    private Transform vs;
    private Text myPlayerFans, oppPlayerFans;
    private Transform stadiumID;
    private Text stadiumIDText;
    private VC_HeadSculpture myHeadScupture, oppHeadScupture;
    private UsingBaseAppearance usingBaseAppearance;
    private Transform homeOrVisitCoin;
    private Animator homeOrVisitCoinAnimator;
    private RawImage myHeadIcon, oppHeadIcon;
    private Text homeOrVisitText;
    /// <summary>
    /// Set false when entered with "Back3DCamera" and true with "inviteChangle"; when true the
    /// stadium number roll plays, and when false a nonzero entry fee starts the coin animation
    /// instead.
    /// </summary>
    public static bool isPlayStadiumIdAni;
    private Transform oppAttributeBg;
    private Text myAttributeText, oppAttributeText;
    private Transform pos1, pos2;
    private GameObject coinAniOri, coinAni;
    private Button cancelChallengeButton;
    /// <summary>
    /// Opponent equipment, filled only while the list is empty, so repeated calls of
    /// StartCoinAniAndChangeEquip do not append duplicates.
    /// </summary>
    List<EquipingData> opp = new List<EquipingData>();
    /// <summary>
    /// Timers registered during the VS sequence; OnLeave cancels them so their callbacks cannot run
    /// against a view that has gone.
    /// </summary>
    List<Timer> allTimers = new List<Timer>();
    /// <summary>
    /// True when a different art scene had to be loaded; SendPlayerIntroFinished then unloads the
    /// old one and activates the new one.
    /// </summary>
    bool needLoadNewSta;
    /// <summary>
    /// Keeps ChangeHeadImage looping and guards the asynchronous icon callbacks, so a texture that
    /// arrives after a match is found cannot overwrite the real opponent portrait.
    /// </summary>
    bool changeHeadImage;
    Coroutine changeHeadImageCor;
    /// <summary>
    /// Starts true so the stadium number roll loops; ShowStadiumId clears it to end the roll.
    /// </summary>
    bool isStadiumEnd = true;
    /// <summary>
    /// Head icon indices already shown, used to avoid repeats until every index has been drawn
    /// once.
    /// </summary>
    List<int> lastRandomIndex2 = new List<int>();
    bool escKeyback;
    private Coroutine StartGame;
    private bool haveStartUnLoad;
    public override void Intial(params object[] paras)
    {
        base.Intial();
        // The ScoreBoard widget must exist before coinAni is parented to "ScoreBoard(Clone)" and
        // before StartIntial looks up the head sculptures inside it.
        ViewManager.Instance.ShowWidget("ScoreBoard");
        // Started early so the art scene loads while the player is still waiting for an opponent.
        LoadScene();
        coinAniOri = ResourceManager.Instance.Load<GameObject>("UIPrefab/Views/GameCore/CoinAni");
        coinAni = GameObject.Instantiate(coinAniOri);
        // worldPositionStays is false, so the animation takes the scoreboard's local space instead
        // of keeping its world placement.
        coinAni.transform.SetParent(canvas.transform.FindChildRecursive("ScoreBoard(Clone)").transform, false);
        coinAni.transform.localScale = Vector3.one;
        coinAni.transform.ResetZ();
        
        // Only the "Back3DCamera" entry sends a new challenge; the "inviteChangle" entry marks an
        // invited fight and closes any open BlockWindow instead.
        if (paras.Length == 1 && paras[0].ToString().Equals("Back3DCamera"))
        {
            SendChallenge();
            VC_Match.isPlayStadiumIdAni = false;
            Game.Instance.IsInviteFight = false; 
        }
        if (paras.Length == 1 && paras[0].ToString().Equals("inviteChangle"))
        {
            Game.Instance.IsInviteFight = true;
            VC_Match.isPlayStadiumIdAni = true;
            if (BlockWindow.Instacne != null)
            {
                BlockWindow.Instacne.Close();
            }
        }
        // Order matters: StartIntial finds the sculptures and UI references that MyTween's
        // coroutine and later steps use.
        StartIntial();
        Layout();
        MyTween();
        // Both fan panels are reset to unit scale and their optional "Flow" child is hidden; the
        // null checks cover panels without one.
        var myFans = canvas.transform.FindChildRecursive("myFans");
        myFans.localScale = Vector3.one;
        var flow = myFans.FindChildRecursive("Flow");
        if (flow != null)
        {
            flow.gameObject.SetActive(false);
        }
        var oppFans = canvas.transform.FindChildRecursive("oppFans");
        oppFans.localScale = Vector3.one;
        var oppFlow = oppFans.FindChildRecursive("Flow");
        if (oppFlow != null)
        {
            oppFlow.gameObject.SetActive(false);
        }
    }

    private void LoadScene()
    {
        // Stadium ids are padded to two digits: id 3 gives "Art03", and id 12 gives "Art12".
        var artName = "Art" + Singleton<DataCenter>.Instance.enterStadiumId.ToString().PadLeft(2, '0');
        if (Constants.ArtSceneName == artName)
        {
            sceneLoadSucesss = true;
            needLoadNewSta = false;
            return;
        }
        needLoadNewSta = true;
        // The additive load leaves the current art scene in place; the handler treats the next
        // scene-loaded event as this one.
        AsyncOperation opertion = SceneManager.LoadSceneAsync(artName, LoadSceneMode.Additive);
        SceneManager.sceneLoaded += SceneManager_sceneLoaded;
        
    }

    private void SceneManager_sceneLoaded(Scene scene, LoadSceneMode arg1)
    {
        // Unsubscribes itself, so only one load is handled per subscription.
        SceneManager.sceneLoaded -= SceneManager_sceneLoaded;
        var rootObjs = scene.GetRootGameObjects().ToList();
        // The new stadium stays hidden until SendPlayerIntroFinished reactivates these roots after
        // the old scene is unloaded.
        rootObjs.ForEach(g => g.gameObject.SetActive(false));
        sceneLoadSucesss = true;
        loadedArtName = scene.name;
        PK2.ObjectPool.Instance.ClearGo();
    }

    private void StartIntial()
    {
      
        // My player stands at the Player1Pos dummy and faces its forward direction, with an idle
        // clip chosen by gender.
        Transform player1StartPos = Dummys.Instance.GetDummyTransform(Dummys.DummyType.Player1Pos);
        myPlayer.SetPosition(player1StartPos.GetPosition());
        myPlayer.GetModel().transform.forward = player1StartPos.forward;

        SoundsManger.Instance.StopBgSound();

        if (DataCenter.Instance.MyPlayerMsg.BasicData.Gender == "male")
        {
            myPlayer.SetAnimationClip(AnimationId.IdelMale1, true);
        }
        else
        {
            myPlayer.SetAnimationClip(AnimationId.IdelFemal1, true);
        }

        Transform stadiumMatchview = ViewManager.Instance.GetWidget("ScoreBoard");

        var comps = stadiumMatchview.GetComponentsInChildren<VC_HeadSculpture>();

        // First throws if the scoreboard has no sculpture of the requested type, so both portraits
        // must exist under ScoreBoard.
        myHeadScupture = comps.First(s => s.headSculptureType == VC_HeadSculpture.HeadSculptureTye.MySculpture);
        oppHeadScupture = comps.First(s => s.headSculptureType == VC_HeadSculpture.HeadSculptureTye.OppSculpture);

        pos1 = transform.FindChildRecursive("Pos1");
        pos2 = transform.FindChildRecursive("Pos2");
        // The opponent portrait starts enlarged at Pos1; ReceiveStartGame tweens it to Pos2 at
        // unit scale, and OnLeave snaps it there.
        oppHeadScupture.transform.position = pos1.position;
        oppHeadScupture.transform.localScale = Vector3.one * 1.5f;

        backBtnBG = transform.FindChildRecursive("ChallengeBackButton").GetComponent<Image>();
        backBtnText = transform.FindChildRecursive("BackBtnText").GetComponent<Text>();
        vs  = transform.FindChildRecursive("VS");
        vs.gameObject.SetActive(false);

        backButton = transform.FindChildRecursive("ChallengeBackButton");
        backButton.gameObject.SetActive(true);
       
        backButton.transform.GetComponentInChildren<Text>().text = TextManager.Instance["TXT_00357"];
        stadiumID = transform.FindChildRecursive("StadiumID");
        stadiumIDText = transform.FindChildRecursive("StadiumIDText").GetComponent<Text>();
        stadiumID.gameObject.SetActive(false);


        // These locals, not the fields of the same names, receive the texts; the opponent count
        // stays blank until StartVsAnimation fills it.
        var myPlayerFans = ScoreBoard.Instance.transform.Find("MyScore/myFans/MyFansText").GetComponent<Text>();
        var oppPlayerFans = ScoreBoard.Instance.transform.Find("OppScore/oppFans/OppFansText").GetComponent<Text>();

        myPlayerFans.text = DataCenter.Instance.MyPlayerMsg.BasicData.Fans.ToString();
        oppPlayerFans.text = string.Empty;

        homeOrVisitCoin = this.transform.Find("HomeOrVisitCoin");
        homeOrVisitCoinAnimator = homeOrVisitCoin.GetComponent<Animator>();
        // The coin is hidden but keeps its animator enabled, so PlayAnimation can call Play on it
        // later.
        homeOrVisitCoinAnimator.enabled = true;
        homeOrVisitCoin.gameObject.SetActive(false);

        myHeadIcon = homeOrVisitCoin.transform.FindChildRecursive("myHead").GetComponent<RawImage>();
        oppHeadIcon = homeOrVisitCoin.transform.FindChildRecursive("oppHead").GetComponent<RawImage>();

        homeOrVisitText = this.transform.Find("HomeOrVisitText").GetComponent<Text>();
        homeOrVisitText.gameObject.SetActive(false);

        ball.DummyType = Dummys.DummyType.DummyBall3;
        ball.ResetPosAndState(false);

        myPlayer.ResetModel();

        Transform player2Pos = Dummys.Instance.GetDummyTransform(Dummys.DummyType.Player2Pos);
        oppPlayer.SetPosition(player2Pos.GetPosition());
        oppPlayer.GetModel().transform.forward = player2Pos.forward;
        // The opponent stays hidden until StartVsAnimation makes the new model visible.
        oppPlayer.GetModel().transform.gameObject.SetActive(false);

        cancelChallengeButton = transform.FindChildRecursive("ChallengeBackButton").GetComponent<Button>();
        // Listeners are cleared first, so entering the view again does not stack OnBackButton
        // handlers.
        cancelChallengeButton.onClick.RemoveAllListeners();
        cancelChallengeButton.onClick.AddListener(OnBackButton);
        // Cancelling is disabled while the guide level is FirsMatch.
        cancelChallengeButton.interactable = Archive.GetGuidLevel() != GuidLevel.FirsMatch;

        oppAttributeBg = transform.FindChildRecursive("OppAttributeBg");
        myAttributeText = transform.FindChildRecursive("MyAttributeText").GetComponent<Text>();
        oppAttributeText = transform.FindChildRecursive("OppAttributeText").GetComponent<Text>();
        //my avreage  attr
        oppAttributeBg.gameObject.SetActive(false);
        var attrTotal = EquipManager.Instance.finalAttr.GetTotalValue();
        var attrCount = EquipManager.Instance.finalAttr.GetAttrCount();
        // The average is converted through a string to decimal and formatted with N1; under an
        // English culture a quotient of 7.5 shows as "7.5" and 1234 shows as "1,234.0".
        var myAttr = string.Format("{0:N1}", Convert.ToDecimal((attrTotal / attrCount).ToString()));
        myAttributeText.text = myAttr;
    }

    void Layout()
    {
        leftImage = transform.Find("LeftImage").GetComponent<RectTransform>();
        rightImage = transform.Find("RightImage").GetComponent<RectTransform>();
		
        // Only the match camera and the UI camera stay active while this view is open.
        CameraManager.Instance.SwitchCamera(new CameraManager.CameraType[]
                            {
                                CameraManager.CameraType.MatchCamera, CameraManager.CameraType.UICamera
                            });
        leftImage.gameObject.SetActive(false);
        rightImage.gameObject.SetActive(false);
    }

    
    private static void SendChallenge()
    {
		// The outcome comes back through ReciveMessage as a start, cancel or fail message.
		ChallengeMsg msg = new ChallengeMsg();
        Game.Instance.SendExternalMsg(msg);
    }

    void MyTween()
    {
        // The flag is set before the coroutine starts because the loop checks it on every pass;
        // the handle is kept so ReceiveStartGame can stop it.
        changeHeadImage = true;
        changeHeadImageCor = StartCoroutine(ChangeHeadImage());
    }

    IEnumerator ChangeHeadImage()
    {
        while (changeHeadImage)
        {
            // At 0.08 s per step the portrait changes about twelve times a second, each time with
            // the Matching sound.
            yield return new WaitForSeconds(0.08f);
            StepComplete();
        }
    }

    private void ReceiveStartGame()
    {
        // Cleared first, so icon loads still pending from StepComplete discard their textures.
        changeHeadImage = false;
        // The portrait moves from Pos1 to Pos2 and shrinks from 1.5 to 1 over the same 0.5 s.
        oppHeadScupture.transform.DOMove(pos2.position, 0.5f);
        oppHeadScupture.transform.DOScale(Vector3.one, 0.5f);
       if (changeHeadImageCor != null)
       {
         
           StopCoroutine(changeHeadImageCor);
       }
        SoundsManger.Instance.Play(SoundID.Matched);
        List<EquipingData> appears;
        List<JerseyRecord> jerseyRecords;
        UsingBaseAppearance baseAppearance = null;

        // The opponent's equipment, jerseys and base appearance are combined with the costume and
        // gender flag into one appearance record, and EntityGenerator builds the model that
        // replaces oppPlayer's.
        DataCenter.Instance.GetOppAppearance(out appears, out jerseyRecords, out baseAppearance);
        EquipedAppearanceData data = new EquipedAppearanceData();
        EquipedAppearanceDataExtensions.FromEquipedAppearancesData(data, DataCenter.Instance.OppPlayerMsg.BasicData.EquipedCostume, baseAppearance, appears, jerseyRecords,DataCenter.Instance.OppPlayerMsg.BasicData.Gender == "male");
        var copy = EntityGenerator.Instance.OppPlayer(data, false);

        // A Facebook head icon is passed as is; otherwise the shared oppHeadRt render texture is
        // shown.
        if (FaceBook.IsFaceBook(DataCenter.Instance.OppPlayerMsg.BasicData.HeadIcon))
        {
            oppHeadScupture.SetHeadSculpture(DataCenter.Instance.OppPlayerMsg.BasicData.HeadIcon);
        }
        else
        {
            oppHeadScupture.SetHeadSculpture(HeadSculpture.Instance.oppHeadRt);
        }
       
        copy.name = "oppPlayerModel";

        oppPlayer.ChangeModel(copy, false);

        // Cancelling is no longer offered once the game has started; the VS sequence follows.
        backButton.gameObject.SetActive(false);
        StartVsAnimation();
    }

    void StartStadiumIdAni()
    {
        stadiumID.gameObject.SetActive(true);
        StartCoroutine(playerStaiumId());
    }

    /// <summary>
    /// Every 0.15 s a random digit from 1 to 8 is shown (the upper bound 9 is exclusive) until
    /// isStadiumEnd is cleared, then the real stadium id is shown.
    /// </summary>
    IEnumerator playerStaiumId()
    {
        int index;
        while (isStadiumEnd)
        {
            yield return new WaitForSeconds(0.15f);
            index = UnityEngine.Random.Range(1, 9);
            stadiumIDText.text = (index).ToString();
        }
        stadiumIDText.text = Singleton<DataCenter>.Instance.enterStadiumId.ToString();
    }

    private IEnumerator ShowStadiumId()
    {
        // Waits one frame and then stops the roll; the loop notices on its next pass, up to 0.15 s
        // later.
        yield return null;
        isStadiumEnd = false;
    }

    void StartCoinAniAndChangeEquip()
    {
        // IsHome was set by ReciveMessage from the start message's HomeType.
        if (Singleton<DataCenter>.Instance.IsHome)
        {
            homeOrVisitCoinAnimator.Play("home");
            StartCoroutine(ShowHomeOrVisitPlayer(true));
        }
        else
        {
            Singleton<DataCenter>.Instance.IsHome = false;
            homeOrVisitCoinAnimator.Play("away");
            StartCoroutine(ShowHomeOrVisitPlayer(false));
        }
        if (opp.Count <= 0)
        {
            var appearList = DataCenter.Instance.OppPlayerMsg.BasicData.EquipDatas;
            for (int i = 0; i < appearList.Count; i++)
            {
                opp.Add(new EquipingData() { id = appearList[i].Id, rank = appearList[i].Rank, dyeHue = appearList[i].DyeHue });
            }
        }

        // The proto base appearance is copied into the local type only once, and stays null when
        // the message carries none.
        if (usingBaseAppearance == null)
        {
            Pk2Proto.UsingBaseAppearance appear = DataCenter.Instance.OppPlayerMsg.BasicData.BaseAppearance;

            if (appear != null)
            {
                usingBaseAppearance = new UsingBaseAppearance { beard_num = appear.Beard, eyesDecorate_num = appear.EyesDecorate, eyes_num = appear.Eyes, face_tattoo_num = appear.FaceTattoo, hair_num = appear.HairDecorate, mouth_num = appear.Mouth, skinColor_num = appear.SkinColor };
            }
        }

        // The entry-fee coin animation runs only when the stadium id roll does not.
        if (VC_Match.isPlayStadiumIdAni == false)
        {
            if (DataCenter.Instance.enterFee != 0)
            {
                VC_CoinAni.StartCoinAni = true;
            }
        }

        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgGetHomeOrVisit);
        MessageDispatcher.Instance.DispatchMessage(msg);
    }

    private IEnumerator ShowHomeOrVisitPlayer(bool isHomePlayer)
    {
        yield return new WaitForSeconds(0.15f);
        string playerName = string.Empty;
        if (isHomePlayer)
        {
            playerName = DataCenter.Instance.MyPlayerMsg.BasicData.Nickname;
        }
        else
        {
            playerName = DataCenter.Instance.OppPlayerMsg.BasicData.Nickname;
        }
        homeOrVisitText.text = string.Format(TextManager.Instance["TXT_00124"], playerName);
        // The label is centred on the coin with a centred pivot, then its pivot moves to the top
        // edge and it slides in 0.3 s to the coin centre minus its horizontal extent; with
        // extents.x = 0.5 its top edge ends 0.5 units below the centre.
        var meshRender = homeOrVisitCoin.GetComponent<MeshRenderer>();
        var center = homeOrVisitCoin.transform.position;
        var top = center + new Vector3(0, meshRender.bounds.extents.x, 0);
        var bottom = center - new Vector3(0, meshRender.bounds.extents.x, 0);
        var homeOrVisitRect = homeOrVisitText.GetComponent<RectTransform>();
        homeOrVisitRect.pivot = new Vector2(0.5f, 0.5f);
        homeOrVisitRect.transform.position = center;
        homeOrVisitRect.pivot = new Vector2(0.5f, 1f);
        homeOrVisitRect.transform.DOMove(bottom, 0.3f);
    }

    void StepComplete()
    {
        SoundsManger.Instance.Play(SoundID.Matching);
        // Range(0, 300) yields 0 to 299, so about two draws in three take a random render texture,
        // with "Icon_AvatarMale1" as the fallback when none is returned.
        var index = UnityEngine.Random.Range(0, 300);
        if (index < 200)
        {
            var rdq = HeadSculpture.Instance.GetRtRandow();
            if (rdq == null)
            {
                SpritePool.Instance.SetHeadIcon(t =>
                {
                    if (changeHeadImage)
                    {
                        oppHeadScupture.GetHeadImage().texture = t;
                    }


                }, "Icon_AvatarMale1");
            }
            else
            {
                oppHeadScupture.GetHeadImage().texture = rdq;
            }
        }
        else
        {
            int length = DataCenter.Instance.HeadIconList.Count;
            int randomIndex = UnityEngine.Random.Range(0, length);
            // Redraws while the index was already used; when the history holds every index it is
            // cleared, so the next draw is accepted. With 3 icons and history {0,1,2}, one redraw
            // clears it and the loop ends.
            while (lastRandomIndex2.Contains(randomIndex))
            {
                randomIndex = UnityEngine.Random.Range(0, DataCenter.Instance.HeadIconList.Count);
                if (lastRandomIndex2.Count == length)
                {
                    lastRandomIndex2.Clear();
                }
            }
            lastRandomIndex2.Add(randomIndex);
            // A match may have been found during the draw; returning here skips a useless icon
            // load.
            if (changeHeadImage == false)
            {
                return;
            }
            SpritePool.Instance.SetHeadIcon(t =>
             {
                 if (changeHeadImage)
                 {
                     oppHeadScupture.GetHeadImage().texture = t;
                 }
             }, DataCenter.Instance.HeadIconList[randomIndex]);
        }
    }

    void OnBackButton()
    {
        // The view does not change here; the button only shows the inactive sprite and new text
        // until OpChallengeCanceled arrives.
        CancelChallengeMsg msg = new CancelChallengeMsg();
        Game.Instance.SendExternalMsg(msg);
        backBtnBG.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/Button02_inactive");
        backBtnText.text = TextManager.Instance["TXT_00650"];
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Removes the load handler in case the additive load never completed while the view was
        // open.
        SceneManager.sceneLoaded -= SceneManager_sceneLoaded;
        if (Archive.GetGuidLevel() == GuidLevel.UseSkill)
        {
            Archive.SetGuidLevel(GuidLevel.UsingSkill);
        }
        if (coinAni!=null)
        {
            // coinAni is parented to the scoreboard, so it is destroyed explicitly.
            Destroy(coinAni);
        }
        oppHeadScupture.transform.position = pos2.position;
        oppHeadScupture.transform.localScale = Vector3.one;
        GameSceneManager.Instance.RandomPlaceFlag(50);
        GameSceneManager.Instance.RandomPlaceFlashLight(50);
        if (StartGame != null)
        {
            StopCoroutine(StartGame);
        }
        if (allTimers.Any())
        {
            // Cancels the VS timer if the view is left within its two seconds.
            allTimers.ForEach(Timer.Cancel);
        }

        // Collects every scene whose lowercased name starts with "art" and unloads all but the
        // current Constants.ArtSceneName; if the view is left before the swap, the newly loaded
        // stadium is the one unloaded.
        List<Scene> unloadScenes = new List<Scene>();
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            Scene scenie = SceneManager.GetSceneAt(i);
            if (scenie.name.ToLower().StartsWith("art"))
            {
                unloadScenes.Add(scenie);
            }
        }

        for (int i = 0; i < unloadScenes.Count; i++)
        {
            Scene scene = unloadScenes[i];
            if (scene.name != Constants.ArtSceneName)
            {
                SceneManager.UnloadSceneAsync(scene);
            }
        }

        // The current shoot version is reported on every exit from this view.
        ShootInfo msg = new ShootInfo();
        msg.ShootVersion = (uint)Archive.GetShootVersion();
        Game.Instance.SendExternalMsg(msg);
    }

    public override bool EscKeyBack
    {
        get { return escKeyback; }
    }

	public override void ReciveMessage(IMessage message)
	{
		base.ReciveMessage(message);
		switch (message.OpCode())
		{
			case OPCODE_GAME.OpStartGame:
				StartGameMsg startGameMsg = message as StartGameMsg;
				// IsHome must be set before ReceiveStartGame, because the coin flip and the home
				// label read it.
				if (startGameMsg.HomeType == HomeType.Home)
				{
					DataCenter.Instance.IsHome = true;
				}
				else
				{
					DataCenter.Instance.IsHome = false;
				}
				Singleton<Game>.Instance.ReplayCount = 0;
				this.ReceiveStartGame();
				break;
			case OPCODE_GAME.OpChallengeCanceled:
				ChallengeCanceledMsg challengeCanceledMsg = message as ChallengeCanceledMsg;
				// Cancel and fail both return to the main view with the server message as its
				// parameter, then announce MsgClosedMatchView.
				ViewManager.Instance.SwitchView("Main/MainView", new object[]
				{
					challengeCanceledMsg
				});
				ClientInnerMsg customMsgClosedMatchView = new ClientInnerMsg(OPCODE_GAME.MsgClosedMatchView);
				MessageDispatcher.Instance.DispatchMessage(customMsgClosedMatchView);
				break;
			case OPCODE_GAME.OpChallengeFail:
				ChallengeFailMsg challengeFailMsg = message as ChallengeFailMsg;
				ViewManager.Instance.SwitchView("Main/MainView", new object[]
				{
					challengeFailMsg
				});
				ClientInnerMsg customMsgClosedMatchView2 = new ClientInnerMsg(OPCODE_GAME.MsgClosedMatchView);
				MessageDispatcher.Instance.DispatchMessage(customMsgClosedMatchView2);
				break;
			case OPCODE_GAME.MsgOppPlayerDataChanged:
			{
				ClientInnerMsg customMsgOppPlayerDataChanged = message as ClientInnerMsg;
				List<PLAYER_DATA> list = customMsgOppPlayerDataChanged.Get<List<PLAYER_DATA>>("propties");
				// Only a change to the opponent's head icon updates the coin's opponent face.
				if (list.Contains(PLAYER_DATA.PpHeadicon))
				{
					if (FaceBook.IsFaceBook(DataCenter.Instance.OppPlayerMsg.BasicData.HeadIcon))
					{
						SpritePool.Instance.SetHeadIcon(delegate(Texture t)
						{
							this.oppHeadIcon.texture = t;
						}, DataCenter.Instance.OppPlayerMsg.BasicData.HeadIcon, null);
					}
					else
					{
						this.oppHeadIcon.texture = HeadSculpture.Instance.oppHeadRt;
					}
				}
				break;
			}
		}
	}

    void StartVsAnimation()
    {

      
        RecievePlayerprofile msg = new RecievePlayerprofile();
        MessageDispatcher.Instance.DispatchMessage(msg);
        SoundsManger.Instance.Play(SoundID.Matched);
        // The new model is made fully opaque before it is shown.
        oppPlayer.SetTransparent(1);
        oppPlayer.GetModel().transform.gameObject.SetActive(true);

        // HaveWalkInto runs when the walk-in clip signals, and that starts the coin sequence.
        oppPlayer.SetAnimationClip(AnimationId.WalkIntoMatch, true, 1f, HaveWalkInto);

        // Two seconds after the walk-in starts, the opponent's attribute average (N1 format) and
        // the VS badge appear; the timer is stored for OnLeave.
        allTimers.Add(Timer.Register(2, () =>
        {
            oppAttributeBg.gameObject.SetActive(true);
            var oppPlayerAvg = string.Format("{0:N1}", Convert.ToDecimal(EquipManager.GetTotalAttr(DataCenter.Instance.OppAttributes).ToString()));
            oppAttributeText.text = oppPlayerAvg;
            vs.gameObject.SetActive(true);
        }));

        if (isPlayStadiumIdAni)
        {
            StartStadiumIdAni();
        }

        var oppPlayerFans = ScoreBoard.Instance.transform.Find("OppScore/oppFans/OppFansText").GetComponent<Text>();
       
        oppPlayerFans.text = DataCenter.Instance.OppPlayerMsg.BasicData.Fans.ToString();

        // Both players' configurations revert to the global values before their base abilities are
        // recalculated.
        GameConfigurations.Instance.RevertMyConfigToGlobal();
        GameConfigurations.Instance.RevertOppConfigToGlobal();

        myPlayer.RecalBaseAbilities();
        oppPlayer.RecalBaseAbilities();

      
    }

    void HaveWalkInto(AnimationEventInfo obj)
    {
        PlayAnimation();
    }

    void PlayAnimation()
    {
        homeOrVisitCoinAnimator.Play("rotate");
        // Positions are in screen pixels; for a 1080-pixel screen the coin rests at y 540 and
        // first moves to y 630, both converted to world space through the UI camera.
        var top = new Vector3(Screen.width / 2f, Screen.height / 12f * 6f, -20);
        var worldCenterPos = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera).ScreenToWorldPoint(top);
        var bottom = new Vector3(Screen.width / 2f, Screen.height / 12 *7, -20);
        var bottomWorld = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera).ScreenToWorldPoint(bottom);
        // The coin's faces copy the two portrait icons just before it flips.
        myHeadIcon.texture = myHeadScupture.GetHeadIcon();
        oppHeadIcon.texture = oppHeadScupture.GetHeadIcon();
        var changeHeadStartTime = 0.6f;
        var downTime = 1 - changeHeadStartTime;

        // The coin rises for 0.6 s and returns for the remaining 0.4 s, so the flip takes 1 s in
        // total before PlayShowUpAnimation.
        homeOrVisitCoin.DOMoveY(bottomWorld.y, changeHeadStartTime).onComplete = () =>
        {
            homeOrVisitCoin.DOMoveY(worldCenterPos.y, downTime).onComplete = PlayShowUpAnimation;
        };
    }

    void PlayShowUpAnimation()
    {
        StartCoroutine(WaitCoinEnd());
    }

    IEnumerator WaitCoinEnd()
    {
        // The home or away result shows first; the show-up clips follow one second later, then the
        // intro end and the stadium id reveal start together.
        StartCoinAniAndChangeEquip();
        yield return new WaitForSeconds(1f);
        ShowUp(myPlayer);
        ShowUp(oppPlayer);

        StartCoroutine(SendPlayerIntroFinished());
        StartCoroutine(ShowStadiumId());
    }

    void ShowUp(Player p)
    {
        var male = false;
        if (p.IsMyPlayer())
        {
            male = Singleton<DataCenter>.Instance.male;
        }
        else
        {
            male = Singleton<DataCenter>.Instance.OppIsMale;
        }

        // Half the time the clip depends on gender (male ShowUP1 or ShowUP2, female ShowUP3 or
        // ShowUP4), otherwise ShowUP5 to ShowUP7 for either; each Range upper bound is exclusive.
        var score = UnityEngine.Random.Range(0, 2);
        if (score == 0)
        {
            if (male)
            {
                var clip = (AnimationId)Enum.Parse(typeof(AnimationId), "ShowUP" + UnityEngine.Random.Range(1, 3));
                p.SetAnimationClip(clip, true);
            }
            else
            {
                var clip = (AnimationId)Enum.Parse(typeof(AnimationId), "ShowUP" + UnityEngine.Random.Range(3, 5));
                p.SetAnimationClip(clip, true);
            }
        }
        else
        {
            var clip = (AnimationId)Enum.Parse(typeof(AnimationId), "ShowUP" + UnityEngine.Random.Range(5, 8));
            p.SetAnimationClip(clip, true);
        }
    }

    IEnumerator SendPlayerIntroFinished()
    {

        // Waits at least 2 s for the show-up clips, then however long the additive load still
        // needs.
        yield return new WaitForSeconds(2);
        while (!sceneLoadSucesss)
        {
            yield return null;
        }

        if (needLoadNewSta)
        {
            // Current art objects are moved aside before the old scene unloads, and the loop waits
            // for the unload to finish before the new scene takes its name.
            GameSceneManager.Instance.MoveCurrentArtObjToLoic();
            var opertion =  SceneManager.UnloadSceneAsync(Constants.ArtSceneName);
            haveStartUnLoad = true;
            while (!opertion.isDone)
            {
                yield return null;
            }

            var currentArtScene = SceneManager.GetSceneByName(loadedArtName);

            var preSceneName = Constants.ArtSceneName;

            Constants.ArtSceneName = loadedArtName;

            List<GameObject> rootObjs = new List<GameObject>();
            currentArtScene.GetRootGameObjects(rootObjs);
            // Reactivates the roots hidden in SceneManager_sceneLoaded and makes the new stadium
            // the active scene; MsgSwitchScene carries the old and new names.
            rootObjs.ForEach(r => r.gameObject.SetActive(true));
            SceneManager.SetActiveScene(currentArtScene);

            ClientInnerMsg switchScene = new ClientInnerMsg(OPCODE_GAME.MsgSwitchScene);
            switchScene.Put("preSceneName",preSceneName);
            switchScene.Put("nowSceneName",Constants.ArtSceneName);
            MessageDispatcher.Instance.DispatchMessage(switchScene);
        }
     
        ViewManager.Instance.SwitchView("GameCore/CourtPreview");
       
        // Copies the current rank and the league group entries into the before and old fields;
        // AddRange copies the list's items, so later changes to leagueGroupDataList do not alter
        // this copy.
        DataCenter.Instance.playerBeforeRank = DataCenter.Instance.CurrentPlayerRank;
        DataCenter.Instance.oldLeagueGroupDataList.Clear();
        DataCenter.Instance.oldLeagueGroupDataList.AddRange(DataCenter.Instance.leagueGroupDataList);
    }
}

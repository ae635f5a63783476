/*
 * Drives the loading screen. Intial sets up text, ads and the loading widget, then starts two
 * coroutines side by side: one caches effects and sounds, the other runs LoadAllResources.
 * LoadAllResources fakes progress up to 0.7 and builds the scene entities and cameras, then starts
 * InitalAllSystem. InitalAllSystem initialises the managers, SDKs and stadium table and finally
 * opens the server connection. ReciveMessage updates the status text as connect and login messages
 * arrive, animates progress to 1 on login success, and shows maintenance and update prompts.
 * OnRenderUpdate copies the shared progress value into the slider.
 */
using Google.Protobuf;
using Pk2Proto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;
using Facebook.Unity;
using UnityEngine.EventSystems;
using System;
using System.Net.Sockets;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;

public class VC_Load : ViewComponetBase
{
    public Slider slider;

    public Text versionText;

    private Text progressText;

    bool haveLoginSucess;
    bool gotoView;

    /// <summary>
    /// TextManager is initialised before the indexer is read for TXT_00400 further down.
    /// CacheEffectsAndSounds and WaitConnected are started as separate coroutines, so they advance
    /// in the same frames rather than one after the other.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial();

        progress = 0f;



        Singleton<ViewManager>.Instance.LoadWidget("GW_ShowLoading");

        Singleton<TextManager>.Instance.Initial();
        Singleton<AdsManager>.Instance.Init();

        StartCoroutine(CacheEffectsAndSounds());

        progressText = transform.Find("ProgressText").GetComponent<Text>();
        progressText.text = Singleton<TextManager>.Instance["TXT_00400"];
        Singleton<Game>.Instance.IsBeginner = false;

        slider = transform.FindChildRecursive("MySlider").GetComponent<Slider>();

        StartCoroutine(WaitConnected());

        versionText = transform.FindChildRecursive("VersionText").GetComponent<Text>();
        versionText.text = Application.version;

        // The shoot version is written as 6 only when none has been stored, so any value set
        // earlier is kept.
        if (!Archive.HaveSetShootVersion())
        {
            Archive.SetShootVersion(6);
        }
    }

    /// <summary>
    /// Effects must finish their Initial routine before sounds start, because each call is yielded
    /// in turn.
    /// </summary>
    IEnumerator CacheEffectsAndSounds()
    {
        yield return Effects.Instance.Initial();
        yield return Singleton<SoundsManger>.Instance.Initial();
    }

    float progress { get; set; }

    /// <summary>
    /// Waits for the whole of LoadAllResources, then polls once per frame until the connection
    /// reports itself connected. InitalAllSystem is only started, not awaited, so this polling
    /// begins while the managers are still initialising.
    /// </summary>
    IEnumerator WaitConnected()
    {
        yield return LoadAllResources();
        while (!Connection.Instance.IsConnected)
            yield return null;
    }

    IEnumerator LoginSettings()
    {
        yield break;
    }

    /// <summary>
    /// Runs in three stages. It spends three seconds on a timed progress ramp, then builds the
    /// court, goal, ball, both players and the collider model, each only if EntityManager has no
    /// entity of that type yet. It finishes by bumping progress, loading the emotion widget and
    /// handing off to InitalAllSystem.
    /// </summary>
    IEnumerator LoadAllResources()
    {
        float t = 3f;
        // Progress rises linearly with elapsed time. Example: after 1.5 s, t is 1.5 and progress
        // is Lerp(0, 0.7, 0.5) = 0.35. The clamp keeps a long last frame from pushing it past 0.7.
        while ((t -= Time.deltaTime) > 0f)
        {
            progress = Mathf.Lerp(0, 0.7f, (3f - t) / 3f);
            progress = Mathf.Clamp(progress, 0f, 0.7f);
            yield return null;
        }
        Debug.Log(progress.ToString());

        var originBallModel = ResourceManager.Instance.Load<GameObject>("GamePlay/OriginBall");
        var commonPlayerModel = ResourceManager.Instance.Load<GameObject>("GamePlay/CommonPlayer");
        var playerColliderModel = ResourceManager.Instance.Load<GameObject>("GamePlay/PlayerColliderModel");
        Ball ball;
        Player myPlayer;
        Player oppPlayer;
        var layer = LayerMask.NameToLayer("PlayerCollision");

        Debug.Log(layer);
        // StartsWith is case-sensitive, so children named with "col_" and with "Col_" are gathered
        // in two passes. Each gets a non-trigger BoxCollider (added if missing), the
        // PlayerCollision layer and a hidden renderer. These changes are made on the loaded object
        // before it is instantiated below, so the copy carries them.
        var cs = playerColliderModel.transform.GetChilds((child => child.name.StartsWith("col_")));
        cs.ForEach(c =>
        {
            var mr = c.GetComponent<MeshRenderer>();
            var bc = c.gameObject.GetComponent<BoxCollider>();
            if (bc == null)
            {
                bc = c.gameObject.AddComponent<BoxCollider>();
            }
            bc.isTrigger = false;
            c.gameObject.layer = layer;
            if (mr != null)
                mr.enabled = false;
        });
        cs = playerColliderModel.transform.GetChilds((child => child.name.StartsWith("Col_")));
        cs.ForEach(c =>
        {
            var mr = c.GetComponent<MeshRenderer>();
            var bc = c.gameObject.GetComponent<BoxCollider>();
            if (bc == null)
            {
                bc = c.gameObject.AddComponent<BoxCollider>();
            }
            bc.isTrigger = false;
            c.gameObject.layer = layer;
            if (mr != null)
                mr.enabled = false;
        });
        // Each block is guarded by a GetEntity check, so entering this view again does not create
        // or register a second court, goal, ball or player.
        if (EntityManager.Instance.GetEntity(Etype.Court) == null)
        {
            var courtTransform = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyCourt);
            var courtEntity = courtTransform.gameObject.AddComponent<Court>();
            EntityManager.Instance.RegisterEntity(courtEntity);
        }

        if (EntityManager.Instance.GetEntity(Etype.Goal) == null)
        {
            var goalTransform = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyGoal);
            var goalEntity = goalTransform.gameObject.AddComponent<Goal>();
            EntityManager.Instance.RegisterEntity(goalEntity);
        }
        if (EntityManager.Instance.GetEntity(Etype.Ball) == null)
        {
            var originBallModelGO = Instantiate(originBallModel);
            originBallModelGO.name = "Ball";
            ball = originBallModelGO.GetComponent<Ball>();
            EntityManager.Instance.RegisterEntity(ball);
            ball.ChangeModel(EntityGenerator.Instance.BuildBall(0), true);
            ball.DummyType = Dummys.DummyType.DummyBall3;
            ball.ResetPosAndState(false);
        }

        if (EntityManager.Instance.GetEntity(Etype.MyPlayer) == null)
        {
            var commonPlayerModelGO = Instantiate(commonPlayerModel);
            myPlayer = commonPlayerModelGO.GetComponent<Player>();

            myPlayer.PlayerType = Etype.MyPlayer;
            EntityManager.Instance.RegisterEntity(myPlayer);

            var camera = commonPlayerModelGO.GetComponentInChildren<Camera>(true);
            // Clears only the UI layer's bit from the player camera's culling mask. For example,
            // if UI is layer 5, the mask loses the value 32, and the other layers keep their
            // settings.
            camera.cullingMask &= ~(1 << LayerMask.NameToLayer("UI"));
            camera.gameObject.name = "MyPlayerCamera";
            commonPlayerModelGO.name = "MyPlayer";
            myPlayer.IsKeeper = false;
            myPlayer.DummyType = Dummys.DummyType.DummyShoot3;
            myPlayer.ResetShooter();
            myPlayer.SetAnimationClip(AnimationId.Idle, true);

            // The camera is handed to CameraManager only when no MyPlayerCamera is registered yet.
            if (CameraManager.Instance.GetCamera(CameraManager.CameraType.MyPlayerCamera) == null)
            {
                CameraManager.Instance.AddCamera(camera);
            }

            camera.tag = Tags.ThreeDSsceneCamera;

            myPlayer.ChangeModel(EntityGenerator.Instance.MyPlayer(true, false, false), true);

        }
        if (EntityManager.Instance.GetEntity(Etype.OppPlayer) == null)
        {
            var commonPlayerModelGO = Instantiate(commonPlayerModel);
            oppPlayer = commonPlayerModelGO.GetComponent<Player>();
            oppPlayer.PlayerType = Etype.OppPlayer;
            EntityManager.Instance.RegisterEntity(oppPlayer);
            oppPlayer.IsKeeper = true;
            oppPlayer.ResetKeeper();
            oppPlayer.SetAnimationClip(AnimationId.Idle, true);
            commonPlayerModelGO.name = "OppPlayer";
            var camera = commonPlayerModelGO.GetComponentInChildren<Camera>(true);
            camera.tag = Tags.ThreeDSsceneCamera;
            camera.gameObject.name = "OppPlayerCamera";
            camera.cullingMask &= ~(1 << LayerMask.NameToLayer("UI"));
            commonPlayerModelGO.name = "OppPlayer";
            if (CameraManager.Instance.GetCamera(CameraManager.CameraType.OppPlayerCamera) == null)
            {
                CameraManager.Instance.AddCamera(camera);
            }

            oppPlayer.ChangeModel(EntityGenerator.Instance.GuideOppPlayer(), true);
        }
        // The collider model is instantiated only when EntityManager reports no ColliderModel
        // entity.
        if (EntityManager.Instance.GetEntity(Etype.ColliderModel) == null)
        {
            Instantiate(playerColliderModel);
        }

        // Progress jumps just past the 0.7 cap of the timed ramp. Each later step adds 0.01: the
        // emotion widget brings it to 0.72, and InitalAllSystem adds eleven more, ending near 0.83
        // before login.
        progress = 0.71f;
        yield return null;

        Singleton<ViewManager>.Instance.LoadWidget("GW_Emotion");
        progress += 0.01f;
        yield return null;

        // Index 3 matches the DummyBall3 and DummyShoot3 dummies set on the ball and shooter
        // above, and the DummyShootCamera3 camera dummy.
        Singleton<Game>.Instance.BallPosIndex = 3;
        CameraManager.Instance.ShootCameraDummyType = Dummys.DummyType.DummyShootCamera3;

        Singleton<SimpleLog>.Instance.LogLevel = Constants.LogLevel;
        StartCoroutine(InitalAllSystem());
    }

    /// <summary>
    /// Initialises the managers one per frame, with a yield after each step so the slider can
    /// redraw between steps. When the device ID is null or empty, Google Play Games sign-in runs
    /// first and must finish before any manager starts.
    /// </summary>
    IEnumerator InitalAllSystem()
    {
        if (string.IsNullOrEmpty(Tool.GetDeviceID()))
        {
            GoogleServicesIsAvailable.Instance.Inital();
            yield return StartCoroutine(ConnectGooglePlayGames());
        }
        yield return null;

        progress += 0.01f;
        Debug.Log(progress.ToString());
        Singleton<DataCenter>.Instance.Initial();
        yield return null;

        progress += 0.01f;
        Singleton<SkillManager>.Instance.Initial();
        yield return null;

        progress += 0.01f;
        EquipManager.Instance.Init();
        yield return null;

        progress += 0.01f;
        ChestManager.Instance.Init();
        yield return null;

        progress += 0.01f;
        AnimationManager.Instance.Initial();
        yield return null;

        progress += 0.01f;
        Singleton<AdManger>.Instance.Initial();
        yield return null;

        progress += 0.01f;
        Singleton<ObjectPool>.Instance.Initial();
        yield return null;

        progress += 0.01f;
        yield return null;

        progress += 0.01f;
        yield return null;

        Singleton<SpritePool>.Instance.Initail();
        progress += 0.01f;
        Debug.Log(progress.ToString());

        Debug.Log("start firebase");
        // Firebase and Facebook setup are each wrapped in their own try block, so an exception
        // only logs an error and loading carries on.
        try
        {
            Singleton<FireBaseConfig>.Instance.Inital();
        }
        catch (Exception e)
        {
            Debug.LogError("facebook error," + e);
        }

        Debug.Log("start facebook");
        try
        {
            FB.Init(OnInitComplete, OnHideUnity);
        }
        catch (Exception e)
        {
            Debug.LogError("facebook error" + e);
        }

        progress += 0.01f;

        // The stadium table is filled before Connect is called, so stadium data is in place before
        // any server message handled here.
        LoadDefaultStadiums();
        Singleton<ProfilerManager>.Instance.HaveGetMyProfile = false;

        Debug.Log("start connect");
        // Connect is the last step. The status text then changes to TXT_00401, and later server
        // messages move it on through ReciveMessage.
        Connection.Instance.Connect();
        progressText.text = Singleton<TextManager>.Instance["TXT_00401"];
        PayManager.Instance.Initail();
    }

    /// <summary>
    /// Writes the shared progress value into the slider once per render update, so the coroutines
    /// only need to change progress.
    /// </summary>
    public override void OnRenderUpdate()
    {
        slider.value = progress;
    }

    /// <summary>
    /// IsAvailable is tested against null, so the first wait lasts until the availability check
    /// produces an answer. When services are available, sign-in starts and the routine waits for a
    /// non-null result. Otherwise the result is set to false straight away, so anything waiting on
    /// it is not left waiting.
    /// </summary>
    IEnumerator ConnectGooglePlayGames()
    {
        var isSignin = true;

        yield return new WaitUntil(() => GoogleServicesIsAvailable.Instance.IsAvailable != null);
        if (GoogleServicesIsAvailable.Instance.IsAvailable == isSignin)
        {
            GoogleGameLogin.Instance.Signin();
            yield return new WaitUntil(() => GoogleGameLogin.Instance.result != null);
        }
        else
            GoogleGameLogin.Instance.result = false;


        Debug.LogError(" result googlecennct");
    }


    void OnHideUnity(bool isunityshown)
    {
    }

    void OnInitComplete()
    {
    }

    /// <summary>
    /// Rebuilds the stadium list from table 0 of the Stadiums sheet. The list is cleared first, so
    /// repeated calls do not add duplicates. Rows 1 to 9 are read and row 0 is skipped. A missing
    /// row, or a cell that uint.Parse or float.Parse cannot read, throws and stops the load.
    /// </summary>
    void LoadDefaultStadiums()
    {
        var stadiumRaws = ReadExcel.GameReadExcel("DataDesign/Stadiums").Tables[0];
        Singleton<DataCenter>.Instance.AllStadiumsData.Stadiums.Clear();
        for (int i = 1; i < 10; i++)
        {
            var stadium = new StadiumItem();
            stadium.Id = uint.Parse(stadiumRaws.Rows[i][0].ToString());
            stadium.Name = stadiumRaws.Rows[i][1].ToString();
            stadium.FansRequirement = uint.Parse(stadiumRaws.Rows[i][2].ToString());
            stadium.WinLossRatio = float.Parse(stadiumRaws.Rows[i][3].ToString());
            stadium.MaxFansAvaliable = uint.Parse(stadiumRaws.Rows[i][4].ToString());
            stadium.EntryFees = uint.Parse(stadiumRaws.Rows[i][5].ToString());
            stadium.Awards = uint.Parse(stadiumRaws.Rows[i][6].ToString());
            string s = stadiumRaws.Rows[i][7].ToString();
            // The kick spot cell is split on semicolons and each part is parsed, so "1;3;5" adds
            // 1, 3 and 5. An empty cell makes uint.Parse throw.
            stadium.KickSpotList.AddRange(s.Split(';').Select(uint.Parse));
            stadium.MinRobotLv = uint.Parse(stadiumRaws.Rows[i][8].ToString());
            stadium.MaxRobotLv = uint.Parse(stadiumRaws.Rows[i][9].ToString());
            stadium.ReactionNeeded = uint.Parse(stadiumRaws.Rows[i][10].ToString());
            stadium.EnduranceNeeded = uint.Parse(stadiumRaws.Rows[i][11].ToString());
            stadium.FansWinNum = uint.Parse(stadiumRaws.Rows[i][12].ToString());
            stadium.RoundCount = uint.Parse(stadiumRaws.Rows[i][13].ToString());
            stadium.CanMove = uint.Parse(stadiumRaws.Rows[i][14].ToString()) != 0;
            stadium.GoalSize = float.Parse(stadiumRaws.Rows[i][15].ToString());

            string s_MyMinWind = stadiumRaws.Rows[i][16].ToString();
            string s_MyMaxWind = stadiumRaws.Rows[i][17].ToString();
            string s_ArrowMaxExtraAngle = stadiumRaws.Rows[i][18].ToString();

            // The two wind columns and the arrow angle column use TryParse instead, so a blank or
            // unreadable cell falls back to 0 and does not throw.
            if (float.TryParse(s_MyMinWind, out float l_MyMinWind))
            {
                stadium.MyMinWind = l_MyMinWind;
            }
            else
            {
                stadium.MyMinWind = 0;
            }

            if (float.TryParse(s_MyMaxWind, out float nl_MyMinWind))
            {
                stadium.MyMaxWind = nl_MyMinWind;
            }
            else
            {
                stadium.MyMaxWind = 0;
            }

            if(uint.TryParse(s_ArrowMaxExtraAngle,out uint a_ArrowMaxExtraAngle))
            {
                stadium.ArrowMaxExtraAngle = a_ArrowMaxExtraAngle;
            }
            else
            {
                stadium.ArrowMaxExtraAngle = 0;
            }

            Singleton<DataCenter>.Instance.AllStadiumsData.Stadiums.Add(stadium);
        }
    }

    /// <summary>
    /// The base handler runs first. After that, only the opcodes listed below affect this view, and
    /// any other message is ignored.
    /// </summary>
    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);

        var msgID = message.OpCode();

        switch (msgID)
        {
            case OPCODE_GAME.MsgGameServerConnectSucess:
                progressText.text = Singleton<TextManager>.Instance["TXT_00402"];
                break;
            case OPCODE_GAME.OpLogin:
                progressText.text = Singleton<TextManager>.Instance["TXT_00403"];
                break;
            case OPCODE_GAME.MsgLoginSucess:
                // The login animation starts and the status text is set in the same call, and the
                // slider then climbs from its current value to 1.
                StartCoroutine(LoginSucess());
                progressText.text = Singleton<TextManager>.Instance["TXT_00404"];
                break;
            case OPCODE_GAME.MsgServerMaintain:
                ClientInnerMsg iMessage1 = message as ClientInnerMsg;
                string maintain = iMessage1.Get<string>("Maintain");

                maintain = Singleton<TextManager>.Instance["TXT_01052"];

                // The slider is hidden and the maintenance window opens with the text taken from
                // the text table.
                slider.gameObject.SetActive(false);
                Singleton<ViewManager>.Instance.OpenWindow("Win_MaintainTip",true,maintain);
                break;
            case OPCODE_GAME.MsgHaveNewVersion://弹出是否需要升级的提醒
                ClientInnerMsg iMessage2 = message as ClientInnerMsg;

                int versionState = iMessage2.Get<int>("VersionState");
                string CurrentVersion = iMessage2.Get<string>("CurVersion");
                string minVersion = iMessage2.Get<string>("MinVersion");
                string NewVersionUrl = iMessage2.Get<string>("NewVersionUrl");
                // With a non-empty device ID, the version state is not checked. The device token
                // window opens instead, with an action that opens the new version URL.
                if (Tool.GetDeviceID() != string.Empty)
                {
                    Singleton<ViewManager>.Instance.OpenWindow("CopyDeviceTokenWindow", false, new Action(() =>
                    {
                        Application.OpenURL(NewVersionUrl);
                    }));
                }
                else
                {
                    // The compatible version state offers to skip the update: confirming dispatches
                    // MsgIgnoreNewVersion, cancelling opens the store link.
                    if (versionState == Connection.compatible_version)
                    {
                        Singleton<ViewManager>.Instance.OpenWindow("ConfirmBox", true,
                            Singleton<TextManager>.Instance["TXT_00234"],
                            Singleton<TextManager>.Instance["TXT_00233"],
                            false,
                            Singleton<TextManager>.Instance["TXT_00235"],
                            Singleton<TextManager>.Instance["TXT_00232"],
                            (Action<bool>)((bool sure) =>
                            {
                                if (sure)
                                {
                                    ClientInnerMsg msg = new ClientInnerMsg((int)OPCODE_GAME.MsgIgnoreNewVersion);
                                    Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
                                }
                                else
                                {
                                    Application.OpenURL(NewVersionUrl);
                                }
                            })
                        );
                    }
                    else if (versionState == -1)
                    {
                        slider.gameObject.SetActive(false);
                        Singleton<ViewManager>.Instance.OpenWindow("ConfirmBox", true,
                            Singleton<TextManager>.Instance["TXT_00236"],
                            Singleton<TextManager>.Instance["TXT_00235"],
                            false,
                            Singleton<TextManager>.Instance["TXT_00235"],
                            string.Empty,
                            (Action<bool>)((bool sure) =>
                            {
                                Application.OpenURL(NewVersionUrl);
                            })
                        );
                    }
                }
                break;
            default:
                break;

        }
    }

    /// <summary>
    /// Animates progress from wherever it stands to 1 over half a second, yielding before each
    /// step. Example: starting at 0.83 with 0.25 s left, progress is Lerp(0.83, 1, 0.5) = 0.915.
    /// The flag is set only once the animation ends.
    /// </summary>
    IEnumerator LoginSucess()
    {
        float t = 0.5f;
        float prog = progress;
        while (t > 0f)
        {
            yield return null;
            t -= Time.deltaTime;
            progress = Mathf.Clamp(Mathf.Lerp(prog, 1.0f, (0.5f - t) / 0.5f), 0f, 1f);
        }
        haveLoginSucess = true;
    }
    /// <summary>
    /// Builds the Google Play store details link by appending appID to the fixed prefix, then opens
    /// it.
    /// </summary>
    public static void OpenAppStore(string appID)
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + appID);
    }
}

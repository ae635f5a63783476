/*
 * Runs first-time registration. On open it resets several archive flags, hides the main menu and
 * both player objects, clears stored registration data, asks the server for a default name and
 * shows a prompt. The name field, two pairs of gender buttons and a confirm button drive a guest
 * login request. The server's replies go through ReciveMessage, which re-enables input after a
 * failed login, or stores the login and requests the profile. Once the profile arrives and the
 * equipment and chest managers are ready, StartTutorial starts or skips the beginner tutorial and
 * switches to the main view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;


public class Win_Register : UIWindowBase
{
	/// <summary>
	/// Found from the same Placeholder text as placeholder; OnValChanged hides it and Revert shows
	/// it again.
	/// </summary>
	private Text tipText;
	private Button womenBtn1;

	private Button womenBtn2;

	private Button manBtn1;

	private Button manBtn2;

	private Button ensureBtn;

	private Transform challengeView;

	public InputField nameInput;

	public Text placeholder;

	public string playerSex;

	public Transform mainmenu;

	public Transform myPlayer;

	public Transform oppPlayer;

	private Material grayMaterial;

	private Color green;

	private Color gray;

	private ParticleSystem particle;

	private GameObject root;

	private RawImage blured;

	private RectTransform fingerGuideButton;

	/// <summary>
	/// Set when the first open parameter is "oldPlayer"; it makes the profile handler send an
	/// OldPlayerMsg.
	/// </summary>
	private bool isOldPlayer;



	public static bool isNewUser = false;


	public override bool EscKeyBack
	{
		get
		{
			return false;
		}
	}

	private List<string> bannerTexts = new List<string>();

	private bool Isnew = true;

	/// <summary>
	/// Stays true until the opening prompt is dismissed; while it is true, OnRenderUpdate leaves
	/// the confirm button's look alone.
	/// </summary>
	private bool isGuid = true;

	private string defaultNamestr;

	/// <summary>
	/// Cleared after the first failed login; only later failures rewrite the name field.
	/// </summary>
	private bool isFirst = true;


	public override void OnOpen(params object[] paras)
	{
		base.OnOpen( paras);
		Archive.SetShowTask(0);
		Archive.SetShowActivity(0);
		Archive.SetCompleteTask(0);
		Archive.SetUnlockStaEnd(0);
		Archive.SetFansEnough(0);
		Singleton<SoundsManger>.Instance.Play(SoundID.Bg_Menu1, true, true);
		particle = base.transform.FindChildRecursive("ContactPoint2").GetComponent<ParticleSystem>();
		grayMaterial = ResourceManager.Instance.Load<Material>("UI/SpriteMat/Mat_GraySprite");
		green = new Color(0.07450981f, 0.627451f, 0.21960784f, 1f);
		gray = new Color(0.5294118f, 0.5294118f, 0.5294118f, 1f);
		tipText = base.transform.FindChildRecursive("Placeholder").GetComponent<Text>();
		tipText.text = Singleton<TextManager>.Instance["TXT_00651"];
		mainmenu = UIWindowBase.canvas.transform.FindChildRecursive("VC_MainMenu");
		myPlayer = GameObject.Find("MyPlayer").transform;
		oppPlayer = GameObject.Find("OppPlayer").transform;
		if (mainmenu != null)
		{
			mainmenu.gameObject.SetActive(false);
		}
		if (myPlayer != null)
		{
			myPlayer.gameObject.SetActive(false);
		}
		if (oppPlayer != null)
		{
			oppPlayer.gameObject.SetActive(false);
		}
		if (paras.Length > 0 && paras[0].ToString().Equals("oldPlayer"))
		{
			isOldPlayer = true;
		}
		CameraManager.Instance.SwitchCamera( new CameraManager.CameraType[]{ CameraManager.CameraType.Back3DCamera } );
		Camera camera = CameraManager.Instance.GetCamera( CameraManager.CameraType.Back3DCamera );
        
        Archive.SetRegisteredFlag(string.Empty);
		isNewUser = true;
		RequestDefaultUserName msg = new RequestDefaultUserName();
		Singleton<Game>.Instance.SendExternalMsg(msg);
		placeholder = base.transform.FindChildRecursive("Placeholder").GetComponent<Text>();
		womenBtn1 = base.transform.FindChildRecursive("WomenBtn1").GetComponent<Button>();
		womenBtn2 = base.transform.FindChildRecursive("WomenBtn2").GetComponent<Button>();
		manBtn1 = base.transform.FindChildRecursive("ManBtn1").GetComponent<Button>();
		manBtn2 = base.transform.FindChildRecursive("ManBtn2").GetComponent<Button>();
		ensureBtn = base.transform.FindChildRecursive("EnsureButton").GetComponent<Button>();
		nameInput = base.transform.FindChildRecursive("NameFiled").GetComponent<InputField>();

		fingerGuideButton = nameInput.transform.FindChildRecursive("FingerGuideButton").GetComponent<RectTransform>();
		fingerGuideButton.gameObject.SetActive(false);
		nameInput.onValueChanged.AddListener(OnValChanged);
		// Male and female each have two buttons, one shown at a time. This layout matches
		// BtnState's male choice, and playerSex stays empty until a gender button or EnsureBtn
		// sets it.
		womenBtn1.gameObject.SetActive(false);
		womenBtn2.gameObject.SetActive(true);
		manBtn1.gameObject.SetActive(true);
		manBtn2.gameObject.SetActive(false);
		womenBtn1.interactable = true;
		womenBtn2.interactable = true;
		manBtn1.interactable = true;
		manBtn2.interactable = true;
		womenBtn1.onClick.AddListener(WomenBtn1);
		womenBtn2.onClick.AddListener(WomenBtn2);
		manBtn1.onClick.AddListener(ManBtn1);
		manBtn2.onClick.AddListener(ManBtn2);
		ensureBtn.onClick.AddListener(EnsureBtn);
		ensureBtn.transform.GetComponentInChildren<Text>().text = Singleton<TextManager>.Instance["TXT_00378"];
		// The confirm button starts grey and turns green through OnValChanged once the name is
		// edited or focused.
		ensureBtn.GetComponent<Image>().material = grayMaterial;
		ensureBtn.transform.GetComponentInChildren<Text>().color = gray;
		string dataPath = Application.persistentDataPath;
		string lettersFilePath = dataPath + "/LetterFromFans.txt";
		if (!Directory.Exists(dataPath))
		{
			Directory.CreateDirectory(dataPath);
		}
		if (File.Exists(lettersFilePath))
		{
			File.Delete(lettersFilePath);
		}
		Archive.ClearRegisterInfo();
		particle.gameObject.SetActive(false);
		if(Isnew)
		{
			Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.BeforeResgister);
			// The placeholder animation and the per-frame focus tracking begin only after the
			// prompt is dismissed.
			PromptBox.Show(Singleton<TextManager>.Instance["TXT_00001"][0], Singleton<TextManager>.Instance["TXT_00002"], delegate
			{
				StartCoroutine(DoAnimation());
				isGuid = false;
			});
			StartCoroutine(GoogleLoginChangeText());
		}
	}

	private IEnumerator DoAnimation()
	{
		while (true)
		{
			// Each pass waits 2 seconds, fades the placeholder's alpha to 0 over 1 second and back
			// to 1 over the next, and restarts the particle effect if it has stopped; the loop
			// runs until the coroutine is stopped.
			yield return new WaitForSeconds(2f);
			placeholder.DOColor( new Color(0.07058824f, 0.34901962f, 0.6156863f, 0f), 1f).OnComplete( delegate
			{
				placeholder.DOColor( new Color(0.07058824f, 0.34901962f, 0.6156863f, 1f), 1f);
			});
			if (!particle.isPlaying)
			{
				particle.Play();
			}
		}
	}

	private void OnValChanged(string arg0)
	{
		// Clearing the material removes the grey look; Stop(true) also stops the particle's
		// children.
		ensureBtn.GetComponent<Image>().material = null;
		ensureBtn.transform.GetComponentInChildren<Text>().color = green;
		tipText.gameObject.SetActive(false);
		particle.gameObject.SetActive(false);
		particle.Stop(true);
	}

	private void Revert()
	{
		ensureBtn.GetComponent<Image>().material = grayMaterial;
		ensureBtn.transform.GetComponentInChildren<Text>().color = gray;
		tipText.gameObject.SetActive(true);
		particle.gameObject.SetActive(true);
	}
	/// <summary>
	/// Returns the same icon name for every gender.
	/// </summary>
	public string GetHeadIcon( string playerSex)
	{
		return "Icon_AvatarMale1";
	}
	private void EnsureBtn()
	{
		// With no gender chosen, male is sent, which matches the initial button layout.
		if (string.IsNullOrEmpty(playerSex))
		{
			playerSex = "male";
		}
		// An empty name shows the finger guide and no login request is sent.
		if (string.IsNullOrEmpty(nameInput.text))
		{
			fingerGuideButton.gameObject.SetActive(true);
			FingerGuid.Show( fingerGuideButton, null, FingerGuid.MyDirection.up, false, delegate
			{
				FingerGuid.CloseBlock();
				fingerGuideButton.gameObject.SetActive(false);
				nameInput.ActivateInputField();
			});
			return;
		}

		LoginMsg loginMsg = new LoginMsg();
		loginMsg.Type = "guest";
		loginMsg.DeviceToken = Tool.GetDeviceID();
		loginMsg.Nickname = nameInput.text;
		loginMsg.Gender = playerSex;
		loginMsg.HeadIcon = GetHeadIcon(loginMsg.Gender);
		loginMsg.Lang = Singleton<TextManager>.Instance.GetLangStr();
		
     


		if (!string.IsNullOrEmpty(GoogleGameLogin.Instance.id))
		{
			loginMsg.GooglegamesId = GoogleGameLogin.Instance.id;
		}


		
		Singleton<Game>.Instance.SendExternalMsg(loginMsg);
		// Input stays locked, and Loading stays on, until the OpLogin reply arrives in
		// ReciveMessage.
		ensureBtn.interactable = false;

		// Year, month and day are joined without zero padding, so a single-digit month or day adds
		// only one digit.
		OrderManager.WriteRigisterInfo(System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString());
		Pk2Proto.OpenStartPack request = new Pk2Proto.OpenStartPack();
		Singleton<Game>.Instance.SendExternalMsg(request);

		womenBtn1.interactable = false;
		womenBtn2.interactable = false;
		manBtn1.interactable = false;
		manBtn2.interactable = false;
		Loading = true;

	}


	public override void OnRenderUpdate()
	{
		base.OnRenderUpdate();
		// Runs each frame: a focused field keeps the button green, and an unfocused empty field
		// turns it grey again.
		if (!isGuid)
		{
			if (nameInput.isFocused)
			{
				OnValChanged(null);
			}
			if (!nameInput.isFocused && string.IsNullOrEmpty(nameInput.text))
			{
				Revert();
			}
		}
	}

	public override void ReciveMessage(IMessage message)
	{
		base.ReciveMessage(message);
		switch (message.OpCode())
		{
		case OPCODE_GAME.OpLogin:
		{
			LoginMsg loginMsg = message as LoginMsg;
			Loading = false;
			if (loginMsg.State == E_LOGIN_STATES.LsLoginFailed)
			{
				// On failure the registered flag is cleared and every button is re-enabled so the
				// player can retry.
				Archive.SetRegisteredFlag(string.Empty);
				if (!isFirst)
				{
					// From the second failure on, the field shows the server's nickname if one
					// came back, or else asterisks as long as the typed name.
					if (loginMsg.Nickname != null)
					{
						nameInput.text = loginMsg.Nickname;
					}
					else
					{
						string typedName = nameInput.text;
						string mask = "****************************";
						nameInput.text = mask.Substring(0, typedName.Length);
					}
				}
				isFirst = false;
				ensureBtn.interactable = true;
				womenBtn1.interactable = true;
				womenBtn2.interactable = true;
				manBtn1.interactable = true;
				manBtn2.interactable = true;
				return;
			}
            // On success the device token becomes the registered flag and the login message is
            // stored before the profile is requested; the profile's reply arrives as
            // OpLoadProfile.
            GradingSystemManager.Instance.getGradingInfo();
			Archive.SetRegisteredFlag(loginMsg.DeviceToken);
			Tips.Instance.Clear();
			Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.RegisterOver);
			Singleton<DataCenter>.Instance.MyLoginMsg = loginMsg;
			Singleton<ProfilerManager>.Instance.RequestMyProfile();
			break;
		}
		case OPCODE_GAME.OpLoadProfile:
		{
			// The tutorial's own profile request, answered at once by the local server while this
			// window is still open, is not this login's profile.
			if (Singleton<Game>.Instance.IsIingTutorial)
			{
				break;
			}
			LoadProfileMsg loadProfileMsg = message as LoadProfileMsg;
			Player.GetMyPlayer().Profile.SetPlayerData( loadProfileMsg.BasicData, loadProfileMsg.DataMask);
			Singleton<DataCenter>.Instance.MyPlayerMsg = Player.GetMyPlayer().Profile;
			Singleton<ProfilerManager>.Instance.HaveGetMyProfile = true;
			// The guide level is reset here and set to MatchGuide later, in StartTutorial.
			Archive.SetGuidLevel(GuidLevel.None);
			if (isOldPlayer)
			{
				OldPlayerMsg msg = new OldPlayerMsg();
				Singleton<Game>.Instance.SendExternalMsg(msg);
			}
			// The main view is entered only after the equipment and chest managers finish
			// initialising; WaitUntil checks them once per frame.
			StartCoroutine(GoToMainView());
			break;
		}
		case OPCODE_GAME.OpRequestDefaultName:
		{
			RequestDefaultUserName requestDefaultUserName = message as RequestDefaultUserName;
			// The default name is stored with a "Player" prefix; the field is not filled from it
			// here.
			defaultNamestr = "Player" + requestDefaultUserName.UserName;
			break;
		}
		}
	}

	private IEnumerator GoToMainView()
	{
		yield return new WaitUntil(() => EquipManager.inited);
		yield return new WaitUntil(() => ChestManager.Inited);
		StartTutorial();
	}

	private void ManBtn2()
	{
		BtnState("male", true, false, false, true);
	}

	private void ManBtn1()
	{
		BtnState("male", true, false, false, true);
	}

	private void WomenBtn1()
	{
		BtnState("female", false, true, true, false);
	}

	private void WomenBtn2()
	{
		BtnState("female", false, true, true, false);
	}

	/// <summary>
	/// u becomes playerSex, and b1 to b4 set the visibility of manBtn1, manBtn2, womenBtn1 and
	/// womenBtn2 in that order, so male shows manBtn1 and womenBtn2.
	/// </summary>
	private void BtnState(string u, bool b1, bool b2, bool b3, bool b4)
	{
		playerSex = u;
		manBtn1.gameObject.SetActive(b1);
		manBtn2.gameObject.SetActive(b2);
		womenBtn1.gameObject.SetActive(b3);
		womenBtn2.gameObject.SetActive(b4);
	}

	private void StartTutorial()
	{
		// The SkipBeginerTutorial setting chooses between starting the tutorial and marking an
		// account switch. Both paths then announce login success, end the loading screen and open
		// the main view.
		bool myConfig = GameConfigurations.Instance.GetMyConfig<bool>("SkipBeginerTutorial");
		if (!myConfig)
		{
			Singleton<Game>.Instance.StartBeginerTutorial();
		}
		else
		{
			Archive.SetSwitchAccount();
		}
		Pk2Proto.ClientInnerMsg message = new Pk2Proto.ClientInnerMsg( OPCODE_GAME.MsgLoginSucess);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(message);
		Pk2Proto.ClientInnerMsg clientInnerMsg = new Pk2Proto.ClientInnerMsg( OPCODE_GAME.MsgLoading);
		clientInnerMsg.Put("isload", false);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(clientInnerMsg);
		
		
		Archive.SetGuideRound(0);
		Archive.SetGuidLevel(GuidLevel.MatchGuide);
		Singleton<ViewManager>.Instance.SwitchView("Main/MainView", "ResetCamera");
	}

	public override void OnClose()
	{
		base.OnClose();
		if (mainmenu != null)
		{
			mainmenu.gameObject.SetActive(true);
		}
		if (myPlayer != null)
		{
			myPlayer.gameObject.SetActive(true);
		}
		if (oppPlayer != null)
		{
			oppPlayer.gameObject.SetActive(true);
		}
		StopCoroutine(DoAnimation());
	}

	private IEnumerator GoogleLoginChangeText()
	{
		// Waits for the Google login to report a result. On success it fills an empty name field
		// with the Google name and lights the confirm button as if the player had typed it.
		yield return new WaitUntil(() => GoogleGameLogin.Instance.result != null);
		if (GoogleGameLogin.Instance.result.Value && string.IsNullOrEmpty(nameInput.text))
		{
			nameInput.text = GoogleGameLogin.Instance.name;
			OnValChanged(GoogleGameLogin.Instance.name);
		}
	}
}

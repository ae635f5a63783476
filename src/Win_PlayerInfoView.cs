/*
 * Shows the local player's profile window: nickname, ID, head image, fans, coins, league, club
 * flags and match stats. Init runs once and caches the child widgets by name, loads the League
 * table and wires the buttons. OnOpen takes a MyDetailedInfo as its first parameter and Show fills
 * the widgets from it, while OnEnable sets the localized labels. ReciveMessage reacts to
 * account-binding results, the settings window closing and appearance changes. OnClose brings the
 * main view back and dispatches two client messages.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using Pk2Proto;
using DG.Tweening;
using System.Data;

public class Win_PlayerInfoView : UIWindowBase
{
	/// <summary>
	/// Set on the first Init call, so widget lookups, the table load and button listeners happen
	/// once, even though both OnEnable and OnOpen call Init.
	/// </summary>
	private bool isInit = false;
	public static Win_PlayerInfoView Instance;
	//玩家昵称
	public Text nickNameText;
	//玩家IDText
	private Text playerIdText;
	//玩家头像框背景图片
	public Image playerHeadSculptureBGImg;
	//玩家头像
	public RawImage playerHeadSculptureImg;
	//头像
	public string currentHeadSculpture;
	//玩家粉丝数
	private Text fansText;
	//玩家持有金币数
	private Text coinText;
	//俱乐部
	private Text clubText;
	//俱乐部图标
	private Image flag1, flag2;
	//联赛等级图标
	private Image leagueLevelImg;
	//联赛名
	private Text leagueNameText;
	//累计参赛Text
	private Text totalGamesNameText;
	//累计参赛数据Text
	private Text totalGamesValueText;
	//胜率Text
	private Text winRateNameText;
	//胜率数据Text
	private Text winRateValueText;
	//连胜记录Text
	private Text winStreakNameText;
	//连胜记录数据Text
	private Text winStreakValueText;
	//奖杯数Text
	private Text trophiesNameText;
	//奖杯数数据Text
	private Text trophiesValueText;
	//最佳排名Text
	private Text bestRankingNameText;
	//最佳排名数据Text
	private Text bestRankingValueText;
	//不安全Text
	private Text UnSafeText;
	//更换徽章页面按钮
	private Button changeSculptureBgBtn;
	//更换徽章按钮Text
	private Text changeSculptureBgBtnText;
	//更新信息页面按钮
	private Button updateInfoBtn;
	//更新信息按钮Text
	private Text updateInfoBtnText;
	//不安全按钮
	private Button secureAccountBtn;
	//不安全按钮Text
	private Text secureAccountBtnText;
	//返回按钮
	private Button backBtn;
	//俱乐部按钮
	private Transform clubButton;
	// 国家旗帜
	private Image nation;
	// 设置界面
	private Button setButton;

	/// <summary>
	/// Copy of the player's FacebookId. Zero means the account is not bound, which shows the
	/// secure-account button; any other value hides the "Buttom" area instead.
	/// </summary>
	private uint isSecured;
	//buttom
	private Transform buttom;
	//玩家详细信息
	private MyDetailedInfo playerDetailedInfoMsg;
	//联赛名表数据
	public DataSet leagueData;
	//联赛名表路径
	private static string leaguePath = "DataDesign/League";

	void Awake()
	{
		Instance = this;
	}

	//窗口打开
	public override void OnOpen(params object[] paras)
	{
		// Init must run before the parameters are read, because Show uses the cached widgets and
		// leagueData. If no parameter is passed, the message from an earlier open is kept, so the
		// first open needs one.
		base.OnOpen(paras);
		Init();
		if (paras.Length > 0) {
			playerDetailedInfoMsg = (MyDetailedInfo)paras [0];
		}
		Show();
	}

	//显示
	private void Show()
	{
		if (isSecured == 0) {
			secureAccountBtn.gameObject.SetActive(true);
		}
		else {
			buttom.gameObject.SetActive(false);
		}
		// If there is no club data message yet, the club button keeps whatever visibility it
		// already had.
		if (DataCenter.Instance.myClubDataMsg != null) {
			ClubState state = DataCenter.Instance.myClubDataMsg.State;
			if (state == ClubState.NeverBefore || state == ClubState.Dissolved || state == ClubState.KickedOut || state == ClubState.NoClub) {
				clubButton.gameObject.SetActive(false);
			} else {
				clubButton.gameObject.SetActive(true);
			}
		}

		// On click, the window asks the server for the player's own club by sending an
		// OtherClubDataMsg with the local club id.
		clubButton.GetComponentInChildren<Button>(true).onClick.AddListener(() => {
			OtherClubDataMsg  msg = new OtherClubDataMsg();
			msg.ClubId = DataCenter.Instance.myClubDataMsg.Club.ClubId;
		    Game.Instance.SendExternalMsg(msg);
		});

		// The flag comes from the local player's basic data, not from playerDetailedInfoMsg.
		CountryInfo.Instance().SetNationImage(nation, DataCenter.Instance.MyPlayerMsg.BasicData.Nation);
		// 玩家昵称
		nickNameText.text = playerDetailedInfoMsg.Nickname;
		playerIdText.text = "ID:" + playerDetailedInfoMsg.UserId.ToString();
		string headIcon = playerDetailedInfoMsg.HeadIcon;
		// A Facebook head icon is loaded through a SpritePool callback. The null check covers a
		// window destroyed before the texture arrives. Any other icon uses the head render texture
		// kept by HeadSculpture.
		if (FaceBook.IsFaceBook(headIcon))
		{
			SpritePool.Instance.SetHeadIcon(t =>
			{
				if (playerHeadSculptureImg == null)
				{
					return;
				}
				playerHeadSculptureImg.texture = t;
			},headIcon);
		}
		else
		{
			playerHeadSculptureImg.texture = HeadSculpture.Instance.myHeadRt;
		}
		//玩家粉丝数
		fansText.text = playerDetailedInfoMsg.CurrentFans.ToString();
		//玩家持有金币数
		coinText.text = playerDetailedInfoMsg.CoinCount.ToString();
		//联赛名名字转换
		leagueNameText.text =(string)TextManager.Instance[leagueData.Tables[0].Rows[(int)playerDetailedInfoMsg.LeagueLv][1].ToString().Trim()];	
		//根据玩家联赛等级显示不同联赛图标
		string lvStr;
		// LeagueLv also indexes a row of the League table's first sheet, where column 1 holds the
		// text key for the league name. The icon suffix is LeagueLv+1, padded to two digits: level
		// 4 gives "05" and level 9 gives "10". Level 0 is rewritten to 2 in the message itself, so
		// it shows "03", and OnEnable's later lookup also uses row 2.
		if (playerDetailedInfoMsg.LeagueLv < 9)
		{
			if (playerDetailedInfoMsg.LeagueLv == 0)
				playerDetailedInfoMsg.LeagueLv = 2;
			lvStr = "0" + (playerDetailedInfoMsg.LeagueLv + 1).ToString();
		}
		else
		{
			lvStr = (playerDetailedInfoMsg.LeagueLv + 1).ToString();
		}
		leagueLevelImg.sprite = ResourceManager.Instance.Load<Sprite>("UI/LeagueIcon/icon_league" + lvStr);
		// The scale is reset to one after the sprite is swapped.
		leagueLevelImg.transform.localScale = Vector3.one;
		// With a club, the name, the front and back flag sprites and their hex colors are applied.
		// Without one, the back flag is hidden, the no-club icon is shown, and clubText keeps the
		// value that OnEnable set.
		if (playerDetailedInfoMsg.ClubData != null)
		{
			clubText.text = playerDetailedInfoMsg.ClubData.ClubName;

			flag1.sprite = SpritePool.Instance.GetSprite("UI/ClubIcons/Front/" + playerDetailedInfoMsg.ClubData.ClubFlag1);
			flag2.sprite = SpritePool.Instance.GetSprite("UI/ClubIcons/Back/" + playerDetailedInfoMsg.ClubData.ClubFlag2);

			ClubIconInfo.Instance.SetIconSize(flag1, 1f);
			ClubIconInfo.Instance.SetIconSize(flag2, 1f);
			
			flag1.color = ClubIconInfo.Instance.HexToColor(playerDetailedInfoMsg.ClubData.ClubFlag1Color);
			flag2.color = ClubIconInfo.Instance.HexToColor(playerDetailedInfoMsg.ClubData.ClubFlag2Color);
		}
		else
		{
			//俱乐部图标不显示
			flag2.gameObject.SetActive(false);
			flag1.sprite = SpritePool.Instance.GetSprite("UI/ClubIcons/NoClub/clubicon_noclub");
			ClubIconInfo.Instance.SetIconSize(flag1, 1f);
		}
		
		totalGamesValueText.text = playerDetailedInfoMsg.KickData.TotalMatchCount.ToString();
		// Zero matches is handled first so there is no division by zero. Otherwise wins times 100
		// over matches, to one decimal: 7 wins of 20 gives "35.0%".
		if (playerDetailedInfoMsg.KickData.TotalMatchCount == 0)
		{
			winRateValueText.text = "0%";
		}
		else
		{
			winRateValueText.text = (((float)playerDetailedInfoMsg.KickData.TotalWins * 100 / playerDetailedInfoMsg.KickData.TotalMatchCount).ToString("0.0")) + "%";
		}
		winStreakValueText.text = playerDetailedInfoMsg.KickData.MaxWinningStreak.ToString();
		
		trophiesValueText.text = playerDetailedInfoMsg.HistoryIntegral.ToString();
		
		// Rankings above 1000 are shown as "1K+". A ranking of exactly 1000 is still shown as
		// digits.
		if (playerDetailedInfoMsg.KickData.MaxGlobalRanking > 1000)
		{
			bestRankingValueText.text = "1K+";
		}
		else
		{
            bestRankingValueText.text = playerDetailedInfoMsg.KickData.MaxGlobalRanking.ToString();
		}
	}

	//窗口开启
	void OnEnable()
	{
		// Unity can call OnEnable before OnOpen, so Init runs first to make sure the widget fields
		// exist. This also runs again when the window is reactivated after the settings window
		// closes.
		Init();
		UnSafeText.text = (string)TextManager.Instance["TXT_00241"];
		totalGamesNameText.text = (string)TextManager.Instance["TXT_00246"];
		winRateNameText.text = (string)TextManager.Instance["TXT_00247"];
		winStreakNameText.text = (string)TextManager.Instance["TXT_00248"];
		trophiesNameText.text = (string)TextManager.Instance["TXT_00249"];
		bestRankingNameText.text = (string)TextManager.Instance["TXT_00250"];
		changeSculptureBgBtnText.text = (string)TextManager.Instance["TXT_00260"];
		updateInfoBtnText.text = (string)TextManager.Instance["TXT_00243"];
		secureAccountBtnText.text = (string)TextManager.Instance["TXT_00606"];
		// The club label shows the club's name, or the localized default without a club; Show
		// writes it again on open.
		clubText.text = playerDetailedInfoMsg != null && playerDetailedInfoMsg.ClubData != null ? playerDetailedInfoMsg.ClubData.ClubName : (string)TextManager.Instance["TXT_00428"];
        // Before the first OnOpen has supplied a message, the league name is left for Show to
        // fill.
        if (playerDetailedInfoMsg != null)
        {
            leagueNameText.text = (string)TextManager.Instance[leagueData.Tables[0].Rows[(int)playerDetailedInfoMsg.LeagueLv][1].ToString().Trim()];
        }
	}

	private void Init()
	{
		if (isInit == true) {
			return;
		}
		isInit = true;

		// The binding state is read only here and after a successful Facebook bind.
		isSecured = DataCenter.Instance.MyPlayerMsg.BasicData.FacebookId;

		buttom = base.transform.FindChildRecursive("Buttom");

		//读取联赛名表
		leagueData = ReadExcel.GameReadExcel(leaguePath);

		//玩家昵称
		nickNameText =  base.transform.FindChildRecursive("NickNameText").GetComponent<Text>();
		//玩家ID
		playerIdText = base.transform.FindChildRecursive("PlayerIDText").GetComponent<Text>();
		//玩家头像框背景图片
		playerHeadSculptureBGImg = base.transform.FindChildRecursive("PlayerHeadSculptureBGImg").GetComponent<Image>();
		//玩家头像
		playerHeadSculptureImg = base.transform.FindChildRecursive("PlayerHeadSculptureImg").GetComponent<RawImage>();
		//玩家粉丝数
		fansText = base.transform.FindChildRecursive("FansText").GetComponent<Text>();
		//玩家持有金币数
		coinText = base.transform.FindChildRecursive("CoinText").GetComponent<Text>();
		//玩家俱乐部
		clubText = base.transform.FindChildRecursive("ClubText").GetComponent<Text>();
		//玩家俱乐部图标
		flag1 = base.transform.FindChildRecursive("Flag1").GetComponent<Image>();
		flag2 = base.transform.FindChildRecursive("Flag2").GetComponent<Image>();
		//联赛等级图标
		leagueLevelImg = base.transform.FindChildRecursive("LeagueLevelImg").GetComponent<Image>();
		//联赛名
		leagueNameText = base.transform.FindChildRecursive("LeagueNameText").GetComponent<Text>();
		//累计参赛Text
		totalGamesNameText = base.transform.FindChildRecursive("TotalGamesNameText").GetComponent<Text>();
		//累计参赛数据Text
		totalGamesValueText = base.transform.FindChildRecursive("TotalGamesValueText").GetComponent<Text>();
		//胜率Text
		winRateNameText = base.transform.FindChildRecursive("WinRateNameText").GetComponent<Text>();
		//胜率数据Text
		winRateValueText = base.transform.FindChildRecursive("WinRateValueText").GetComponent<Text>();
		//连胜记录Text
		winStreakNameText = base.transform.FindChildRecursive("WinStreakNameText").GetComponent<Text>();
		//连胜记录数据Text
		winStreakValueText = base.transform.FindChildRecursive("WinStreakValueText").GetComponent<Text>();
		//奖杯数Text
		trophiesNameText = base.transform.FindChildRecursive("TrophiesNameText").GetComponent<Text>();
		//奖杯数数据Text
		trophiesValueText = base.transform.FindChildRecursive("TrophiesValueText").GetComponent<Text>();
		//最佳排名Text
		bestRankingNameText = base.transform.FindChildRecursive("BestRankingNameText").GetComponent<Text>();
		//最佳排名数据Text
		bestRankingValueText = base.transform.FindChildRecursive("BestRankingValueText").GetComponent<Text>();
		//不安全Text
		UnSafeText = base.transform.FindChildRecursive("UnSafeText").GetComponent<Text>();
		//更换徽章页面按钮
		changeSculptureBgBtn = base.transform.FindChildRecursive("ChangeSculptureBgBtn").GetComponent<Button>();
		//更换徽章按钮Text
		changeSculptureBgBtnText = base.transform.FindChildRecursive("ChangeSculptureBgBtnText").GetComponent<Text>();
		//更新信息页面按钮
		updateInfoBtn = base.transform.FindChildRecursive("UpdateInfoBtn").GetComponent<Button>();
		//更新信息按钮Text
		updateInfoBtnText = base.transform.FindChildRecursive("UpdateInfoBtnText").GetComponent<Text>();
		//不安全按钮
		secureAccountBtn = base.transform.FindChildRecursive("SecureAccountBtn").GetComponent<Button>();
		//不安全按钮Text
		secureAccountBtnText = base.transform.FindChildRecursive("SecureAccountBtnText").GetComponent<Text>();
		//返回按钮
		backBtn = base.transform.FindChildRecursive("BackBtn").GetComponent<Button>();
		//俱乐部按钮
		clubButton = base.transform.FindChildRecursive("ClubButton");
		//国家旗帜
		nation = base.transform.FindChildRecursive("Nation").GetComponent<Image>();

		// Opening settings hides this window. It is shown again when ReciveMessage gets
		// MsgSettingWindowClosed.
		setButton = base.transform.FindChildRecursive("SetButton").GetComponent<Button>();
		//绑定设置按钮
		setButton.onClick.AddListener(() => {
			Singleton<ViewManager>.Instance.OpenWindow("Settings/Win_Settings", false);
			this.gameObject.SetActive(false);
		});
		//更换徽章
		changeSculptureBgBtn.onClick.AddListener(() =>
		{
			Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeMedal", false);
		});
		//更新信息
		updateInfoBtn.onClick.AddListener(() =>
		{
			Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_UpdateInfo", false);
		});
		//不安全账号
		secureAccountBtn.onClick.AddListener(SecureAccountFun);
		//返回
		backBtn.onClick.AddListener(CloseWindow);


	}

	//打开绑定窗口
	private void SecureAccountFun()
	{
		Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_SecureAccount", false);
	}

	/// <summary>
	/// Handles game messages after the base class has seen them. Messages with any other opcode are
	/// ignored here.
	/// </summary>
	public override void ReciveMessage(Google.Protobuf.IMessage message)
	{
		base.ReciveMessage(message);
		OPCODE_GAME op = message.OpCode();
		switch (op)
		{
			// On success, the nickname, binding state and head icon are refreshed from the local
			// player's data, and the same visibility rule as Show is applied. On failure, a hint
			// window opens with the TXT_00468 strings.
			case OPCODE_GAME.OpBindFacebook:
				BindFacebookMsg bindMsg = message as BindFacebookMsg;
				if (bindMsg.Success)
				{
					nickNameText.text = bindMsg.Name;
					isSecured = DataCenter.Instance.MyPlayerMsg.BasicData.FacebookId;
					SpritePool.Instance.SetHeadIcon(t =>
					{
						playerHeadSculptureImg.texture = t;
					}, DataCenter.Instance.MyPlayerMsg.BasicData.HeadIcon);
					if (isSecured == 0) {
						secureAccountBtn.gameObject.SetActive(true);
					}
					else {
						buttom.gameObject.SetActive(false);
					}
				}
				else
				{
					Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint",false, (string[])TextManager.Instance["TXT_00468"]);
				}
				break;
			// Only a failed Google bind gets a response: a hint window with the TXT_00755 strings.
			case OPCODE_GAME.OpBindGooglegameResultMsg:
				BindGooglegameResultMsg resultMsg = message as BindGooglegameResultMsg;
				if (!resultMsg.Successed)
				{
					Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint",false, (string[])TextManager.Instance["TXT_00755"]);
				}
				break;
            case OPCODE_GAME.MsgSettingWindowClosed:
				//显示玩家信息预览界面
				this.gameObject.SetActive(true);
				break;

			// After an appearance change, Facebook icons are loaded with the "UI/Icons/" prefix.
			// Otherwise the player's head is recaptured before its render texture is assigned, so
			// the image shows the new look.
			case OPCODE_GAME.OpMyUsingAppearance:
			string headIcon = DataCenter.Instance.MyPlayerMsg.BasicData.HeadIcon;
			if (FaceBook.IsFaceBook(headIcon))
				{
					SpritePool.Instance.SetHeadIcon(t =>
					{
						playerHeadSculptureImg.texture = t;
					}, "UI/Icons/" + headIcon);	
				}
				else
				{
					HeadSculpture.Instance.CaptureMyPlayerHead();
					playerHeadSculptureImg.texture = HeadSculpture.Instance.myHeadRt;
				}
				break;
		}
	}

	//关闭窗口
	public override void OnClose()
	{
		// After the base close, the main view is reactivated, then MsgClosePlayerInfoView and
		// MsgReturnMain are dispatched, in that order.
		base.OnClose();
		Camera camera = CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera);
		MainVeiw.Instance.mainView.gameObject.SetActive(true);
		ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgClosePlayerInfoView);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
		ClientInnerMsg msg2 = new ClientInnerMsg(OPCODE_GAME.MsgReturnMain);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg2);
	}
}

/*
 * Drives the match scoreboard: both players' names, nation flags, total scores and a row of
 * per-round win/lose/unplayed markers, plus a two-step stake flow (a flash button that answers a
 * raise, and a raise button that requests one). Intial looks up child objects by name, caches
 * sprites and builds the two round-slot lists. RefreshResultUI fills those lists from the Game
 * singleton's round results, so it depends on Intial having run. ReciveMessage reacts to game
 * opcodes: it updates scores and slots when a round finishes, swaps home/visit backgrounds, fills
 * in late profiles, toggles the stake buttons and switches panels per view. Button visibility is
 * mirrored in GamingManager's showFlashBtn/showRaiseBtn flags, and the coin total lives in
 * GamingManager.coinCount.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Google.Protobuf;
using Pk2Proto;
using System.Linq;

public class ScoreBoard : WidgetBase
{
	/// <summary>
	/// Slot sprites: winBg marks a round won, loseBg a round lost, and blackBg a round not yet
	/// played.
	/// </summary>
	private Sprite winBg;
	private Sprite loseBg;
	private Sprite blackBg;

	public Text myCenterScore;
	public Text oppCenterScore;
	private Text myUserName;
	private Text oppUserName;
	private Text findOppUserName;
	private Image myNationImage;
	private Image oppNationImage;
	private Image myBg;
	private Image oppBg;
	private Sprite homeBg;
	private Sprite visitBg;
	private Button flashBtn;
	private Button RaiseButton;
	private uint stake;
	/// <summary>
	/// Amount sent in raise messages; twice this value is added to the coin count on each
	/// successful raise. It is reset to the entry fee on every Intial.
	/// </summary>
	private uint RaiseStake;
	private int count;
	/// <summary>
	/// Gates whether the raise button sends a RaiseMoneyMsg. A declined or failed raise sets it
	/// false, and a successful raise result sets it true again.
	/// </summary>
	private bool canRaise;
	private Text RaiseText;
	private Text CurrentCountText;
	/// <summary>
	/// Set in Awake, so it points at the most recently awakened board.
	/// </summary>
	public static ScoreBoard Instance;
	/// <summary>
	/// Makes the head sculpture lookup and the flash button wiring run only on the first Intial;
	/// everything else is re-fetched on each call.
	/// </summary>
	private bool cacheFlag = false;
	private VC_HeadSculpture myHeadSculpture;
	private VC_HeadSculpture oppHeadSculpture;
	private GameObject myRoundBg;
	private GameObject oppRoundBg;
	private GameObject myFans;
	private GameObject oppFans;
	/// <summary>
	/// One (slot image, slot label) pair per visible round slot, in child order; entry i is drawn
	/// as slot i by RefreshResultUI.
	/// </summary>
	private List<KeyValuePair<Image, Text>> myScoreBoard = new List<KeyValuePair<Image, Text>>();
	private List<KeyValuePair<Image, Text>> oppSocreBoard = new List<KeyValuePair<Image, Text>>();

	public void SetMyName(string name)
	{
		myUserName.text = name;
	}
	public void SetOppName(string name)
	{
		oppUserName.text = name;
		// Clears the waiting placeholder that Intial shows while the opponent profile is missing.
		findOppUserName.text = string.Empty;
	}
	void Awake() {
		Instance = this;
	}
	public override void Intial(params object[] paras)
	{
		base.Intial();
		// The "Raise" child is hidden on every initialisation, cached or not.
		if (transform.FindChildRecursive("Raise") != null)
		{
			transform.FindChildRecursive("Raise").gameObject.SetActive(false);
		}
		if (!cacheFlag)
		{
			canRaise = true;
			VC_HeadSculpture[] hs = GetComponentsInChildren<VC_HeadSculpture>(true);
			// Single throws unless exactly one child sculpture (inactive ones included) has each
			// type.
			myHeadSculpture = hs.Single(h => h.headSculptureType == VC_HeadSculpture.HeadSculptureTye.MySculpture);
			oppHeadSculpture = hs.Single(h => h.headSculptureType == VC_HeadSculpture.HeadSculptureTye.OppSculpture);
			if (transform.FindChildRecursive("FlashButton") != null)
			{
				// Seeds the coin count with twice the entry fee only when it is still zero. For
				// example, a fee of 100 gives 200.
				if (GamingManager.Instance.coinCount == 0)
				{
					GamingManager.Instance.coinCount = Singleton<DataCenter>.Instance.enterFee * 2;
				}
				stake = (uint)Singleton<DataCenter>.Instance.enterFee;
				flashBtn = transform.FindChildRecursive("FlashButton").GetComponent<Button>();
				flashBtn.onClick.RemoveAllListeners();
				// The confirm text and the amount sent read RaiseStake at click time, not at
				// wiring time. Accepting reports success with RaiseStake, reshows the raise button
				// and adds 2*RaiseStake to the coins (100 turns 200 into 400). Declining reports
				// failure with 0, blocks further raises and hides the raise button.
				flashBtn.onClick.AddListener(() =>
				{
					MessageBox.ShowConfirmBox(string.Format(Singleton<TextManager>.Instance["TXT_00381"], RaiseStake), " ",
						false, Singleton<TextManager>.Instance["TXT_00380"], Singleton<TextManager>.Instance["TXT_00375"],
						"UI/Common/Button03", "UI/Common/Button02", (b) =>
					{
						if (b == true)
						{
							Pk2Proto.RaiseResultMsg msgRaise = new Pk2Proto.RaiseResultMsg();
							msgRaise.Succeeded = true;
							msgRaise.Money = RaiseStake;
							Singleton<Game>.Instance.SendExternalMsg(msgRaise);
							GamingManager.Instance.showRaiseBtn = true;
							RaiseButton.gameObject.SetActive(GamingManager.Instance.showRaiseBtn);
							GamingManager.Instance.coinCount += (int)(2 * RaiseStake);
							CurrentCountText.text = GamingManager.Instance.coinCount.ToString();
						}
						else
						{
							canRaise = false;
							Pk2Proto.RaiseResultMsg msgRaise = new Pk2Proto.RaiseResultMsg();
							msgRaise.Succeeded = false;
							msgRaise.Money = 0;
							Singleton<Game>.Instance.SendExternalMsg(msgRaise);
							GamingManager.Instance.showRaiseBtn = false;
							RaiseButton.gameObject.SetActive(GamingManager.Instance.showRaiseBtn);
						}
					});
					// The flash button is hidden right after ShowConfirmBox returns, independent
					// of the player's answer.
					GamingManager.Instance.showFlashBtn = false;
					flashBtn.gameObject.SetActive(GamingManager.Instance.showFlashBtn);
				});
				// The flash button starts hidden; only an OpRaiseMsg shows it.
				GamingManager.Instance.showFlashBtn = false;
				flashBtn.gameObject.SetActive(GamingManager.Instance.showFlashBtn);
			}
		}
		RaiseStake = (uint)Singleton<DataCenter>.Instance.enterFee;
		// When RaiseBtn exists, the RaiseStakeText and CurrentStakeText children are fetched
		// without a check.
		if (transform.FindChildRecursive("RaiseBtn") != null)
		{
			RaiseText = transform.FindChildRecursive("RaiseStakeText").GetComponent<Text>();
			RaiseText.text = RaiseStake.ToString();
			CurrentCountText = transform.FindChildRecursive("CurrentStakeText").GetComponent<Text>();
			CurrentCountText.text = GamingManager.Instance.coinCount.ToString();
			RaiseButton = transform.FindChildRecursive("RaiseBtn").GetComponent<Button>();
			// Visibility is taken from the shared flag, so a re-initialised board keeps the last
			// state.
			RaiseButton.gameObject.SetActive(GamingManager.Instance.showRaiseBtn);
			RaiseButton.onClick.RemoveAllListeners();
			// A request is sent only while canRaise holds, but the button hides on every click. A
			// successful OpRaiseResultMsg shows it again.
			RaiseButton.onClick.AddListener(() =>
			{
				if (canRaise)
				{
					RaiseMoneyMsg msg = new RaiseMoneyMsg();
					msg.PlayerFrom = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id;
					msg.Money = RaiseStake;
					Singleton<Game>.Instance.SendExternalMsg(msg);
					Debug.LogError("     加注请求    " + msg.PlayerFrom);
				}
				GamingManager.Instance.showRaiseBtn = false;
				RaiseButton.gameObject.SetActive(GamingManager.Instance.showRaiseBtn);
			});
		}

		myBg = transform.FindChildRecursive("MyBg").GetComponent<Image>();
		oppBg = transform.FindChildRecursive("OppBg").GetComponent<Image>();
		homeBg = Singleton<SpritePool>.Instance.GetSprite("UI/Match/Board_Score_home");
		visitBg = Singleton<SpritePool>.Instance.GetSprite("UI/Match/Board_Score_visit");

		winBg = Singleton<SpritePool>.Instance.GetSprite("UI/Match/Symbol_Scorewin");
		loseBg = Singleton<SpritePool>.Instance.GetSprite("UI/Match/Symbol_Scorelose");
		blackBg = Singleton<SpritePool>.Instance.GetSprite("UI/Match/Symbol_Scoreblack");
		myUserName = transform.FindChildRecursive("MyUserName").GetComponent<Text>();
		oppUserName = transform.FindChildRecursive("OppUserName").GetComponent<Text>();

		findOppUserName = transform.FindChildRecursive("FindOppUserName").GetComponent<Text>();
		myNationImage = transform.FindChildRecursive("MyNationImage").GetComponent<Image>();

		oppNationImage = transform.FindChildRecursive("OppNationImage").GetComponent<Image>();
		// Stays hidden until SetNation is called with this image.
		oppNationImage.gameObject.SetActive(false);

		var myScore = transform.FindChildRecursive("MyScore");
		var oppScore = transform.FindChildRecursive("OppScore");
		// Transform.Find with a plain name searches only direct children of each score panel.
		myRoundBg = myScore.Find("RoundsBg").gameObject;
		oppRoundBg = oppScore.Find("RoundsBg").gameObject;
		myFans = myScore.Find("myFans").gameObject;
		oppFans = oppScore.Find("oppFans").gameObject;

		myCenterScore = transform.FindChildRecursive("MyCenterScore").GetComponent<Text>();
		oppCenterScore = transform.FindChildRecursive("OppCenterScore").GetComponent<Text>();

		var curStadiumInfo = Singleton<DataCenter>.Instance.GetCurrentStadiumInfo();

		// Cleared so that repeated Intial calls rebuild the slot lists instead of appending
		// duplicates.
		myScoreBoard.Clear();
		oppSocreBoard.Clear();
		// Without stadium info the rows are hidden and the lists stay empty; RefreshResultUI
		// returns early in the same case, so the lists are not indexed.
		if (curStadiumInfo == null)
		{
			myRoundBg.gameObject.SetActive(false);
			oppRoundBg.gameObject.SetActive(false);
		}
		else
		{
			myRoundBg.gameObject.SetActive(true);
			oppRoundBg.gameObject.SetActive(true);

			// The first RoundCount children become slots and the rest are hidden. For example,
			// with 7 children and RoundCount 5, slots 0–4 are recorded and children 5–6 are turned
			// off.
			for (int i = 0; i < myRoundBg.transform.childCount; ++i)
			{
				if (i < curStadiumInfo.RoundCount)
				{
					var trans = myRoundBg.transform.GetChild(i);
					trans.gameObject.SetActive(true);
					Image image = trans.GetComponent<Image>();
					Text text = trans.GetComponentInChildren<Text>(true);
					myScoreBoard.Add(new KeyValuePair<Image, Text>(image, text));
				}
				else
				{
					var trans = myRoundBg.transform.GetChild(i);
					trans.gameObject.SetActive(false);
				}
			}

			for (int i = 0; i < oppRoundBg.transform.childCount; ++i)
			{
				if (i < curStadiumInfo.RoundCount)
				{
					var trans = oppRoundBg.transform.GetChild(i);
					trans.gameObject.SetActive(true);
					Image image = trans.GetComponent<Image>();
					Text text = trans.GetComponentInChildren<Text>(true);
					oppSocreBoard.Add(new KeyValuePair<Image, Text>(image, text));
				}
				else
				{
					var trans = oppRoundBg.transform.GetChild(i);
					trans.gameObject.SetActive(false);
				}
			}
		}
	
		var myProfile = Player.GetMyPlayer().Profile;
		var oppProfile = Player.GetOppPlayer().Profile;

		// With no profile data yet, my name shows the TXT_00225 text. The opponent instead gets an
		// empty name plus that text in findOppUserName, until MsgRecievePlayerprofile arrives.
		if (myProfile.BasicData != null)
		{
			myUserName.text = myProfile.BasicData.Nickname;
			SetNation(myNationImage, myProfile.BasicData.Nation);
		}
		else
		{
			myUserName.text = Singleton<TextManager>.Instance["TXT_00225"];
		}

		if (oppProfile.BasicData != null)
		{
			oppUserName.text = oppProfile.BasicData.Nickname;
			findOppUserName.text = string.Empty;
			SetNation(oppNationImage, oppProfile.BasicData.Nation);
		}
		else
		{
			oppUserName.text = string.Empty;
			findOppUserName.text = Singleton<TextManager>.Instance["TXT_00225"];
		}

		myCenterScore.text = Singleton<Game>.Instance.MyScore.ToString();
		oppCenterScore.text = Singleton<Game>.Instance.OppScore.ToString();

		// Must follow the lookups above: RefreshResultUI needs the slot lists and sprites, and
		// RefeshHomeOrVisit needs myBg/oppBg and the home/visit sprites.
		RefreshResultUI();
		RefeshHomeOrVisit();
		cacheFlag = true;
	}


	void SetNation(Image nationImage, string countryShortName)
	{
		// Only the opponent's flag is switched on here, because Intial hides it and my flag is
		// never hidden in this class.
		if (nationImage == oppNationImage)
		{
			nationImage.gameObject.SetActive(true);
		}
		CountryInfo.Instance().SetNationImage(nationImage, countryShortName);
	}

	void RefeshHomeOrVisit()
	{
		// When home, the home sprite goes on my side, unrotated. Otherwise the sprites swap and
		// both backgrounds turn 180° around Y, which mirrors them.
		if (Singleton<DataCenter>.Instance.IsHome)
		{
			myBg.sprite = homeBg;
			oppBg.sprite = visitBg;
			myBg.transform.localRotation = Quaternion.identity;
			oppBg.transform.localRotation = Quaternion.identity;
		}
		else
		{
			myBg.sprite = visitBg;
			myBg.transform.localRotation = Quaternion.Euler(0, 180, 0);
			oppBg.sprite = homeBg;
			oppBg.transform.localRotation = Quaternion.Euler(0, 180, 0);
		}
	}

	//刷新结果
	public void RefreshResultUI()
	{
		// Shows a window of roundNum rounds per side. The window is chosen from finalResCount, the
		// larger of the two result counts.
		var curStadiumInfo = Singleton<DataCenter>.Instance.GetCurrentStadiumInfo();

		if (curStadiumInfo == null)
		{
			return;
		}
		int myResultCount = Singleton<Game>.Instance.GetMyRoundResult().Count;
		int oppResultCount = Singleton<Game>.Instance.GetOppRoundResult().Count;

		int finalResCount = System.Math.Max(myResultCount, oppResultCount);
		uint roundNum = curStadiumInfo.RoundCount;

		var myResult = Singleton<Game>.Instance.GetMyRoundResult();
		int myStartNum = 1;
		int myIndex = 0;
		// When finalResCount is a whole multiple of roundNum, both sides show the same last full
		// window. With roundNum 5 and counts 10 and 9, the window starts at 6; my side fills 5
		// slots and the opponent fills 4 (9 − 5), leaving round 10 blank. With no results, the
		// start clamps to 1 and every slot is blank, numbered 1–5.
		if ((finalResCount % roundNum == 0))
		{
			myStartNum = (int)Mathf.Clamp(finalResCount - (roundNum - 1), 1, finalResCount);
			if (myResult.Count <= roundNum)
			{
				myIndex = myResult.Count;
			}
			else
			{
				myIndex = myResult.Count - (myStartNum - 1);
			}
		}
		else
		{
			// Otherwise each side uses its own count. With roundNum 5 and 7 results, the start is
			// 6 and myIndex is 2, so rounds 6 and 7 are drawn and slots for 8–10 stay blank.
			myStartNum = ((myResult.Count / (int)roundNum) * (int)roundNum) + 1;
			myIndex = myResult.Count % (int)roundNum;
		}

		for (int i = 0; i < myIndex; ++i)
		{
			int index = myStartNum + i;
			// index is 1-based, so index − 1 is the round's position in the result list; true
			// means a win.
			bool value = myResult[index - 1];
			myScoreBoard[i].Key.gameObject.SetActive(true);
			myScoreBoard[i].Key.sprite = value ? winBg : loseBg;
			myScoreBoard[i].Value.text = index.ToString();
		}

		// Remaining slots get the unplayed sprite but keep consecutive round numbers after the
		// window start.
		for (int i = myIndex; i < roundNum; ++i)
		{
			int index = myStartNum + i;
			myScoreBoard[i].Key.gameObject.SetActive(true);
			myScoreBoard[i].Key.sprite = blackBg;
			myScoreBoard[i].Value.text = index.ToString();
		}

		var oppResult = Singleton<Game>.Instance.GetOppRoundResult();
		int oppStartNum = 1;
		int oppIndex = 0;
		// Same window rules as above, applied to the opponent's results and slot list.
		if ((finalResCount % roundNum == 0))
		{
			oppStartNum = (int)Mathf.Clamp(finalResCount - (roundNum - 1), 1, finalResCount);
			if (oppResult.Count <= roundNum)
			{
				oppIndex = oppResult.Count;
			}
			else
			{
				oppIndex = oppResult.Count - (oppStartNum - 1);
			}
		}
		else
		{
			oppStartNum = ((oppResult.Count / (int)roundNum) * (int)roundNum) + 1;
			oppIndex = oppResult.Count % (int)roundNum;
		}

		for (int i = 0; i < oppIndex; ++i)
		{
			int index = oppStartNum + i;
			bool value = oppResult[index - 1];
			oppSocreBoard[i].Key.gameObject.SetActive(true);
			oppSocreBoard[i].Key.sprite = value ? winBg : loseBg;
			oppSocreBoard[i].Value.text = index.ToString();
		}

		for (int i = oppIndex; i < roundNum; ++i)
		{
			int index = oppStartNum + i;
			oppSocreBoard[i].Key.gameObject.SetActive(true);
			oppSocreBoard[i].Key.sprite = blackBg;
			oppSocreBoard[i].Value.text = index.ToString();
		}
	}

	public override void ReciveMessage(IMessage message)
	{
		// The base handler runs first, then this board's updates.
		base.ReciveMessage(message);
		switch (message.OpCode())
		{
			// Win, loss and game start all hide the flash button and show the raise button
			// directly, without updating GamingManager.showRaiseBtn.
			case OPCODE_GAME.OpYouWin:
			case OPCODE_GAME.OpYouLost:
			case OPCODE_GAME.OpStartGame:
				{
					if (transform.FindChildRecursive("FlashButton") != null)
					{
						transform.FindChildRecursive("FlashButton").gameObject.SetActive(false);
					}
					if (transform.FindChildRecursive("RaiseBtn") != null)
					{
						transform.FindChildRecursive("RaiseBtn").gameObject.SetActive(true);
					}
					break;
				}
			case OPCODE_GAME.OpRoundFinished:
				{
					var msg = message as RoundFinishedMsg;

					// The labels and the Game singleton's stored totals both take the round's
					// scores, so a later Intial shows the same numbers.
					myCenterScore.text = msg.RoundRet.MyScore.ToString();
					oppCenterScore.text = msg.RoundRet.OppScore.ToString();

					Singleton<Game>.Instance.MyScore = msg.RoundRet.MyScore;
					Singleton<Game>.Instance.OppScore = msg.RoundRet.OppScore;

					var player = (Player)EntityManager.Instance.GetEntity(Pk2Proto.Etype.MyPlayer);
					// The goal is recorded for whoever shot this round: my result list if my
					// player is shooting, otherwise the opponent's. RefreshResultUI then redraws
					// from those lists.
					if (player.IsShooting)
					{
						Singleton<Game>.Instance.SetMyCurRoundGoal(msg.RoundRet.IsGoal);
					}
					else
					{
						Singleton<Game>.Instance.SetOppCurRoundGoal(msg.RoundRet.IsGoal);
					}

					RefreshResultUI();
					break;
				}
			case OPCODE_GAME.MsgGetHomeOrVisit:
				{
					RefeshHomeOrVisit();
					break;
				}
			// Fills in names and flags that were missing at Intial; SetOppName also clears the
			// waiting text.
			case OPCODE_GAME.MsgRecievePlayerprofile:
				{
					var myProfile = Player.GetMyPlayer().Profile;
					var oppProfile = Player.GetOppPlayer().Profile;
					if (myProfile.BasicData != null)
					{
						SetMyName(myProfile.BasicData.Nickname);
						SetNation(myNationImage, myProfile.BasicData.Nation);
					}

					if (oppProfile.BasicData != null)
					{
						SetOppName(oppProfile.BasicData.Nickname);
						SetNation(oppNationImage, oppProfile.BasicData.Nation);
					}
					break;
				}
			case OPCODE_GAME.OpRaiseMsg:
				{
					var msg = message as RaiseMoneyMsg;
					GamingManager.Instance.showFlashBtn = true;
					// flashBtn is only assigned when a FlashButton child existed at the first
					// Intial, hence the null check.
					if (flashBtn != null)
					{
						flashBtn.gameObject.SetActive(GamingManager.Instance.showFlashBtn);
					}
					GamingManager.Instance.showRaiseBtn = false;
					RaiseButton.gameObject.SetActive(GamingManager.Instance.showRaiseBtn);
					break;
				}
			case OPCODE_GAME.OpRaiseResultMsg:
				{
					var msg = message as RaiseResultMsg;
					// On success, raising is allowed again, 2*RaiseStake is added to the coins and
					// the raise button returns. On failure, raising stays blocked and the button
					// stays hidden.
					if (msg.Succeeded == true)
					{
						canRaise = true;
						GamingManager.Instance.coinCount += (int)(2 * RaiseStake);
						CurrentCountText.text = GamingManager.Instance.coinCount.ToString();
						GamingManager.Instance.showRaiseBtn = true;
						RaiseButton.gameObject.SetActive(GamingManager.Instance.showRaiseBtn);
					}
					else
					{
						canRaise = false;
						GamingManager.Instance.showRaiseBtn = false;
						RaiseButton.gameObject.SetActive(GamingManager.Instance.showRaiseBtn);
					}
					break;
				}
			case OPCODE_GAME.MsgViewSwitched:
				{
					switch (Singleton<ViewManager>.Instance.CurrentViewID)
					{
						// Preview and round-result views show the round rows instead of fans and
						// reset both head sculptures to unmasked, full progress and no text.
						case "GameCore/RoundPreviewView":
							myRoundBg.gameObject.SetActive(true);
							oppRoundBg.gameObject.SetActive(true);
							myFans.gameObject.SetActive(false);
							oppFans.gameObject.SetActive(false);
							myHeadSculpture.IsMask(false);
							oppHeadSculpture.IsMask(false);
							myHeadSculpture.SetMaskProgress(1);
							oppHeadSculpture.SetMaskProgress(1);
							myHeadSculpture.SetMaskText(string.Empty);
							oppHeadSculpture.SetMaskText(string.Empty);
							break;
						case "GameCore/GameView":
						case "GameCore/GameView2":
						case "GameCore/GameView3":
						case "GameCore/GameView6":
						case "GameCore/GameView7":
							// Game views also switch the centre scores on and show round rows
							// instead of fans, but leave the sculptures alone.
							myCenterScore.gameObject.SetActive(true);
							oppCenterScore.gameObject.SetActive(true);
							myRoundBg.gameObject.SetActive(true);
							oppRoundBg.gameObject.SetActive(true);
							myFans.gameObject.SetActive(false);
							oppFans.gameObject.SetActive(false);
							break;
						case "GameCore/RoundResultView":
							myRoundBg.gameObject.SetActive(true);
							oppRoundBg.gameObject.SetActive(true);
							myFans.gameObject.SetActive(false);
							oppFans.gameObject.SetActive(false);
							myHeadSculpture.IsMask(false);
							oppHeadSculpture.IsMask(false);
							myHeadSculpture.SetMaskProgress(1);
							oppHeadSculpture.SetMaskProgress(1);
							myHeadSculpture.SetMaskText(string.Empty);
							oppHeadSculpture.SetMaskText(string.Empty);
							break;
						case "GameCore/MatchView":
							// Match and final result views swap the round rows for the fan panels
							// and reset the sculptures the same way.
							myRoundBg.gameObject.SetActive(false);
							oppRoundBg.gameObject.SetActive(false);
							myFans.gameObject.SetActive(true);
							oppFans.gameObject.SetActive(true);
							myHeadSculpture.IsMask(false);
							oppHeadSculpture.IsMask(false);
							myHeadSculpture.SetMaskProgress(1);
							oppHeadSculpture.SetMaskProgress(1);
							myHeadSculpture.SetMaskText(string.Empty);
							oppHeadSculpture.SetMaskText(string.Empty);
							break;
						case "GameCore/ResultView":
							myRoundBg.gameObject.SetActive(false);
							oppRoundBg.gameObject.SetActive(false);
							myFans.gameObject.SetActive(true);
							oppFans.gameObject.SetActive(true);
							myHeadSculpture.IsMask(false);
							oppHeadSculpture.IsMask(false);
							myHeadSculpture.SetMaskProgress(1);
							oppHeadSculpture.SetMaskProgress(1);
							myHeadSculpture.SetMaskText(string.Empty);
							oppHeadSculpture.SetMaskText(string.Empty);
							break;
						default:
							break;
					}
					break;
				}
			default:
				{
					break;
				}
		}
	}
}

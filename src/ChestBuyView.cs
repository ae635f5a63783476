/*
 * Fills a chest purchase popup from a ChSChestData and, when the buy button is pressed, sends a
 * chest purchase message to the server. OnOpen finds each child widget by name. It starts the
 * guide finger when the saved guide level is GotoBuyChest, then passes paras[0] to SetParams.
 * SetParams chooses gem or coin pricing and stores the choice in ShopType. BuyChest reads
 * ShopType, is_newGuide and clicked to pick one of three outcomes: a fixed guide purchase, a gem
 * or coin purchase, or a tip that leads to the gem store when funds fall short.
 */
using UnityEngine;
using Pk2Proto;
using UnityEngine.UI;
using System.Linq;
using Google.Protobuf;

/// <summary>
/// Chest buy view.
/// </summary> 
public class ChestBuyView : UIWindowBase
{
	/// <summary>
	/// Found at open time with FindObjectOfType; used to show shortage tips and to switch the store
	/// page.
	/// </summary>
	private NewStoreView storeView;
	private Text chestnameText;
	private Image chestImage;
    private Image bgImage;
	private Text introduceText;
	private Button BuychestBtn;
	private Text priceText;
	private Text lvText;
	private GameObject CoinIcon;
	private GameObject GemIcon;

	private int price;
	private uint chestId;
	private BuyType ShopType;
	private Button CloseButton;
    /// <summary>
    /// Size given to the chest image only when the chest level id is 301.
    /// </summary>
    private Vector2 specail_chest = new Vector2(488F,375f);
	bool Inited;
	bool is_newGuide;
	private const string CHEST_BG_IMAGE = "UI/GoodsBoard/block_box01";
	/// <summary>
	/// Chest level id sent for a purchase made during the guide step, whichever chest the window
	/// shows.
	/// </summary>
	private const int NEW_GUIDE_CHEST =30501;
	/// <summary>
	/// Set on the first buy click; a later click only closes the window, so at most one purchase
	/// message goes out per open.
	/// </summary>
	bool clicked;

	public override void OnOpen (params object[] paras)
	{
		base.OnOpen (paras);
		clicked = false;
		storeView = GameObject.FindObjectOfType<NewStoreView> ();
        bgImage = transform.FindChildRecursive("Win_BG").GetComponent<Image>();
        bgImage.sprite = ResourceManager.Instance.Load<Sprite>(CHEST_BG_IMAGE);
		chestnameText = transform.FindChildRecursive ("ChestNameText").GetComponent<Text>();
		chestImage = transform.FindChildRecursive ("ChestImage").GetComponent<Image>();
		introduceText = transform.FindChildRecursive ("IntroduceText").GetComponent<Text>();
		BuychestBtn = transform.FindChildRecursive ("BuyChestBtn").GetComponent<Button> ();
		GuidLevel guidLevel = Archive.GetGuidLevel ();
		// The guide finger points at BuychestBtn, so this check must stay after the button lookup.
		if (guidLevel == GuidLevel.GotoBuyChest) {
			is_newGuide = true;
			MengXinGuide ();
		}

		priceText = transform.FindChildRecursive ("PriceText").GetComponent<Text>();
		lvText = transform.FindChildRecursive ("LvText").GetComponent<Text>();
        lvText.gameObject.SetActive(false);
		CoinIcon = transform.FindChildRecursive ("CoinIcon").gameObject;
		GemIcon = transform.FindChildRecursive ("GemIcon").gameObject;
		CoinIcon.SetActive (false);
		GemIcon.SetActive (false);

		CloseButton = transform.FindChildRecursive ("CloseButton").GetComponent<Button> ();
		CloseButton.onClick.AddListener (() => {
			CloseWindow ();
		});
		// paras[0] must be a ChSChestData; with another type the as cast yields null, and
		// SetParams then throws when it reads data.
		ChSChestData data = paras [0] as ChSChestData;
		SetParams (data);
	}

	void MengXinGuide(){
		// When the finger guide completes, the saved guide level moves on to WearEquipment.
		FingerGuid.Show (BuychestBtn.GetComponent<RectTransform> (), () => {
			Archive.SetGuidLevel(GuidLevel.WearEquipment);
		},FingerGuid.MyDirection.down,true);
	}

	public void SetParams(ChSChestData data)
	{
		// Splits the index into a chest type and a level: for 301, Index = 3 selects the chest
		// name and chestId = 1.
		uint chestLvId = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(data.ChestLvId);
		uint Index =chestLvId/100;
		chestId = chestLvId%100;
		chestnameText.text = ChestManager.Instance.getChestName(Index);
		chestImage.sprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.GetIconFromLvId(chestLvId));
		if(chestLvId==301){
			chestImage.GetComponent<RectTransform> ().sizeDelta = specail_chest;
		}
		introduceText.text = (string)TextManager.Instance [data.Introduce];
		// Any nonzero gem price makes this a gem purchase; only a zero gem price falls back to the
		// coin price table.
		if (data.GemPrice != 0) {
			ShopType = BuyType.Gem;
			GemIcon.SetActive (true);
			priceText.text = data.GemPrice.ToString();
			lvText.gameObject.SetActive (false);
		} else {
			ShopType = BuyType.Coin;
			CoinIcon.SetActive (true);
			// The coin price is the table entry whose Lv equals MaxStaNum; with no such entry,
			// indexing [0] of the empty list throws.
			priceText.text = StoreManager.Instance.chestStoreData.ChestCoinPriceData.Where (o => o.Lv == Singleton<DataCenter>.Instance.MaxStaNum).ToList ()[0].Price.ToString();
			lvText.gameObject.SetActive (true);
			// Shows the level that selected the coin price, after the TXT_00115 label.
			lvText.text = TextManager.Instance ["TXT_00115"]+Singleton<DataCenter>.Instance.MaxStaNum.ToString ();
		}
		BuychestBtn.onClick.AddListener (() => {
			BuyChest(data);
		});
	}

	private void BuyChest(ChSChestData data)
	{
		if(clicked)
		{
			CloseWindow();
			return;
		}
		clicked = true;
		// During the guide, the shown chest and price are ignored: one NEW_GUIDE_CHEST is
		// requested with BuyType.NewGuide, and no balance is checked.
		if (is_newGuide) {
			ChSShopChestMsg msg = new ChSShopChestMsg ();
			msg.ChestLvId = NEW_GUIDE_CHEST;
			msg.Count = 1;
			msg.Type = BuyType.NewGuide;
			Singleton<Game>.Instance.SendExternalMsg (msg);
			CloseWindow ();
			return;
		}
		if (ShopType == BuyType.Gem) {
			//钻石购买
			if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond < data.GemPrice) {
				// When diamonds fall short, only the tip is shown; the next test fails, nothing is
				// sent, and the window still closes below.
				storeView.ShowTip (TipType.GoBuyGem, StorePart.GemStore, BuyGemHandler);
			} 
			if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond >= data.GemPrice) {
				ChSShopChestMsg msg = new ChSShopChestMsg ();
				msg.ChestLvId = data.ChestLvId;
				msg.Count = 1;
				msg.Type = BuyType.Gem;
				Singleton<Game>.Instance.SendExternalMsg (msg);

				// A completed gem purchase also reports one GetChest step as task progress.
				var taskmsg = new Pk2Proto.TaskOnCompleting();
				taskmsg.Count = 1;
				taskmsg.OnCompletingTask = Pk2Proto.TaskType.GetChest;
				Singleton<Game>.Instance.SendExternalMsg(taskmsg);
			} 
		} 
		if (ShopType == BuyType.Coin) {
			//金币购买
			if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount < StoreManager.Instance.chestStoreData.ChestCoinPriceData.Where (o => o.Lv == Singleton<DataCenter>.Instance.MaxStaNum).ToList () [0].Price) {
				storeView.ShowTip (TipType.GoBuyCoin, StorePart.GemStore, BuyGemHandler,true);
			}
			// The coin price is looked up again the same way as in SetParams, so the check matches
			// the shown price while MaxStaNum is unchanged.
			if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount >= StoreManager.Instance.chestStoreData.ChestCoinPriceData.Where (o => o.Lv == Singleton<DataCenter>.Instance.MaxStaNum).ToList () [0].Price) {
				ChSShopChestMsg msg = new ChSShopChestMsg ();
				msg.ChestLvId = data.ChestLvId;
				msg.Count = 1;
				msg.Type = BuyType.Coin;
				Singleton<Game>.Instance.SendExternalMsg (msg);

				var taskmsg = new Pk2Proto.TaskOnCompleting();
				taskmsg.Count = 1;
				taskmsg.OnCompletingTask = Pk2Proto.TaskType.GetChest;
				Singleton<Game>.Instance.SendExternalMsg(taskmsg);
			} 
		}
		// Reached after every gem or coin path, whether or not a message was sent.
		CloseWindow ();
	}

	/// <summary>
	/// Callback for the shortage tips; opens the combined gem and coin store page and forwards
	/// isEnd.
	/// </summary>
	void BuyGemHandler (bool isEnd = false)
	{
		storeView.ShowShoppingItem (StorePart.GemAndCoinStore,isEnd);
	}
}

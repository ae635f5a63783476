/*
 * Shows a discounted store item in a popup and, when the buy button is pressed, sends a
 * BuyDiscountItemMsg carrying the item's guid. OnOpen finds the child widgets by name and hides
 * the type-specific panels. It then unpacks seven positional parameters into fields before calling
 * SetParams. SetParams sets the price text and, by item type, fills a chest, equipment, skill,
 * appearance or coin layout, using InitEquipInfo and InitAppearanceInfo for attribute rows and
 * rarity stars. BuyItem compares the stored price times count with the player's diamonds or coins.
 * It then either sends the purchase or shows a tip that leads to the gem and coin store.
 */
using UnityEngine;
using System.Collections.Generic;
using Pk2Proto;
using UnityEngine.UI;

public class DiscountItemBuyView : UIWindowBase
{
	private NewStoreView storeView;
	private Text itemnameText;
	private Image itemImage;
    private Image bg_Image;
	private Text introduceText;
	private Button BuyBtn;
	private Text priceText;
	private GameObject CoinIcon;
	private GameObject GemIcon;
	private Button CloseButton;
	private Text coinCountText;
	private Text SkillCardCount;
	private GameObject equip;
	private Text equipPartText;
	private Text equipCardCountText;
	private Text rareText;
	private RectTransform attribute;
	private GameObject prefabAttrSignle;
	private GameObject facade;
	private Text facadeCardCountText;
	private RectTransform startContent;
	private GameObject prefabStart;
	/// <summary>
	/// Pool of attribute rows kept across calls; InitEquipInfo reuses and grows it and hides the
	/// rows it leaves unfilled.
	/// </summary>
	private List<VC_Attribute> attrShow = new List<VC_Attribute> ();
	private int itemType;
	private uint id;
	private int count;
	/// <summary>
	/// Per-unit gem price; totals multiply it by count, except for type 9, where it is the whole
	/// price.
	/// </summary>
	private float gemPrice;
	private int coinPrice;
	/// <summary>
	/// Identifier sent in BuyDiscountItemMsg; the other fields only drive the display and the
	/// balance checks.
	/// </summary>
	private uint guid;
    /// <summary>
    /// Lets BuyItem act once per open; later clicks only close the window.
    /// </summary>
    private bool clicked;
    private const string ICON_PATH = "UI/Common/coin";
	private const string COIN_ICON_PATH = "UI/Store/coin_1";
	private const string CHEST_BG_PATH = "UI/GoodsBoard/block_box01";
	private const string APPEAARANCE_BG_PATH = "UI/GoodsBoard/block_appearance01";
	private const string COIN_BG_PATH = "UI/GoodsBoard/block_coin01";
	private const string EQUIP_BG_PATH = "UI/GoodsBoard/block_equip01";
	private const string GEM_BG_PATH = "UI/GoodsBoard/block_jewel01";
	private const string SKILL_BG_PATH = "UI/GoodsBoard/block_skill01";
	private const string SINGLE_ATTRIBUTE_PATH = "UIPrefab/ViewComponet/VC_AttributeSingle";
	private const string START_PATH = "UIPrefab/ViewComponet/Store/NewStore/Start";
    private const string COMMON_EQUIP_BG_PATH = "UI/GoodsBoard/block_common";
    private const string RARE_EQUIP_BG_PATH = "UI/GoodsBoard/block_rare01";
    private const string EPIC_EQUIP_BG_PATH = "UI/GoodsBoard/block_epic01";

	public override void OnOpen (params object[] paras)
	{
		base.OnOpen (paras);
		storeView = GameObject.FindObjectOfType<NewStoreView> ();
		itemnameText = transform.FindChildRecursive ("ItemNameText").GetComponent<Text>();
		itemImage = transform.FindChildRecursive ("ItemImage").GetComponent<Image>();
        bg_Image = transform.FindChildRecursive("Win_BG").GetComponent<Image>();
		introduceText = transform.FindChildRecursive ("IntroduceText").GetComponent<Text>();
		BuyBtn = transform.FindChildRecursive ("BuyBtn").GetComponent<Button> ();
		priceText = transform.FindChildRecursive ("PriceText").GetComponent<Text>();
		CoinIcon = transform.FindChildRecursive ("CoinIcon").gameObject;
		GemIcon = transform.FindChildRecursive ("GemIcon").gameObject;
		CoinIcon.SetActive (false);
		GemIcon.SetActive (false);
		coinCountText = transform.FindChildRecursive ("CoinCountText").GetComponent<Text>();
		// Type-specific widgets start hidden; SetParams shows only the ones the item type needs.
		coinCountText.gameObject.SetActive (false);
		equip = transform.FindChildRecursive ("Equip").gameObject;
		equip.SetActive (false);
		equipPartText = equip.transform.FindChildRecursive ("EquipPartText").GetComponent<Text>();
		equipCardCountText = equip.transform.FindChildRecursive ("CardCountText").GetComponent<Text>();
		rareText = equip.transform.FindChildRecursive ("RarityText").GetComponent<Text>();
		attribute = equip.transform.FindChildRecursive ("Attribute").GetComponent<RectTransform>();
		attribute.gameObject.SetActive (false);
		facade = transform.FindChildRecursive ("Facade").gameObject;
		facade.SetActive (false);
		facadeCardCountText = facade.transform.FindChildRecursive ("CardCountText").GetComponent<Text>();
		startContent = facade.transform.FindChildRecursive ("StartContent").GetComponent<RectTransform>();
		SkillCardCount = transform.FindChildRecursive ("SkillCardCountText").GetComponent<Text>();
		SkillCardCount.gameObject.SetActive (false);
		CloseButton = transform.FindChildRecursive ("CloseButton").GetComponent<Button> ();
		CloseButton.onClick.AddListener (() => {
			CloseWindow ();
		});

		// Positional parameters are type, discount label, item id, gem price, coin price, count
		// and guid. Each cast unboxes, so a boxed value of another type, such as a double for the
		// gem price, throws InvalidCastException.
		itemType = (int)paras [0];
		string off = paras [1] as string;
		id = (uint)paras [2];
		gemPrice = (float)paras [3];
		coinPrice = (int)paras [4];
		count = (int)paras [5];
		guid = (uint)paras [6];
		clicked = false;
		SetParams (itemType, off, id, gemPrice, coinPrice, count,guid);
	}

	public void SetParams(int type, string off, uint id, float gemPrice, int coinPrice, int count,uint guid)
	{
		// A nonzero gem price wins over the coin price, and its total is rounded down: gem price
		// 12.5 with count 3 gives 37.5 and shows 37. Type 9 skips both branches and sets its price
		// in its own case.
		if (gemPrice != 0 && type != 9) {
			priceText.text = Mathf.Floor (gemPrice * count).ToString();
			CoinIcon.SetActive (false);
			GemIcon.SetActive (true);
		} else if (coinPrice != 0 && type != 9) {
			priceText.text = (coinPrice * count).ToString();
			CoinIcon.SetActive (true);
			GemIcon.SetActive (false);
		} 
		switch (type) {
		case 1:
			// Here id is the chest level id, so id/100 below gives the chest type; the global id
			// found from it is matched against each ChestsData entry to find the introduction.
			int chestId = Singleton<ECSIndexHelper>.Instance.GetGlobalIdBySecondId(ECSIndexes.Types.IndexType.ChestDrop,id);
			foreach (ChSChestData data in StoreManager.Instance.chestStoreData.ChestsData) {
				if (data.ChestLvId == chestId) {
					// The introduction panel is shown only when a matching chest entry exists.
					introduceText.transform.parent.gameObject.SetActive (true);
					introduceText.text = (string)TextManager.Instance [data.Introduce];
				}
			}
			itemnameText.text = ChestManager.Instance.getChestName (id/100);
			// Chest level 301 gets the larger 488 by 375 size; every other chest gets 350 by 350.
			if (id == 301) {
				itemImage.rectTransform.sizeDelta = new Vector2 (488, 375);
			} else {
				itemImage.rectTransform.sizeDelta = new Vector2 (350, 350);
			}
			itemImage.sprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.GetIconFromLvId(id));
			bg_Image.sprite = ResourceManager.Instance.Load<Sprite>(CHEST_BG_PATH);
			break;
		// Types 2, 3 and 4 differ only in the background sprite for their rarity; all fill the
		// same equipment panel.
		case 2:
            bg_Image.sprite = ResourceManager.Instance.Load<Sprite>(COMMON_EQUIP_BG_PATH);
			equip.SetActive (true);
			attribute.gameObject.SetActive (true);
			InitEquipInfo (id, count);
			break;
		case 3:
            bg_Image.sprite = ResourceManager.Instance.Load<Sprite>(RARE_EQUIP_BG_PATH);
			equip.SetActive (true);
			attribute.gameObject.SetActive (true);
			InitEquipInfo (id, count);
			break;
		case 4:
            bg_Image.sprite = ResourceManager.Instance.Load<Sprite>(EPIC_EQUIP_BG_PATH);
			equip.SetActive (true);
			attribute.gameObject.SetActive (true);
			InitEquipInfo (id, count);
			break;
		case 5:
			itemnameText.text = Singleton<SkillManager>.Instance.GetSkillById ((int)id).SkillName;
			itemImage.sprite = ResourceManager.Instance.Load<Sprite>(Singleton<SkillManager>.Instance.GetSkillById ((int)id).getIconPath ());
			bg_Image.sprite = ResourceManager.Instance.Load<Sprite>(SKILL_BG_PATH);
			introduceText.transform.parent.gameObject.SetActive (true);
			introduceText.text = Singleton<SkillManager>.Instance.GetSkillById ((int)id).Description;
			SkillCardCount.gameObject.SetActive (true);
			SkillCardCount.text = count.ToString();
			break;
		// Types 6 to 8 share the appearance panel.
		case 6:
		case 7:
		case 8:
			facade.SetActive (true);
			InitAppearanceInfo (id, count);
			break;
		// Type 9 sells count coins for a flat gem price: the price text shows gemPrice
		// unmultiplied, and the gem icon is forced on.
		case 9:
			itemnameText.text = "Coin";
			introduceText.transform.parent.gameObject.SetActive (false);
			itemImage.sprite = ResourceManager.Instance.Load<Sprite>(COIN_ICON_PATH);
			itemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 300);
			bg_Image.sprite = ResourceManager.Instance.Load<Sprite>(COIN_BG_PATH);
			coinCountText.gameObject.SetActive (true);
			coinCountText.text = count.ToString();
			priceText.text = gemPrice.ToString();
			CoinIcon.SetActive (false);
			GemIcon.SetActive (true);
			break;
		}
		BuyBtn.onClick.AddListener (() => {
			BuyItem ();
		});
	}


	public void BuyItem ()
	{
        // The purchase attempt runs only on the first click; CloseWindow below runs on every
        // click.
        if (clicked == false)
        {
            clicked = true;
            // The balance is compared with the unrounded total gemPrice * count.
            if (gemPrice > 0 && itemType != 9) {
                //钻石购买
                if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond < gemPrice * count)
                {
                    // When diamonds fall short, only the tip is shown; the second test then fails
                    // and nothing is sent.
                    storeView.ShowTip(TipType.GoBuyGem, StorePart.GemStore, BuyGemHandler);
                }
                if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond >= gemPrice * count)
                {
                    BuyDiscountItemMsg msg = new BuyDiscountItemMsg();
                    msg.Id = guid;
                    Singleton<Game>.Instance.SendExternalMsg(msg);
                }
            }
            else if (coinPrice > 0 && itemType != 9)
            {
                //金币购买
                if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount < coinPrice * count)
                {
                    storeView.ShowTip(TipType.GoBuyCoin, StorePart.GemStore, BuyGemHandler,true);
                }
                if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount >= coinPrice * count && Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond>=gemPrice*count)
                {
                    BuyDiscountItemMsg msg = new BuyDiscountItemMsg();
                    msg.Id = guid;
                    Singleton<Game>.Instance.SendExternalMsg(msg);
                }
            }

			// Coin packs compare diamonds with gemPrice alone, matching the flat price shown by
			// SetParams.
			if (itemType == 9) {
				if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond < gemPrice ) {
                    storeView.ShowTip(TipType.GoBuyGem, StorePart.GemStore, BuyGemHandler);
				}
				if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond >= gemPrice ) {
					BuyDiscountItemMsg msg = new BuyDiscountItemMsg ();
					msg.Id = guid;
					Singleton<Game>.Instance.SendExternalMsg (msg);
				}
			}
        }
		CloseWindow ();
	}

    /// <summary>
    /// Shortage-tip callback; switches the store to the combined gem and coin page and forwards
    /// isEnd.
    /// </summary>
    void BuyGemHandler(bool isEnd = false)
    {
        storeView.ShowShoppingItem(StorePart.GemAndCoinStore, isEnd);
    }

	/// <summary>
	/// Fills the equipment panel for id; the card count shown is the purchase count.
	/// </summary>
	void InitEquipInfo (uint id,int count)
	{
		Equipment info = EquipManager.Instance.GetEquipment (id);
		itemnameText.text = info.name;
		itemImage.sprite = ResourceManager.Instance.Load<Sprite>(info.iconPath ());
		equipPartText.text = EquipPartHelper.GetString (info.part);
		equipCardCountText.text = count.ToString();
		rareText.text = EquipRarityHelper.GetRarityStr (info.rarity);
		EquipUpAttr attr = EquipManager.Instance.GetEquipAttribute (id);
		EquipUpAttr maxAttr = EquipManager.Instance.GetMaxLvAttribute (id);
		prefabAttrSignle = ResourceManager.Instance.Load<GameObject> (SINGLE_ATTRIBUTE_PATH);
		// i counts the filled rows; it indexes attrShow and, after the loops, marks where hiding
		// starts.
		int i = 0;
		if (!info.canUpgrade) {
			// Walks the five attribute slots 0 to 4 and skips any whose current value is 0, so an
			// item with two nonzero stats fills rows 0 and 1.
			for (int j = 0; j < 5; j++) {
				if (attr.currentAttr ((EquipUpAttr.AttrName)j) == 0) {
					continue;
				}
				// A new row is created under the attribute container only when the pool has no row
				// at index i.
				if (attrShow.Count <= i) {
					attrShow.Add (Instantiate<GameObject> (prefabAttrSignle, attribute).GetComponent<VC_Attribute> ());
				}
				attrShow [i].gameObject.SetActive (true);
				attrShow [i].SetValue (attr.currentAttr ((EquipUpAttr.AttrName)j), attr.currentRatio ((EquipUpAttr.AttrName)j), attr.maxRatio ((EquipUpAttr.AttrName)j), EquipUpAttr.GetString ((EquipUpAttr.AttrName)j), true);
				i++;
			}
		} else {
			// Upgradable equipment uses the SetValue overload that also takes the next-level
			// ratio; otherwise this loop matches the one above.
			for (int j = 0; j < 5; j++) {
				if (attr.currentAttr ((EquipUpAttr.AttrName)j) == 0) {
					continue;
				}
				if (attrShow.Count <= i) {
					attrShow.Add (Instantiate<GameObject> (prefabAttrSignle, attribute).GetComponent<VC_Attribute> ());
				}
				attrShow [i].gameObject.SetActive (true);
				attrShow [i].SetValue (attr.currentAttr ((EquipUpAttr.AttrName)j), attr.currentRatio ((EquipUpAttr.AttrName)j), attr.maxRatio ((EquipUpAttr.AttrName)j), attr.nextRatio ((EquipUpAttr.AttrName)j), EquipUpAttr.GetString ((EquipUpAttr.AttrName)j), true);
				i++;

			}
		}
		// Every reused row past the filled ones is hidden.
		for (int j = i; j < attrShow.Count; j++) {
			attrShow [j].gameObject.SetActive (false);
		}
	}

	void InitAppearanceInfo (uint id,int count)
	{
		prefabStart = ResourceManager.Instance.Load<GameObject>(START_PATH);
		itemImage.sprite = ResourceManager.Instance.Load<Sprite>(BaseAppearanceHelper.GetIconPath(EquipManager.Instance.GetBaseAppearance(id)));
		bg_Image.sprite = ResourceManager.Instance.Load<Sprite>(APPEAARANCE_BG_PATH);
		BaseAppearance targetAppearance = EquipManager.Instance.GetBaseAppearance (id);
		facadeCardCountText.text = count.ToString();
		// The item name shows the appearance's part.
		itemnameText.text = Appearance.GetPartStr (targetAppearance.Part);
		// One star is instantiated per rarity point; earlier stars are removed first.
		foreach (Transform child in startContent) {
			// Destroy takes effect after the current frame, so removing children while enumerating
			// startContent skips none of them.
			Destroy (child.gameObject);
		}
		// A rarity of 3 yields three stars; a rarity of 0 or less yields none.
		for (int i = 0; i < targetAppearance.Rarity; i++) {
			Instantiate<GameObject> (prefabStart, startContent);
		}
	}
}

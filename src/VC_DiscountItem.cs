/*
 * Fills in one discounted store tile from the values handed to SetParams. On the first call it
 * caches its child widgets and hides the optional ones. It then writes the discount label and the
 * price in gems or coins, and picks the background, name and icon from the type code. Last, it
 * either wires the buy button to open the purchase window or greys the tile out as already bought.
 * Init must run before anything else touches the cached fields, which is why SetParams calls it
 * behind the inited flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
public class VC_DiscountItem : MonoBehaviour {

    /// <summary>
    /// Red, green and blue are equal and alpha is 1, so tinting with this colour dims a widget to
    /// grey without making it transparent.
    /// </summary>
    private Color grayColor = new Color (0.5294118f, 0.5294118f, 0.5294118f, 1.0f); 

    /// <summary>
    /// Resource paths for sprites loaded through ResourceManager. SetParams picks a background from
    /// these by type code and a discount badge by percentage.
    /// </summary>
    private const string APPERANCE_BG = "UI/Store/block_appearance";
	private const string CHEST_BG = "UI/Store/block_box";
	private const string COIN_BG = "UI/Store/block_coin";
	private const string EQUIP_BG = "UI/Store/block_equip";
	private const string DIAMOND_BG = "UI/Store/block_jewel";
	private const string SKILL_BG = "UI/Store/block_skill";
	private const string DISCOUNT_ICON1_BG = "UI/Store/icon_discount";
	private const string DISCOUNT_ICON2_BG = "UI/Store/icon_discount02";
	private const string COIN_ICON_PATH = "UI/Store/coin_1";
    private const string COMMON_EQUIP_BG_PATH = "UI/Store/block_equip_common";
	private const string RARE_EQUIP_BG_PATH = "UI/Store/block_equip_rare";
    private const string EPIC_EQUIP_BG_PATH = "UI/Store/block_equip_epic";
	private const string COIN_ICON = "Common/coin";

	private Image backImage;
	private Text offCountText;
	private Text offText;
	private Text ItemName;
	private Image iconImage;

	private Text countText;
	private Image card_image;
	private Text currentPriceText;

	private Text beforePriceText;
	private Image discountIcon;
    
    private Text coinCountText;
    private Image coinContentImage;

	private Text BoughtTipText;

	private GameObject coin;
	private GameObject diamond;
	private GameObject before_coin;
	private GameObject before_diamond;
    private Button buyButton;
    private GameObject X_Text;

	private GameObject boughtShow;

    /// <summary>
    /// Cached by SetParams. guid is read through this.guid when the buy button is clicked, so the
    /// latest SetParams value is the one sent.
    /// </summary>
    private uint id;
    private int count;
    private int gemPrice;
    private int coinPrice;
    private uint guid;

	/// <summary>
	/// Set by Init so the child lookups run once per component, on the first SetParams call.
	/// </summary>
	private bool inited;

    /// <summary>
    /// Caches the button, background and every child widget by name. It then hides the coin and
    /// diamond icons, the coin-count widgets and the bought overlay, so each SetParams starts from
    /// a blank state. A missing child name throws here.
    /// </summary>
    void Init()
	{
        inited = true;

        buyButton = transform.GetComponent<Button>();

        backImage = transform.GetComponent<Image>();

        discountIcon  = transform.FindChildRecursive("Discount_Icon").GetComponent<Image>();

        offCountText = transform.FindChildRecursive("OffCountText").GetComponent<Text>();
        offText = transform.FindChildRecursive("OffText").GetComponent<Text>();

        iconImage = transform.FindChildRecursive ("Icon").GetComponent<Image>();
        // The lookups are nested: X_Text is searched under Icon and card_image under X_Text, so
        // the prefab must keep that nesting.
        X_Text = iconImage.transform.FindChildRecursive("Text").gameObject;
        card_image = X_Text.transform.FindChildRecursive("Image").GetComponent<Image>();
		countText = transform.FindChildRecursive ("ContentCountText").GetComponent<Text>();

        currentPriceText = transform.FindChildRecursive ("CurrentPriceText").GetComponent<Text>();
        beforePriceText = transform.FindChildRecursive ("Before_DiscountsPrice").GetComponent<Text>();

        coin = transform.FindChildRecursive("CoinIcon").gameObject;
        diamond = transform.FindChildRecursive("zuanshiIcon").gameObject;
        before_coin = transform.FindChildRecursive("BeforeCoinIcon").gameObject;
        before_diamond = transform.FindChildRecursive("BeforezuanshiIcon").gameObject;

        ItemName = transform.FindChildRecursive("ItemName").GetComponent<Text>();

        boughtShow = transform.FindChildRecursive("Bought_show").gameObject;
        coinCountText = transform.FindChildRecursive ("CoinCountText").GetComponent<Text>();

        coinCountText.gameObject.SetActive(false);

        coinContentImage = transform.FindChildRecursive("CoinImage").GetComponent<Image>();
        coinContentImage.gameObject.SetActive(false);

        boughtShow.SetActive(false);
        coin.SetActive(false);
        diamond.SetActive(false);

        before_coin.SetActive(false);
        before_diamond.SetActive(false);
    }

    /// <summary>
    /// The order is: lazy Init, discount label, price block, type-specific visuals, then bought
    /// state. A type code outside 1 to 9 leaves the background, name and icon as they were. A
    /// bounghCount other than 0 or 1 neither wires the button nor greys the tile.
    /// </summary>
    public void SetParams(int type, int off, uint id, float gemPrice, int coinPrice, int count, uint guid, int bounghCount, int originalPrice) {
        if (!inited) {
            Init ();
		}
		offCountText.text = off.ToString () + "%";

		offText.text = "OFF";
        this.id = id;
        this.guid = guid;
        this.count = count;
        this.coinPrice = coinPrice;

        countText.text = count.ToString();

		// Strictly above 30 picks the first badge. For example, off = 31 gives icon_discount, and
		// off = 30 gives icon_discount02.
		if (off > 30) {
			discountIcon.sprite = ResourceManager.Instance.Load<Sprite>(DISCOUNT_ICON1_BG);
		} else {
			discountIcon.sprite = ResourceManager.Instance.Load<Sprite>(DISCOUNT_ICON2_BG);
		}

		// A gem price wins over a coin price. The 0.00001 threshold treats tiny float values as
		// zero. For example, gemPrice 2.5 and count 3 give Floor(7.5), shown as "7". Type 9 is
		// excluded because its switch case writes its own price.
		if (gemPrice > 0.00001 && type != 9) {
		    currentPriceText.text = Mathf.Floor(gemPrice * count).ToString();

			beforePriceText.text = StrikeThrough (originalPrice.ToString() );

			coin.SetActive (false);
			diamond.SetActive (true);

			before_coin.SetActive (false);
			before_diamond.SetActive (true);
            coinCountText.gameObject.SetActive(false);
		}
        else if(coinPrice != 0 && type != 9)
		{
            // The coin price is an integer multiplied by count, for example 50 × 4 shows "200". If
            // neither branch runs, the price texts keep their previous contents.
            currentPriceText.text = (coinPrice * count).ToString();

            // In this branch gemPrice is at most 0.00001, so the struck-through original price is
            // written only when gemPrice is zero or negative.
            if(gemPrice <= 0)
            {
                beforePriceText.text = StrikeThrough(originalPrice.ToString());
            }

            coin.SetActive(true);
            diamond.SetActive(false);


            before_coin.SetActive(true);
            before_diamond.SetActive(false);
            coinCountText.gameObject.SetActive(false);
        }

        switch (type)
        {
            case 1:
				backImage.sprite = ResourceManager.Instance.Load<Sprite>(CHEST_BG);

				// The chest name lookup uses integer division of id by 100, for example 301 gives
				// 3, while the icon lookup gets the full id.
				ItemName.text = ChestManager.Instance.getChestName(id / 100);
				iconImage.sprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.GetIconFromLvId(id));
                // Only this exact id gets the larger icon size. Every other chest id keeps the
                // prefab's size.
                if (id == 301) {
                    iconImage.rectTransform.sizeDelta = new Vector2(366f, 280f);
                }
                X_Text.gameObject.SetActive(false);
				countText.gameObject.SetActive (false);
                break;
            case 2:
                backImage.sprite = ResourceManager.Instance.Load<Sprite>(COMMON_EQUIP_BG_PATH);
                ItemName.text = EquipManager.Instance.GetEquipment(id).name;
				iconImage.sprite = ResourceManager.Instance.Load<Sprite>(EquipManager.Instance.GetEquipment(id).iconPath());
                break;
            case 3:
                backImage.sprite = ResourceManager.Instance.Load<Sprite>(RARE_EQUIP_BG_PATH);
				ItemName.text = EquipManager.Instance.GetEquipment(id).name;
                iconImage.sprite = ResourceManager.Instance.Load<Sprite>(EquipManager.Instance.GetEquipment(id).iconPath());
                break;
            case 4:
                backImage.sprite = ResourceManager.Instance.Load<Sprite>(EPIC_EQUIP_BG_PATH);

				ItemName.text = EquipManager.Instance.GetEquipment(id).name;
                iconImage.sprite = ResourceManager.Instance.Load<Sprite>(EquipManager.Instance.GetEquipment(id).iconPath());
                break;
            case 5:
				backImage.sprite = ResourceManager.Instance.Load<Sprite>(SKILL_BG);
				ItemName.text = SkillManager.Instance.GetSkillById ((int)id).SkillName;
				iconImage.sprite = ResourceManager.Instance.Load<Sprite> (SkillManager.Instance.GetSkillById ((int)id).getIconPath ());

				card_image.gameObject.SetActive (false);
				// Hides the card image and moves X_Text and the count text 30 units left from
				// their current local positions. The z value is forced to 0.
				Vector3 X_pos = X_Text.GetComponent<RectTransform> ().localPosition;

				X_Text.GetComponent<RectTransform> ().localPosition = new Vector3 (X_pos.x - 30.0f, X_pos.y, 0f);
				Vector3 count_text_pos = countText.GetComponent<RectTransform> ().localPosition;
				countText.GetComponent<RectTransform> ().localPosition = new Vector3 (count_text_pos.x - 30.0f, count_text_pos.y, 0f);

                break;
            case 6:
            case 7:
            case 8:
				backImage.sprite = ResourceManager.Instance.Load<Sprite>(APPERANCE_BG);
				// Types 6, 7 and 8 share one path. The name comes from the appearance's part, not
				// from a per-item name, and the icon is fixed at 230 × 230.
				Pk2Proto.BaseAppearance _appearance = EquipManager.Instance.GetBaseAppearance (id);
				ItemName.text = Appearance.GetPartStr (_appearance.Part);
				iconImage.sprite = ResourceManager.Instance.Load<Sprite>(BaseAppearanceHelper.GetIconPath(EquipManager.Instance.GetBaseAppearance(id)));

                iconImage.rectTransform.sizeDelta = new Vector2(230, 230);

				break;
            case 9://currency
                backImage.sprite = ResourceManager.Instance.Load<Sprite>(COIN_BG);
                countText.gameObject.SetActive(false);
                X_Text.SetActive(false);
                ItemName.text = "Coin";

                coinCountText.gameObject.SetActive(true);
                coinContentImage.gameObject.SetActive(true);
                // For currency, count is the amount of coins shown in coinCountText, while the
                // usual count text and X_Text stay hidden.
                coinCountText.text = count.ToString();
                iconImage.sprite = ResourceManager.Instance.Load<Sprite>(COIN_ICON_PATH);

                iconImage.rectTransform.sizeDelta = new Vector2(400, 300);

                // The gem price is shown as given, not multiplied by count. If it is not above the
                // threshold, the price texts and icons are left as they were.
                if (gemPrice > 0.00001) {
                    currentPriceText.text = gemPrice.ToString ();
                    beforePriceText.text = StrikeThrough( originalPrice.ToString() );

                    coin.SetActive (false);
                    diamond.SetActive (true);
                    before_coin.SetActive (false);
                    before_diamond.SetActive (true);
                }

                break;
            default:
            break;
        }

        // 0 wires the buy button. 1 greys the tile and shows the bought overlay.
        if (bounghCount == 0)
		{//没有买过
            // The lambda captures the call's parameters, and this.guid is read when the button is
            // clicked. Each call adds a listener and removes none.
            buyButton.onClick.AddListener (() => {Singleton<ViewManager>.Instance.OpenWindow("Store/DiscountItemBuyView", false, type, off, id, gemPrice, coinPrice, count, this.guid);});
		}
		else if(bounghCount == 1)
		{//买过
			backImage.color = grayColor;
			discountIcon.color = grayColor;

			iconImage.color = grayColor;

			card_image.color = grayColor;
			offCountText.transform.GetComponent<Outline> ().effectColor = grayColor;
			offText.transform.GetComponent<Outline> ().effectColor = grayColor;

			coin.GetComponent<Image> ().color = grayColor;
			diamond.GetComponent<Image> ().color = grayColor;

			before_coin.GetComponent<Image> ().color = grayColor;
			before_diamond.GetComponent<Image> ().color = grayColor;

			boughtShow.SetActive (true);

			X_Text.GetComponent<Outline> ().enabled = false;
			X_Text.GetComponent<Text> ().color = grayColor;
			countText.GetComponent<Outline> ().enabled = false;
			countText.GetComponent<Text> ().color = grayColor;

			coinCountText.color = grayColor;
            coinContentImage.color = grayColor;
		}
	}

	/// <summary>
	/// Puts U+0336 (combining long stroke overlay) before the string and after each character. For
	/// example, "120" becomes the overlay, then "1", overlay, "2", overlay, "0", overlay. An empty
	/// string yields the overlay character alone.
	/// </summary>
	public string StrikeThrough(string s)
	{
		string strikethrough = string.Empty + '\u0336';
		foreach (char c in s)
		{
			strikethrough = strikethrough + c + '\u0336';
		}
		return strikethrough;
	} 

}

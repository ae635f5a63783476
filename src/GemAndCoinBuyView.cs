/*
 * Purchase dialog for one gem or coin pack, opened with a GemContentData as its first parameter.
 * OnOpen finds the child widgets by name, hides both count badges and the gem icon, wires the
 * close button, and hands the data to SetParams. SetParams fills in the name, amount, price text
 * and sprites, then binds the buy button to BuyChest. BuyChest maps the pack id to a store SKU
 * through IdToSku and passes it to PayManager. The clicked flag, cleared on every open, lets a
 * purchase be sent once per opening.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class GemAndCoinBuyView : UIWindowBase
{
    private const string GEM_BG_PATH = "UI/Store/block_jewel 1";
    private const string COIN_BG_PATH = "UI/Store/block_coin 1";
    private const string COIN_ICON_PATH = "UI/Store/";
    private const string GEM_ICON_PATH = "UI/Store/";

    private Image m_Image;
    private NewStoreView StoreView;

    #region View
    private Text NameText;
    private Image IconImage;
    private Text IntroduceText;
    private Image gem_count_image;
    private Image coin_count_image;
    private Text CountText;
    private Button BuyBtn;
    private Text PriceText;
    private Text CashPriceText;
    private GameObject GemIcon;
    private Button CloseButton;
    #endregion

    private int price;
    private uint packId;
    private BuyType ShopType;
    private bool Inited = false;
    private bool clicked = false;
    /// <summary>
    /// Widget lookups run on every open, so the prefab must contain every named child; a missing
    /// name makes GetComponent run on a null result and throws.
    /// </summary>
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        clicked = false;
        StoreView = FindObjectOfType<NewStoreView>();

        m_Image = transform.FindChildRecursive("Win_BG").GetComponent<Image>();
        NameText = transform.FindChildRecursive("NameText").GetComponent<Text>();
        IconImage = transform.FindChildRecursive("IconImage").GetComponent<Image>();
        IntroduceText = transform.FindChildRecursive("IntroduceText").GetComponent<Text>();
        CountText = transform.FindChildRecursive("CountText").GetComponent<Text>();
        // Both count badges are searched under CountText rather than the window root and start
        // hidden; SetParams then turns on exactly one of them.
        gem_count_image = CountText.transform.FindChildRecursive("GemCountImage").GetComponent<Image>();
        gem_count_image.gameObject.SetActive(false);
        coin_count_image = CountText.transform.FindChildRecursive("CoinCountImage").GetComponent<Image>();
        coin_count_image.gameObject.SetActive(false);
        BuyBtn = transform.FindChildRecursive("BuyBtn").GetComponent<Button>();
        PriceText = transform.FindChildRecursive("PriceText").GetComponent<Text>();
        CashPriceText = transform.FindChildRecursive("CashPriceText").GetComponent<Text>();
        GemIcon = transform.FindChildRecursive("GemIcon").gameObject;
        GemIcon.SetActive(false);
        CloseButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        CloseButton.onClick.AddListener(() => { CloseWindow(); });

        // paras[0] must be a GemContentData; any other type becomes null through as, and SetParams
        // then throws on data.Name.
        GemContentData data = paras[0] as GemContentData;
        SetParams(data);
    }

    /// <summary>
    /// CashPriceText is shown and PriceText hidden in both branches. The cash text changes only
    /// when GemPackPriceInfo has this id, otherwise it keeps its previous content. A cash pack
    /// shows the coin count badge over the gem background, and a non-cash pack shows the gem badge
    /// over the coin background.
    /// </summary>
    public void SetParams(GemContentData data)
    {
        NameText.text = TextManager.Instance[data.Name];
        CountText.text = data.Amount.ToString();
        if (data.Iscash)
        {
            CashPriceText.gameObject.SetActive(true);
            PriceText.gameObject.SetActive(false);
            if(PayManager.Instance.GemPackPriceInfo.ContainsKey(data.Id))
            {
                CashPriceText.text = PayManager.Instance.GemPackPriceInfo[data.Id];
            }
            ShopType = Pk2Proto.BuyType.Cash;
            coin_count_image.gameObject.SetActive(true);
            m_Image.sprite = ResourceManager.Instance.Load<Sprite>(GEM_BG_PATH);
            IconImage.sprite = ResourceManager.Instance.Load<Sprite>(COIN_ICON_PATH + data.Icon);
        }
        else
        {
            CashPriceText.gameObject.SetActive(true);
            PriceText.gameObject.SetActive(false);
            if (PayManager.Instance.GemPackPriceInfo.ContainsKey(data.Id))
            {
                CashPriceText.text = PayManager.Instance.GemPackPriceInfo[data.Id];
            }
            PriceText.text = data.Price.ToString();
            // Both branches set ShopType to Cash, so BuyChest sends a SKU to PayManager for either
            // kind of pack.
            ShopType = Pk2Proto.BuyType.Cash;
            gem_count_image.gameObject.SetActive(true);
            m_Image.sprite = ResourceManager.Instance.Load<Sprite>(COIN_BG_PATH);
            IconImage.sprite = ResourceManager.Instance.Load<Sprite>(COIN_ICON_PATH + data.Icon);
        }
        // The handler captures this call's data, so the buy button purchases the pack that is on
        // screen.
        BuyBtn.onClick.AddListener(() => { BuyChest(data); });
    }

    /// <summary>
    /// The first click sets clicked, sends the SKU when ShopType is Cash, and closes the window. A
    /// click that arrives after clicked is set only closes the window, so at most one purchase
    /// request goes out per opening.
    /// </summary>
    private void BuyChest(GemContentData data)
    {
        if(clicked)
        {
            CloseWindow();
            return;
        }
        clicked = true;
        if(ShopType == Pk2Proto.BuyType.Cash)
        {
            Debug.LogError("Faqizhifu");
            PayManager.Instance.UnityToAndroid(IdToSku(data.Id));
        }
        CloseWindow();
    }

    /// <summary>
    /// Ids 1 to 6 map to gempack_1 to gempack_6 and ids 7 to 9 to coinpack_1 to coinpack_3; for
    /// example, id 8 gives coinpack_2. Any other id leaves sku empty, and that empty string is what
    /// gets passed on.
    /// </summary>
    private string IdToSku(uint id)
    {

        string sku =  string.Empty;

        switch(id)
        {
            case 1:
                sku = "gempack_1";
                break;
            case 2:
                sku = "gempack_2";
                break;
            case 3:
                sku = "gempack_3";
                break;
            case 4:
                sku = "gempack_4";
                break;
            case 5:
                sku = "gempack_5";
                break;
            case 6:
                sku = "gempack_6";
                break;
            case 7:
                sku = "coinpack_1";
                break;
            case 8:
                sku = "coinpack_2";
                break;
            case 9:
                sku = "coinpack_3";
                break;
        }

        return sku;
    }

    private void BuyGemHandler()
    {
    }

}

/*
 * Purchase dialog for a gift bag, opened with a NewGiftBag as its first parameter. OnOpen finds
 * the widgets, hides both currency icons and wires the close button. SetParams then stores the
 * pack id and fills in the price from PayManager's gift pack price map.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class GiftBagBuyView : UIWindowBase
{
    private const string ICON_PATH = "UI/AbilityIcons/";

    private NewStoreView StoreView;

    #region View
    private Text bagnameText;
    private Image bagImage;
    private Text introduceText;
    private Button BuyBtn;
    private Text priceText;
    private GameObject CoinIcon;
    private GameObject GemIcon;
    private Button CloseButton;
    #endregion

    private uint id;
    private int count;
    private int gemPrice;
    private int coinPrice;
    private uint guid;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        StoreView = FindObjectOfType<NewStoreView>();

        bagnameText = transform.FindChildRecursive("BagNameText").GetComponent<Text>();
        bagImage = transform.FindChildRecursive("BagImage").GetComponent<Image>();
        introduceText = transform.FindChildRecursive("IntroduceText").GetComponent<Text>();
        BuyBtn = transform.FindChildRecursive("BuyBtn").GetComponent<Button>();
        priceText = transform.FindChildRecursive("PriceText").GetComponent<Text>();
        CoinIcon = transform.FindChildRecursive("CoinIcon").gameObject;
        GemIcon = transform.FindChildRecursive("GemIcon").gameObject;
        CoinIcon.SetActive(false);
        GemIcon.SetActive(false);
        CloseButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        CloseButton.onClick.AddListener(() => { CloseWindow(); });

        // paras[0] must be a NewGiftBag; any other type becomes null through as, and SetParams
        // throws on dataBag.Packid.
        NewGiftBag data = paras[0] as NewGiftBag;
        SetParams(data);
    }
    /// <summary>
    /// Only the id and the price text are set here. The price text changes only when
    /// GiftPackPriceInfo has this Packid, and every other widget keeps its prefab content.
    /// </summary>
    public void SetParams(NewGiftBag dataBag)
    {
        id = dataBag.Packid;
        if( PayManager.Instance.GiftPackPriceInfo.ContainsKey(dataBag.Packid))
        {
            priceText.text = PayManager.Instance.GiftPackPriceInfo[dataBag.Packid];
        }
    }

    /// <summary>
    /// Switches the store view to the GemStore section, passing false as its second argument.
    /// </summary>
    private void BuyGemHandler()
    {
        StoreView.ShowShoppingItem(StorePart.GemStore, false);
    }

}

/*
 * One tile in the gem and coin store list. SetParams fills the tile from a GemContentData: name,
 * formatted amount, optional tag, price text and sprites picked by Iscash, and a Best Value or
 * Most Popular tip. Clicking the tile opens the GemAndCoinBuyView window with the same data, and
 * that window reads the data from its first parameter.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class GemOrCoinPack : MonoBehaviour
{
    private const string GEM_BG_PATH = "UI/Store/block_jewel";
    private const string COIN_BG_PATH = "UI/Store/block_coin";
    private const string COIN_PACK_ICON_PATH = "UI/Store/";
    private const string GEM_PACK_ICON_PATH = "UI/Store/";
    private const string COIN_PATH = "UI/Common/coin";
    private const string GEM_PATH = "UI/Common/diamond";
    private Image bg_image;
    private Text NameText;
    private Image ItemIcon;
    private Text priceText;
    private Text cashPriceText;
    private GameObject Tip;
    private Text tipText;


    private bool inited = false;
    private uint id;

    private GameObject tag;
    private Text tagText;

    private GameObject gemicon;

    private Image contentImage;
    private Text contentText;

    private Button BuyBtn;
    #region View
    /// <summary>
    /// Looks up the tile's child widgets by name and hides Tip and Tag, so they appear only when
    /// SetParams finds a reason to show them.
    /// </summary>
    private void Init()
    {
        if (!inited)
        {
            bg_image = transform.FindChildRecursive("bg").GetComponent<Image>();
            NameText = transform.FindChildRecursive("ItemName").GetComponent<Text>();
            ItemIcon = transform.FindChildRecursive("ItemIcon").GetComponent<Image>();
            priceText = transform.FindChildRecursive("PriceText").GetComponent<Text>();
            cashPriceText = transform.FindChildRecursive("CashPriceText").GetComponent<Text>();
            Tip = transform.FindChildRecursive("Tip").gameObject;
            Tip.SetActive(false);
            tipText = Tip.transform.FindChildRecursive("Text").GetComponent<Text>();

            tag = transform.FindChildRecursive("Tag").gameObject;
            tag.SetActive(false);
            tagText = tag.transform.FindChildRecursive("TagText").GetComponent<Text>();

            contentImage = transform.FindChildRecursive("ContentImage").GetComponent<Image>();
            contentText = transform.FindChildRecursive("ContentText").GetComponent<Text>();
            // The Button sits on the tile's own GameObject, so a click anywhere on the tile starts
            // the purchase flow.
            BuyBtn = transform.GetComponent<Button>();
        }
    }
    #endregion
    public void SetParams(GemContentData packdata)
    {
        Init();
        id = packdata.Id;
        NameText.text = TextManager.Instance[packdata.Name];
        contentText.text = GetValueHelper.Instance.GetValue(packdata.Amount);
        // A null or empty Tag hides the tag badge; any other value is shown as written, without a
        // TextManager lookup.
        if (string.IsNullOrEmpty(packdata.Tag))
        {
            tag.SetActive(false);
        }
        else
        {
            tag.SetActive(true);
            tagText.text = packdata.Tag;
        }
        // Non-cash packs get the coin background, coin content icon and coin pack icon, and cash
        // packs get the gem versions. Both branches show cashPriceText from GemPackPriceInfo and
        // keep the previous text when that map has no entry for this id.
        if (!packdata.Iscash)
        {
            cashPriceText.gameObject.SetActive(true);
            priceText.gameObject.SetActive(false);
            if(PayManager.Instance.GemPackPriceInfo.ContainsKey(packdata.Id))
            {
                cashPriceText.text = PayManager.Instance.GemPackPriceInfo[packdata.Id];
            }
            bg_image.sprite = ResourceManager.Instance.Load<Sprite>(COIN_BG_PATH);
            contentImage.sprite = ResourceManager.Instance.Load<Sprite>(COIN_PATH);
            ItemIcon.sprite = ResourceManager.Instance.Load<Sprite>(COIN_PACK_ICON_PATH + packdata.Icon);
        }
        else
        {
            cashPriceText.gameObject.SetActive(true);
            priceText.gameObject.SetActive(false);
            if(PayManager.Instance.GemPackPriceInfo.ContainsKey(packdata.Id))
            {
                cashPriceText.text = PayManager.Instance.GemPackPriceInfo[packdata.Id];
            }
            bg_image.sprite = ResourceManager.Instance.Load<Sprite>(GEM_BG_PATH);
            contentImage.sprite = ResourceManager.Instance.Load<Sprite>(GEM_PATH);
            ItemIcon.sprite = ResourceManager.Instance.Load<Sprite>(GEM_PACK_ICON_PATH + packdata.Icon);
        }

        // Both checks can pass; when Bestvalue and MostPopular are both non-zero, the tip shows
        // the MostPopular text because it is written last.
        if (packdata.Bestvalue != 0)
        {
            Tip.SetActive(true);
            tipText.text = TextManager.Instance["TXT_00613"];
        }
        if (packdata.MostPopular != 0)
        {
            Tip.SetActive(true);
            tipText.text = TextManager.Instance["TXT_00614"];
        }
        // Each call adds another listener without removing earlier ones. Both branches open the
        // same window with packdata, so Iscash only affects how that window renders the pack.
        BuyBtn.onClick.AddListener(() =>
        {
            if (!packdata.Iscash)
            {
                ViewManager.Instance.OpenWindow("Store/GemAndCoinBuyView", false, packdata);
            }
            else if (packdata.Iscash)
            {
                ViewManager.Instance.OpenWindow("Store/GemAndCoinBuyView", false, packdata);
            }
        });
    }
}

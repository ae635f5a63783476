/*
 * Fills one chest entry in the store from ChSChestData: the name from the chest type, an optional
 * tag tip, the icon, a price in gems or coins, and a button that opens the chest buy window with
 * that data. The second index of ChestLvId is split so the hundreds give the chest type, and the
 * coin price comes from the store's coin price table at the player's MaxStaNum level.
 */
using System.Linq;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class VC_StoreChestPrefab : MonoBehaviour
{
    #region private

    private Text nameText;
    private Image chestImage;
    private const string CHEST_BG = "UI/Store/block_box";//背景
    private Text priceText;
    private Button chestButton;
    private Text contentTipText;
    private GameObject ContentTip;
    private GameObject GemIcon;
    private GameObject CoinIcon;
    private Text lvText;
    #endregion


    /// <summary>
    /// Size given to the chest image only when the second index is 301.
    /// </summary>
    private Vector2 specail_chest = new Vector2(366f, 280f);
    /// <summary>
    /// Finds the children, then hides the level text and both currency icons; SetParams turns on
    /// the ones that apply.
    /// </summary>
    private void Init()
    {
        nameText = transform.FindChildRecursive("nameText").GetComponent<Text>();
        chestImage = transform.FindChildRecursive("ChestIcon").GetComponent<Image>();
        priceText = transform.FindChildRecursive("PriceText").GetComponent<Text>();

        lvText = transform.FindChildRecursive("LvText").GetComponent<Text>();
        lvText.gameObject.SetActive(false);
        chestButton = transform.GetComponent<Button>();
        contentTipText = transform.FindChildRecursive("ContentTipText").GetComponent<Text>();
        ContentTip = transform.FindChildRecursive("ContentTip").gameObject;

        GemIcon = transform.FindChildRecursive("GemIcon").gameObject;
        CoinIcon = transform.FindChildRecursive("CoinIcon").gameObject;
        GemIcon.SetActive(false);
        CoinIcon.SetActive(false);
    }
    public void SetParams(ChSChestData chestData)
    {
        Init();
        // For example, a second index of 301 gives type 3 and index 1; only the type is used, for
        // the name.
        int i=(int)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(chestData.ChestLvId);
        uint index = (uint)i % 100;
        int type = i / 100;
        nameText.text = ChestManager.Instance.getChestName((uint)type);

        // When Tag1 is non-empty the tip shows Tag1 as is, a newline, and Tag2 looked up as a text
        // key; otherwise the tip is hidden.
        if (!string.IsNullOrEmpty(chestData.Tag1))
        {

            contentTipText.text = chestData.Tag1 + "\n" + TextManager.Instance[chestData.Tag2];
        }
        else
        {
            ContentTip.SetActive(false);
        }
       
        chestImage.sprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.GetIconFromLvId((uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(chestData.ChestLvId)));

        if (Singleton<ECSIndexHelper>.Instance.GetSecondIndex(chestData.ChestLvId) == 301)
        {
            chestImage.GetComponent<RectTransform>().sizeDelta = specail_chest;
        }

        // A nonzero gem price wins; otherwise the coin price is the first ChestCoinPriceData entry
        // whose Lv equals MaxStaNum, and indexing [0] throws ArgumentOutOfRangeException if no
        // entry matches.
        if (chestData.GemPrice != 0)
        {
            lvText.gameObject.SetActive(false);
            priceText.text = chestData.GemPrice.ToString();
            GemIcon.SetActive(true);
        }
        else
        {
            priceText.text = StoreManager.Instance.chestStoreData.ChestCoinPriceData.Where(o => o.Lv == Singleton<DataCenter>.Instance.MaxStaNum).ToList()[0].Price.ToString();
            lvText.gameObject.SetActive(true);
            // The level label joins the TXT_00115 text with MaxStaNum.
            lvText.text = TextManager.Instance["TXT_00115"] + Singleton<DataCenter>.Instance.MaxStaNum;
            CoinIcon.SetActive(true);
        }
        // The lambda captures this call's chestData and passes it to the buy window.
        chestButton.onClick.AddListener(() =>
        {       
            Singleton<ViewManager>.Instance.OpenWindow("Store/ChestBuyView", false, new object[] { chestData });
        });
    }

  
}

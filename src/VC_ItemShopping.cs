/*
 * Fills one shop entry for a skill item from a Skill message: it caches child UI components, then
 * writes the name, icon, owned count, price and bundle size, and wires the entry's own button to
 * open the item buy window. SetParams calls Init first, so it is the only call a caller needs
 * before the entry is clicked.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class VC_ItemShopping : MonoBehaviour
{
    #region private

    private Text NameText;
    private Image ItemIcon;
    private Image PriceIcon;

    private const string ICON_PATH = "UI/AbilityIcons/";
    private const string GEN_PATH = "UI/Common/diamond";
    private const string COIN_PATH = "UI/Common/coin";
    private Text ContentCountText;
    private Text priceText;
    private GameObject Tip;
    private Text tipText;
    private Text IHaveCount;
    Pk2Proto.Skill currentItem;
    private Button GotoBuyBtn;
    #endregion

    private bool inited = false;
    /// <summary>
    /// Looks up the Text and Image components by child name anywhere below this transform, and the
    /// Button on this object itself, while inited is false; every write in SetParams depends on
    /// these lookups.
    /// </summary>
    private void Init()
    {
        if(!inited)
        {
            NameText = transform.FindChildRecursive("ItemName").GetComponent<Text>();
            ItemIcon = transform.FindChildRecursive("ItemIcon").GetComponent<Image>();
            ContentCountText = transform.FindChildRecursive("ContentCountText").GetComponent<Text>();
            priceText = transform.FindChildRecursive("PriceText").GetComponent<Text>();
            IHaveCount = transform.FindChildRecursive("IHaveCountText").GetComponent<Text>();
            GotoBuyBtn = transform.GetComponent<Button>();
            PriceIcon = transform.FindChildRecursive("zuanshiIcon").GetComponent<Image>();
        }
    }
    public void SetParams(Pk2Proto.Skill data)
    {
        Init();
        currentItem = data;
        NameText.text = TextManager.Instance[data.SkillData.Name];
        ItemIcon.sprite = ResourceManager.Instance.Load<Sprite>(ICON_PATH + data.SkillData.Icon);
        // The owned-count line is filled only when SkillManager has info for this skill and its
        // OwnedCount is nonzero; otherwise the count text object is hidden.
        if (SkillManager.Instance.GetSkillInfo(data.SkillId) != null && SkillManager.Instance.GetSkillInfo(data.SkillId).OwnedCount != 0)
        {
            IHaveCount.text = string.Format(TextManager.Instance["TXT_00545"], SkillManager.Instance.GetSkillInfo(data.SkillId).OwnedCount.ToString());
        }
        else
        {
            IHaveCount.gameObject.SetActive(false);
        }
        
        // A nonzero diamond price wins, so the coin price is shown only when PriceDiamond is 0;
        // for example PriceDiamond 0 and PriceCoin 500 gives the coin sprite and "500".
        if (data.SkillData.PriceDiamond!=0)
        {
            PriceIcon.sprite=ResourceManager.Instance.Load<Sprite>(GEN_PATH);
            priceText.text = data.SkillData.PriceDiamond.ToString();
        }
        else
        {
            PriceIcon.sprite = ResourceManager.Instance.Load<Sprite>(COIN_PATH);
            priceText.text = data.SkillData.PriceCoin.ToString();
        }
        
        ContentCountText.text = data.SkillData.Bundle.ToString();

        // The lambda reads currentItem when clicked, so the buy window gets the skill most
        // recently passed to SetParams.
        GotoBuyBtn.onClick.AddListener(() =>
        {
            ViewManager.Instance.OpenWindow("Store/ItemBuyView", false, new object[] { currentItem });
        });
    }
    /// <summary>
    /// To buy view
    /// </summary>
    void OpenItemBuyView()
    {
        // Opens the same window with the same argument as the button listener in SetParams.
        ViewManager.Instance.OpenWindow("Store/ItemBuyView",false, new object[] { currentItem });
    }
}

/*
 * Purchase dialog for a skill item paid in gems or coins, opened with a Pk2Proto.Skill as its
 * first parameter. OnOpen finds the widgets, sets the window background and passes the skill to
 * SetParams. SetParams picks the currency and binds the buy button to BuyItem. BuyItem compares
 * the player's balance from DataCenter with the price: when the balance is short it shows a tip
 * that can redirect to the gem and coin store, and otherwise it sends an ISShopItemMsg to the
 * server.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class ItemBuyView : UIWindowBase
{
    private const string ICON_PATH = "UI/AbilityIcons/";
    private const string BG_ICON = "UI/GoodsBoard/block_skill01";

    private NewStoreView StoreView;

    #region View
    private Text itemnameText;
    private Image itemImage;
    private Text introduceText;
    private Button BuyBtn;
    private Text priceText;
    private GameObject CoinIcon;
    private GameObject GemIcon;
    private Button CloseButton;
    private Text ContentCountText;
    private Pk2Proto.Skill data;
    private Image bgImage;
    #endregion

    private int price;
    private uint chestId;
    private BuyType ShopType;
    private bool Inited = false;

    private bool clicked = false;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        // Clearing clicked on each open allows one purchase per opening of the window.
        clicked = false;
        StoreView = FindObjectOfType<NewStoreView>();

        itemnameText = transform.FindChildRecursive("ItemNameText").GetComponent<Text>();
        itemImage = transform.FindChildRecursive("ItemImage").GetComponent<Image>();
        introduceText = transform.FindChildRecursive("IntroduceText").GetComponent<Text>();
        BuyBtn = transform.FindChildRecursive("BuyBtn").GetComponent<Button>();
        priceText = transform.FindChildRecursive("PriceText").GetComponent<Text>();
        CoinIcon = transform.FindChildRecursive("CoinIcon").gameObject;
        GemIcon = transform.FindChildRecursive("GemIcon").gameObject;
        CoinIcon.SetActive(false);
        GemIcon.SetActive(false);

        bgImage = transform.FindChildRecursive("Win_BG").GetComponent<Image>();
        bgImage.sprite = ResourceManager.Instance.Load<Sprite>(BG_ICON);

        CloseButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        CloseButton.onClick.AddListener(() => { CloseWindow(); });
        ContentCountText = transform.FindChildRecursive("CardCountText").GetComponent<Text>();

        // paras[0] must be a Pk2Proto.Skill; any other type becomes null through as, and SetParams
        // throws on data.SkillData.
        data = paras[0] as Pk2Proto.Skill;
        SetParams(data);
    }

    public void SetParams(Pk2Proto.Skill data)
    {
        itemnameText.text = TextManager.Instance[data.SkillData.Name];
        itemImage.sprite = ResourceManager.Instance.Load<Sprite>(ICON_PATH + data.SkillData.Icon);
        Debug.LogError(TextManager.Instance[data.SkillData.Description]);
        introduceText.text = TextManager.Instance[data.SkillData.Description];
        
        // Bundle is the quantity shown to the player, and BuyItem sends the same value as the
        // message Count.
        ContentCountText.text = data.SkillData.Bundle.ToString();
        // A non-zero PriceDiamond makes this a gem purchase. Otherwise the item is bought with
        // coins, even when PriceCoin is also zero.
        if (data.SkillData.PriceDiamond != 0)
        {
            ShopType = BuyType.Gem;
            GemIcon.SetActive(true);
            priceText.text = data.SkillData.PriceDiamond.ToString();
        }
        else
        {
            ShopType = BuyType.Coin;
            CoinIcon.SetActive(true);
            priceText.text = data.SkillData.PriceCoin.ToString();
        }
        BuyBtn.onClick.AddListener(() => { BuyItem(data); });
    }

    /// <summary>
    /// Runs only the branch that matches ShopType. In that branch the two balance comparisons are
    /// complementary, so exactly one of them fires: a tip when the balance is short, or a purchase
    /// message when it is enough. The window closes in every case, including the repeat-click path.
    /// </summary>
    public void BuyItem(Pk2Proto.Skill data)
    {
        if(clicked)
        {
            CloseWindow();
            return;
        }
        clicked = true;
        if (ShopType == BuyType.Gem)
        {
            if (DataCenter.Instance.MyPlayerMsg.BasicData.Diamond < data.SkillData.PriceDiamond)//充值点
            {
                StoreView.ShowTip(TipType.GoBuyGem, StorePart.GemStore, BuyGemHandler);
            }
            if (DataCenter.Instance.MyPlayerMsg.BasicData.Diamond >= data.SkillData.PriceDiamond)//BUY
            {
                // The request carries the skill id, the bundle size and the currency; the client
                // does not deduct the balance here.
                ISShopItemMsg msg = new ISShopItemMsg();
                msg.ItemId = data.SkillId;
                msg.Count = data.SkillData.Bundle;
                msg.Type = BuyType.Gem;
                Game.Instance.SendExternalMsg(msg);
            }
        }
        if (ShopType == BuyType.Coin)
        {
            if (DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount < data.SkillData.PriceCoin)//充值点
            {
                StoreView.ShowTip(TipType.GoBuyCoin, StorePart.GemStore, BuyGemHandler, true);
            }
            if (DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount >= data.SkillData.PriceCoin)//BUY
            {
                ISShopItemMsg msg = new ISShopItemMsg();
                msg.ItemId = data.SkillId;
                msg.Count = data.SkillData.Bundle;
                msg.Type = BuyType.Coin;
                Game.Instance.SendExternalMsg(msg);
            }
        }
        CloseWindow();
    }
    /// <summary>
    /// The tip callback switches the store to the GemAndCoinStore section and forwards isEnd
    /// unchanged.
    /// </summary>
    private void BuyGemHandler(bool isEnd = false)
    {
        StoreView.ShowShoppingItem(StorePart.GemAndCoinStore, isEnd);
    }
}

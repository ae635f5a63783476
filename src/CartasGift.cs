/*
 * Fills one gift slot in a reward view from a VC_GiftItem. Intial finds the child widgets by name
 * and picks scale factors, so it must run before SetCartasGiftInfo, which relies on those fields.
 * SetCartasGiftInfo writes the formatted amount, gets the gift's category and its index within
 * that category from the gift id, and then sets the icon's sprite, size and scale for that
 * category. Categories shown on a card also turn on the card image and move the name right. Some
 * state set by one call, such as a shown background or a moved name, is not undone by the next
 * call.
 */
using DG.Tweening;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
public class CartasGift : ViewComponetBase
{
    Image cardImage;
    Image giftIcon;
    Image giftBg;
    Text giftName;
    /// <summary>
    /// Name position used when the card frame is shown: 38 units right of TextPosition, at the same
    /// height.
    /// </summary>
    private Vector3 cardPosition = new Vector3(38,-43 , 0);
    private Vector3 TextPosition = new Vector3(0, -43, 0);
    private Vector2 numberSize = new Vector2(160, 160);
    /// <summary>
    /// Static, so one value is shared by every instance; each Intial call writes it back to false
    /// before reading it.
    /// </summary>
    public static bool openCartasInfo = false;

    //装备为0.8
    //宝箱为0.3
    //技能为1.5
    //外观为1.5
    //金币为0.8
    //体力为1.8
    //钻石为0.8


    float equipmentScale;
    float chestDropScale;
    float skillScale;
    float apprenceScale;
    float coinScale;
    float energyScale;
    float diamondScale;

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);

        giftIcon = CoordinateSysExt.FindChildRecursive(this.transform, "GiftIcon").GetComponent<Image>();
        giftBg  = CoordinateSysExt.FindChildRecursive(this.transform, "Reward_bg").GetComponent<Image>();
        // The rarity background starts hidden; only the JerseyNumber branch shows it, and nothing
        // else in this class hides it again.
        giftBg.gameObject.SetActive(false);
        giftName = CoordinateSysExt.FindChildRecursive(this.transform, "GiftName").GetComponent<Text>();

        // Puts the name back in its centred spot; card categories later move it to cardPosition.
        giftName.transform.localPosition = TextPosition;

        Transform obj = CoordinateSysExt.FindChildRecursive(this.transform, "CardImage");
        // The card frame is optional: if no CardImage child is found the field stays null, and
        // every later use checks for that.
        cardImage = obj == null ? null : obj.GetComponent<Image>();

        openCartasInfo = false;

        if (!openCartasInfo)
        {
            equipmentScale = 0.8f;
            chestDropScale = 0.3f;
            skillScale = 1.5f;
            apprenceScale = 1.5f;
            coinScale = 0.8f;
            energyScale = 1.8f;
            diamondScale = 0.8f;
        }
        else
        {
            // Each value here is about a third of the matching value above (0.8 to 0.26, 1.8 to
            // 0.6), and is the same set FansGift uses.
            equipmentScale = 0.26f;
            chestDropScale = 0.1f;
            skillScale = 0.5f;
            apprenceScale = 0.5f;
            coinScale = 0.26f;
            energyScale = 0.6f;
            diamondScale = 0.26f;
        }
    }


    public void SetCartasGiftInfo(VC_GiftItem datas)
    {
        // The amount is formatted by GetValueHelper.GetValueByK; the gift's type field is not
        // read, because the category comes from the id below.
        giftName.text = GetValueHelper.Instance.GetValueByK(datas.number);

        ECSIndexes.Types.IndexType type = ECSIndexHelper.Instance.GetSecondIndexInfo((uint)datas.id).IndexType;
        string iconPath;

        // Index of the item within its category, cast to uint for the manager lookups in the
        // branches.
        int lastIndex = ECSIndexHelper.Instance.GetSecondIndex((uint)datas.id);

        if (cardImage != null)
        {
            // The frame is hidden first, so only the card categories below show it.
            cardImage.enabled = false;
        }

        if (type == ECSIndexes.Types.IndexType.Equipment) //fix : 装备类型
        {
            if (cardImage != null)
            {
                cardImage.enabled = true;
                giftName.transform.localPosition = cardPosition;
            }
            iconPath = EquipManager.Instance.GetEquipment((uint)lastIndex).iconPath();
            giftIcon.sprite = SpritePool.Instance.GetSprite(iconPath);
            // Fixed box, then scaled: 220 x 0.8 gives a 176-unit icon whatever the sprite's own
            // size.
            giftIcon.rectTransform.sizeDelta = new Vector2(220, 220);
            giftIcon.transform.localScale = Vector3.one * equipmentScale;
        }
        else if (type == ECSIndexes.Types.IndexType.ChestDrop) //fix : 宝箱
        {
            iconPath = ChestManager.Instance.GetIconFromLvId((uint)lastIndex);
            giftIcon.sprite = SpritePool.Instance.GetSprite(iconPath);
            // Native size, then scaled: a 400-pixel chest sprite would show at 0.3 x 400 = 120
            // units.
            giftIcon.SetNativeSize();
            giftIcon.transform.localScale = Vector3.one * chestDropScale;
        } 
        else if (type == ECSIndexes.Types.IndexType.Skill) //fix : 技能
        {
            iconPath = SkillManager.Instance.GetSkillById(lastIndex).getIconPath();
            giftIcon.sprite = SpritePool.Instance.GetSprite(iconPath);
            giftIcon.SetNativeSize();
            giftIcon.transform.localScale = Vector3.one * skillScale;
        }
        else if (type == ECSIndexes.Types.IndexType.Appearance) //fix : 外观
        {
            if (cardImage != null)
            {
                cardImage.enabled = true;
                giftName.transform.localPosition = cardPosition;
            }
            iconPath = BaseAppearanceHelper. GetIconPath( EquipManager.Instance.GetBaseAppearance((uint)lastIndex));
            giftIcon.sprite = SpritePool.Instance.GetSprite(iconPath);
            giftIcon.SetNativeSize();
            giftIcon.transform.localScale = Vector3.one * apprenceScale;
        }
        else if (type == ECSIndexes.Types.IndexType.Coin) //fix : 金币
        {
            iconPath = "UI/Chest/icon_gold_big";
            giftIcon.sprite = SpritePool.Instance.GetSprite(iconPath);
            giftIcon.SetNativeSize();
            giftIcon.transform.localScale = Vector3.one * coinScale;
        }
        else if (type == ECSIndexes.Types.IndexType.Energy) //fix : 体力
        {
            iconPath = "UI/Main/Icon_Life";
            giftIcon.sprite = SpritePool.Instance.GetSprite(iconPath);
            giftIcon.SetNativeSize();
            giftIcon.transform.localScale = Vector3.one * energyScale;
        }
        else if (type == ECSIndexes.Types.IndexType.CostumePart) //fix : 球衣部件
        {
            if (cardImage != null)
            {
                cardImage.enabled = true;
                giftName.transform.localPosition = cardPosition;
            }
            var part = EquipManager.Instance.GetCostumePart((uint)lastIndex);
            // Costume parts load through ResourceManager and set neither size nor scale, so the
            // icon keeps the size and scale left by the previous call or the prefab.
            giftIcon.sprite = ResourceManager.Instance.Load<Sprite>(CostumeHelper.GetIcon(part));
        }
        else if (type == ECSIndexes.Types.IndexType.JerseyNumber) //fix : 球衣号码
        {
            if (cardImage != null)
            {
                cardImage.enabled = true;
                giftName.transform.localPosition = cardPosition;
            }
            var part = EquipManager.Instance.GetNumberBaseData((uint)lastIndex);
            giftIcon.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(part));

            this.giftBg.gameObject.SetActive(true);
            this.giftBg.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(part));

            // Icon and background get the same 160 x 160 box, so both cover the same area.
            this.giftIcon.GetComponent<RectTransform>().sizeDelta = numberSize;
            this.giftBg.GetComponent<RectTransform>().sizeDelta = numberSize;
        }
        else if (type == ECSIndexes.Types.IndexType.Jersey) //fix : 球衣
        {
            if (cardImage != null)
            {
                cardImage.enabled = true;
                giftName.transform.localPosition = cardPosition;
            }
            var part = EquipManager.Instance.GetJerseyBaseData((uint)lastIndex);
            giftIcon.sprite = ResourceManager.Instance.Load<Sprite>(JerseyHelper.GetIconPath(part));
        }
        else if (type == ECSIndexes.Types.IndexType.LotteryChip) //fix : 抽奖券
        {
            iconPath = "UI/Roulette/icon_Coupon";
            giftIcon.sprite = ResourceManager.Instance.Load<Sprite>(iconPath);
            // The coupon gets a fixed 180 x 158 box and no scale change, so the scale from a
            // previous call or the prefab still applies.
            giftIcon.rectTransform.sizeDelta = new Vector2(180, 158);
        }
        else //钻石
        {
            // Any category not matched above, not only diamonds, ends here and shows the diamond
            // icon.
            iconPath = "UI/Chest/icon_diamond_big";
            giftIcon.sprite = SpritePool.Instance.GetSprite(iconPath);
            giftIcon.SetNativeSize();
            giftIcon.transform.localScale = Vector3.one * diamondScale;
        }

        
    }
}

/*
 * Shows one shop or reward entry. Every SetCartasGiftInfo call first re-runs Intial, which finds
 * the child widgets, hides the background, puts the name back in the centre and sets the scales.
 * Entries whose idStr contains "number_" take a short path that shows a coloured number icon. All
 * other entries get their category from globalId and set sprite, size and scale for that category.
 * Because Intial runs on every call, the background and the name position are reset each time, but
 * the icon's size and scale are not.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

/// <summary>
/// A plain MonoBehaviour with its own parameterless Intial, unlike the ViewComponetBase-based
/// CartasGift and FansGift.
/// </summary>
public class CommodityItem : MonoBehaviour
{
    Image cardImage;
    Image giftIcon;
    Image giftBg;
    Text giftName;
    private Vector3 cardPosition = new Vector3(38, -43, 0);
    private Vector3 TextPosition = new Vector3(0, -43, 0);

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
    /// <summary>
    /// Two extra scales that the other gift views lack: one for the lottery coupon and one for the
    /// coloured number icons.
    /// </summary>
    float lotteryChipScale;
    float randomNumberScale;

    /// <summary>
    /// Public, and called at the start of every SetCartasGiftInfo, so the component needs no
    /// separate setup call.
    /// </summary>
    public void Intial() 
    {
        giftIcon = CoordinateSysExt.FindChildRecursive(this.transform, "GiftIcon").GetComponent<Image>();
        giftBg = CoordinateSysExt.FindChildRecursive(this.transform, "Reward_bg").GetComponent<Image>();
        // Hidden on every call, so a rarity background shown for an earlier jersey number does not
        // carry over.
        giftBg.gameObject.SetActive(false);
        giftName = CoordinateSysExt.FindChildRecursive(this.transform, "GiftName").GetComponent<Text>();

        giftName.transform.localPosition = TextPosition;
        Transform obj = CoordinateSysExt.FindChildRecursive(this.transform, "CardImage");
        // A missing CardImage child leaves cardImage null; every later use checks for that.
        cardImage = obj == null ? null : obj.GetComponent<Image>();

        equipmentScale = 0.8f;
        chestDropScale = 0.3f;
        skillScale = 1.5f;
        apprenceScale = 1.5f;
        coinScale = 0.8f;
        energyScale = 1.8f;
        diamondScale = 0.8f;
        lotteryChipScale = 1.8f;
        randomNumberScale = 0.7f;
    }

    public void SetCartasGiftInfo(uint globalId, int number , string idStr = null)
    {
        Intial();
        // Any idStr containing "number_" takes this path and returns early, ignoring globalId; a
        // null idStr goes straight to the category lookup.
        if (idStr != null && idStr.Contains("number_")) 
        {
            if (cardImage != null)
            {
                cardImage.enabled = false;
            }
            giftName.text = GetValueHelper.Instance.GetValueByK(number);
            // Only the exact ids number_1 and number_2 change the sprite; any other number_ id
            // keeps whatever sprite the icon already had.
            if (idStr == "number_1")
            {
               this.giftIcon.sprite = SpritePool.Instance.GetSprite("UI/Roulette/number_green");
            }
            else if(idStr == "number_2")
            {
               this.giftIcon.sprite = SpritePool.Instance.GetSprite("UI/Roulette/number_blue");
            }
            giftIcon.rectTransform.sizeDelta = new Vector2(220, 220);
            // 220 x 0.7 gives a 154-unit icon.
            giftIcon.transform.localScale = Vector3.one * randomNumberScale;
            return;
        }

        giftName.text = GetValueHelper.Instance.GetValueByK(number);

        // Both the category and the index within it come from globalId through ECSIndexHelper.
        ECSIndexes.Types.IndexType type = ECSIndexHelper.Instance.GetSecondIndexInfo(globalId).IndexType;
        string iconPath;

        int lastIndex = ECSIndexHelper.Instance.GetSecondIndex(globalId);

        if (cardImage != null)
        {
            // The frame is off by default; card categories below turn it back on and move the name
            // to cardPosition.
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
            giftIcon.rectTransform.sizeDelta = new Vector2(220, 220);
            giftIcon.transform.localScale = Vector3.one * equipmentScale;
        }
        else if (type == ECSIndexes.Types.IndexType.ChestDrop) //fix : 宝箱
        {
            iconPath = ChestManager.Instance.GetIconFromLvId((uint)lastIndex);
            giftIcon.sprite = SpritePool.Instance.GetSprite(iconPath);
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
            iconPath = BaseAppearanceHelper.GetIconPath(EquipManager.Instance.GetBaseAppearance((uint)lastIndex));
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
            // No size or scale is set here, and Intial resets neither, so the icon keeps the size
            // and scale from the last call that set them.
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
            // Shown only here; Intial hides it again on the next call.
            this.giftBg.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(part));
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
        else if (type == ECSIndexes.Types.IndexType.Diamond) //fix : 钻石
        {
            iconPath = "UI/Chest/icon_diamond_big";
            giftIcon.sprite = SpritePool.Instance.GetSprite(iconPath);
            giftIcon.SetNativeSize();
            // Diamond has its own branch here, so a category that matches no branch leaves the
            // previous sprite in place.
            giftIcon.transform.localScale = Vector3.one * diamondScale;
        }
        else if (type == ECSIndexes.Types.IndexType.LotteryChip) //fix : 抽奖券
        {
            iconPath = "UI/Roulette/icon_Coupon";
            giftIcon.sprite = SpritePool.Instance.GetSprite(iconPath);
            giftIcon.SetNativeSize();
            // Here the coupon uses native size times 1.8, not a fixed box.
            giftIcon.transform.localScale = Vector3.one * lotteryChipScale;
        }
    }
}

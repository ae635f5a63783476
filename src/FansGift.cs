/*
 * Fills one gift slot the same way CartasGift does, but with a smaller, fixed set of scales, about
 * a third of CartasGift's defaults. Intial finds the icon, background, name and optional card
 * frame by name, and it must run before SetCartasGiftInfo. SetCartasGiftInfo writes the formatted
 * amount and gets the category and the index within it from the gift id. It then sets the sprite,
 * size and scale for that category, and whether the card frame is shown. Intial does not move the
 * name, so the name stays at its prefab position until a card category moves it to cardPosition.
 */
using DG.Tweening;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
public class FansGift : ViewComponetBase
{
    Image cardImage;
    Image giftIcon;
    Image giftBg;
    Text giftName;
    /// <summary>
    /// Name position when the card frame is shown; this class has no position to move it back to,
    /// so once moved the name stays there.
    /// </summary>
    private Vector3 cardPosition = new Vector3(38,-43 , 0);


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
        // The background starts hidden; only a JerseyNumber gift shows it, and no later call hides
        // it.
        giftBg.gameObject.SetActive(false);
        giftName = CoordinateSysExt.FindChildRecursive(this.transform, "GiftName").GetComponent<Text>();

        Transform obj = CoordinateSysExt.FindChildRecursive(this.transform, "CardImage");
        cardImage = obj == null ? null : obj.GetComponent<Image>();

        // Fixed small scales; for example, equipment at 0.26 over a 220 box gives about 57 units.
        equipmentScale = 0.26f;
        chestDropScale = 0.1f;
        skillScale = 0.5f;
        apprenceScale = 0.5f;
        coinScale = 0.26f;
        energyScale = 0.6f;
        diamondScale = 0.26f;
    }


    public void SetCartasGiftInfo(VC_GiftItem datas)
    {
        giftName.text = GetValueHelper.Instance.GetValueByK(datas.number);

        // The category comes from the id through ECSIndexHelper; datas.type is not read.
        ECSIndexes.Types.IndexType type = ECSIndexHelper.Instance.GetSecondIndexInfo((uint)datas.id).IndexType;
        string iconPath;

        int lastIndex = ECSIndexHelper.Instance.GetSecondIndex((uint)datas.id);

        if (cardImage != null)
        {
            // The frame is off by default; only the card categories below turn it back on.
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
            // No size or scale is set, so the values from the previous gift or the prefab remain.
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
            // Unlike in CartasGift, the icon and background keep their current sizes here.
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
        else //钻石
        {
            // Every unmatched category ends here and shows the diamond icon, including
            // LotteryChip, which has no branch in this class.
            iconPath = "UI/Chest/icon_diamond_big";
            giftIcon.sprite = SpritePool.Instance.GetSprite(iconPath);
            giftIcon.SetNativeSize();
            giftIcon.transform.localScale = Vector3.one * diamondScale;
        }

        
    }
}

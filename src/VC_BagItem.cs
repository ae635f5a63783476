/*
 * Fills one reward or bag slot in the UI from an item id. SetParams runs Init to find the slot's
 * child widgets when inited is false. It writes the count and a struck-through price, then asks
 * ECSIndexHelper for the id's index type and index. The icon and name then come from the manager
 * that serves that type. Init sets the default hidden state, and each case turns on only the
 * extras it needs, such as the card frame or number background.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class VC_BagItem : MonoBehaviour
{
    private Text nameText;
    private Image iconImage;
    private GameObject X_object;
    private Text countText;
    private Text priceText;
    private Image plusImage;

    private GameObject coin_icon;
    private GameObject gem_icon;
    private Image num_bg;
    private Image cardImage;

    private bool inited;

    /// <summary>
    /// Fixed sprite paths for the Coin and Diamond cases, loaded through ResourceManager.
    /// </summary>
    private const string COIN_ICON_PATH = "UI/Chest/icon_gold_big";
    private const string GEM_ICON_PATH = "UI/Chest/icon_diamond_big";

    /// <summary>
    /// Finds each widget by child name anywhere under this transform, so the prefab needs every
    /// listed name. It then hides the card image, number background, both currency icons and the
    /// price text as the default before an item type turns its parts back on.
    /// </summary>
    private void Init()
    {
        nameText = transform.FindChildRecursive("NameText").GetComponent<Text>();
        iconImage = transform.FindChildRecursive("Icon").GetComponent<Image>();
        X_object = transform.FindChildRecursive("chengText").gameObject;
        countText = transform.FindChildRecursive("CountText").GetComponent<Text>();
        priceText = transform.FindChildRecursive("PriceText").GetComponent<Text>();
        plusImage = transform.FindChildRecursive("PlusImage").GetComponent<Image>();
        coin_icon = transform.FindChildRecursive("coin_icon").gameObject;
        gem_icon = transform.FindChildRecursive("gem_icon").gameObject;
        num_bg = transform.FindChildRecursive("Num_Bg").GetComponent<Image>();
        cardImage = transform.FindChildRecursive("CardImage").GetComponent<Image>();
        cardImage.gameObject.SetActive(false);
        num_bg.gameObject.SetActive(false);
        coin_icon.SetActive(false);
        gem_icon.SetActive(false);
        priceText.gameObject.SetActive(false);
    }

    /// <param name="id">物品要转sencond</param>
    public void SetParams(uint id, string price, int count, bool showPlus=true)
    {
        if (!inited)
        {
            Init();
        }

        plusImage.gameObject.SetActive(showPlus);
        countText.text = GetValueHelper.Instance.GetValue(count);
        priceText.text = StrikeThrough(price);

        // Resolves the id to an index type and a per-type index; every case below uses info.Index
        // as the key for that type's lookup.
        ECSIndexes.Types.secondIndex info=Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo(id);

        switch (info.IndexType)
        {
            case ECSIndexes.Types.IndexType.Equipment:
                Equipment data = EquipManager.Instance.GetEquipment(info.Index);
                iconImage.sprite = ResourceManager.Instance.Load<Sprite>(data.iconPath());
                nameText.text = data.name;
                cardImage.gameObject.SetActive(true);
                break;
            case ECSIndexes.Types.IndexType.Skill:
                Skill skill = Singleton<SkillManager>.Instance.GetSkillById((int)info.Index);
                iconImage.sprite = ResourceManager.Instance.Load<Sprite>(skill.getIconPath());
                nameText.text = skill.SkillName;
                break;
            case ECSIndexes.Types.IndexType.Appearance:
                BaseAppearance appearance = EquipManager.Instance.GetBaseAppearance(info.Index);
                iconImage.sprite = ResourceManager.Instance.Load<Sprite>(BaseAppearanceHelper.GetIconPath(appearance));
                break;
            // Chest drops show a fixed count of 1 whatever count was passed, and the chest name is
            // looked up by Index / 100, so Index 301 gives 3.
            case ECSIndexes.Types.IndexType.ChestDrop:
                iconImage.sprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.GetIconFromLvId(info.Index));
                nameText.text = ChestManager.Instance.getChestName(info.Index / 100);
                nameText.gameObject.SetActive(false);

                // Index 301 gets a 349 by 267.5 rectangle; every other chest drop is a 200 by 200
                // square.
                if (info.Index == 301)
                {
                    iconImage.rectTransform.sizeDelta = new Vector2(349.0f, 267.5f);
                }
                else
                {
                    iconImage.rectTransform.sizeDelta = new Vector2(200.0f, 200.0f);
                }
                countText.gameObject.SetActive(true);
                countText.text = "1";
                break;
            // Coin and Diamond use the fixed big icons at 256 by 256; the coin case also hides the
            // multiplication-sign object.
            case ECSIndexes.Types.IndexType.Coin:
                iconImage.sprite = ResourceManager.Instance.Load<Sprite>(COIN_ICON_PATH);
                iconImage.rectTransform.sizeDelta = new Vector2(256.0f, 256.0f);
                nameText.text = "Gold";
                nameText.gameObject.SetActive(false);
                X_object.SetActive(false);
                coin_icon.SetActive(false);
                break;
            case ECSIndexes.Types.IndexType.Diamond:
                iconImage.sprite = ResourceManager.Instance.Load<Sprite>(GEM_ICON_PATH);
                iconImage.rectTransform.sizeDelta = new Vector2(256.0f, 256.0f);
                nameText.gameObject.SetActive(false);
                break;
            // Costume part names are keys passed through TextManager, unlike equipment and skill
            // names, which are used as stored.
            case ECSIndexes.Types.IndexType.CostumePart:
               
                CostumePart costumePart = EquipManager.Instance.GetCostumePart(info.Index);
                iconImage.sprite = ResourceManager.Instance.Load<Sprite>(CostumeHelper.GetIcon(costumePart));
                nameText.text = Singleton<TextManager>.Instance[costumePart.PartName];
                cardImage.gameObject.SetActive(true);
                break;
            case ECSIndexes.Types.IndexType.Jersey:
                JerseyBaseData jersey = EquipManager.Instance.GetJerseyBaseData(info.Index);
                iconImage.sprite = ResourceManager.Instance.Load<Sprite>(JerseyHelper.GetIconPath(jersey));
                nameText.gameObject.SetActive(false);
                cardImage.gameObject.SetActive(true);
                break;
            // Jersey numbers show a rarity background behind the icon; NumberHelper builds both
            // paths from the same data.
            case ECSIndexes.Types.IndexType.JerseyNumber:
                num_bg.gameObject.SetActive(true);
                JerseyNumberBaseData number = EquipManager.Instance.GetNumberBaseData(info.Index);
                iconImage.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(number));
                num_bg.sprite= ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(number));
                nameText.gameObject.SetActive(false);
                break;
        }
        // Runs after every case, so the name label ends hidden whichever type was shown, even when
        // a case filled its text.
        nameText.gameObject.SetActive(false);
    }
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

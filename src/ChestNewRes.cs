/*
 * Runs the pop-up that reveals one newly obtained chest reward. Show first calls Init, which looks
 * up the child widgets by name once, then brings the panel to the front, wires its button to hide
 * the panel and call the caller's callback, and dispatches on the content type. Each Show* method
 * activates only its own root among the five roots, fills icon and text, and plays a scale-up then
 * scale-back tween whose end re-enables the button, so the reward cannot be dismissed before the
 * animation finishes.
 */
using System;
using DG.Tweening;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class ChestNewRes : MonoBehaviour
{
    private Button newResButton;
    private GameObject newResAnimator;
    private Text newResDescText;
    private Text newResCompletedText;

    private GameObject itemRoot;
    private Image itemIcon;

    private GameObject equipRoot;
    private Image rarityImage;
    private Text equipNameText;
    private Image equipIcon;

    private GameObject appearanceRoot;
    private Image appearanceIcon;

    private GameObject jerseyRoot;
    private Image jerseyIcon;

    private GameObject costumePartRoot;
    private Image costumePartIcon;

    /// <summary>
    /// Guards Init so the child lookups run once per component, however many times Show is called.
    /// </summary>
    private bool inited;

    /// <summary>
    /// Resolves each widget by child name; per-type icons are searched under their own root, so the
    /// same name Icon can appear under both Item and Equip. The completed text is localized once
    /// here because it does not change between rewards.
    /// </summary>
    private void Init()
    {
        if (inited) return;
        inited = true;

        newResButton = transform.GetComponent<Button>();
        newResAnimator = transform.FindChildRecursive("SunImage").gameObject;
        newResDescText = transform.FindChildRecursive("DescText").GetComponent<Text>();
        newResCompletedText = transform.FindChildRecursive("CompletedText").GetComponent<Text>();
        newResCompletedText.text = Singleton<TextManager>.Instance["TXT_00611"];

        itemRoot = transform.FindChildRecursive("Item").gameObject;
        itemIcon = itemRoot.transform.FindChildRecursive("Icon").GetComponent<Image>();

        equipRoot = transform.FindChildRecursive("Equip").gameObject;
        rarityImage = equipRoot.transform.FindChildRecursive("TitleImage").GetComponent<Image>();
        equipNameText = equipRoot.transform.FindChildRecursive("EquipNameText").GetComponent<Text>();
        equipIcon = equipRoot.transform.FindChildRecursive("Icon").GetComponent<Image>();

        appearanceRoot = transform.FindChildRecursive("AppearanceBGImage").gameObject;
        appearanceIcon = appearanceRoot.transform.FindChildRecursive("AppearanceImage").GetComponent<Image>();

        jerseyRoot = transform.FindChildRecursive("JerseyBGImage").gameObject;
        jerseyIcon = jerseyRoot.transform.FindChildRecursive("JerseyImage").GetComponent<Image>();

        costumePartRoot = transform.FindChildRecursive("CostumePartBGImage").gameObject;
        costumePartIcon = costumePartRoot.transform.FindChildRecursive("CostumePartIcon").GetComponent<Image>();
    }

    /// <summary>
    /// onComplete runs only after the player taps the panel, which is possible once the entry tween
    /// has re-enabled the button.
    /// </summary>
    public void Show(OpenChestShow.ContentType type, uint id, Action onComplete)
    {
        Init();

        // Moves the panel to the end of its parent's children so it draws above its siblings.
        transform.SetAsLastSibling();
        // Clears the previous reward's listener so a reused panel calls only the current
        // onComplete.
        newResButton.onClick.RemoveAllListeners();
        newResButton.onClick.AddListener(() =>
        {
            // Hiding comes before onComplete, so if the callback shows another reward on this
            // panel, Show's SetActive(true) leaves it visible.
            gameObject.SetActive(false);
            onComplete();
        });
        // Stays disabled until the tween started by the matching Show* method finishes.
        newResButton.interactable = false;

        gameObject.SetActive(true);
        // During the WearEquipment guide step a localized prompt is shown as well.
        if (Archive.GetGuidLevel() == GuidLevel.WearEquipment)
        {
            PromptBox.Show(string.Empty, new string[] {Singleton<TextManager>.Instance["TXT_00658"]});
        }

        switch (type)
        {
            case OpenChestShow.ContentType.Equipment:
                var equip = EquipManager.Instance.GetEquipment(id);
                ShowEquip(equip);
                break;
            case OpenChestShow.ContentType.BaseAppearance:
                var baseAppearance = EquipManager.Instance.GetBaseAppearance(id);
                ShowAppearance(baseAppearance);
                break;
            case OpenChestShow.ContentType.Skill:
                var skill = Singleton<SkillManager>.Instance.GetServerSkill(id);
                ShowSkillItem(skill);
                break;
            case OpenChestShow.ContentType.CostumePart:
                ShowCostumePart(EquipManager.Instance.GetCostumePart(id));
                break;
            case OpenChestShow.ContentType.Jersey:
                var jerseyBaseData = EquipManager.Instance.GetJerseyBaseData(id);
                ShowJersey(jerseyBaseData);
                break;
            default: throw new ArgumentOutOfRangeException("type", type, null);

        }
    }

    /// <summary>
    /// Equipment view: the title image uses the rarity background path, the description shows the
    /// part name, and the icon takes native size enlarged 1.6 times, so a 100 by 100 sprite becomes
    /// 160 by 160.
    /// </summary>
    private void ShowEquip(Equipment equip)
    {
        equipRoot.SetActive(true);
        itemRoot.SetActive(false);
        jerseyRoot.SetActive(false);
        appearanceRoot.SetActive(false);
        costumePartRoot.SetActive(false);
        newResDescText.gameObject.SetActive(true);

        rarityImage.sprite = ResourceManager.Instance.Load<Sprite>(EquipRarityHelper.GetBGImagePath(equip.rarity));
        equipNameText.text = equip.name;
        newResDescText.text = EquipPartHelper.GetString(equip.part);
        equipIcon.sprite = ResourceManager.Instance.Load<Sprite>(equip.iconPath());
        equipIcon.SetNativeSize();
        equipIcon.rectTransform.sizeDelta *= 1.6f;

        var rectTf = equipRoot.transform as RectTransform;
        // Grows the root to 1.2 over 0.5 s, then back to 1 over 0.3 s; the button becomes
        // clickable only when the second tween completes, about 0.8 s after Show.
        rectTf.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.5f).onComplete = () => { rectTf.DOScale(Vector3.one, 0.3f).onComplete = () => { newResButton.interactable = true; }; };
    }

    /// <summary>
    /// Base appearance view: the icon is native size tripled, so 80 by 80 becomes 240 by 240, and
    /// the description names the appearance part.
    /// </summary>
    private void ShowAppearance(BaseAppearance baseAppearance)
    {
        equipRoot.SetActive(false);
        itemRoot.SetActive(false);
        jerseyRoot.SetActive(false);
        appearanceRoot.SetActive(true);
        costumePartRoot.SetActive(false);
        newResDescText.gameObject.SetActive(true);

        appearanceIcon.sprite = ResourceManager.Instance.Load<Sprite>(BaseAppearanceHelper.GetIconPath(baseAppearance));
        appearanceIcon.SetNativeSize();
        appearanceIcon.rectTransform.sizeDelta *= 3f;
        newResDescText.text = BaseAppearancePartHelper.GetPartName(baseAppearance.Part);

        var rectTf = appearanceRoot.transform as RectTransform;
        rectTf.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.5f).onComplete = () => { rectTf.DOScale(Vector3.one, 0.3f).onComplete = () => { newResButton.interactable = true; }; };
    }

    /// <summary>
    /// Jersey view: the icon box is fixed at 240 by 240 rather than native size, and the
    /// description names the jersey part.
    /// </summary>
    private void ShowJersey(JerseyBaseData jerseyBaseData)
    {
        equipRoot.SetActive(false);
        itemRoot.SetActive(false);
        appearanceRoot.SetActive(false);
        jerseyRoot.SetActive(true);
        costumePartRoot.SetActive(false);
        newResDescText.gameObject.SetActive(true);

        jerseyIcon.sprite = ResourceManager.Instance.Load<Sprite>(JerseyHelper.GetIconPath(jerseyBaseData));
        jerseyIcon.rectTransform.sizeDelta = new Vector2(240, 240);
        newResDescText.text = JerseyPartHelper.GetPartName(jerseyBaseData.Part);

        var rectTf = jerseyRoot.transform as RectTransform;
        rectTf.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.5f).onComplete = () => { rectTf.DOScale(Vector3.one, 0.3f).onComplete = () => { newResButton.interactable = true; }; };
    }

    /// <summary>
    /// Costume part view: the icon keeps its laid-out size and the description shows the localized
    /// part name.
    /// </summary>
    private void ShowCostumePart(Pk2Proto.CostumePart costumePart)
    {
        equipRoot.SetActive(false);
        itemRoot.SetActive(false);
        jerseyRoot.SetActive(false);
        appearanceRoot.SetActive(false);
        costumePartRoot.SetActive(true);
        newResDescText.gameObject.SetActive(true);

        costumePartIcon.sprite = ResourceManager.Instance.Load<Sprite>(CostumeHelper.GetIcon(costumePart));
        newResDescText.text = Singleton<TextManager>.Instance[costumePart.PartName];

        var rectTf = costumePartRoot.transform as RectTransform;
        rectTf.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.5f).onComplete = () => { rectTf.DOScale(Vector3.one, 0.3f).onComplete = () => { newResButton.interactable = true; }; };
    }

    /// <summary>
    /// Skill view hides the description text; the icon is found by looking up the skill's SkillId,
    /// cast to int, in SkillManager.
    /// </summary>
    private void ShowSkillItem(Pk2Proto.Skill skill)
    {
        equipRoot.SetActive(false);
        itemRoot.SetActive(true);
        jerseyRoot.SetActive(false);
        appearanceRoot.SetActive(false);
        costumePartRoot.SetActive(false);
        newResDescText.gameObject.SetActive(false);

        itemIcon.sprite = ResourceManager.Instance.Load<Sprite>(Singleton<SkillManager>.Instance.GetSkillById((int)skill.SkillId).getIconPath());
        itemIcon.SetNativeSize();
        itemIcon.rectTransform.localScale = Vector3.one * 2.3f;

        var rectTf = itemRoot.transform as RectTransform;
        rectTf.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.5f).onComplete = () => { rectTf.DOScale(Vector3.one, 0.3f).onComplete = () => { newResButton.interactable = true; }; };
    }
}

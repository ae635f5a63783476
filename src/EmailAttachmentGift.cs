/*
 * Fills one attachment cell in an email view with the icon, count and claimed state of a single
 * reward, such as a chest, coin, diamond, equipment, costume part, skill, jersey, jersey number or
 * lottery chip. Awake caches the child widgets and hides the level and claimed labels, and the
 * caller then invokes one Show method per cell. Each Show method sets the count text, picks a
 * sprite and greys the icon when the reward is already claimed. Only ShowChest makes the icon
 * clickable. Its click opens a ChestInfoShow2 panel that sits under the Canvas object, and cells
 * find that panel by name and share it.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class EmailAttachmentGift : MonoBehaviour
{

    const string COIN_PATH = "UI/Chest/icon_gold_big_________";
    const string LOTTERY_CHIP_PATH = "UI/Roulette/icon_Coupon";
    const string DIOMOND_PATH = "UI/Chest/icon_diamond_big";

    const string CHEST_INFO_SHOW_PANEL = "UIPrefab/ViewComponet/ChestInfoShow2";
    /// <summary>
    /// Loads the chest detail prefab on each access. It is used only when no panel named
    /// ChestInfoShow2 already exists under the Canvas.
    /// </summary>
    static GameObject chestInfoShowPanelPrefab
    {
        get { return ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/ChestInfoShow2"); }

    }

    GameObject _vc_mailNumber;
    /// <summary>
    /// Loads the jersey number prefab once and caches it. It makes sure the prefab's BgImage child
    /// has a GrayImage component. ShowJerseyNumber instantiates copies of this object and then
    /// looks up GrayImage with GetComponentInChildren, so every copy needs it.
    /// </summary>
    GameObject vc_mailNumber
    {
        get
        {
            if (_vc_mailNumber == null)
            {
                _vc_mailNumber = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/VC_MailNumber");
                var img = _vc_mailNumber.transform.FindChildRecursive("BgImage").GetComponent<Image>();
                var gray = img.GetComponent<GrayImage>();
                if (gray == null)
                {
                    img.gameObject.AddComponent<GrayImage>();
                }
            }
            return _vc_mailNumber;
        }
    }

    Image attachmentImage;
    Text boxText;
    Text boxTexGrade;
    Text getedText;
    Button attachmentButton;

    /// <summary>
    /// The chest detail panel shared by the cells. ShowChest sets it, and both the click handler
    /// and OnDisable read it.
    /// </summary>
    ChestInfoShow2 chestInfoShow;
    /// <summary>
    /// The chest id and level from the last ShowChest call. The click handler passes them to the
    /// panel, so a click always shows the chest most recently assigned to this cell.
    /// </summary>
    uint chestId;
    int chestLv;
    void Awake()
    {

        attachmentImage = transform.FindChildRecursive("attachmentImage").GetComponent<Image>();
        boxText = transform.FindChildRecursive("boxTex").GetComponent<Text>();
        boxTexGrade = transform.FindChildRecursive("boxTexGrade").GetComponent<Text>();
        boxTexGrade.gameObject.SetActive(false);

        attachmentButton = attachmentImage.GetComponent<Button>();
        // The button stays wired for every reward type. It only does something after ShowChest has
        // both found the panel and turned interactable on.
        attachmentButton.onClick.AddListener(delegate ()
        {
            if (chestInfoShow == null)
                return;
            chestInfoShow.Show(chestId, chestLv);

        });

        getedText = transform.FindChildRecursive("getedText").GetComponent<Text>();
        getedText.gameObject.SetActive(false);
        var s = Singleton<TextManager>.Instance["TXT_00240"];
        getedText.text = s;


    }
    /// <summary>
    /// Hides the shared chest panel whenever this cell is disabled, so the panel does not outlive
    /// the email view that opened it.
    /// </summary>
    void OnDisable()
    {
        if (chestInfoShow != null)
        {
            chestInfoShow.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Reuses a ChestInfoShow2 found under Canvas when there is one. Otherwise it instantiates the
    /// prefab, names it ChestInfoShow2 and parents it to Canvas without keeping world position, so
    /// later cells find the same instance by that name. The panel starts hidden and is only shown
    /// on click.
    /// </summary>
    public void ShowChest(uint id, int lv, int count, bool geted)
    {
        if (chestInfoShow == null)
        {
            var trans = GameObject.Find("Canvas").gameObject.transform;
            var t = trans.FindNextLayerChild("ChestInfoShow2");
            if (t != null)
            {
                chestInfoShow = t.GetComponent<ChestInfoShow2>();
            }
            if (chestInfoShow == null)
            {
                chestInfoShow = GameObject.Instantiate(chestInfoShowPanelPrefab).GetComponent<ChestInfoShow2>();
                chestInfoShow.name = "ChestInfoShow2";
                chestInfoShow.transform.SetParent(trans, false);
                chestInfoShow.gameObject.SetActive(false);
            }
        }

        chestId = id;
        chestLv = lv;
        attachmentButton.interactable = true;
        // ChestManager maps the chest id to a sprite path. The level is shown separately in
        // boxTexGrade, the only place that label is switched on.
        var path = ChestManager.Instance.getIcon(id);
        boxTexGrade.gameObject.SetActive(true);
        boxTexGrade.text = lv.ToString();

        attachmentImage.sprite = ResourceManager.Instance.Load<Sprite>(path);

        // Sets the image to the sprite's own pixel size and then scales it down by 0.2. For
        // example, a 500×400 sprite ends up 100×80.
        attachmentImage.SetNativeSize();
        attachmentImage.rectTransform.sizeDelta *= 0.2f;
        boxText.text = count.ToString();
        // In the claimed case the icon is greyed and the claimed label is shown. In the other case
        // only the grey is turned off, and the label keeps whatever state Awake or an earlier call
        // left it in.
        if (geted)
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(true);
            getedText.gameObject.SetActive(true);
        }
        else
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(false);
        }
    }

    /// <summary>
    /// Coin and diamond icons use the fixed sprite paths. They are sized to native size times 0.5,
    /// so a 200×200 sprite becomes 100×100.
    /// </summary>
    public void ShowCoin(int count, bool geted)
    {
        attachmentButton.interactable = false;
        var s = Singleton<TextManager>.Instance["TXT_00034"];
        boxText.text = count.ToString();
        if (geted)
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(true);
            getedText.gameObject.SetActive(true);
        }
        else
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(false);
        }
        attachmentImage.sprite = ResourceManager.Instance.Load<Sprite>(COIN_PATH);
        attachmentImage.SetNativeSize();
        attachmentImage.rectTransform.sizeDelta *= 0.5f;
    }

    /// <summary>
    /// EquipManager turns the id into equipment data, and that data gives the icon path.
    /// SetNativeSize is not called here, so the image keeps the rect size it already had.
    /// </summary>
    public void ShowEquip(uint id, bool geted, int count)
    {
        attachmentButton.interactable = false;
        var equip = EquipManager.Instance.GetEquipment(id);
        boxText.text = count.ToString();
        attachmentImage.sprite = ResourceManager.Instance.Load<Sprite>(equip.iconPath());
        if (geted)
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(true);
            getedText.gameObject.SetActive(true);
        }
        else
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(false);
        }
    }

    /// <summary>
    /// Same flow as ShowEquip, except the id is looked up as a costume part and CostumeHelper picks
    /// the icon.
    /// </summary>
    public void ShowCostume(uint id, bool geted, int count)
    {
        attachmentButton.interactable = false;
        var equip = EquipManager.Instance.GetCostumePart(id);
        boxText.text = count.ToString();
        attachmentImage.sprite = ResourceManager.Instance.Load<Sprite>(CostumeHelper.GetIcon(equip));
        if (geted)
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(true);
            getedText.gameObject.SetActive(true);
        }
        else
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(false);
        }
    }

    public void ShowDiamond(int count, bool geted)
    {
        attachmentButton.interactable = false;
        var s = Singleton<TextManager>.Instance["TXT_00035"];
        attachmentImage.sprite = ResourceManager.Instance.Load<Sprite>(DIOMOND_PATH);
        attachmentImage.SetNativeSize();
        attachmentImage.rectTransform.sizeDelta *= 0.5f;
        boxText.text = count.ToString();
        if (geted)
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(true);
            getedText.gameObject.SetActive(true);
        }
        else
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(false);
        }
    }

    /// <summary>
    /// Here the id is cast to int and resolved as a skill. The skill's own icon path is used at the
    /// image's existing size.
    /// </summary>
    public void ShowItem(uint globalId, bool email0Geted, int skillCount)
    {
        
        attachmentButton.interactable = false;
        var skill = Singleton<SkillManager>.Instance.GetSkillById((int)globalId);
        boxText.text = skillCount.ToString();
        attachmentImage.sprite = ResourceManager.Instance.Load<Sprite>(skill.getIconPath());
        if (email0Geted)
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(true);
            getedText.gameObject.SetActive(true);
        }
        else
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(false);
        }
    }

    /// <summary>
    /// Jersey ids go through EquipManager's jersey table, and JerseyHelper turns that data into an
    /// icon path.
    /// </summary>
    public void ShowJersey(uint jerseyId, bool geted, int count)
    {
        attachmentButton.interactable = false;
        var equip = EquipManager.Instance.GetJerseyBaseData(jerseyId);
        boxText.text = count.ToString();
        attachmentImage.sprite = ResourceManager.Instance.Load<Sprite>(JerseyHelper.GetIconPath(equip));
        if (geted)
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(true);
            getedText.gameObject.SetActive(true);
        }
        else
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(false);
        }
    }

    /// <summary>
    /// Hides the cell's own icon and places a new VC_MailNumber instance inside it, which draws the
    /// number itself. Each call adds another instance under the image. Greying is applied to the
    /// GrayImage that vc_mailNumber added to the copy's background.
    /// </summary>
    public void ShowJerseyNumber(uint numberId, bool geted, int count)
    {
        attachmentButton.interactable = false;
        boxText.text = count.ToString();
        attachmentImage.enabled = false;
        var view = GameObject.Instantiate(vc_mailNumber, attachmentImage.transform, false);
        view.GetComponent<VC_MailNumber>().Show(numberId, geted);
        if (geted)
        {
            view.GetComponentInChildren<GrayImage>().SetGrayEnable(true);
            getedText.gameObject.SetActive(true);
        }
        else
        {
            view.GetComponentInChildren<GrayImage>().SetGrayEnable(false);
        }
    }


    /// <summary>
    /// Multiplying by 1 leaves the lottery chip at the sprite's native size.
    /// </summary>
    public void ShowLotteryChip(int count, bool geted)
    {
        attachmentButton.interactable = false;
        string s = Singleton<TextManager>.Instance["TXT_01046"];
        boxText.text = count.ToString();
        if (geted)
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(true);
            getedText.gameObject.SetActive(true);
        }
        else
        {
            attachmentImage.GetComponent<GrayImage>().SetGrayEnable(false);
        }
        attachmentImage.sprite = ResourceManager.Instance.Load<Sprite>(LOTTERY_CHIP_PATH);
        attachmentImage.SetNativeSize();
        attachmentImage.rectTransform.sizeDelta *= 1f;
    }
}

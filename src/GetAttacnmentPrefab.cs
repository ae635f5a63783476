//获得附件的prefab


using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;



/// <summary>
/// Fills one reward row. Each Show method runs Init on first use, detected by titleText still being
/// null. It then sets the title, an "X"+count label and an icon or number view, and callers use one
/// Show method per row.
/// </summary>
public class GetAttacnmentPrefab : MonoBehaviour
{
    private uint allEmailid;
    public GameObject prefabEmailAttachmentClone;

    private GameObject attachmentGift;
    /// <summary>
    /// Sprite paths loaded through ResourceManager by the coin, lottery chip and diamond views.
    /// </summary>
    private const string COIN_PATH = "UI/Chest/icon_gold_big_________";
    private const string LOTTERY_CHIP_PATH = "UI/Roulette/icon_Coupon";
    private const string DIOMOND_PATH = "UI/Chest/icon_diamond_big";
    private Text boxText1;
    private Text LvText;
    private GameObject pre;
    private EmailAttachment emailAttachment;
    private Image attachmentInfoImage;
    private Text titleText;  
    private Image getAttachmentPrefab;

    private GameObject _vc_mailNumber;
    /// <summary>
    /// Loaded lazily and cached. On first load, a GrayImage is added to its BgImage child when that
    /// child has none, so every number view instantiated from it has one.
    /// </summary>
    private GameObject vc_mailNumber
    {
        get
        {
            if (_vc_mailNumber == null)
            {
                _vc_mailNumber = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/VC_MailNumber");
                Image image = _vc_mailNumber.transform.FindChildRecursive("BgImage", false).GetComponent<Image>();
                GrayImage grayImage = image.GetComponent<GrayImage>();
                if (grayImage == null)
                {
                    image.gameObject.AddComponent<GrayImage>();
                }
            }
            return _vc_mailNumber;
        }
    }

    /// <summary>
    /// Finds the row's widgets by child name, turns gray off on the icon and hides the level text.
    /// Only ShowChest1 turns the level text back on.
    /// </summary>
    private void Init()
    {
        getAttachmentPrefab = gameObject.transform.FindChildRecursive("attachmentImageBox1", false).GetComponent<Image>();
        boxText1 = gameObject.transform.FindChildRecursive("boxTex1", false).GetComponent<Text>();
        titleText = gameObject.transform.FindChildRecursive("TitleText", false).GetComponent<Text>();
        LvText = gameObject.transform.FindChildRecursive("dText", false).GetComponent<Text>();
        // attachmentImageBox1 must carry a GrayImage, because the GetComponent result is used
        // without a check.
        getAttachmentPrefab.GetComponent<GrayImage>().SetGrayEnable(false);
        LvText.gameObject.SetActive(false);
 
    }

    public void ShowChest1(uint id,int lv, int count = 1, bool geted = true)
    {
        if (titleText == null)
        {
            Init();
        }



        string icon = ChestManager.Instance.getIcon(id);
        titleText.text = ChestManager.Instance.getChestName(id);
        getAttachmentPrefab.sprite = ResourceManager.Instance.Load<Sprite>(icon);
        getAttachmentPrefab.SetNativeSize();
        // The icon keeps its native size scaled to a quarter; a 200×160 sprite ends at 50×40.
        getAttachmentPrefab.rectTransform.sizeDelta = getAttachmentPrefab.rectTransform.sizeDelta * 0.25f;

        boxText1.text = "X" + count.ToString();

        LvText.gameObject.SetActive(true);
        LvText.text =lv.ToString();
    }

    public void ShowCoin1(int count, bool geted = true)
    {
        if (titleText == null)
        {
            Init();
        }
        string title = (string)Singleton<TextManager>.Instance["TXT_00034"];
        boxText1.text = "X" + count.ToString();
        titleText.text = title;
      

        getAttachmentPrefab.sprite = ResourceManager.Instance.Load<Sprite>(COIN_PATH);
  
        getAttachmentPrefab.SetNativeSize();
        // Coin and diamond icons are halved instead; a 128×128 sprite becomes 64×64.
        getAttachmentPrefab.rectTransform.sizeDelta = getAttachmentPrefab.rectTransform.sizeDelta * 0.5f;
    }

    public void ShowLotteryChip1(int count, bool getted)
    {
        if (titleText == null)
        {
            Init();
        }
        string title = (string)Singleton<TextManager>.Instance["TXT_01046"];
        boxText1.text = "X" + count.ToString();
        titleText.text = title;


        getAttachmentPrefab.sprite = ResourceManager.Instance.Load<Sprite>(LOTTERY_CHIP_PATH);

        getAttachmentPrefab.SetNativeSize();
        getAttachmentPrefab.rectTransform.sizeDelta = getAttachmentPrefab.rectTransform.sizeDelta;
    }

    public void ShowEquip1(uint id, bool geted,int count)//装备
    {
        if (titleText == null)
        {
            Init();
        }
        Equipment equip = EquipManager.Instance.GetEquipment(id);

        // Item names are text keys translated through TextManager; this is the same for the
        // costume part, jersey and skill views.
        titleText.text = (string)Singleton<TextManager>.Instance[equip.name];
        boxText1.text = "X" + count.ToString();

        // SetNativeSize is not called here, so the icon keeps the rect size it already has.
        getAttachmentPrefab.sprite = ResourceManager.Instance.Load<Sprite>(equip.iconPath());
    }

    public void ShowCostumePart1(uint id, bool geted, int count)//装备
    {
        if (titleText == null)
        {
            Init();
        }
        CostumePart costumePart = EquipManager.Instance.GetCostumePart(id);

        titleText.text = (string)Singleton<TextManager>.Instance[costumePart.PartName];
        boxText1.text = "X" + count.ToString();

        getAttachmentPrefab.sprite = ResourceManager.Instance.Load<Sprite>(CostumeHelper.GetIcon(costumePart));
    }

    public void ShowJerseyNumber1(uint numberId, bool geted, int count)
    {
        if (titleText == null)
        {
            Init();
        }
        titleText.text = (string)Singleton<TextManager>.Instance["TXT_00909"];
        boxText1.text = "X" + count.ToString();
        // Only the Image component is disabled. The VC_MailNumber copy placed under it below stays
        // visible because its GameObject remains active.
        getAttachmentPrefab.enabled = false;

        GameObject jerseyNumbers = GameObject.Instantiate(vc_mailNumber, getAttachmentPrefab.transform, false) as GameObject;
        jerseyNumbers.GetComponent<VC_MailNumber>().Show(numberId, geted);



    }

    public void ShowJersey1(uint jerseyId, bool geted, int count)//获得球衣
    {
        if (titleText == null)
        {
            Init();
        }
        JerseyBaseData jersey = EquipManager.Instance.GetJerseyBaseData(jerseyId);

        titleText.text = (string)Singleton<TextManager>.Instance[jersey.Name];
        boxText1.text = "X" + count.ToString();

        getAttachmentPrefab.sprite = ResourceManager.Instance.Load<Sprite>(JerseyHelper.GetIconPath(jersey));
    }

    public void ShowDiamond1(int count,bool geted = true)
    {
        if (titleText == null)
        {
            Init();
        }
        string title= (string)Singleton<TextManager>.Instance["TXT_00035"];
        titleText.text = title;
        getAttachmentPrefab.sprite = ResourceManager.Instance.Load<Sprite>(DIOMOND_PATH);
        getAttachmentPrefab.SetNativeSize();
        getAttachmentPrefab.rectTransform.sizeDelta = getAttachmentPrefab.rectTransform.sizeDelta * 0.5f;
        boxText1.text = "X" + count.ToString();
    }


    public void ShowSkillItem1(uint id, bool geted, int count)//获得道具
    {
        if (titleText == null)
        {
            Init();
        }
        // SkillManager takes the id as an int.
        Skill item =Singleton<SkillManager>.Instance.GetSkillById((int) id);

        titleText.text = (string)Singleton<TextManager>.Instance[item.SkillName];
        boxText1.text = "X" + count.ToString();
        getAttachmentPrefab.sprite = ResourceManager.Instance.Load<Sprite>(item.getIconPath());
    }
    public void ShowNumber1(uint numberId, bool b, int numberCount)
    {
        if (titleText == null)
        {
            Init();
        }
        JerseyNumberBaseData number = EquipManager.Instance.GetNumberBaseData(numberId);
        // The number value written here is replaced by the TXT_00909 text a few lines below, so
        // the row's final title is that text.
        titleText.text = number.Number.ToString();
        boxText1.text = "X" + numberCount.ToString();


        titleText.text = (string)Singleton<TextManager>.Instance["TXT_00909"];
        getAttachmentPrefab.enabled = false;

        GameObject jerseyNumbers = GameObject.Instantiate(vc_mailNumber, getAttachmentPrefab.transform,false) as GameObject;
        jerseyNumbers.GetComponent<VC_MailNumber>().Show(numberId, b);

    }
}

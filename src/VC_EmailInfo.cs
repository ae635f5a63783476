/*
 * A mail list row that takes a mail id and loads the mail from EmailManager. It shows a read or
 * unread icon, the title, the content and an icon for the first attachment. Intial runs Init once
 * to cache child components and hook the row click; Show must come after it. Show also renames the
 * GameObject to the id, and ReciveMessage parses that name back to refresh the icon or remove the
 * row. The parent container is flagged whenever a shown mail with an attachment is under a day
 * from deletion.
 */
using Pk2Proto;
using System.Collections.Generic;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;
public class VC_EmailInfo : ViewComponetBase
{
    private Image emailImage;           //邮件图标
    private Text emailContentText;      //邮件内容
    private Text emailTitle;
    private Image giftImage;            //礼物类型的图标的显示
    private Sprite myEmailBg;           //背景图片
    private Button showContentEmail;    //显示Email内容按钮
    private GameObject vc_contentemail;
    private VC_EmailContainer emailContainer;
    private GameObject gameObjectTest;
    private Image vc_EmailInfo;
    private Image imageItem;
    private Email email;
    private Image iamgeItemAll;
    private Button vC_EmailInfo;

    public uint id { get; private set; }

    private GameObject _vc_mailNumber;
    /// <summary>
    /// The number prefab is loaded only on first use, by a jersey-number attachment, and is then
    /// cached for this row.
    /// </summary>
    private GameObject vc_mailNumber
    {
        get
        {
            if (_vc_mailNumber == null)
            {
                _vc_mailNumber = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/VC_MailNumber");
            }
            return _vc_mailNumber;
        }
    }

    private const string COIN_PATH = "UI/Chest/icon_gold_big_________";
    private const string LOTTERY_CHIP_PATH = "UI/Roulette/icon_Coupon";
    private const string DIOMOND_PATH = "UI/Chest/icon_diamond_big";


    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        Init();
    }
    private bool inited = false;
    private void Init()
    {
        if (inited)
        {
            return;
        }
        // Listeners are cleared before adding OnClick so a reused row never opens the window twice
        // per click.
        inited = true;

        vC_EmailInfo = transform.GetComponent<Button>();
        vC_EmailInfo.onClick.RemoveAllListeners();
        vC_EmailInfo.onClick.AddListener(OnClick);
        emailImage = transform.FindChildRecursive("emailImage").GetComponent<Image>();
        emailContentText = transform.FindChildRecursive("emailContent").GetComponent<Text>();

        emailTitle = transform.FindChildRecursive("emailTitle").GetComponent<Text>();
        giftImage = transform.FindChildRecursive("giftImage").GetComponent<Image>();
        myEmailBg = ResourceManager.Instance.Load<Sprite>("UI/Mail/board_maillist");
        vc_contentemail = GameObject.Find("VC_ContentemailBg");
        vc_EmailInfo = transform.GetComponent<Image>();
        imageItem = transform.FindChildRecursive("ImageItem").GetComponent<Image>();
    }


    private bool contentEmailCanClick = true;
    /// <summary>
    /// Calling Show again on the same row overwrites the id, name and icons, but only ever sets
    /// haveToDeleteEmail to true, never back to false.
    /// </summary>
    internal void Show(uint id, VC_EmailContainer emialContainer)
    {

        giftImage.gameObject.SetActive(false);
        this.name = id.ToString();
        this.id = id;
        this.emailContainer = emialContainer;
        email = EmailManager.Instance.GetEmail(id);
        // The remaining time is compared with 86400, one day in seconds. A mail deleting in 50000
        // flags the container, one in 100000 does not; an attachment list that is present but
        // empty still counts.
        if (email.Attachment != null && (email.DelTime - TimeHelper.utcNow) < 1 * 24 * 60 * 60)
        {
            emailContainer.haveToDeleteEmail = true;
        }

        if (email.Readed)
        {
            emailImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Mail/icon_read");  //读过
        }
        else
        {
            emailImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Mail/icon_unread");//未读
        }
        if (email.Attachment != null && email.Attachment.Attach.Count > 0)  //邮件内容显示图片 邮箱里面是否有附件
        {
            giftImage.gameObject.SetActive(true);
            var attachList = email.Attachment.Attach;
            Attachment attachFirst = attachList[0];
            // Only the first attachment decides the icon; any further attachments are not shown on
            // the row.
            ECSIndexes.Types.secondIndex type = ECSIndexHelper.Instance.GetSecondIndexInfo(attachFirst.GlobalId);
            // 根据客户端全局ID计算外部ID、 type 二级索引类型
            uint Id = (uint)ECSIndexHelper.Instance.GetSecondIndex(attachFirst.GlobalId);
            switch (type.IndexType) //获得这是附件是什么类型的 eg:装备
            {
                case ECSIndexes.Types.IndexType.Equipment:
                    Equipment equipment = EquipManager.Instance.GetEquipment(Id);
                    giftImage.sprite = ResourceManager.Instance.Load<Sprite>(equipment.iconPath());
                    giftImage.SetNativeSize();
                    // Icons are drawn at half their native size; for example, a 256 by 256 sprite
                    // ends up 128 by 128.
                    giftImage.rectTransform.sizeDelta = giftImage.rectTransform.sizeDelta * 0.5f;
                    break;
                case ECSIndexes.Types.IndexType.Skill:
                    Skill skill = SkillManager.Instance.GetSkillById((int)Id);
                    giftImage.sprite = ResourceManager.Instance.Load<Sprite>(skill.getIconPath());
                    giftImage.SetNativeSize();
                    giftImage.rectTransform.sizeDelta = giftImage.rectTransform.sizeDelta * 0.5f;
                    break;
                case ECSIndexes.Types.IndexType.ChestDrop:
                    string iconPath = ChestManager.Instance.GetIconFromLvId(Id);
                    giftImage.sprite = ResourceManager.Instance.Load<Sprite>(iconPath);
                    giftImage.SetNativeSize();
                    // Chest icons are scaled to a fifth, so a 500 wide sprite shows 100 wide.
                    giftImage.rectTransform.sizeDelta = giftImage.rectTransform.sizeDelta * 0.2f;
                    break;
                case ECSIndexes.Types.IndexType.Coin:
                    giftImage.sprite = ResourceManager.Instance.Load<Sprite>(COIN_PATH);
                    giftImage.SetNativeSize();
                    giftImage.rectTransform.sizeDelta = giftImage.rectTransform.sizeDelta * 0.5f;
                    break;
                case ECSIndexes.Types.IndexType.LotteryChip:
                    giftImage.sprite = ResourceManager.Instance.Load<Sprite>(LOTTERY_CHIP_PATH);
                    giftImage.SetNativeSize();
                    // Lottery chips keep their native size, since the size is assigned back
                    // unchanged.
                    giftImage.rectTransform.sizeDelta = giftImage.rectTransform.sizeDelta;
                    break;
                case ECSIndexes.Types.IndexType.Diamond:
                    giftImage.sprite = ResourceManager.Instance.Load<Sprite>(DIOMOND_PATH);
                    giftImage.SetNativeSize();
                    giftImage.rectTransform.sizeDelta = giftImage.rectTransform.sizeDelta * 0.5f;
                    break;
                // These types change nothing, so giftImage stays active with whatever sprite and
                // size it already had.
                case ECSIndexes.Types.IndexType.Appearance:
                    break;
                case ECSIndexes.Types.IndexType.Energy:
                    break;
                case ECSIndexes.Types.IndexType.LeagueIntegral:
                    break;
                case ECSIndexes.Types.IndexType.Costume:
                    break;
                case ECSIndexes.Types.IndexType.CostumePart:
                    CostumePart costumePart = EquipManager.Instance.GetCostumePart(Id);
                    giftImage.sprite = ResourceManager.Instance.Load<Sprite>(CostumeHelper.GetIcon(costumePart));
                    giftImage.SetNativeSize();
                    giftImage.rectTransform.sizeDelta = giftImage.rectTransform.sizeDelta * 0.5f;
                    break;
                case ECSIndexes.Types.IndexType.Jersey:
                    JerseyBaseData jersey = EquipManager.Instance.GetJerseyBaseData(Id);
                    // Jersey icons skip SetNativeSize, so they keep the image's current rect size.
                    giftImage.sprite = ResourceManager.Instance.Load<Sprite>(JerseyHelper.GetIconPath(jersey));
                    break;
                case ECSIndexes.Types.IndexType.JerseyNumber:
                    JerseyNumberBaseData number = EquipManager.Instance.GetNumberBaseData(Id);
                    // The image itself is hidden but its GameObject stays active, because the
                    // number prefab is parented under it with worldPositionStays false and takes
                    // its local layout.
                    giftImage.enabled = false;
                    GameObject instObj = GameObject.Instantiate(vc_mailNumber, giftImage.transform, false);
                    instObj.GetComponent<VC_MailNumber>().Show(Id, email.Geted);
                    break;
                default:
                    break;

            }
            // The attachment icon turns grey once the attachment has been collected.
            giftImage.GetComponent<GrayImage>().SetGrayEnable(email.Geted);
        }
        else
        {
            giftImage.gameObject.SetActive(false);
        }
        emailTitle.text = EmailManager.Instance.GetEmailTitle(email.Id);
        emailContentText.text = EmailManager.Instance.GetEmailContent(email.Id);
    }



    private void OnClick()
    {

        Singleton<ViewManager>.Instance.OpenWindow("Email/VC_ContentemailBg", false, this.id, email);
    }

    public void Read()
    {
        emailImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Mail/icon_read");
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);

        OPCODE_GAME code = message.OpCode();
        switch (code)
        {

            case OPCODE_GAME.MsgEmailDeleted:

                // The id comes from the name Show gave the row; before Show runs, the name is not
                // a number and uint.Parse throws.
                uint emailIdDelete = uint.Parse(this.name);
                Email emailDelete = EmailManager.Instance.GetEmail(emailIdDelete);
                if (emailDelete == null)
                {
                    // The row is destroyed only after the Timer delay of 0.04 seconds, and only
                    // when EmailManager no longer has the mail.
                    Timer.Register(0.04f, () =>
                    {
                        this.DestroySelf();

                    });
                }
                break;
            case OPCODE_GAME.MsgEmailReaded:
                uint emailId = uint.Parse(this.name);
                Email email = EmailManager.Instance.GetEmail(emailId);
                // A deleted mail makes email null here and is skipped.
                if (email != null && email.Readed)
                {
                    emailImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Mail/icon_read");
                }
                break;
            case OPCODE_GAME.MsgEmailAttachment:
                ClientInnerMsg msgEmailAttachment = message as ClientInnerMsg;
                var listEmailContent = msgEmailAttachment.Get<List<uint>>("EmailId");
                if (listEmailContent.Count <= 0)
                {
                    return;
                }

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Updates the row to the collected state directly, without reading the mail again from
    /// EmailManager.
    /// </summary>
    internal void GetedAttach()
    {
        giftImage.GetComponent<GrayImage>().SetGrayEnable(true);
        emailImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Mail/icon_read");
    }
}

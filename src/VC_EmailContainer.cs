/*
 * Builds the mailbox list view. Intial adds one VC_EmailInfo row under Content for every email
 * EmailManager holds, and the header shows the email count over 50. The button handlers only send
 * requests to EmailManager, and their results come back through ReciveMessage. When a
 * MsgEmailAttachment result arrives, ShowGetAttachmentAll merges all returned attachments into one
 * gift list and fills chestList. AllAttachment then opens the reward window, OpenChest shows the
 * chests one after another, and the matching rows are marked as claimed. A MsgEmailDeleted message
 * refreshes the count text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Collections;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class VC_EmailContainer : ViewComponetBase
{

    public uint id { get; private set; }
    private Transform deleteEmail;
    private Transform content;
    private VC_EmailInfo myemailInfo;
    private RectTransform viewPort;
    private Camera uiCamera;
    private Vector2 viewPortLeftTop;
    private Vector2 viewPortLeftButton;
    private RectTransform viewPortRect;
    private Transform myTopInfo;
    private Transform myBottonInfo;
    private ScrollRect scrollRect;
    private Transform maskTop;
    private Transform maskBotton;
    private GameObject emailInfoOrign;
    private GameObject myinfoup;
    private GameObject myInfobutton;
    private GameObject myInfo;
    /// <summary>
    /// Rows created in Intial, one per email present at that moment. ReciveMessage matches them by
    /// id to mark claimed attachments.
    /// </summary>
    private List<VC_EmailInfo> infos = new List<VC_EmailInfo>();
    private string myEmail;
    private Button backButton;
    private Button deleteAllemailBtn;
    private Button getAllAttachmentBtn;
    private Text emailText;
    private Text showText;
    private Image imageItem;
    private GameObject gameObjectTest;
    private uint allEmailid;
    public bool haveToDeleteEmail = false;
    private ScrollRect scrolRect;
    /// <summary>
    /// Switches to the Back3DCamera, builds one row per current email, looks up the widgets by
    /// child name and wires the buttons. The count text reads the same email list the rows were
    /// built from.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        // The base gets an empty argument array, and paras is not passed on.
        base.Intial(new object[0]);
        CameraManager.Instance.SwitchCamera(CameraManager.CameraType.Back3DCamera);
        content = base.transform.FindChildRecursive("Content");
        getAllAttachmentBtn = base.transform.FindChildRecursive("GetGift_EmailBtn").GetComponent<Button>();
        var emails = EmailManager.Instance.GetAllEmails();
        foreach (var t in emails)
        {
            // Each row is created under Content and given the email id and this container.
            VC_EmailInfo mem = Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_EmailInfo>(content);
            infos.Add(mem);
            mem.Show(t.Id, this);
        }
        scrolRect = base.transform.FindChildRecursive("EmailInfos").GetComponent<ScrollRect>();
        scrolRect.onValueChanged.AddListener(OnScroll);
        backButton = base.transform.FindChildRecursive("Back").GetComponent<Button>();
        backButton.GetComponent<Button>().onClick.AddListener(OnBack);
        viewPort = base.transform.FindChildRecursive("ViewportInfo").GetComponent<RectTransform>();
        uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        viewPortRect = viewPort.GetComponent<RectTransform>();
        showText = base.transform.FindChildRecursive("EmailShowText").GetComponent<Text>();
        deleteAllemailBtn = base.transform.FindChildRecursive("DeleteEmailBtn").GetComponent<Button>();
        // The count text is the number of emails over a fixed 50, so 12 emails show as 12/50.
        // ReciveMessage rewrites it in the same way after a deletion.
        showText.text = emails.Count.ToString() + "/" + 50;
        emailText = base.transform.FindChildRecursive("EmailText").GetComponent<Text>();
        string text = (string)Singleton<TextManager>.Instance["TXT_00154"];
        emailText.text = text.ToString();
        // Clearing first keeps exactly one handler on each of these two buttons, even if Intial
        // runs again on the same object.
        deleteAllemailBtn.onClick.RemoveAllListeners();
        deleteAllemailBtn.onClick.AddListener(OnDeleteAllemailClick);
        getAllAttachmentBtn.onClick.RemoveAllListeners();
        getAllAttachmentBtn.onClick.AddListener(OnAllAttachmentClick);
        if (haveToDeleteEmail)
        {
            haveToDeleteEmail = false;
        }
    }

    /// <summary>
    /// Chest contents from the latest claim result. ShowGetAttachmentAll fills it and OpenChest
    /// reads it in order. It is cleared both at the start of AllAttachment and inside
    /// ShowGetAttachmentAll.
    /// </summary>
    List<Pk2Proto.ChestContent> chestList = new List<ChestContent>();
    /// <summary>
    /// Shows the result of a claim. It merges the attachments into a gift list and puts at most six
    /// of them into the reward window. When the result carried chest contents, it also gives the
    /// window a callback that starts the chest sequence. The ids argument is not read here.
    /// </summary>
    void AllAttachment(List<uint> ids, GetAttachmentMsg attachments)
    {

        chestList.Clear();
        List<VC_GiftItem> ms = new List<VC_GiftItem>();
        ms.Clear();
        uint moneyc = 0;
        //点击收取附件
        List<GiftContent> gifts = ShowGetAttachmentAll(attachments);
        foreach (var item in gifts)
        {
            // The check runs before each add, so adding stops once the list holds six entries. For
            // example, nine merged gifts show only the first six, in the order
            // ShowGetAttachmentAll built them: diamonds, coins, lottery chips, then the item
            // types.
            if (ms.Count <= 5)
            {
                // The item category comes from the second-index info of the gift's global id.
                ms.Add(new VC_GiftItem(item.id, item.count, (ECSIndexes.Types.IndexType)Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo((uint)item.id).IndexType));
            }
        }



        // chestList was just refilled by ShowGetAttachmentAll, so this reflects only the current
        // result.
        if (chestList.Count != 0)
        {
            Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, ms, (Action)(() =>
            {
                // Reset so the sequence starts at the first chest even if an earlier run stopped
                // partway.
                openedChestCount = 0;
                OpenChest();
            }));
        }
        else
        {
            Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, ms, null);

        }
    }
    /// <summary>
    /// Index of the next chestList entry to show, shared between OpenChest calls.
    /// </summary>
    int openedChestCount = 0;
    /// <summary>
    /// Opens one chest window per call and passes itself as that window's callback, so each window
    /// leads to the next. With three chests, successive calls show indices 0, 1 and 2, and the
    /// fourth call returns at the guard. With an empty list it does nothing.
    /// </summary>
    void OpenChest()
    {
        if (openedChestCount >= chestList.Count)
            return;


        Pk2Proto.ChestContent tempChest = chestList[openedChestCount];
        // The chest's level id is mapped to its second index for the window, which also receives
        // the full ChestContent.
        Singleton<ViewManager>.Instance.OpenWindow("Chest/OpenChestShow", false, 
            (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex((uint)tempChest.ChestLvId), tempChest, (Action)OpenChest);
        openedChestCount++;
    }
    private void OnScroll(Vector2 arg0)
    {

    }
    private void OnBack()
    {
        Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
    }
    /// <summary>
    /// Deletes every email only when none has an unclaimed attachment. Otherwise it opens a prompt
    /// for the first such email in list order and deletes nothing.
    /// </summary>
    private void OnDeleteAllemailClick()
    {
        var email = EmailManager.Instance.GetAllEmails();
        for (int i = 0; i < email.Count; i++)
        {
            if (email[i].Attachment != null && !email[i].Geted)
            {
                Singleton<ViewManager>.Instance.OpenWindow("Email/VC_toolTipImageAll", false, email[i].Id);
                return;
            }
        }
        // The count text is not touched here. It is refreshed when MsgEmailDeleted arrives.
        EmailManager.Instance.DelteteAllEmails();
    }
    /// <summary>
    /// Only sends the request. The merged result and the row updates are handled when
    /// MsgEmailAttachment comes back.
    /// </summary>
    private void OnAllAttachmentClick()
    {
        EmailManager.Instance.GetAllAttachment();
    }

    /// <summary>
    /// A claim result triggers the reward display and marks rows, and a deletion refreshes the
    /// count text. Other opcodes only go through the base handler.
    /// </summary>
    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            
            case OPCODE_GAME.MsgEmailAttachment:
                var msg = message as ClientInnerMsg;
            
                // The claim result carries the claimed email ids and the attachment message under
                // these keys.
                var ids = msg.Get<List<uint>>("EmailId");
                var attachment = msg.Get<GetAttachmentMsg>("Attachments");
               
                // With no ids, neither the reward window nor any row update happens.
                if (ids.Count <= 0)
                    return;
                AllAttachment(ids, attachment);
                // Each id is compared with every row, so a row is updated once per matching id.
                // Ids with no row are ignored.
                for (int i = 0; i < ids.Count; i++)
                {
                    for (int j = 0; j < infos.Count; j++)
                    {
                        if (ids[i] == infos[j].id)
                        {
                            infos[j].GetedAttach();
                        }
                    }
                }
                break;
            case OPCODE_GAME.MsgEmailDeleted:
                var emailAfterDel = EmailManager.Instance.GetAllEmails();
                // Same format as in Intial, recomputed from the manager's current list.
                showText.text = emailAfterDel.Count.ToString() + "/" + 50;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Combines every attachment of a claim into one list of global id and count entries. Coins,
    /// diamonds and lottery chips are summed into totals. Equipment, costume part, jersey, jersey
    /// number and skill entries are merged by their own id, and chest attachments by chest id.
    /// Chest contents are not merged but copied in order into chestList, which this method clears
    /// and refills.
    /// </summary>
    List<GiftContent> ShowGetAttachmentAll(GetAttachmentMsg allAttachments)
    {
        List<GiftContent> ms = new List<GiftContent>();

        var data = allAttachments;
        // Reset here too, so a new result never continues an old chest sequence.
        openedChestCount = 0;
        int moneyc = 0;
        int diamondc = 0;
        int lotteryChipCount = 0;
        chestList.Clear();
        var equips = new List<EquipFrag>();
        var costumes = new List<CostumePartFrag>();
        var jerseys = new List<JerseyFrag>();
        var numberFrags = new List<JerseyNumberFrag>();
        var items = new List<SkillItem>();
        var chests = new List<ChestAttach>();

        for (int i = 0; i < data.Attachments.Count; i++)
        {
            var attachment = data.Attachments[i];
            // Null entries are skipped, and the loop moves on to the next attachment.
            if (attachment == null)
                continue;
            if (attachment.ChestContent != null && attachment.ChestContent.Count > 0)
            {
                chestList.AddRange(attachment.ChestContent);
            }

            if (attachment.Equips != null && attachment.Equips.Count > 0)
            {
                for (int j = 0; j < attachment.Equips.Count; j++)
                {
                    // The first entry for an id is kept and later counts are added to it. For
                    // example, equipment 7 with 3 fragments in one email and 2 in another gives a
                    // single equipment 7 entry of 5.
                    var frag = equips.Find(o => o.EquipId == attachment.Equips[j].EquipId);
                    if (frag != null)
                    {
                        frag.FragCount += attachment.Equips[j].FragCount;
                    }
                    else
                    {
                        equips.Add(attachment.Equips[j]);
                    }
                }
            }
            if (attachment.CostumePartFrag != null && attachment.CostumePartFrag.Count > 0)
            {
                for (int j = 0; j < attachment.CostumePartFrag.Count; j++)
                {
                    var jPartFrag = attachment.CostumePartFrag[j];
                    var frag = costumes.Find(o => o.PartId == jPartFrag.PartId);
                    if (frag != null)
                    {
                        frag.FragCount += jPartFrag.FragCount;
                    }
                    else
                    {
                        costumes.Add(jPartFrag);
                    }
                }
            }
            if (attachment.JerseyFrags != null && attachment.JerseyFrags.Count > 0)
            {
                for (int j = 0; j < attachment.JerseyFrags.Count; j++)
                {
                    var jPartFrag = attachment.JerseyFrags[j];
                    var frag = jerseys.Find(o => o.JerseyId == jPartFrag.JerseyId);
                    if (frag != null)
                    {
                        frag.FragCount += jPartFrag.FragCount;
                    }
                    else
                    {
                        jerseys.Add(jPartFrag);
                    }
                }
            }
            if (attachment.JerseyNumberFrags != null && attachment.JerseyNumberFrags.Count > 0)
            {
                for (int j = 0; j < attachment.JerseyNumberFrags.Count; j++)
                {
                    var jNumber = attachment.JerseyNumberFrags[j];
                    var frag = numberFrags.Find(o => o.NumberId == jNumber.NumberId);
                    if (frag != null)
                    {
                        frag.Count += jNumber.Count;
                    }
                    else
                    {
                        numberFrags.Add(jNumber);
                    }
                }
            }
            if (attachment.Items != null && attachment.Items.Count > 0)
            {
                for (int j = 0; j < attachment.Items.Count; j++)
                {
                    var frag = items.Find(o => o.SkillId == attachment.Items[j].SkillId);
                    if (frag != null)
                    {
                        frag.SkillCount += attachment.Items[j].SkillCount;
                    }
                    else
                    {
                        items.Add(attachment.Items[j]);
                    }
                }
            }
            // Each attachment holds at most one chest, which is merged by ChestId like the lists
            // above.
            if (attachment.Chest != null)
            {
                var chest = chests.Find(o => o.ChestId == attachment.Chest.ChestId);
                if (chest != null)
                {
                    chest.ChestCount += attachment.Chest.ChestCount;
                }
                else
                {
                    chests.Add(attachment.Chest);
                }
            }
            // Running totals over all attachments. A currency whose total is zero gets no entry
            // below.
            moneyc += attachment.CoinCount;
            diamondc += attachment.DiamondCount;
            lotteryChipCount += attachment.LotteryChip;
        }
        // Output order is diamonds, coins and lottery chips, then equipment, costume parts,
        // jerseys, jersey numbers, skills and chests. Each group keeps its first-seen order.
        if (diamondc > 0)
        {
            ms.Add(new GiftContent(Singleton<ECSIndexHelper>.Instance.GetDiamondGlobalId(), diamondc));
        }
        if (moneyc > 0)
        {
            ms.Add(new GiftContent(Singleton<ECSIndexHelper>.Instance.GetCoinGlobalId(), moneyc));
        }
        if (lotteryChipCount > 0)
        {
            ms.Add(new GiftContent(Singleton<ECSIndexHelper>.Instance.GetLotteryChipGlobalId(), lotteryChipCount));

        }
        if (equips.Count > 0)
        {
            foreach (var item in equips)
            {
                // Each merged id is turned into a global id by the index helper for its category,
                // and the count is cast to int.
                ms.Add(new GiftContent((int)Singleton<ECSIndexHelper>.Instance.GetGlobalIdBySecondId(
                    ECSIndexes.Types.IndexType.Equipment, item.EquipId), (int)item.FragCount));
            }
        }
        if (costumes.Count > 0)
        {
            foreach (var item in costumes)
            {
                ms.Add(new GiftContent((int)Singleton<ECSIndexHelper>.Instance.GetGlobalIdBySecondId(
                    ECSIndexes.Types.IndexType.CostumePart, item.PartId), (int)item.FragCount));
            }
        }
        if (jerseys.Count > 0)
        {
            foreach (var item in jerseys)
            {
                ms.Add(new GiftContent((int)Singleton<ECSIndexHelper>.Instance.GetGlobalIdBySecondId(
                    ECSIndexes.Types.IndexType.Jersey, item.JerseyId), (int)item.FragCount));
            }
        }
        if (numberFrags.Count > 0)
        {
            foreach (var item in numberFrags)
            {
                ms.Add(new GiftContent((int)Singleton<ECSIndexHelper>.Instance.GetGlobalIdBySecondId(
                    ECSIndexes.Types.IndexType.JerseyNumber, item.NumberId), (int)item.Count));
            }
        }
        if (items.Count > 0)
        {
            foreach (var item in items)
            {
                ms.Add(new GiftContent((int)Singleton<ECSIndexHelper>.Instance.GetGlobalIdBySecondId(
                    ECSIndexes.Types.IndexType.Skill, item.SkillId), (int)item.SkillCount));
            }
        }
        if (chests.Count > 0)
        {
            foreach (var item in chests)
            {
                // Chest entries use ChestId directly as the global id, without going through the
                // index helper.
                ms.Add(new GiftContent((int)item.ChestId, (int)item.ChestCount));
            }
        }
        return ms;
    }

}

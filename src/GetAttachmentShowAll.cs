/*
 * Shows the merged rewards of several mail attachments in one window and, on confirm, opens their
 * chests one after another. OnOpen passes a list of ids and a GetAttachmentMsg to
 * ShowGetAttachmentAll. That method merges entries of the same kind by id, summing their counts,
 * and adds up coins, diamonds and lottery chips. It then creates one getAttachmentClone row per
 * merged entry under the AttachmentsAll container. Chest contents from all attachments are
 * collected, and if a chest with a nonzero id was shown, the confirm button sorts them and starts
 * the OpenChestAll chain, in which each chest window calls back for the next.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Pk2Proto;


public class GetAttachmentShowAll : UIWindowBase
{
    /// <summary>
    /// Guards Init, so the child lookups and the listener binding happen once per component even
    /// when OnOpen runs again.
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// Every reward row instantiated by ShowGetAttachmentAll is appended here.
    /// </summary>
    private List<GameObject> EquipContent = new List<GameObject>();
    private Button getAttachmentBtnAll; 
    /// <summary>
    /// Row prefab. Each copy must carry a GetAttacnmentPrefab component, because every show loop
    /// fetches it with GetComponent and calls it at once.
    /// </summary>
    public GameObject getAttachmentClone;
    private Text tex;
    private GameObject attachmentsall;
    private Text titleTextAll;
    /// <summary>
    /// Index into chestContents of the next chest to open. It is reset to 0 before a sequence and
    /// advanced by OpenChestAll after each window request.
    /// </summary>
    private int openedChestCount;
    /// <summary>
    /// Chest contents gathered from every attachment of the current message. They are cleared on
    /// each show and sorted by Version before opening.
    /// </summary>
    private List<ChestContent> chestContents = new List<ChestContent>();


    private GetAttachmentMsg allAttachment;
    /// <summary>
    /// Set by ShowGetAttachmentAll only when a merged chest attachment has a nonzero ChestId. It
    /// decides whether the confirm button starts opening chests.
    /// </summary>
    private bool haveChest;
    private List<uint> chestIds;

    private void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        getAttachmentBtnAll = gameObject.transform.FindChildRecursive("GetAttachmentBtnAll", false).GetComponent<Button>();
        attachmentsall = gameObject.transform.FindChildRecursive("AttachmentsAll", false).gameObject;
        // The title is searched under the parent transform, not this object, so the window must
        // sit under a parent that has a TitleTextAll child.
        titleTextAll = transform.parent.transform.FindChildRecursive("TitleTextAll", false).GetComponent<Text>();
        tex = gameObject.transform.FindChildRecursive("TextGet", false).GetComponent<Text>();
        //确认 
        getAttachmentBtnAll.onClick.RemoveAllListeners();
        getAttachmentBtnAll.onClick.AddListener(OnGetAttachmentAllquedingClick);
    }
    //点击领取附件“确认”按钮
    private void OnGetAttachmentAllquedingClick()
    {
        //开宝箱
      if (haveChest)
        {
            // Each confirm starts the sequence from the first content again.
            openedChestCount = 0;
            // Ascending Version fixes the opening order; contents with versions 3, 1 and 2 open as
            // 1, 2, 3.
            chestContents.Sort((ChestContent o1, ChestContent o2) =>
            {
                return o1.Version.CompareTo(o2.Version);
            });
            OpenChestAll();           

        }

        // CloseWindow runs in both cases. When chests were queued, it runs after the first chest
        // window has been requested.
        CloseWindow();
    }

    /// <summary>
    /// Opens one chest window per call and hands itself over as that window's callback, so each
    /// finished chest triggers the next. With two contents, the calls open index 0, then index 1,
    /// and the third call sees 2 &gt;= 2 and closes instead.
    /// </summary>
    private void OpenChestAll()
    {
        if (openedChestCount >= chestContents.Count)
        {
           CloseWindow();
            return;
        }
        ChestContent chestContent = chestContents[openedChestCount];
        System.Action Callback = OpenChestAll;

        // The content's ChestLvId is mapped through ECSIndexHelper.GetSecondIndex before it is
        // passed along with the content and the callback.
        Singleton<ViewManager>.Instance.OpenWindow("Chest/OpenChestShow", false,
            (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex((uint)chestContent.ChestLvId), chestContent, Callback);
        // The index advances after the request, so the next call picks the following content.
        openedChestCount = openedChestCount + 1;
    }




    //展示 
    //全部领取附件
    public override void OnOpen(params object[] paras)
    {
        // paras must hold at least two entries. The `as` casts give null on a different type, and
        // a null message would throw when ShowGetAttachmentAll reads Attachments.
        base.OnOpen(paras);
        Init();
        ShowGetAttachmentAll(paras[0] as List<uint>, paras[1] as Pk2Proto.GetAttachmentMsg);
    }

    /// <summary>
    /// Resets all per-show state first, so values from an earlier open do not decide whether chests
    /// open this time.
    /// </summary>
    private void ShowGetAttachmentAll(List<uint> ids, Pk2Proto.GetAttachmentMsg allAttachment)
    {
        this.allAttachment = allAttachment;
        chestIds = ids;
        openedChestCount = 0;
        haveChest = false;
        string title = (string)Singleton<TextManager>.Instance["TXT_00174"];
        titleTextAll.text = title.ToString();
      string content = (string)Singleton<TextManager>.Instance["TXT_00173"];
        tex.text = content.ToString();

        // Running totals of the currency-like rewards, summed over every non-null attachment.
        int allDiamond = 0;     
        int allcoin = 0;
        int lotteryChip = 0;
        // Cleared so that contents from a previous open are not opened again.
        chestContents.Clear();

        // One merge list per reward kind. Each list holds at most one entry per id after the loop.
        List<EquipFrag> allEquips = new List<EquipFrag>();
        List<CostumePartFrag> allCostumePartFrags = new List<CostumePartFrag>();
        List<JerseyFrag> allJerseyFrags = new List<JerseyFrag>();
        List<JerseyNumberFrag> allJerseyNumberFrags = new List<JerseyNumberFrag>();
        List<SkillItem> allItem = new List<SkillItem>();
        List<ChestAttach> allChest = new List<ChestAttach>();

        for (int i = 0; i < allAttachment.Attachments.Count; i++)
        {
            EmailAttachContent attachment = allAttachment.Attachments[i];
            // Null attachments are skipped entirely, including their currency counts.
            if (attachment == null)
            {
                continue;
            }

            // Chest contents are appended unmerged, so two attachments with contents give two
            // separate chest windows later.
            if (attachment.ChestContent != null && attachment.ChestContent.Count > 0)
            {
                chestContents.AddRange(attachment.ChestContent);
            }



            // Merge by EquipId. If an entry with that id is already listed, this FragCount is
            // added to it; otherwise the attachment's own object is added. Attachments with equip
            // 7 ×2 and equip 7 ×3 therefore give one row showing 5, and that sum is written into
            // the first attachment's EquipFrag object.
            if (attachment.Equips != null && attachment.Equips.Count > 0)
            {
                for (int EquipFrags = 0; EquipFrags < attachment.Equips.Count; EquipFrags++)
                {
                    EquipFrag equip = allEquips.Find((EquipFrag o) => { return o.EquipId == attachment.Equips[EquipFrags].EquipId; });
                    if (equip != null)
                    {
                        equip.FragCount += attachment.Equips[EquipFrags].FragCount;

                    }
                    else
                    {
                        allEquips.Add(attachment.Equips[EquipFrags]);
                    }
                }

            }

            // Same merge, keyed by PartId and summing FragCount.
            if (attachment.CostumePartFrag != null && attachment.CostumePartFrag.Count > 0)
            {
                for (int CostumePart = 0; CostumePart < attachment.CostumePartFrag.Count; CostumePart++)
                {
                    CostumePartFrag costumePartFrag = attachment.CostumePartFrag[CostumePart];
                    CostumePartFrag equip = allCostumePartFrags.Find((CostumePartFrag o) => { return o.PartId == costumePartFrag.PartId; });
                    if (equip != null)
                    {
                        equip.FragCount += costumePartFrag.FragCount;

                    }
                    else
                    {
                        allCostumePartFrags.Add(costumePartFrag);
                    }
                }
            }

            // Same merge for jerseys, keyed by JerseyId.
            if (attachment.JerseyFrags != null && attachment.JerseyFrags.Count > 0)
            {
                for (int jerseyFrag = 0; jerseyFrag < attachment.JerseyFrags.Count; jerseyFrag++)
                {

                    JerseyFrag costumePartFrag = attachment.JerseyFrags[jerseyFrag];
                    JerseyFrag equip = allJerseyFrags.Find((JerseyFrag o) => { return o.JerseyId == costumePartFrag.JerseyId; });
                    if (equip != null)
                    {
                        equip.FragCount += costumePartFrag.FragCount;

                    }
                    else
                    {
                        allJerseyFrags.Add(costumePartFrag);
                    }
                }
            }

            // Same merge for jersey numbers, keyed by NumberId and summing Count instead of a
            // fragment count.
            if (attachment.JerseyNumberFrags != null && attachment.JerseyNumberFrags.Count > 0)
            {
                for (int jerseyface = 0; jerseyface < attachment.JerseyNumberFrags.Count; jerseyface++)
                {
                    JerseyNumberFrag jNumber = attachment.JerseyNumberFrags[jerseyface];
                    JerseyNumberFrag number = allJerseyNumberFrags.Find((JerseyNumberFrag o) => { return o.NumberId == jNumber.NumberId; });
                    if (number != null)
                    {
                        number.Count += jNumber.Count;
                    }
                    else
                    {
                        allJerseyNumberFrags.Add(jNumber);
                    }
                }
            }

            // Same merge for skill items, keyed by SkillId and summing SkillCount.
            if (attachment.Items != null && attachment.Items.Count > 0)
            {
                for (int skillItems = 0; skillItems < attachment.Items.Count; skillItems++)
                {
                    SkillItem equip = allItem.Find((SkillItem o) => { return o.SkillId == attachment.Items[skillItems].SkillId; });
                    if (equip != null)
                    {
                        equip.SkillCount += attachment.Items[skillItems].SkillCount;
                    }
                    else
                    {
                        allItem.Add(attachment.Items[skillItems]);
                    }
                }

            }

            // An attachment carries at most one chest. Chests are merged by ChestId and their
            // ChestCount values are added.
            if (attachment.Chest != null)
            {
                ChestAttach chestAttach = allChest.Find((ChestAttach o) => { return o.ChestId == attachment.Chest.ChestId; });
                if (chestAttach != null)
                {
                    chestAttach.ChestCount += attachment.Chest.ChestCount;

                }
                else
                {
                    allChest.Add(attachment.Chest);
                }
            }

            allcoin += attachment.CoinCount;
            allDiamond += attachment.DiamondCount;
            lotteryChip += attachment.LotteryChip;
        }
        // Rows are created in this order: chests, skill items, equips, costume parts, jerseys,
        // jersey numbers, then coin, lottery chip and diamond.
        for (int i = 0; i < allChest.Count; i++)
        {
            // Chests with ChestId 0 get no row and do not set haveChest.
            if (allChest[i].ChestId != 0)
            {
                haveChest = true;
                GameObject all = GameObject.Instantiate(getAttachmentClone) as GameObject;
                EquipContent.Add(all);
                RectTransform all1 = all.transform as RectTransform;
                // After parenting, local position and scale are reset and the world rotation is
                // set to identity, so the row takes its placement from the container.
                all1.SetParent(attachmentsall.transform);
                all1.localPosition = new Vector3(0, 0, 0);
                all1.localScale = new Vector3(1, 1, 1);
                all1.rotation = Quaternion.Euler(0, 0, 0);
                // The chest id is first mapped through GetSecondIndex. ChestManager then splits
                // the result into the chest id and its level, which the row displays.
                uint id = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(allChest[i].ChestId);
                uint chestId = ChestManager.getChestIdFromLvId(id);
                int chestLv = ChestManager.getChestLvFromLvId(id);
                all.GetComponent<GetAttacnmentPrefab>().ShowChest1(chestId, chestLv, allChest[i].ChestCount, false);
            }
        }
        for (int i = 0; i < allItem.Count; i++)
        {
            GameObject all = GameObject.Instantiate(getAttachmentClone) as GameObject;
            EquipContent.Add(all);
            RectTransform all1 = all.transform as RectTransform;
            all1.SetParent(attachmentsall.transform);
            all1.localPosition = new Vector3(0, 0, 0);
            all1.localScale = new Vector3(1, 1, 1);
            all1.rotation = Quaternion.Euler(0, 0, 0);
            uint id = allItem[i].SkillId;
            all.GetComponent<GetAttacnmentPrefab>().ShowSkillItem1(id, true, allItem[i].SkillCount);
        }
        foreach (EquipFrag equip in allEquips)
        {
            GameObject all = GameObject.Instantiate(getAttachmentClone) as GameObject;
            EquipContent.Add(all);
            RectTransform all1 = all.transform as RectTransform;
            all1.SetParent(attachmentsall.transform);
            all1.localPosition = new Vector3(0, 0, 0);
            all1.localScale = new Vector3(1, 1, 1);
            all1.rotation = Quaternion.Euler(0, 0, 0);
            uint id = equip.EquipId;
            all.GetComponent<GetAttacnmentPrefab>().ShowEquip1(id, true, equip.FragCount);
        }

        foreach (CostumePartFrag costumePartFrags in allCostumePartFrags)
        {
            GameObject all = GameObject.Instantiate(getAttachmentClone) as GameObject;
            EquipContent.Add(all);
            RectTransform all1 = all.transform as RectTransform;
            all1.SetParent(attachmentsall.transform);
            all1.localPosition = new Vector3(0, 0, 0);
            all1.localScale = new Vector3(1, 1, 1);
            all1.rotation = Quaternion.Euler(0, 0, 0);
            uint id = costumePartFrags.PartId;
            all.GetComponent<GetAttacnmentPrefab>().ShowCostumePart1(id, true, costumePartFrags.FragCount);
        }

        foreach (JerseyFrag jerseyFrags in allJerseyFrags)
        {
            GameObject all = GameObject.Instantiate(getAttachmentClone) as GameObject;
            EquipContent.Add(all);
            RectTransform all1 = all.transform as RectTransform;
            all1.SetParent(attachmentsall.transform);
            all1.localPosition = new Vector3(0, 0, 0);
            all1.localScale = new Vector3(1, 1, 1);
            all1.rotation = Quaternion.Euler(0, 0, 0);
            uint id = jerseyFrags.JerseyId;
            all.GetComponent<GetAttacnmentPrefab>().ShowJersey1(id, true, jerseyFrags.FragCount);
        }



        foreach (JerseyNumberFrag jerseyNumberFrag in allJerseyNumberFrags)
        {
            GameObject all = GameObject.Instantiate(getAttachmentClone) as GameObject;
            EquipContent.Add(all);
            RectTransform all1 = all.transform as RectTransform;
            all1.SetParent(attachmentsall.transform);
            all1.localPosition = new Vector3(0, 0, 0);
            all1.localScale = new Vector3(1, 1, 1);
            all1.rotation = Quaternion.Euler(0, 0, 0);
            uint id = jerseyNumberFrag.NumberId;
            // Jersey numbers are the only item rows shown with the flag false, which VC_MailNumber
            // receives as its second argument.
            all.GetComponent<GetAttacnmentPrefab>().ShowNumber1(id, false, jerseyNumberFrag.Count);
        }



        // The coin, lottery chip and diamond rows appear only when their summed total is nonzero.
        if (allcoin != 0)
        {
            GameObject all = GameObject.Instantiate(getAttachmentClone) as GameObject;
            EquipContent.Add(all);
            RectTransform all1 = all.transform as RectTransform;
            all1.SetParent(attachmentsall.transform);
            all1.localPosition = new Vector3(0, 0, 0);
            all1.localScale = new Vector3(1, 1, 1);
            all1.rotation = Quaternion.Euler(0, 0, 0);
            all.GetComponent<GetAttacnmentPrefab>().ShowCoin1(allcoin, true);
        }

        if (lotteryChip != 0)
        {
            GameObject all = GameObject.Instantiate(getAttachmentClone) as GameObject;
            EquipContent.Add(all);
            RectTransform all1 = all.transform as RectTransform;
            all1.SetParent(attachmentsall.transform);
            all1.localPosition = new Vector3(0, 0, 0);
            all1.localScale = new Vector3(1, 1, 1);
            all1.rotation = Quaternion.Euler(0, 0, 0);
            all.GetComponent<GetAttacnmentPrefab>().ShowLotteryChip1(lotteryChip, true);
        }

        if (allDiamond != 0)
        {
            GameObject all = GameObject.Instantiate(getAttachmentClone) as GameObject;
            EquipContent.Add(all);
            RectTransform all1 = all.transform as RectTransform;
            all1.SetParent(attachmentsall.transform);
            all1.localPosition = new Vector3(0, 0, 0);
            all1.localScale = new Vector3(1, 1, 1);
            all1.rotation = Quaternion.Euler(0, 0, 0);
            all.GetComponent<GetAttacnmentPrefab>().ShowDiamond1(allDiamond, true);
        }


    }
}

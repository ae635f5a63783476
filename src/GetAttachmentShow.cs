/*
 * Opens a window that lists the rewards of an email whose attachment has been claimed, and then
 * plays the chest openings. OnOpen expects the email id, the Email and the server's
 * GetAttachmentMsg, in that order. It runs a one-time Init and then ShowGetAttachment. That method
 * rebuilds one GetAttacnmentPrefab cell for each attachment by resolving its global id through
 * ECSIndexHelper, and it collects chest contents from the reply. Pressing the button sorts those
 * contents by Version and starts a chain of OpenChestShow windows, each opening the next when
 * confirmed, while this window closes.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf.Collections;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class GetAttachmentShow : UIWindowBase
{
    private bool inited = false;
    Button getAttachmnetBtn;
    Text attachmentText;
    public GameObject getAttachmentClone;


    Text text;
    /// <summary>
    /// Cells created by the last ShowGetAttachment call. They are destroyed at the start of the
    /// next call that has a claimed email.
    /// </summary>
    List<GameObject> EquipContent = new List<GameObject>();
    uint emailID;
    bool haveChest = false;
    GameObject attachments;
    private Email email;
    private GetAttachmentMsg getAttachmentMsg;
    /// <summary>
    /// Chest results waiting to be played, together with the index of the next one. Both are shared
    /// by OnGetAttachmentquedingClick and OpenChest.
    /// </summary>
    List<ChestContent> chestContents = new List<ChestContent>();
    int openedChestCount;

    /// <summary>
    /// Runs once per window instance. RemoveAllListeners clears any listener before the click
    /// handler is wired, so the handler is attached only once.
    /// </summary>
    private void Init()
    {
        if (inited)
            return;
        inited = true;

        getAttachmnetBtn = this.transform.FindChildRecursive("GetAttachmentBtn").GetComponent<Button>();
        attachments = this.transform.FindChildRecursive("Attachments").gameObject;

        attachmentText = this.transform.FindChildRecursive("TitleText").GetComponent<Text>();
        text = this.transform.FindChildRecursive("Text").GetComponent<Text>();
        getAttachmnetBtn.onClick.RemoveAllListeners();
        getAttachmnetBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(OnGetAttachmentquedingClick));
    }
    /// <summary>
    /// Chest windows are started before this window closes. The first OpenChest call opens one
    /// chest, and the rest are opened by that window's ensure callback.
    /// </summary>
    void OnGetAttachmentquedingClick()
    {
        if (haveChest)
        {
            openedChestCount = 0;
            chestContents.Sort((o1, o2) =>
            {
                return o1.Version.CompareTo(o2.Version);
            });
            OpenChest();
        }
        this.CloseWindow();
    }

    /// <summary>
    /// Opens chestContents at index openedChestCount and passes OpenChest itself as the ensure
    /// callback, so confirming one chest opens the next. For example, with three contents sorted by
    /// Version, indexes 0, 1 and 2 are shown in turn. The fourth call returns because the count has
    /// reached 3.
    /// </summary>
    void OpenChest()
    {
        if (openedChestCount >= chestContents.Count)
            return;
        var chest = chestContents[openedChestCount];
        Action onEnsureCallback = OpenChest;
        Singleton<ViewManager>.Instance.OpenWindow("Chest/OpenChestShow", false, (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex((uint)chest.ChestLvId),
            chest, onEnsureCallback);
        openedChestCount++;
    }

    /// <summary>
    /// paras must hold a uint email id at 0, an Email at 1 and a GetAttachmentMsg at 2. A wrong
    /// type at index 0 fails the cast.
    /// </summary>
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        this.Init();
        this.ShowGetAttachment((uint)paras[0], paras[1] as Pk2Proto.Email, paras[2] as GetAttachmentMsg);
    }

    /// <summary>
    /// Resets the chest flag and index on every open. Cells are rebuilt only when the email is
    /// already marked claimed, and an unclaimed email leaves the previous cells in place.
    /// </summary>
    private void ShowGetAttachment(uint id, Email email0, GetAttachmentMsg allAttachment)
    {
        email = email0;
        getAttachmentMsg = allAttachment;
        openedChestCount = 0;

        haveChest = false;

        var attachmentStr = Singleton<TextManager>.Instance["TXT_00174"];
        attachmentText.text = attachmentStr;
        var cxt = Singleton<TextManager>.Instance["TXT_00173"];
        text.text = cxt;

        emailID = id;
        if (email0.Geted == true)
        {
            EquipContent.ForEach((GameObject g) =>
            {
                GameObject.Destroy(g);
            });
            EquipContent.Clear();

            RepeatedField<Attachment> attachNum = email0.Attachment.Attach;
            for (int i = 0; i < attachNum.Count; i++)
            {
                var item = attachNum[i];
                // Splits the attachment's global id into a type and a second index. The type picks
                // the cell method, and the second index is the id inside that type's table.
                var index = Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo(item.GlobalId);
                switch (index.IndexType)
                {
                    case ECSIndexes.Types.IndexType.Equipment:
                        GameObject EquipContentClone = GameObject.Instantiate<GameObject>(getAttachmentClone,attachments.transform,false);
                        EquipContent.Add(EquipContentClone);
                        uint id2 = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(index.GlobalId);
                        EquipContentClone.GetComponent<GetAttacnmentPrefab>().ShowEquip1(id2, email0.Geted, item.Count);
                        break;
                    case ECSIndexes.Types.IndexType.Skill:
                        GameObject SkillContentClone = GameObject.Instantiate<GameObject>(getAttachmentClone, attachments.transform, false);
                        EquipContent.Add(SkillContentClone);
                        int skillId = Singleton<ECSIndexHelper>.Instance.GetSecondIndex(index.GlobalId);

                        SkillContentClone.GetComponent<GetAttacnmentPrefab>().ShowSkillItem1((uint)skillId, email0.Geted, item.Count);
                        break;
                    // Marks that there are chests to play, then splits the level id into a chest
                    // id and a level for the cell display.
                    case ECSIndexes.Types.IndexType.ChestDrop:

                        haveChest = true;
                        GameObject ChestContentClone = GameObject.Instantiate<GameObject>(getAttachmentClone, attachments.transform, false);
                        EquipContent.Add(ChestContentClone);
                        uint lvId = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(index.GlobalId);
                        uint chestID = ChestManager.getChestIdFromLvId(lvId);
                        int chestLv = ChestManager.getChestLvFromLvId(lvId);
                        ChestContentClone.GetComponent<GetAttacnmentPrefab>().ShowChest1(chestID, chestLv, item.Count, email0.Geted);
                        break;
                    case ECSIndexes.Types.IndexType.Coin:
                        GameObject SilverContentClone = GameObject.Instantiate<GameObject>(getAttachmentClone,attachments.transform,false);
                        EquipContent.Add(SilverContentClone);
                        SilverContentClone.GetComponent<GetAttacnmentPrefab>().ShowCoin1(item.Count, email0.Geted);
                        break;
                    case ECSIndexes.Types.IndexType.LotteryChip:
                        var chip = GameObject.Instantiate<GameObject>(getAttachmentClone, attachments.transform, false);
                        EquipContent.Add(chip);
                        chip.GetComponent<GetAttacnmentPrefab>().ShowLotteryChip1(item.Count, email0.Geted);
                        break;
                    case ECSIndexes.Types.IndexType.Diamond:
                        GameObject DiamondContentClone =  GameObject.Instantiate<GameObject>(getAttachmentClone, attachments.transform, false);
                        EquipContent.Add(DiamondContentClone);
                        DiamondContentClone.GetComponent<GetAttacnmentPrefab>().ShowDiamond1(item.Count,email0.Geted);
                        break;
                    // Appearance, energy and league points get no cell here.
                    case ECSIndexes.Types.IndexType.Appearance:
                        break;
                    case ECSIndexes.Types.IndexType.Energy:
                        break;
                    case ECSIndexes.Types.IndexType.LeagueIntegral:
                        break;
                    case ECSIndexes.Types.IndexType.CostumePart:
                        GameObject CostumePartContentClone = GameObject.Instantiate<GameObject>(getAttachmentClone, attachments.transform, false);
                        EquipContent.Add(CostumePartContentClone);
                        uint id3 = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(index.GlobalId);
                        CostumePartContentClone.GetComponent<GetAttacnmentPrefab>().ShowCostumePart1(id3, email0.Geted, item.Count);
                        break;
                    case ECSIndexes.Types.IndexType.Jersey:
                        GameObject jerseyContentClone = GameObject.Instantiate<GameObject>(getAttachmentClone, attachments.transform, false);
                        EquipContent.Add(jerseyContentClone);
                        uint jerseyId = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(index.GlobalId);
                        jerseyContentClone.GetComponent<GetAttacnmentPrefab>().ShowJersey1(jerseyId, email0.Geted, item.Count);
                        break;
                    case ECSIndexes.Types.IndexType.JerseyNumber:
                        GameObject jerseyNumberContentClone = GameObject.Instantiate<GameObject>(getAttachmentClone, attachments.transform, false);
                        EquipContent.Add(jerseyNumberContentClone);
                        uint jerseyNumberId = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(index.GlobalId);
                        // The jersey number cell is always drawn unclaimed, whatever the email's
                        // state.
                        jerseyNumberContentClone.GetComponent<GetAttacnmentPrefab>().ShowJerseyNumber1(jerseyNumberId, false,item.Count);
                        break;
                    default:
                        break;
                }
            }

            // Chest results are read only from the first attachment entry of the server reply, and
            // only when at least one chest cell was built. They are added to the list that
            // OpenChest walks.
            if(haveChest && allAttachment.Attachments != null && allAttachment.Attachments.Count >0 
                && allAttachment.Attachments[0].ChestContent != null && allAttachment.Attachments[0].ChestContent.Count >0)
            {
                chestContents.AddRange(allAttachment.Attachments[0].ChestContent);
            }
        }
    }
}

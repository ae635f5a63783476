/*
 * Shows a fan letter with its attached gifts. OnOpen reads the player's last letter level, turns
 * that level's award data into gift items and clones a hidden template row for each. It fills the
 * letter text from GetLetterContent, which picks a row from the LetterFromFans table and records
 * shown letter ids in a protobuf file under persistent data. The collect button sends
 * GetAttachedGift. The reply gathers chest contents and opens Win_RecieveGifts with clickFun as
 * its callback, which then opens one chest window after another. MsgPlayCloseAni plays the close
 * animation and closes after a 0.4 s timer, which OnClose cancels if it is still pending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Pk2Proto;
using Google.Protobuf;
using System.Data;
using System.IO;
using Google.Protobuf.Collections;


public class Win_Cartas : UIWindowBase
{
    private Text cartasContentText;
    private Text titleText;
    private Transform content;
    private Button collectGiftButton;
    private Text collectGiftText;
    private GameObject letterGift;
    private Text recieverText;
    private Text addresserText;
    /// <summary>
    /// Last letter level id, used directly as the index into CartasDatas for this letter's awards.
    /// </summary>
    private int index;
    private Animator animator;
    private static string letterFromFansPath = "DataDesign/Content_LetterFromFans";
    public DataSet letterFromFansData;
    private List<VC_GiftItem> giftItemList = new List<VC_GiftItem>();

    /// <summary>
    /// Chests gathered from the GetAttachedGift reply; boxIndex marks the next one clickFun will
    /// show.
    /// </summary>
    private List<Pk2Proto.ChestContent> contentList = new List<Pk2Proto.ChestContent>();
    private int boxIndex = 0;

    /// <summary>
    /// Delayed-close timer, kept so OnClose can cancel it if the window closes first.
    /// </summary>
    private Timer tt;

    public Win_Cartas()
    {
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        animator = transform.GetComponent<Animator>();
        animator.Play("OpenEnvelop");
        recieverText = transform.FindChildRecursive("RecieverText").GetComponent<Text>();
        cartasContentText = transform.FindChildRecursive("CartasContentText").GetComponent<Text>();
        addresserText = transform.FindChildRecursive("AddresserText").GetComponent<Text>();
        titleText = transform.FindChildRecursive("TitleText").GetComponent<Text>();
        content = transform.FindChildRecursive("Content");
        collectGiftButton = transform.FindChildRecursive("CollectGiftButton").GetComponent<Button>();
        collectGiftText = transform.FindChildRecursive("CollectGiftText").GetComponent<Text>();
        titleText.text = TextManager.Instance["TXT_00497"];

        collectGiftText.text = TextManager.Instance["TXT_00498"];

        letterGift = transform.FindChildRecursive("LetterGift").gameObject;
        // OnOpen uses the stored id as-is for the award list, while GetLetterContent looks up the
        // table by id plus 1.
        index = (int)DataCenter.Instance.MyPlayerMsg.BasicData.LastCartasLevelId;
        RepeatedField<Pk2Proto.AttachAwardData> giftDatas = DataCenter.Instance.letterFromFans.CartasDatas[index].AttachAwardDatas;
        giftItemList.Clear();
        for (int i = 0; i < giftDatas.Count; i++)
        {
            VC_GiftItem item = new VC_GiftItem();
            item.id = (int)giftDatas[i].AttachAwardid;
            item.number = (int)giftDatas[i].AttachAwardNum;
            giftItemList.Add(item);
        }

        // Each clone is parented under content and its scale reset to one, since SetParent keeps
        // the world transform by default.
        for (int i = 0; i < giftItemList.Count; i++)
        {
            GameObject item = GameObject.Instantiate(letterGift);
            item.transform.SetParent(content);
            item.transform.localScale = Vector3.one;
            item.transform.ResetZ();
            item.GetComponent<CartasGift>().Intial();
            item.GetComponent<CartasGift>().SetCartasGiftInfo(giftItemList[i]);
        }
        // The template is hidden only after cloning, so the clones copy it while active and stay
        // visible.
        letterGift.gameObject.SetActive(false);

        collectGiftButton.onClick.AddListener((() =>
        {
            // Disabling the button stops further clicks from sending a second request while the
            // reply is pending.
            collectGiftButton.enabled = false;
            Pk2Proto.GetAttachedGift protobuf = new Pk2Proto.GetAttachedGift();
            // Requests exactly the awards shown in this window, taken from the same award list.
            protobuf.AttachAwardDatas.AddRange(giftDatas);
            Game.Instance.SendExternalMsg(protobuf);
        }));
        List<string> letterContentList = new List<string>();
        letterContentList = GetLetterContent();
        // The list holds content, author, receiver and closing text in that order. Content,
        // receiver and closing are text-table keys, the receiver text is a format filled with the
        // nickname, and the author is shown raw beneath the closing text.
        cartasContentText.text = TextManager.Instance[letterContentList[0]];
        recieverText.text = string.Format(TextManager.Instance[letterContentList[2]], DataCenter.Instance.MyPlayerMsg.BasicData.Nickname);
        addresserText.text = TextManager.Instance[letterContentList[3]] + "\r\n" + letterContentList[1];
    }

    /// <summary>
    /// Table columns used: 0 author, 1 content key, 2 letter level, 3 letter id, 4 receiver key, 5
    /// closing key; row 0 is skipped. Ids of letters shown are appended to the LetterFromFans.txt
    /// file as a serialized LetterIdData.
    /// </summary>
    public List<string> GetLetterContent()
    {
        List<string> letterContent = new List<string>();

        letterContent.Clear();

        string contentStr = string.Empty;

        string authorStr = string.Empty;

        string receiverStr = string.Empty;

        string endStr = string.Empty;

        // A stored LastCartasLevelId of 3 makes the code look for table rows whose level column is
        // 4.
        int lastCartasLevel = (int)DataCenter.Instance.MyPlayerMsg.BasicData.LastCartasLevelId + 1;

        string path2 = Application.persistentDataPath;

        string tempPath2 = path2 + "/LetterFromFans.txt";

        if (!Directory.Exists(path2))
        {
            Directory.CreateDirectory(path2);
        }

        letterFromFansData = ReadExcel.GameReadExcel(letterFromFansPath);

        int idIndex = letterFromFansData.Tables[0].Rows.Count;

        List<int> letterContentIdList = new List<int>();
        letterContentIdList.Clear();
        // Rows with an empty level column are skipped here but can still be drawn at random below.
        // Every row matching the level appends its id to the file, and if several rows share a
        // level the last one's text wins.
        for (int i = 1; i < idIndex; i++)
        {
            if (string.IsNullOrEmpty((letterFromFansData.Tables[0].Rows[i][2]).ToString()))
            {
                continue;
            }
            letterContentIdList.Add(int.Parse((letterFromFansData.Tables[0].Rows[i][2]).ToString()));
            if (int.Parse((letterFromFansData.Tables[0].Rows[i][2]).ToString()) == lastCartasLevel)
            {
                contentStr = letterFromFansData.Tables[0].Rows[i][1].ToString();
                authorStr = letterFromFansData.Tables[0].Rows[i][0].ToString();
                receiverStr = letterFromFansData.Tables[0].Rows[i][4].ToString();
                endStr = letterFromFansData.Tables[0].Rows[i][5].ToString();

                if (File.Exists(tempPath2))
                {
                    byte[] data = File.ReadAllBytes(tempPath2);
                    Pk2Proto.LetterIdData idData = Pk2Proto.LetterIdData.Parser.ParseFrom(data);
                    idData.Id.Add(uint.Parse((letterFromFansData.Tables[0].Rows[i][3]).ToString()));
                    byte[] newdata = idData.ToByteArray();
                    File.WriteAllBytes(tempPath2, newdata);
                }
                else
                {
                    Pk2Proto.LetterIdData idData = new Pk2Proto.LetterIdData();
                    idData.Id.Add(uint.Parse((letterFromFansData.Tables[0].Rows[i][3]).ToString()));
                    byte[] newdata = idData.ToByteArray();
                    File.WriteAllBytes(tempPath2, newdata);
                }
            }
        }

        // Runs only when no row has the wanted level. The drawn row number lies between 1 and
        // idIndex minus 1, so a 10-row table gives 1 to 9.
        if (!letterContentIdList.Contains(lastCartasLevel))
        {
            uint index = (uint)UnityEngine.Random.Range(1, idIndex);
            if (File.Exists(tempPath2))
            {
                byte[] data = File.ReadAllBytes(tempPath2);
                Pk2Proto.LetterIdData idData = Pk2Proto.LetterIdData.Parser.ParseFrom(data);
                // The drawn row number is checked against the stored ids.
                if (idData.Id.Contains(index))
                {
                    // When the number of distinct stored ids reaches the number of usable rows,
                    // every letter is treated as already seen, and the repeated one is shown anyway
                    // instead of drawing again.
                    if (new HashSet<uint>(idData.Id).Count >= idIndex - 1)
                    {
                        contentStr = letterFromFansData.Tables[0].Rows[(int)index][1].ToString();
                        authorStr = letterFromFansData.Tables[0].Rows[(int)index][0].ToString();
                        receiverStr = letterFromFansData.Tables[0].Rows[(int)index][4].ToString();
                        endStr = letterFromFansData.Tables[0].Rows[(int)index][5].ToString();
                    }
                    else
                    {
                        // Retries from scratch, rereading the table and the file; the stored set
                        // is unchanged, so it repeats until it draws a number not yet stored.
                        return GetLetterContent();
                    }
                }
                else
                {
                    contentStr = letterFromFansData.Tables[0].Rows[(int)index][1].ToString();
                    authorStr = letterFromFansData.Tables[0].Rows[(int)index][0].ToString();
                    receiverStr = letterFromFansData.Tables[0].Rows[(int)index][4].ToString();
                    endStr = letterFromFansData.Tables[0].Rows[(int)index][5].ToString();
                    // A newly drawn letter's id from column 3 is appended and the whole file is
                    // rewritten.
                    idData.Id.Add(uint.Parse((letterFromFansData.Tables[0].Rows[(int)index][3]).ToString()));
                    byte[] newdata = idData.ToByteArray();
                    File.WriteAllBytes(tempPath2, newdata);
                }
            }
            else
            {
                contentStr = letterFromFansData.Tables[0].Rows[(int)index][1].ToString();
                authorStr = letterFromFansData.Tables[0].Rows[(int)index][0].ToString();
                receiverStr = letterFromFansData.Tables[0].Rows[(int)index][4].ToString();
                endStr = letterFromFansData.Tables[0].Rows[(int)index][5].ToString();
                Pk2Proto.LetterIdData idData = new Pk2Proto.LetterIdData();
                idData.Id.Add(uint.Parse((letterFromFansData.Tables[0].Rows[(int)index][3]).ToString()));
                byte[] newdata = idData.ToByteArray();
                File.WriteAllBytes(tempPath2, newdata);
            }
        }

        // The order here is the one OnOpen relies on when it reads indexes 0 to 3.
        letterContent.Add(contentStr);
        letterContent.Add(authorStr);
        letterContent.Add(receiverStr);
        letterContent.Add(endStr);

        return letterContent;
    }

    /// <summary>
    /// Only awards whose second index type is ChestDrop add their chest to contentList. The receive
    /// window gets the full gift list, plus clickFun to run once it is confirmed.
    /// </summary>
    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpGetattachedgift:
                Pk2Proto.GetAttachedGift GATData = message as Pk2Proto.GetAttachedGift;
                for (int i = 0; i < GATData.AttachAwardDatas.Count; i++)
                {
                    uint attachAwardId = GATData.AttachAwardDatas[i].AttachAwardid;
                    Pk2Proto.ECSIndexes.Types.IndexType indexType = Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo(attachAwardId).IndexType;
                    if (indexType == Pk2Proto.ECSIndexes.Types.IndexType.ChestDrop)
                    {
                        contentList.Add(GATData.AttachAwardDatas[i].Chest);
                    }
                }
                Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", false, giftItemList, new Action(clickFun));
                break;

            // The close animation gets 0.4 s to play before the window is hidden and closed.
            case OPCODE_GAME.MsgPlayCloseAni:
                animator.Play("CloseWindow");
                tt = Timer.Register(0.4f, (() =>
                {
                    this.gameObject.SetActive(false);
                    ViewManager.Instance.CloseWindow("Cartas/Win_Cartas");
                }));
                break;
        }

    }
    /// <summary>
    /// Each call shows the next chest and passes itself as that window's callback, so closing one
    /// chest opens the next. With 2 chests, the first call shows chest 0, the second shows chest 1
    /// and the third does nothing.
    /// </summary>
    private void clickFun()
    {
        if (boxIndex != contentList.Count)
        {
            uint chestLvID = (uint)contentList[boxIndex].ChestLvId;
            Singleton<ViewManager>.Instance.OpenWindow("Chest/OpenChestShow", false, chestLvID, contentList[boxIndex], new Action(clickFun));
            boxIndex++;
        }
    }
    public override void OnClose()
    {
        base.OnClose();
        if (tt != null && !tt.isDone)
            tt.Cancel();
    }
}

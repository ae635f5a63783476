/*
 * Shows the detail window for one jersey, opened with its id. Show redraws it on open and whenever
 * a jersey-changed message arrives while the window is active. Show reads the base data and record
 * from EquipManager and picks one of two layouts: a combined jersey shows its number slot and an
 * equip button, otherwise a fragment slider and a button leading to the lottery or store. It also
 * previews an unequipped jersey on the player model, broadcasts that the panel opened, and marks a
 * new jersey as looked. Closing rebuilds the player model once and clears the stored id.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Google.Protobuf;
using Pk2Proto;

public class VC_JerseyShow : UIWindowBase
{
    [SerializeField]
    Color equipedColor;
    [SerializeField]
    Color normalColor;
    [SerializeField]
    Color shopTextColor;
    Image icon;
    Text nameText;
    Text sourceText;
    GameObject cardGo;
    Button button;
    Text selectText;
    ESlider eSlider;
    Image numberBG;
    Text numberText;
    //签名按钮
    Button printButton;
    Image printImage;

    /// <summary>
    /// Id currently shown; OnClose treats 0 as nothing to restore.
    /// </summary>
    UInt32 jerseyId;
    Image MaskImage;

    public override Action ClickAction {
        get {
            return CloseWindow;
        }
    }

    protected override void OnInit()
    {
        // The cbl flag makes this setup run once, so listeners are not added twice when the window
        // is reused.
        if (cbl) return;
        cbl = true;
        Button closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(CloseWindow);
        icon = transform.FindChildRecursive("Icon").GetComponent<Image>();
        nameText = transform.FindChildRecursive("NameText").GetComponent<Text>();
        sourceText = transform.FindChildRecursive("SourceText").GetComponent<Text>();
        cardGo = transform.FindChildRecursive("CardImage").gameObject;
        button = transform.FindChildRecursive("Button").GetComponent<Button>();
        selectText = button.transform.FindChildRecursive("SelectText").GetComponent<Text>();
        MaskImage = transform.FindChildRecursive("MaskImage").GetComponent<Image>();
        eSlider = transform.GetComponentInChildren<ESlider>();

        numberBG = transform.FindChildRecursive("NumberBG").GetComponent<Image>();
        numberText = numberBG.GetComponentInChildren<Text>();
        printImage = numberBG.transform.FindChildRecursive("PrintImage").GetComponent<Image>();
        printButton = numberBG.GetComponent<Button>();
        // The print button sits on numberBG, which Show activates only for an existing, combined
        // record, so jc is read while such a record is displayed.
        printButton.onClick.AddListener(delegate () {
            var jc = EquipManager.Instance.GetJerseyRecord(jerseyId);
            // With no number attached, the selection window opens only if at least one number is
            // owned; otherwise the click does nothing. With a number attached, the take-down
            // confirmation opens instead.
            if (jc.NumberId == 0) {
                //打开选择号码界面
                if (EquipManager.Instance.GetNumberCount() != 0) {
                    Singleton<ViewManager>.Instance.OpenWindow("Equipment/SelectNumberWindow", false, jerseyId);
                }
            } else {
                Singleton<ViewManager>.Instance.OpenWindow("Equipment/TakeDownNumberConfirmWindow", false, jerseyId);
            }
        });
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        // paras[0] is unboxed straight to UInt32, so callers must pass a boxed uint; an int or any
        // other type throws InvalidCastException.
        Show((UInt32)paras [0]);
    }

    void Show(UInt32 jerseyId)
    {
        this.jerseyId = jerseyId;
        JerseyBaseData jerseyBaseData = EquipManager.Instance.GetJerseyBaseData(jerseyId);
        var jerseyRecord = EquipManager.Instance.GetJerseyRecord(jerseyId);

        nameText.text = Singleton<TextManager>.Instance[jerseyBaseData.Name];

        icon.sprite = ResourceManager.Instance.Load<Sprite>(JerseyHelper.GetIconPath(jerseyBaseData));
        // An attached number supplies the source text through its attributes and always leaves the
        // print button usable.
        if (jerseyRecord != null && jerseyRecord.NumberId != 0) {
            JerseyNumberBaseData number = EquipManager.Instance.GetNumberBaseData(jerseyRecord.NumberId);
            sourceText.text = NumberHelper.GetNumberAttr(number);
            printButton.interactable = true;
        } else {
            // printButton.interactable depends on the numbers owned only when no number is
            // attached.
            sourceText.text = jerseyBaseData.Sort == 1 ? Singleton<TextManager>.Instance["TXT_01026"] : Singleton<TextManager>.Instance["TXT_01027"];
            printButton.interactable = (EquipManager.Instance.GetNumberCount() != 0);
        }

        // Combined layout: the mask, card and slider hide and the number slot shows either the
        // number or an empty slot with the print icon.
        if (jerseyRecord != null && JerseyHelper.Combined(jerseyRecord)) {
            MaskImage.gameObject.SetActive(false);
            cardGo.gameObject.SetActive(false);
            eSlider.gameObject.SetActive(false);
            numberBG.gameObject.SetActive(true);
            if (jerseyRecord.NumberId != 0) {
                numberBG.sprite = ResourceManager.Instance.Load<Sprite>("UI/Jersey/details_icon_number02");
                printImage.gameObject.SetActive(false);
                numberText.gameObject.SetActive(true);
                JerseyNumberBaseData number = EquipManager.Instance.GetNumberBaseData(jerseyRecord.NumberId);
                numberText.text = number.Number.ToString();
            } else {
                numberBG.sprite = ResourceManager.Instance.Load<Sprite>("UI/Jersey/details_block_number01");
                printImage.gameObject.SetActive(true);
                numberText.gameObject.SetActive(false);
            }

            button.image.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/Button05");
            selectText.gameObject.SetActive(true);

            // Show runs again on the same button, so listeners are cleared before a new one is
            // added. An equipped jersey just makes the button non-interactable, so any earlier
            // listener cannot fire.
            if (!jerseyRecord.Equiped) {
                selectText.color = normalColor;
                selectText.text = Singleton<TextManager>.Instance["TXT_00282"];
                button.interactable = true;
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() => {
                    // Equips this record and redraws at once, without waiting for a
                    // MsgJerseyChanged message.
                    EquipManager.Instance.ReplaceJersey(jerseyRecord);
                    Show(jerseyId);
                });
            } else {
                button.interactable = false;
                selectText.color = normalColor;
                selectText.text = Singleton<TextManager>.Instance["TXT_00631"];
            }

        } else {
            numberBG.gameObject.SetActive(false);
            MaskImage.gameObject.SetActive(true);
            cardGo.gameObject.SetActive(true);
            // A missing record counts as 0 fragments. For example, 4 of CardsCost 20 gives a
            // slider value of 0.2 and the text 4/20.
            var count = jerseyRecord == null ? 0 : jerseyRecord.FragCount;
            var text = count + "/" + jerseyBaseData.CardsCost;
            eSlider.SetParams(count / (float)jerseyBaseData.CardsCost, text, null, "UI/Suite/Suit_bar01");
            button.interactable = true;
            button.onClick.RemoveAllListeners();
            // Sort 1 opens the lottery window with LotteryType.Daimond; any other Sort opens the
            // store view with 30801.
            button.onClick.AddListener(() => {
                if (jerseyBaseData.Sort == 1)    //球衣
                {
                    Singleton<ViewManager>.Instance.OpenWindow("Lottery/Win_Lottery", true, LotteryType.Daimond);
                } else      //短裤
                {
                    Singleton<ViewManager>.Instance.OpenView("Store/NewStoreView", StorePart.ChestStore, true, 30801);
                }
            });
            button.image.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/Button07");
            selectText.gameObject.SetActive(true);
            selectText.color = shopTextColor;
            selectText.text = Singleton<TextManager>.Instance["TXT_00132"];
        }
        // Only unowned or unequipped jerseys are previewed on the player model, using the record's
        // DyeHue or 0. OnClose rebuilds the model afterwards.
        if (jerseyRecord == null || !jerseyRecord.Equiped)
            EntityGenerator.Instance.MyPlayerJerseyPreview(this.jerseyId, jerseyRecord == null ? 0 : jerseyRecord.DyeHue, false);

        // Tells other receivers which jersey id the panel now shows.
        var innerMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgOpenJerseyShowPanel);
        innerMsg.Put("id", jerseyId);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(innerMsg);

        //如果是新的球衣就标记为已看并发一条本地消息更新界面
        if (Tips.Instance.IsNewJersey(jerseyId)) {
            Tips.Instance.LookedJersey(jerseyId);
            var combinedMessage = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgJerseyLooked);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(combinedMessage);
        }
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        var code = message.OpCode();
        switch (code) {
        case OPCODE_GAME.MsgJerseyChanged:
            // Skips the redraw while the window's GameObject is inactive.
            if (gameObject.activeSelf)
                Show(jerseyId);
            break;
        default:
            break;
        }
    }

    public override void OnClose()
    {
        // An id of 0 means nothing was shown since the last close, so the model is not rebuilt
        // twice.
        if (jerseyId == 0) return;
        EntityGenerator.Instance.MyPlayerRebuild(true);
        jerseyId = 0;
    }
}

/*
 * Detail window for one costume part, opened with the part id as its first parameter. OnInit
 * caches the widgets once, and OnOpen passes the id to Show. Show fills in the name, icon and
 * stat, then configures the slider, the timer and the single action button for one of three cases:
 * combined and expired (renew), combined and valid (equip or replace), or not combined (go to
 * store). After that it previews the part on the player model if it is not equipped, announces
 * that the panel opened, and clears the part's "new" flag. ReciveMessage runs Show again on
 * renewal, end-time or replace responses. Close takes the preview back and resets partId to 0.
 */
using System;
using UnityEngine;

/// <summary>
/// 显示外装详细信息
/// </summary>
public class VC_CostumePartShow:UIWindowBase {
    private bool inited = false;
    [SerializeField]
    Color equipedColor;
    [SerializeField]
    Color normalColor;
    [SerializeField]
    Color shopTextColor;

    UnityEngine.UI.Image partIcon;
    UnityEngine.UI.Text partNameText;
    UnityEngine.UI.Text attrText;
    GameObject cardGo;
    UnityEngine.UI.Button button;
    UnityEngine.UI.Text selectText;
    UnityEngine.UI.Text shopTimeText;
    GameObject coinGo;
    UnityEngine.UI.Text shopTimeCoinText;
    ESlider eSlider;
    UnityEngine.UI.Text remainTimeText;

    uint partId;
    UnityEngine.UI.Image MaskImage;
    protected override void OnInit() {
        Init();
    }

    /// <summary>
    /// Gives CloseWindow as this window's click action.
    /// </summary>
    public override Action ClickAction {
        get {
            return CloseWindow;
        }
    }

    /// <summary>
    /// Guarded so the close button listener is added only once, even if OnInit runs again.
    /// </summary>
    private void Init() {
        if (inited)
            return;
        inited = true;
        UnityEngine.UI.Button closeButton = transform.FindChildRecursive("CloseButton").GetComponent<UnityEngine.UI.Button>();
        closeButton.onClick.AddListener(CloseWindow);
        partIcon = transform.FindChildRecursive("PartIcon").GetComponent<UnityEngine.UI.Image>();
        partNameText = transform.FindChildRecursive("PartNameText").GetComponent<UnityEngine.UI.Text>();
        attrText = transform.FindChildRecursive("AttrText").GetComponent<UnityEngine.UI.Text>();
        cardGo = transform.FindChildRecursive("CardImage").gameObject;
        button = transform.FindChildRecursive("Button").GetComponent<UnityEngine.UI.Button>();
        // These three widgets and the coin image are looked up under the action button, so their
        // names only have to be unique within that button.
        selectText = button.transform.FindChildRecursive("SelectText").GetComponent<UnityEngine.UI.Text>();
        shopTimeText = button.transform.FindChildRecursive("ShopTimeText").GetComponent<UnityEngine.UI.Text>();
        shopTimeCoinText = button.transform.FindChildRecursive("ShopTimeCoinText").GetComponent<UnityEngine.UI.Text>();
        coinGo = button.transform.FindChildRecursive("CoinImage").gameObject;
        MaskImage = transform.FindChildRecursive("MaskImage").GetComponent<UnityEngine.UI.Image>();
        eSlider = transform.GetComponentInChildren<ESlider>();
        remainTimeText = transform.FindChildRecursive("RemainTimeText").GetComponent<UnityEngine.UI.Text>();
    }

    public override void OnOpen(params object[] paras) {
        base.OnOpen(paras);
        // paras[0] must be a boxed uint. Unboxing any other type, such as an int, throws
        // InvalidCastException.
        Show((uint)paras[0]);
    }

    private void Show(uint partId) {
        // Stored so that ReciveMessage can run Show again and Close knows which preview to take
        // back.
        this.partId = partId;
        //获得外表信息
        Pk2Proto.CostumePart costumePart = EquipManager.Instance.GetCostumePart(partId);
        //获得数据
        Pk2Proto.CostumePartData partData = EquipManager.Instance.GetCostumePartData(partId);
        partNameText.text = Singleton<TextManager>.Instance[costumePart.PartName];
        partIcon.sprite = ResourceManager.Instance.Load<Sprite>(CostumeHelper.GetIcon(costumePart));
        // For example, a StatValue of 5 gives the comment followed by " +5".
        attrText.text = costumePart.StatComment + " +" + costumePart.StatValue;
        if (partData != null && partData.Combined) {
            MaskImage.gameObject.SetActive(false);
            // Seconds left, clamped at 0. Above 86400 the day-and-hour format is used, 1 to 86400
            // uses the shorter time format, and 0 hides the timer.
            var remainTime = Mathf.Max(0, (int)(partData.EndTime - TimeHelper.utcNow));
            if ( remainTime > 24 * 60 * 60)// 60s * 60m * 24h
            {
                remainTimeText.gameObject.SetActive(true);
                remainTimeText.text = string.Format(Singleton<TextManager>.Instance["TXT_00110"], TimeHelper.getDayAndHourStr(remainTime));
            } else if (remainTime > 0)
            {
                remainTimeText.gameObject.SetActive(true);
                remainTimeText.text = string.Format(Singleton<TextManager>.Instance["TXT_00110"], TimeHelper.getTimeStr2(remainTime));
            } else {
                remainTimeText.gameObject.SetActive(false);
            }

            cardGo.gameObject.SetActive(true);
            string str = partData.FragCount + "/" + (float)costumePart.CardsCost;
            // The fill is FragCount divided by CardsCost, for example 4 of 8 gives 0.5 with the
            // label "4/8".
            eSlider.SetParams(partData.FragCount / (float)costumePart.CardsCost, str, null, "UI/Suite/Suit_bar01");
            //已知时效性外装，是否过期
            if (partData.EndTime < TimeHelper.utcNow) {
                //过期
                shopTimeCoinText.gameObject.SetActive(true);
                shopTimeText.gameObject.SetActive(true);
                coinGo.gameObject.SetActive(true);
                selectText.gameObject.SetActive(false);
                // ValidTime is divided by 86400 seconds per day before formatting, for example
                // 604800 becomes 7.
                shopTimeText.text = string.Format(Singleton<TextManager>.Instance["TXT_00692"], costumePart.ValidTime / (24 * 60 * 60));
                shopTimeCoinText.text = costumePart.RenewalFee.ToString();
                button.interactable = true;
                button.image.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/Button07");
                // Listeners are cleared before each AddListener in Show. Show runs again on every
                // refresh message, and without clearing, one click would fire every handler added
                // so far.
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    // The diamond count is checked on the client at click time. If it is short,
                    // the gem store opens instead of sending a renewal request.
                    if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond >= costumePart.RenewalFee) {
                        EquipManager.Instance.ShopCostumeValidTime(partId);
                    } else {
                        Singleton<ViewManager>.Instance.OpenView("Store/NewStoreView", StorePart.GemStore, true);
                    }
                });
            } else {
                //不过期
                shopTimeCoinText.gameObject.SetActive(false);
                shopTimeText.gameObject.SetActive(false);
                coinGo.gameObject.SetActive(false);
                selectText.gameObject.SetActive(true);
                // Both equipped and unequipped call ReplaceCostumePart. Only the flag passed, the
                // sprite and the label differ.
                if (EquipManager.Instance.CostumePartEquiped(partId)) {
                    //已装备
                    button.image.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/Button07");
                    selectText.color = normalColor;
                    selectText.text = Singleton<TextManager>.Instance["TXT_01024"];
                    button.interactable = true;


                    button.onClick.RemoveAllListeners();
                    button.onClick.AddListener(() => {
                        EquipManager.Instance.ReplaceCostumePart(partId, true);
                    });
                } else {
                    //未装备
                    button.image.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/Button05");
                    button.interactable = true;


                    button.onClick.RemoveAllListeners();
                    button.onClick.AddListener(() => {
                        EquipManager.Instance.ReplaceCostumePart(partId, false);
                    });
                    selectText.color = normalColor;
                    selectText.text = Singleton<TextManager>.Instance["TXT_00282"];
                }
            }
        } else {
            //未合成
            MaskImage.gameObject.SetActive(true);
            remainTimeText.gameObject.SetActive(false);
            cardGo.gameObject.SetActive(true);
            // A null partData counts as zero fragments, so the bar shows "0/CardsCost" with an
            // empty fill.
            int cardCount = partData == null ? 0 : partData.FragCount;
            string str = cardCount + "/" + (float)costumePart.CardsCost;
            eSlider.SetParams(cardCount / (float)costumePart.CardsCost, str, null, "UI/Suite/Suit_bar01");
            button.image.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/Button07");
            button.interactable = true;
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => {
                // Opens the chest store with the section value and the number as they are written.
                Singleton<ViewManager>.Instance.OpenView("Store/NewStoreView", StorePart.ChestStore, true, 30801);
            });

            shopTimeText.gameObject.SetActive(false);
            shopTimeCoinText.gameObject.SetActive(false);
            coinGo.SetActive(false);
            selectText.gameObject.SetActive(true);
            selectText.color = shopTextColor;
            selectText.text = Singleton<TextManager>.Instance["TXT_00132"];
        }

        // Previews the part on the player model only when EquipManager reports it as not equipped.
        // Close takes the preview back.
        if (!EquipManager.Instance.EquipedCostumePart(partId)) {
            //试穿模式
            EntityGenerator.Instance.MyPlayerPreviewCostumePart(partId);
        }

        // Tells other views which part this panel is showing.
        Pk2Proto.ClientInnerMsg msg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgOpenCostumePartShowPanel);
        msg.Put("id", partId);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);


        //更新小红点
        if (Tips.Instance.IsNewCostumePart(partId)) {
            // The flag is cleared and MsgCostumePartLooked is sent only once per part.
            // VC_CostumesShow handles that message by updating the markers on its active cards.
            Tips.Instance.LookedCostumePart(partId);
            Pk2Proto.ClientInnerMsg msg2 = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgCostumePartLooked);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg2);
        }
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message) {
        // Messages are ignored while the window is hidden, so a closed panel does not run Show for
        // partId 0.
        if (!gameObject.activeSelf)
            return;
        switch (message.OpCode()) {
            case OPCODE_GAME.OpCostumeShopValidTime:
            case OPCODE_GAME.MsgCostumeEndTimeChanged:
            // Renewal, end-time change and replace responses all change the state Show displays,
            // so each one rebuilds the whole panel.
            case OPCODE_GAME.OpReplaceCostume:
                Show(partId);
                break;
        }
    }

    public override void OnClose() {
        Close();
    }

    void Close() {
        //归还部件
        if (partId != 0) {
            // Takes back the preview by passing the costume id derived from the part, with false.
            EntityGenerator.Instance.MyPlayerPreviewCostume(EquipManager.PartToCostumeId(partId), false);
            Pk2Proto.ClientInnerMsg msg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgCloseCostumePartShowPanel);
            msg.Put("id", partId);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
            partId = 0;
        }
    }
}

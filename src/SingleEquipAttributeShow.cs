/*
 * Shows one piece of equipment in a detail window: its icon, name, rank and attributes, a live
 * preview on the player or ball model, and either a select/upgrade panel or a buy panel, depending
 * on rank, stadium unlock and coin balance. OnInit binds the child widgets and button handlers.
 * Show is the single render path: OnOpen calls it, and ReciveMessage calls it again after upgrade,
 * replace, diamond, player-data and ad-reward messages, so the panel is redrawn from current
 * EquipManager state each time. The shared state is equip_id, equipment and selected. OnClose
 * announces the close, may rebuild the player model and resets equip_id so later messages are
 * ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using System;
using System.Collections.Generic;
using Google.Protobuf;

public sealed class SingleEquipAttributeShow : UIWindowBase
{
    /// <summary>
    /// Guards OnInit, which Show also calls on every render; without it the widgets would be looked
    /// up again and every button and slider listener would be added once more per Show.
    /// </summary>
    private bool m_UIInited = false;
    public Color coinColor = Color.white;
    public Color coinNotEnoughColor = Color.white;
    public Color DisabledColor = Color.gray;
    public Color NormalColor = Color.white;
    public Color NoSelectButtonColor = new Color(0.86f, 0.86f, 0.86f, 1f);
    Image equipIcon;
    Text equipName;
    Image BGImage;
    Button closeButton;
    Text attrText;
    Text lvText;
    /// <summary>
    /// Base font size captured once in OnInit; Show scales from this value rather than the current
    /// size, so repeated renders of a rank-0 item do not shrink the text cumulatively.
    /// </summary>
    int lvTextSize;

    //已解锁
    Text unlockedText;

    //已有
    GameObject selectPanel;
    Button selectButton;
    Text selectText;
    Button upButton;
    Text upText;
    Text maxLvText;
    Image coinTf;
    Text coinText;

    Slider dyeHueSlider;
    float dyeHue;

    protected override void OnInit()
    {
        if (m_UIInited)
        {
            return;
        }
        m_UIInited = true;

        adsButton = CoordinateSysExt.FindChildRecursive(transform, "AdsButton").GetComponent<EquipAdsButton>();
        adsButton.gameObject.SetActive(false);

        dyeHueSlider = CoordinateSysExt.FindChildRecursive(transform, "DyeHueSlider").GetComponent<Slider>();
        // Show assigns slider.value = DyeHue, which raises this event; the check for a difference
        // under 1 filters that echo. A real change is previewed on the player for any item, but it
        // is written back to equipment.DyeHue only when the item is already owned.
        dyeHueSlider.onValueChanged.AddListener(delegate (float o)
        {
            if (equipment == null)
            {
                return;
            }
            if (Mathf.Abs(dyeHueSlider.value - equipment.DyeHue) < 1)
            {
                return;
            }
            EntityGenerator.Instance.MyPlayerChangedEquip(equip_id, dyeHueSlider.value);
            if (equipment.alreadyHave)
            {
                equipment.DyeHue = dyeHueSlider.value;
            }
        });



        BGImage = CoordinateSysExt.FindChildRecursive(transform, "BgImage").GetComponent<Image>();
        equipIcon = CoordinateSysExt.FindChildRecursive(transform, "EquipIcon").GetComponent<Image>();
        equipName = CoordinateSysExt.FindChildRecursive(transform, "EquipNameText").GetComponent<Text>();
        

        lvText = CoordinateSysExt.FindChildRecursive(transform, "LvText").GetComponent<Text>();

        lvTextSize = lvText.fontSize;

        unlockedText = CoordinateSysExt.FindChildRecursive(transform, "UnlockedText").GetComponent<Text>();

        closeButton = CoordinateSysExt.FindChildRecursive(transform, "CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(CloseWindow);

        selectPanel = CoordinateSysExt.FindChildRecursive(transform, "SelectPanel").gameObject;



        selectButton = CoordinateSysExt.FindChildRecursive(selectPanel.transform, "SelectButton").GetComponent<Button>();
        // Sets selected so OnClose will not rebuild the player model. It then asks AttrUp on the
        // equipment EquipManager reports for the same part whether equip_id raises the attributes,
        // which picks both the sound and the effect (placed 0.03 above the player model).
        selectButton.onClick.AddListener(() =>
        {
            EquipManager.Instance.ReplaceEquip(equip_id, 0);
            selected = true;
            var ot = EquipManager.Instance.GetEquipmentWithPart(equipment.part);
            bool mb = ot.AttrUp(equip_id);
            Singleton<SoundsManger>.Instance.Play(mb ? SoundID.equip_up : SoundID.equip_down);
            Effects.Instance.Play(mb ? EffectID.equip_up : EffectID.ShowAttrDown, Player.GetMyPlayer().GetModel().position + new Vector3(0, 0.03f, 0));
            // During the WearEquipment guide step a blocking window opens here; ReciveMessage
            // closes it when MsgEquipReplace arrives.
            if (Archive.GetGuidLevel() == GuidLevel.WearEquipment)
            {
                Singleton<ViewManager>.Instance.OpenWindow("EmptyBlockWindow");
            }
        });

        selectText = selectButton.GetComponentInChildren<Text>();

        upButton = CoordinateSysExt.FindChildRecursive(selectPanel.transform, "UpButton").GetComponent<Button>();
        // Checks run in order: at max level nothing happens; if the item cannot be upgraded, the
        // chest store opens instead; otherwise it upgrades when coins cover the cost, or else
        // opens the coin purchase window. A successful upgrade re-renders through the
        // OpEquipUpgrade message.
        upButton.onClick.AddListener(() =>
        {
            int needCoin = equipment.GetUpCoinCost();
            if (!equipment.NotMaxLevel)
            {
                return;
            }
            if (!equipment.canUpgrade)
            {
                // The store item id passed depends only on whether the rarity is EPIC.
                int id = equipment.rarity == Rarity.EPIC ? 30201 : 31101;
                Singleton<ViewManager>.Instance.OpenView( "Store/NewStoreView", StorePart.ChestStore, true, id);
                return;
            }
            if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount >= needCoin)
            {
                EquipManager.Instance.UpgradeEquip(equip_id);
            }
            else
            {
                Singleton<ViewManager>.Instance.OpenWindow("Equipment/BuyEquipWindow", false, "ShowBuyCoin");
            }
        });

        upText = CoordinateSysExt.FindChildRecursive(upButton.transform, "UpText").GetComponent<Text>();
        maxLvText = CoordinateSysExt.FindChildRecursive(upButton.transform, "MaxLvText").GetComponent<Text>();

        coinTf = CoordinateSysExt.FindChildRecursive(upButton.transform, "CoinImage").GetComponent<Image>();
        coinText = coinTf.GetComponentInChildren<Text>();

        attrText = CoordinateSysExt.FindChildRecursive(transform, "AttributeText").GetComponent<Text>();

        fragCountText = CoordinateSysExt.FindChildRecursive(selectPanel.transform, "FragCountText").GetComponent<Text>();
        // The cast yields null if the found child is not a RectTransform, and the later
        // SliderImage lookup and sizeDelta reads depend on it.
        BgRect = CoordinateSysExt.FindChildRecursive(selectPanel.transform, "SliderBGImage") as RectTransform;

        sliderImage = CoordinateSysExt.FindChildRecursive(BgRect, "SliderImage").GetComponent<Image>();
        descText = CoordinateSysExt.FindChildRecursive(selectPanel.transform, "DescText").GetComponent<Text>();
        cardImage = CoordinateSysExt.FindChildRecursive(selectPanel.transform, "CardImage").GetComponent<Image>();
        buyButton = CoordinateSysExt.FindChildRecursive(transform, "BuyButton").GetComponent<Button>();
        // Uses the same rarity-based store redirect as the upgrade button's not-upgradable case.
        buyButton.onClick.AddListener(() =>
        {
            int id = equipment.rarity == Rarity.EPIC? 30201 : 31101;
            Singleton<ViewManager>.Instance.OpenView( "Store/NewStoreView", StorePart.ChestStore, true, id);
        });
        buyText = buyButton.GetComponentInChildren<Text>();

    }


    /// <summary>
    /// The base window's click action for this panel is CloseWindow.
    /// </summary>
    public override Action ClickAction
    {
        get
        {
            return CloseWindow;
        }
    }
    Image cardImage;
    RectTransform BgRect;
    Image sliderImage;
    Text fragCountText;
    Text descText;
    /// <summary>
    /// A default (0) value means no item is shown; OnClose sets it and ReciveMessage skips work
    /// while it holds.
    /// </summary>
    uint equip_id;
    Equipment equipment;

    /// <summary>
    /// Becomes true once the select button is used; OnClose reads it to decide whether the preview
    /// must be undone.
    /// </summary>
    bool selected; 

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        // paras[0] must be a boxed uint; a boxed int here would throw InvalidCastException on
        // unboxing.
        Show((uint)paras[0]);
    }

    void Show(uint equip_id)
    {
        this.equip_id = equip_id;
        OnInit();
        // Reset on every render, including the re-renders triggered by messages.
        selected = false;
        equipment = EquipManager.Instance.GetEquipment(equip_id);
        dyeHueSlider.value = equipment.DyeHue;
        ////p_head
        BGImage.sprite = ResourceManager.Instance.Load<Sprite>(EquipRarityHelper.GetBG222ImagePath(equipment.rarity));
        equipIcon.sprite = ResourceManager.Instance.Load<Sprite>(equipment.iconPath());
        equipName.text = equipment.name;
        ////p_middle
        lvText.text = equipment.rank != 0 ? (string)Singleton<TextManager>.Instance["TXT_00115"] + equipment.rank : (string)Singleton<TextManager>.Instance["TXT_00594"];
        // A rank of 0 shows the alternate label at 70% size, e.g. a base size of 30 becomes
        // (int)21.0 = 21.
        lvText.fontSize = equipment.rank != 0 ? lvTextSize : (int)(lvTextSize * 0.7f);


        // Announces the panel's open state with the shown id to other listeners.
        ClientInnerMsg message = new ClientInnerMsg(OPCODE_GAME.MsgOpenEquipAttrPanel);
        message.Put("id", equip_id);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(message);

        // Preview only for items not currently equipped: for the Ball part the ball model is
        // swapped while keeping its position and resetting its scale to one; other parts are put
        // on the player model with their dye hue.
        if (!equipment.isEquiping)
        {
            if (equipment.part == Part.Ball)
            {
                var pos = Ball.GetBall().transform.position;
                Ball.GetBall().ChangeModel(EntityGenerator.Instance.BuildBall(equip_id));
                var ball = Ball.GetBall();
                ball.transform.position = pos;
                ball.transform.localScale = Vector3.one;
            }
            else
            {
                EntityGenerator.Instance.MyPlayerChangedEquip(equip_id, equipment.DyeHue);
            }
        }
        attrText.gameObject.SetActive(true);


        // Collects the five attribute slots (0–4), skipping zeros, joins them with '@' and records
        // the position among the shown entries of the largest positive value. For example, values
        // 0, 3, 7, 2 give "A+3@B+7@C+2" with indexMax = 1. Because upMax starts at 0, indexMax
        // stays 0 when no value is positive.
        EquipUpAttr attr = EquipManager.Instance.GetEquipAttribute(equip_id);
        string showAttribute = string.Empty;
        int attrCount = 0;
        int upMax = 0;
        int indexMax = 0;
        for (int i = 0; i < 5; ++i)
        {
            int att = attr.currentAttr((EquipUpAttr.AttrName)i);
            if (Math.Abs(att) <= float.Epsilon)
            {
                continue;
            }

            if (att > upMax)
            {
                indexMax = attrCount;
                upMax = att;
            }


            if (!string.IsNullOrEmpty(showAttribute))
            {
                showAttribute += "@";
            }
            showAttribute += EquipUpAttr.GetString((EquipUpAttr.AttrName)i) + "+" + att;
            ++attrCount;
        }
        // Boots with exactly three attributes put the largest on the first line and the other two
        // on one line in rotation order. With indexMax = 1 this gives list[1], a newline, then
        // list[2] and list[0] separated by two spaces.
        if (equipment.part == Part.Boots && attrCount == 3)
        {


            string[] list = showAttribute.Split('@');

            showAttribute = string.Empty;

            showAttribute += list[indexMax] + "\n";
            showAttribute += list[(indexMax + 1) % 3] + "  ";
            showAttribute += list[(indexMax + 2) % 3];
        }
        else
        {
            // In every other case each attribute gets its own line.
            showAttribute = showAttribute.Replace("@", "\n");
        }

        attrText.text = showAttribute;


        // Locked by stadium level: only the unlock message is shown, and the early return also
        // skips the guide finger and the ads button update below.
        if (equipment.stadiumLv > Singleton<DataCenter>.Instance.MaxStaNum)
        {
            selectPanel.gameObject.SetActive(false);
            unlockedText.gameObject.SetActive(true);
            unlockedText.text = string.Format((string)Singleton<TextManager>.Instance["TXT_00460"], equipment.stadiumLv);



            return;
        }
        unlockedText.gameObject.SetActive(false);

        selectPanel.gameObject.SetActive(true);

        // Shows fragments owned out of fragments needed, e.g. "4/10".
        fragCountText.text = equipment.fragmentCount.ToString() + "/" + equipment.GetUpCardCost();



        // A non-zero rank shows select and upgrade; a rank of 0 falls to the buy branch.
        if (equipment.rank != 0)
        {

            buyButton.gameObject.SetActive(false);
            upButton.gameObject.SetActive(true);
            selectButton.gameObject.SetActive(true);
            descText.gameObject.SetActive(false);
            // The equipped item's select button is disabled and shows grey text.
            if (equipment.isEquiping)
            {
                selectText.text = (string)Singleton<TextManager>.Instance["TXT_00631"];
                selectText.color = NoSelectButtonColor;
                selectButton.interactable = false;
            }
            else
            {
                selectText.text = (string)Singleton<TextManager>.Instance["TXT_00282"];
                selectButton.interactable = true;
                selectText.color = NormalColor;
            }
            // Below max rank the upgrade cost is shown. The flow light is enabled only when coins
            // cover the cost and canUpgrade is true. The coin icon turns coinColor only when coins
            // are short and the item is not upgradable, and the cost text uses coinNotEnoughColor
            // whenever coins are short.
            if (equipment.rank < equipment.maxRank)
            {

                fragCountText.gameObject.SetActive(true);
                cardImage.gameObject.SetActive(true);
                maxLvText.gameObject.SetActive(false);
                upText.gameObject.SetActive(true);
                coinTf.gameObject.SetActive(true);
                upText.text = (string)Singleton<TextManager>.Instance["TXT_00230"];
                int needCoin = equipment.GetUpCoinCost();

                if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount >= needCoin)
                {

                    if (equipment.canUpgrade)
                    {
                        coinTf.color = NormalColor;
                        coinText.color = coinColor;
                        upText.color = NormalColor;
                        upButton.GetComponent<UIFlowLight>().Enable();
                    }
                    else
                    {
                        coinTf.color = NormalColor;
                        coinText.color = coinColor;
                        upText.color = NormalColor;
                        upButton.GetComponent<UIFlowLight>().Disable();
                    }
                }
                else
                {
                    upButton.GetComponent<UIFlowLight>().Disable();
                    if (equipment.canUpgrade)
                    {
                        coinText.color = coinNotEnoughColor;
                        coinTf.color = NormalColor;
                        upText.color = NormalColor;
                    }
                    else
                    {
                        coinText.color = coinNotEnoughColor;
                        coinTf.color = coinColor;
                        upText.color = NormalColor;
                    }
                }
                coinText.text = needCoin.ToString();
                // Shifts the coin icon left by 10 for each unit of GetNumLength(needCoin), plus
                // 10; a length of 3 gives x = -40.
                coinTf.rectTransform.anchoredPosition = new Vector2(Tool.GetNumLength(needCoin) * -10 - 10, coinTf.rectTransform.anchoredPosition.y);
                BgRect.gameObject.SetActive(true);
                float maxWidth = BgRect.sizeDelta.x;
                // The fill ratio is clamped to 0..1.05, so a surplus can overshoot by up to 5%;
                // for example, 12 of 10 fragments fill 1.05 × maxWidth.
                float selectWidth = Mathf.Clamp(equipment.fragmentCount / (float)equipment.GetUpCardCost(), 0, 1.05f) * maxWidth;


                sliderImage.rectTransform.sizeDelta = new Vector2(selectWidth, sliderImage.rectTransform.sizeDelta.y);
            }
            else
            {
                // At max rank the progress bar, card and cost are hidden, the max-level text is
                // shown, and the button is greyed and made non-interactive.
                fragCountText.gameObject.SetActive(false);
                BgRect.gameObject.SetActive(false);
                cardImage.gameObject.SetActive(false);
                upText.gameObject.SetActive(false);
                coinTf.gameObject.SetActive(false);
                maxLvText.gameObject.SetActive(true);
                maxLvText.text = (string)Singleton<TextManager>.Instance["TXT_00080"];


                maxLvText.color = DisabledColor;
                upButton.GetComponent<Image>().color = DisabledColor;
                upButton.GetComponent<UIFlowLight>().Disable();
                upButton.interactable = false;
            }
        }
        else
        {
            if (equipment.stadiumLv <= Singleton<DataCenter>.Instance.MaxStaNum)
            {
                buyButton.gameObject.SetActive(true);
                buyText.text = (string)Singleton<TextManager>.Instance["TXT_00132"];
            }

            cardImage.gameObject.SetActive(true);
            BgRect.gameObject.SetActive(true);
            float maxWidth = BgRect.sizeDelta.x;
            // Here the bar is capped at full width, and the description shows the fragments still
            // needed, e.g. cost 10 with 4 owned gives 6.
            float selectWidth = Mathf.Clamp(equipment.fragmentCount / (float)equipment.GetUpCardCost(), 0, 1) * maxWidth;


            sliderImage.rectTransform.sizeDelta = new Vector2(selectWidth, sliderImage.rectTransform.sizeDelta.y);
            upButton.gameObject.SetActive(false);
            selectButton.gameObject.SetActive(false);
            descText.gameObject.SetActive(true);

            descText.text = string.Format((string)Singleton<TextManager>.Instance["TXT_00667"], equipment.GetUpCardCost() - equipment.fragmentCount);
        }

        // During the WearEquipment guide step the finger points at the select button.
        if (Archive.GetGuidLevel() == GuidLevel.WearEquipment)
        {
            FingerGuid.Show(selectButton.transform as RectTransform);
        }
        // The ads button appears only when an ads record exists with a remaining count above 0 and
        // the second index of its reward id equals this equip_id.
        bool adsEnable = false;
        var rec = Singleton<AdsManager>.Instance.GetAdsRecord(AdsManager.EquipAdsId);
        var secondIndex = rec != null ? Singleton<ECSIndexHelper>.Instance.GetSecondIndex(rec.RewardGlobalId) : 0;
        if (rec != null && rec.RemainCount > 0 && secondIndex == equip_id)
        {
            adsEnable = true;
        }

        adsButton.gameObject.SetActive(adsEnable);
    }
    EquipAdsButton adsButton;

    public override void ReciveMessage(IMessage message)
    {
        // Ignored while hidden or after OnClose has reset equip_id.
        if (!gameObject.activeSelf || equip_id == default(uint))
        {
            return;
        }
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpEquipUpgrade:
                Show(equip_id);
                break;
            case OPCODE_GAME.MsgEquipReplace:
                Singleton<ViewManager>.Instance.CloseWindow("EmptyBlockWindow");
                Show(equip_id);
                break;
            case OPCODE_GAME.OpDiamondChanged:
                Show(equip_id);
                break;
            case OPCODE_GAME.MsgMyPlayerDateChanged:
                // Redraws only when the changed player properties include the equipped costume,
                // the equipments or the jerseys.
                List<PLAYER_DATA> data = (message as ClientInnerMsg).Get<List<PLAYER_DATA>>("propties");
                int index = data.FindIndex((PLAYER_DATA o) => { return o == PLAYER_DATA.PpEquipedCostume || o == PLAYER_DATA.PpEquipments || o == PLAYER_DATA.PpJerseys; });
                if (index != -1)
                {
                    Show(equip_id);
                }
                break;
            // Refreshes the ads button and the panel, then pairs RewardGlobalId[i] with
            // RewardCount[i] by index to build the gift list. openCartasInfo is cleared before the
            // gift window opens.
            case OPCODE_GAME.OpAdsReward:
                adsButton.Show();
                Show(equip_id);
                AdsReward adreward = message as AdsReward;
                List<VC_GiftItem> itemList = new List<VC_GiftItem>();
                for (int i = 0; i < adreward.RewardGlobalId.Count; i++)
                {
                    VC_GiftItem roRewradItem = new VC_GiftItem();
                    roRewradItem.id = (int)adreward.RewardGlobalId[i];
                    roRewradItem.number = adreward.RewardCount[i];
                    itemList.Add(roRewradItem);
                }
                CartasGift.openCartasInfo = false;
                Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, itemList, null);
                break;


        }

    }
    public override void OnClose()
    {
        ClientInnerMsg message = new ClientInnerMsg(OPCODE_GAME.MsgCloseEquipAttrPanel);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(message);

        // Undoes the preview by rebuilding the player model when the shown item was neither
        // selected nor equipped.
        if (!selected && equipment != null && !equipment.isEquiping)
        {
            EntityGenerator.Instance.MyPlayerRebuild(true);
        }
        // Cleared last, so messages arriving after close are dropped by ReciveMessage.
        equip_id = default(uint);
    }

    #region 按钮图文件
    Button buyButton;
    Text buyText;



    #endregion
}

/*
 * Shows one costume in a window. OnOpen passes the id in paras[0] to Show, which previews the
 * costume on the player, fills in the name, the activation percentage and the effect list, fills
 * the part slots and sets up the renewal button. The part slots are built once in OnInit as a
 * fixed pool and reused on every Show, with unused slots hidden. Incoming messages refresh the
 * visible slots one frame later and re-check renewal. OnClose notifies listeners, clears the
 * costume and rebuilds the player model.
 */
using UnityEngine.UI;
using UnityEngine;
using Google.Protobuf;
using System.Collections.Generic;
using Pk2Proto;
using System;
using System.Collections;

public class CostumeShowPanel : UIWindowBase
{
    private Button closeButton;
    private Text costumeNameText;
    private Text numberText;
    private Text effectsText;
    Button RenewalButton;
    Text RenewalText;
    /// <summary> 子物件 </summary>
    private Transform content;
    private GridLayoutGroup grid;
    private ContentSizeFitter fitter;

    public uint costumeId;
    private Costume costume;
    private VC_CostumePart[] vcParts;

    /// <summary>
    /// Shows the renewal button only when EquipManager reports a positive overdue day count for
    /// costumeId through the ref argument. It runs from Show and from every ReciveMessage, so it
    /// has to be safe to repeat.
    /// </summary>
    void CheckCostumePassDue()
    {
        int allDay = 0;
        int diamonds = 0;
        diamonds = EquipManager.Instance.CalcAllPassDueRenewalFeeCost(ref allDay, costumeId);
        if (allDay > 0)
        {
            RenewalButton.gameObject.SetActive(true);
            RenewalText.text = Singleton<TextManager>.Instance["TXT_00959"];
            // Clearing listeners first keeps repeated calls from stacking several confirm-window
            // handlers on the button.
            RenewalButton.onClick.RemoveAllListeners();
            Action callback = () =>
            {
                EquipManager.Instance.CostumeRenewalFeeAll(costume.CostumeId);
            };
            // The confirm window receives costumeId and the callback; the callback reads the
            // costume field when it is invoked, not when the listener is added.
            RenewalButton.onClick.AddListener(() =>
            {
                Singleton<ViewManager>.Instance.OpenWindow("Equipment/ConfirmCostumeRenewalFeeAllWindow", false, costumeId, callback);
            });
        }
        else
            RenewalButton.gameObject.SetActive(false);
    }

    public override Action ClickAction
    {
        get
        {
            return CloseWindow;
        }
    }


    /// <summary>
    /// The cbl flag makes the lookups, listener wiring and slot creation happen once, so a second
    /// OnInit does not add a second close handler or more slots.
    /// </summary>
    protected override void OnInit()
    {
        if (cbl)
            return;
        cbl = true;
        RenewalButton = transform.FindChildRecursive("RenewalButton").GetComponent<Button>();
        RenewalText = RenewalButton.GetComponentInChildren<Text>();
        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(CloseWindow);

        costumeNameText = transform.FindChildRecursive("CostumeNameText").GetComponent<Text>();
        numberText = transform.FindChildRecursive("NumberText").GetComponent<Text>();
        effectsText = transform.FindChildRecursive("EffectsText").GetComponent<Text>();

        content = transform.FindChildRecursive("Content");
        grid = content.GetComponent<GridLayoutGroup>();
        fitter = content.GetComponent<ContentSizeFitter>();
        //初始化部件面板
        int len = EquipManager.Instance.MaxCostumePartCount;
        // One slot for each possible part, counted by MaxCostumePartCount; Show expects this pool
        // to be at least as long as a costume's part list.
        vcParts = new VC_CostumePart[len];
        GameObject prefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Equipment/VC_CostumePart");
        for (int i = 0; i < vcParts.Length; i++)
        {
            vcParts[i] = GameObject.Instantiate(prefab, content, false).GetComponent<VC_CostumePart>();
        }

        //设定Grid单元大小
        grid = content.gameObject.GetComponent<GridLayoutGroup>();
        // Cell size comes from the slot prefab's own sizeDelta, so grid cells match the
        // instantiated slots.
        Vector2 cellSize = (prefab.transform as RectTransform).sizeDelta;

        grid.cellSize = cellSize;
    }


    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        // paras[0] must be a boxed uint, because an unboxing cast from any other type throws.
        Show((uint)paras[0]);
    }


    private void Show(uint costumeId)
    {
        costume = EquipManager.Instance.GetCostume(costumeId);
        this.costumeId = costumeId;

        CheckCostumePassDue();

        EntityGenerator.Instance.MyPlayerPreviewCostume(costumeId);

        costumeNameText.text = Singleton<TextManager>.Instance[costume.CostumeName];

        int total = 0;
        int actived = 0;
        EquipManager.Instance.GetCostumeValidNumber(costumeId, ref total, ref actived);

        // Percentage of activated parts, rounded to no decimals; for example 3 of 4 active gives
        // "75%".
        numberText.text = Singleton<TextManager>.Instance["TXT_00693"] + " " + ((float)actived / total * 100).ToString("F0") + "%";
        effectsText.text = string.Empty;

        // Each recognized effect appends its formatted text plus two spaces; NoneEffect and any
        // value not listed add nothing.
        foreach (var ce in costume.Effects)
		{
			switch (ce.CostumeEffect_)
			{
				case ECostumeEffect.NoneEffect:
					break;

				case ECostumeEffect.Ticket:
					effectsText.text += string.Format(Singleton<TextManager>.Instance["TXT_00761"], ce.EffectValue) + "  ";
					break;

				case ECostumeEffect.Lucky:
					effectsText.text += string.Format(Singleton<TextManager>.Instance["TXT_00697"], ce.EffectValue) + "  ";
					break;

				case ECostumeEffect.Fans:
					effectsText.text += string.Format(Singleton<TextManager>.Instance["TXT_00694"], ce.EffectValue) + "  ";
					break;

				case ECostumeEffect.Gold:
					effectsText.text += string.Format(Singleton<TextManager>.Instance["TXT_00695"], ce.EffectValue) + "  ";
					break;

				case ECostumeEffect.Attributes:
					effectsText.text += string.Format(Singleton<TextManager>.Instance["TXT_00696"], ce.EffectValue) + "  ";
					break;
			}
		}

		int index = 0;
		// The first Parts.Count slots show the parts in order, and SetSiblingIndex keeps the grid
		// order matching the part order; the next loop hides every remaining slot.
		for (; index < costume.Parts.Count; index++)
		{
			vcParts[index].Show(costume.Parts[index].PartId);
			vcParts[index].transform.SetSiblingIndex(index);
		}
		for (; index < vcParts.Length; index++)
		{
			vcParts[index].gameObject.SetActive(false);
		}

        // The layout components are switched on so the grid and fitter place the slots, and
        // CloseLayout turns them off again one frame later.
        grid.enabled = true;
        fitter.enabled = true;

        StartCoroutine(CloseLayout());
    }

    /// <summary>
    /// Waits one frame so the enabled layout runs, then disables both components; positions and
    /// size stay as they were computed.
    /// </summary>
    IEnumerator CloseLayout()
    {
        yield return null;
        grid.enabled = false;
        fitter.enabled = false;
    }

    /// <summary>
    /// Closing announces MsgCloseEquipAttrPanel, resets costumeId to 0 and costume to null, and
    /// rebuilds the player model after the preview set up in Show.
    /// </summary>
    public override void OnClose()
    {
        var msg = new ClientInnerMsg(OPCODE_GAME.MsgCloseEquipAttrPanel);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);

        costumeId = 0;
        costume = null;

        EntityGenerator.Instance.MyPlayerRebuild(true);
    }

    /// <summary>
    /// After one frame, refreshes each slot that exists and is active, skipping the hidden surplus
    /// slots.
    /// </summary>
    IEnumerator cRefresh()
    {
        yield return null;
        for (int i = 0; i < vcParts.Length; i++)
        {
            if (vcParts[i] == null || !vcParts[i].gameObject.activeSelf)
                continue;
            vcParts[i].Refresh();
        }
    }

    /// <summary>
    /// Any message, whatever its content, triggers a slot refresh and a renewal re-check.
    /// </summary>
    public override void ReciveMessage(IMessage r)
    {
        StartCoroutine(cRefresh());
        CheckCostumePassDue();
    }

    /// <summary>
    /// Passes the call on to active slots only.
    /// </summary>
    public void CostumePartLooked()
    {
        foreach (var item in vcParts)
        {
            if (item != null && item.gameObject.activeSelf)
                item.CostumePartLooked();
        }
    }




}

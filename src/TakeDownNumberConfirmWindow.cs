/*
 * Asks for confirmation before taking a number off a jersey. OnOpen takes the jersey id, looks up
 * the number set on that jersey's record, and shows its rarity background, icon, a tip and the
 * removal cost. The confirm button is disabled when diamonds are below that cost. Confirming
 * closes the window and then asks EquipManager to remove the number from the stored jersey.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class TakeDownNumberConfirmWindow : UIWindowBase
{
    private bool m_UIInited = false;
    Button takeDownPanelNumberButton;
    Button takeDownPanelCloseButton;

    Image takeDownPanelNumberBgImage;
    Image takeDownPanelNumberIcon;

    Text takeDownPanelTipText;
    Text takeDownCostText;

    /// <summary>
    /// Set in OnOpen and read by the confirm handler.
    /// </summary>
    uint jerseyId;


    protected override void OnInit()
    {
        if (m_UIInited)
        {
            return;
        }
        m_UIInited = true;

        takeDownPanelNumberButton = CoordinateSysExt.FindChildRecursive(transform, "ConfirmButton").GetComponent<Button>();
        takeDownCostText = CoordinateSysExt.FindChildRecursive(takeDownPanelNumberButton.transform, "CostText").GetComponent<Text>();
        takeDownPanelNumberButton.onClick.AddListener(() =>
        {
            // Closes first, then issues the take-down for the jersey id saved at open.
            CloseWindow();

            EquipManager.Instance.TakeDownNumber(jerseyId);

        });

        takeDownPanelCloseButton = CoordinateSysExt.FindChildRecursive(transform, "CloseButton").GetComponent<Button>();
        takeDownPanelCloseButton.onClick.AddListener(CloseWindow);
        takeDownPanelNumberBgImage = CoordinateSysExt.FindChildRecursive(transform, "NumberBGImage").GetComponent<Image>();
        takeDownPanelNumberIcon = CoordinateSysExt.FindChildRecursive(transform, "NumberIcon").GetComponent<Image>();

        takeDownPanelTipText = CoordinateSysExt.FindChildRecursive(transform, "TipText").GetComponent<Text>();
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        // paras[0] must be a boxed uint.
        jerseyId = (uint)paras[0];

        JerseyBaseData jdata = EquipManager.Instance.GetJerseyBaseData(jerseyId);

        JerseyRecord record = EquipManager.Instance.GetJerseyRecord(jerseyId);
        var nd = EquipManager.Instance.GetNumberBaseData(record.NumberId);
        takeDownPanelNumberBgImage.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(nd));
        takeDownPanelNumberIcon.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(nd));

        takeDownPanelTipText.text = (string)Singleton<TextManager>.Instance["TXT_00943"];

        takeDownCostText.text = nd.RemoveCost.ToString();
        // Equal amounts are enough: 50 diamonds against a cost of 50 keeps the button enabled,
        // while 49 greys the cost text and disables the button.
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond < nd.RemoveCost)
        {
            takeDownPanelNumberButton.interactable = false;
            takeDownCostText.color = Color.gray;
        }
        else
        {
            takeDownPanelNumberButton.interactable = true;
            takeDownCostText.color = Color.white;
        }

    }
}

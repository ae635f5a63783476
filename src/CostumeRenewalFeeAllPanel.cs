/*
 * Asks the player to pay a diamond fee computed by EquipManager.CalcAllPassDueRenewalFeeCost for a
 * costume id. OnOpen expects a uint id and an Action. When the player has enough diamonds,
 * confirming runs that Action and hides the panel. Otherwise the cost is greyed out and confirming
 * is disabled.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using DG.Tweening;

public class CostumeRenewalFeeAllPanel : UIWindowBase
{
    private Button closeButton;
    private Button confirmButton;

    Image diamondImage;
    Text diamondCostText;
    Text descText;

    Color noDiamondColor = UnityEngine.Color.gray;
    Color normalColor = UnityEngine.Color.white;

    private bool inited;

    public CostumeRenewalFeeAllPanel()
    {
    }

    private void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;

        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        // Hides the object directly rather than going through CloseWindow.
        closeButton.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
        });

        confirmButton = transform.FindChildRecursive("ConfirmButton").GetComponent<Button>();

        diamondImage = transform.FindChildRecursive("DiamondImage").GetComponent<Image>();
        diamondCostText = transform.FindChildRecursive("DiamondCostText").GetComponent<Text>();
        descText = transform.FindChildRecursive("DescText").GetComponent<Text>();
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        // paras[0] must be a uint and paras[1] an Action, or the casts throw.
        Show((uint)paras[0], (Action)paras[1]);
    }

    public void Show(uint costumeId, System.Action action)
    {
        Init();
        gameObject.SetActive(true);

        int count = 0;
        // count is filled through ref with the number of costumes covered, and the return value is
        // the total diamond cost.
        int needDiamond = EquipManager.Instance.CalcAllPassDueRenewalFeeCost(ref count, costumeId);
        if (count > 0)
        {
            uint curDiamond = DataCenter.Instance.MyPlayerMsg.BasicData.Diamond;
            diamondCostText.text = needDiamond.ToString();
            // For example, 120 diamonds against a cost of 80 enables confirming, while 50 against
            // 80 greys the cost out and disables the button.
            if (curDiamond >= needDiamond)
            {
                diamondCostText.color = normalColor;
                diamondImage.color = UnityEngine.Color.white;
                confirmButton.interactable = true;

                // Clearing first keeps only the current Action attached, since Show can run many
                // times on the same panel.
                confirmButton.onClick.RemoveAllListeners();
                descText.text = (string)TextManager.Instance["TXT_00988"];
                confirmButton.onClick.AddListener(() =>
                {
                    action();
                    gameObject.SetActive(false);
                });

            }
            else
            {
                confirmButton.interactable = false;
                diamondImage.color = UnityEngine.Color.gray;
                diamondCostText.color = noDiamondColor;
            }
        }
        else
        {
            // A zero count throws instead of showing the panel, so callers must open it only when
            // some costume needs renewal.
            throw new System.Exception("no costume need renewal");
        }

    }
}

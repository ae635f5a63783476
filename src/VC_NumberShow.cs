using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The card of one of the player's numbers, opened from the number list (NumbersShowPanel) with the number id and the
/// position of its card: the number is printed on a jersey (SelectJerseyWindow) or its cards combine into the next
/// rank (CombineNumberResultWindow waits for the result).
/// </summary>
public class VC_NumberShow : UIWindowBase
{
    private uint numberId;
    private Button printButton;
    private Button combineButton;

    protected override void OnInit()
    {
        if (printButton != null)
        {
            return;
        }
        printButton = transform.FindChildRecursive("PrintButton").GetComponent<Button>();
        printButton.onClick.AddListener(() =>
        {
            CloseWindow();
            Singleton<ViewManager>.Instance.OpenWindow("Equipment/SelectJerseyWindow", false, numberId);
        });
        combineButton = transform.FindChildRecursive("CombineButton").GetComponent<Button>();
        combineButton.onClick.AddListener(() =>
        {
            CloseWindow();
            Singleton<ViewManager>.Instance.OpenWindow("Equipment/CombineNumberResultWindow", false);
            EquipManager.Instance.CombineNumber(numberId);
        });
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        numberId = uint.Parse(paras[0].ToString());
        transform.FindChildRecursive("NumberCard").position = (Vector3)paras[1];
        var number = EquipManager.Instance.GetNumberBaseData(numberId);
        transform.FindChildRecursive("NumberIcon").GetComponent<Image>().sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(number));
        transform.FindChildRecursive("NumberRarityImage").GetComponent<Image>().sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(number));
        transform.FindChildRecursive("AttrText").GetComponent<Text>().text = NumberHelper.GetNumberAttr(number);
        var record = EquipManager.Instance.GetJerseyNumberRecord(numberId);
        combineButton.interactable = number.NextRankNumberId != 0 && record != null && record.Count >= number.CardsCost;
    }

    public override Action ClickAction
    {
        get { return CloseWindow; }
    }
}

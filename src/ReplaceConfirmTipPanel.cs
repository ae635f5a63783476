/*
 * Shows a confirmation dialog for replacing the number already printed on a jersey with a new one,
 * with both numbers side by side and a diamond cost. OnInit caches the widgets once. OnOpen parses
 * a number id, a jersey id and a callback and passes them to Show, which looks up both numbers'
 * display data through EquipManager. The confirm button closes the dialog and then runs the
 * callback.
 */
using DG.Tweening;
using Pk2Proto;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ReplaceConfirmTipPanel : UIWindowBase {
    private bool initited = false;
    private Button closeButton;
    private Button confirmButton;
    private Image numberBgImage1;
    private Image numberBgImage2;
    private Image numberIcon1;
    private Image numberIcon2;
    private Text tipText;
    private Text diamondText;

    protected override void OnInit() {
        if (initited) {
            return;
        }
        initited = true;
        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(CloseWindow);
        confirmButton = transform.FindChildRecursive("ConfirmButton").GetComponent<Button>();
        numberBgImage1 = transform.FindChildRecursive("NumberBGImage1").GetComponent<Image>();
        numberBgImage2 = transform.FindChildRecursive("NumberBGImage2").GetComponent<Image>();
        numberIcon1 = transform.FindChildRecursive("NumberIcon1").GetComponent<Image>();
        numberIcon2 = transform.FindChildRecursive("NumberIcon2").GetComponent<Image>();
        tipText = transform.FindChildRecursive("TipText").GetComponent<Text>();
        diamondText = transform.FindChildRecursive("DiamondCostText").GetComponent<Text>();
    }

    public override void OnOpen(params object[] param) {
        base.OnOpen(param);
        // The argument order is number id, jersey id, callback. Each id is parsed from its
        // ToString text, so a value that is not a non-negative integer within uint range throws.
        Show(uint.Parse(param[0].ToString()), uint.Parse(param[1].ToString()), param[2] as Action);
    }

    /// <summary>
    /// numberId1 is the incoming number; the second pair of images shows whatever number the
    /// jersey's record currently holds.
    /// </summary>
    private void Show(uint numberId1, uint jerseyId, Action clickAction) {
        // Listeners are cleared on every open so a reused window does not run an older callback.
        confirmButton.onClick.RemoveAllListeners();
        confirmButton.onClick.AddListener(() => {
            CloseWindow();
            clickAction();
        });

        var numberBaseData1 = EquipManager.Instance.GetNumberBaseData(numberId1);
        numberBgImage1.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(numberBaseData1));
        numberIcon1.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(numberBaseData1));
        var jerseyRecord = EquipManager.Instance.GetJerseyRecord(jerseyId);

        // The jersey id is resolved to its record first, because only that record knows which
        // number is on the jersey now.
        var numberBaseData2 = EquipManager.Instance.GetNumberBaseData(jerseyRecord.NumberId);
        numberBgImage2.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(numberBaseData2));
        numberIcon2.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(numberBaseData2));

        tipText.text = TextManager.Instance["TXT_00937"];
        // The cost shown is the RemoveCost of the incoming number, not of the one currently on the
        // jersey.
        diamondText.text = numberBaseData1.RemoveCost.ToString();
    }
}

using System;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tile of an owned jersey or shorts in the print-number window: icon, name and the number it
/// already carries. A tap asks to print the chosen number on it, as "Replace" if it has one.
/// </summary>
public class VC_SelectJersey : MonoBehaviour
{
    private uint jerseyId;
    private Action<string, uint> printAction;
    private Image jerseyIcon;
    private Text nameText;
    private Transform numberBG;
    private Text numberText;
    private bool inited = false;

    private void Init()
    {
        if (inited)
            return;
        inited = true;
        jerseyIcon = transform.FindChildRecursive("JerseyIcon").GetComponent<Image>();
        nameText = transform.FindChildRecursive("NameText").GetComponent<Text>();
        numberBG = transform.FindChildRecursive("NumberBG");
        numberText = numberBG.FindChildRecursive("NumberText").GetComponent<Text>();
        // Reads the fields at tap time, so a pooled tile reports its latest jersey.
        GetComponent<Button>().onClick.AddListener(() =>
        {
            var record = EquipManager.Instance.GetJerseyRecord(jerseyId);
            printAction(record != null && record.NumberId != 0 ? "Replace" : "Print", jerseyId);
        });
    }

    /// <param name="numberId">The number about to be printed.</param>
    public void Show(uint jerseyId, uint numberId, Action<string, uint> printAction)
    {
        Init();
        this.jerseyId = jerseyId;
        this.printAction = printAction;
        gameObject.SetActive(true);
        JerseyBaseData jerseyData = EquipManager.Instance.GetJerseyBaseData(jerseyId);
        nameText.text = Singleton<TextManager>.Instance[jerseyData.Name];
        jerseyIcon.sprite = ResourceManager.Instance.Load<Sprite>(JerseyHelper.GetIconPath(jerseyData));
        var record = EquipManager.Instance.GetJerseyRecord(jerseyId);
        bool hasNumber = record != null && record.NumberId != 0;
        numberBG.gameObject.SetActive(hasNumber);
        if (hasNumber)
            numberText.text = EquipManager.Instance.GetNumberBaseData(record.NumberId).Number.ToString();
    }
}

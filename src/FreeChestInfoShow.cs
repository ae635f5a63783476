/*
 * Info view for the free chest with two states, NO_CHEST and OVER, that both display the same
 * localized wait message filled with a time string. ToNoChest and ToOverChest call Init, which
 * finds the widgets once and wires the operate button, then set the state and text; onSecondTick
 * refreshes the text only while showing and in NO_CHEST. Clicking the operate button in either
 * state closes the owning info panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeChestInfoShow : BaseChestInfoShow
{

    Transform operateTF;
    Button operateButton;
    Text operateText;
    Text nameText;
    Text descriptionText;


    Image iconImage;

    VC_FreeChest.State state;

    /// <summary>
    /// Formats the localized template with the time; callers then turn each literal backslash-n
    /// sequence into a real line break.
    /// </summary>
    string noChestDescStr(string time)
    {
        return string.Format(Singleton<TextManager>.Instance["TXT_00114"], time);
    }


    string okStr { get { return Singleton<TextManager>.Instance["TXT_00116"]; } }

    bool inited = false;
    void Init()
    {
        if (!inited)
        {
            inited = true;
            operateTF = transform.FindChildRecursive("OperateButton");
            operateText = operateTF.GetComponentInChildren<Text>(true);
            operateText.text = okStr;
            operateButton = operateTF.GetComponent<Button>();
            operateButton.onClick.AddListener(onOperateClick);

            nameText = CoordinateSysExt.FindNextLayerChild(transform, "ChestNameText").GetComponent<Text>();
            nameText.text = ChestManager.Instance.getChestName(ChestManager.Instance.getFreeId());
            descriptionText = CoordinateSysExt.FindNextLayerChild(transform, "DescriptionText").GetComponent<Text>();

            // Uses the first Image found on ChestIconImage or its children, which may be the child
            // itself.
            iconImage = transform.FindChildRecursive("ChestIconImage").GetComponentInChildren<Image>();
        }

    }
    void onOperateClick()
    {
        switch (state)
        {
            case VC_FreeChest.State.OVER:
            case VC_FreeChest.State.NO_CHEST:
                chestInfoShow.Close();
                break;
        }

    }

    public void onSecondTick(string time)
    {
        if (!showing)
        {
            return;
        }
        switch (state)
        {
            case VC_FreeChest.State.NO_CHEST:
                descriptionText.text = noChestDescStr(time);
                descriptionText.text = descriptionText.text.Replace("\\n", "\n");
                break;
            default:
                break;
        }
    }

    public override void Show()
    {
        base.Show();
        // Also activates the parent object so the view is visible even when its container is
        // inactive.
        transform.parent.gameObject.SetActive(true);
    }
    public void ToNoChest(string time)
    {
        Init();
        state = VC_FreeChest.State.NO_CHEST;
        descriptionText.text = noChestDescStr(time);
        descriptionText.text = descriptionText.text.Replace("\\n", "\n");

    }



    public void ToOverChest(string time)
    {
        Init();
        state = VC_FreeChest.State.OVER;
        descriptionText.text = noChestDescStr(time);
        descriptionText.text = descriptionText.text.Replace("\\n", "\n");
    }

}

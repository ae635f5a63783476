/*
 * Shows one costume part as a card in a grid. Init runs once to cache the named child widgets and
 * to make a click open the part's detail window. Show gets the part definition and the player's
 * data for that part from EquipManager and puts the card in one of three states: combined and
 * expired, combined and still valid, or not combined. Refresh runs Show again with the stored id.
 * CostumePartLooked updates only the "new" marker.
 */
using UnityEngine;

public class VC_CostumePart : MonoBehaviour {
    UnityEngine.UI.Text costumePartName;
    UnityEngine.UI.Image costumePartIcon;
    UnityEngine.UI.Image MaskImage;
    UnityEngine.UI.Text notFoundText;
    UnityEngine.UI.Image cardImage;
    GameObject newImageGo;
    GameObject selectedGo;
    UnityEngine.UI.Text bottemDescText;
    /// <summary>
    /// The prefab's font size, saved in Init. Show can then enlarge the text by 1.5 for the
    /// not-found state and set it back for the time state without the scaling adding up over
    /// repeated calls.
    /// </summary>
    int bottemTextSize;
    [SerializeField]
    Color notFoundColor = Color.white;
    [SerializeField]
    Color remainTimeColor = Color.yellow;
    UnityEngine.UI.Button showButton;
    UnityEngine.UI.Image passDueImage;
    ESlider eSlider;

    /// <summary>
    /// Set by Show and read later by the click listener and by Refresh. It stays 0 until Show has
    /// run.
    /// </summary>
    public uint partId {
        get;
        private set;
    }

    bool inited = false;
    /// <summary>
    /// The inited guard makes this run only once. Show calls it every time, so without the guard
    /// each Show would add another click listener and look up the children again.
    /// </summary>
    void Init() {
        if (inited)
            return;
        inited = true;
        showButton = GetComponent<UnityEngine.UI.Button>();
        // The lambda reads partId when the click happens, so the window opens for the part most
        // recently passed to Show.
        showButton.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.OpenWindow("Equipment/CostumePartShowWindow", false, partId);
        });
        costumePartName = transform.FindChildRecursive("CostumePartName").GetComponent<UnityEngine.UI.Text>();
        costumePartIcon = transform.FindChildRecursive("CostumeIcon").GetComponent<UnityEngine.UI.Image>();
        MaskImage = transform.FindChildRecursive("MaskImage").GetComponent<UnityEngine.UI.Image>();
        newImageGo = transform.FindChildRecursive("NewImage").gameObject;
        cardImage = transform.FindChildRecursive("CardImage").GetComponent<UnityEngine.UI.Image>();
        selectedGo = transform.FindChildRecursive("SelectedImage").gameObject;
        bottemDescText = transform.FindChildRecursive("BottemDescText").GetComponent<UnityEngine.UI.Text>();
        eSlider = transform.GetComponentInChildren<ESlider>();
        notFoundText = transform.FindChildRecursive("NotFoundText").GetComponent<UnityEngine.UI.Text>();
        bottemTextSize = bottemDescText.fontSize;
        passDueImage = transform.FindChildRecursive("PassDueImage").GetComponent<UnityEngine.UI.Image>();
    }

    /// <summary>
    /// Show must run before Refresh or CostumePartLooked, because those use partId and the widgets
    /// cached here.
    /// </summary>
    public void Show(uint partId) {
        Init();
        this.partId = partId;
        gameObject.SetActive(true);
        //获得外表信息
        Pk2Proto.CostumePart costumePart = EquipManager.Instance.GetCostumePart(partId);

        //获得数据
        Pk2Proto.CostumePartData partData = EquipManager.Instance.GetCostumePartData(partId);

        costumePartName.text = Singleton<TextManager>.Instance[costumePart.PartName];
        costumePartIcon.sprite = ResourceManager.Instance.Load<Sprite>(CostumeHelper.GetIcon(costumePart));
        selectedGo.SetActive(EquipManager.Instance.CostumePartEquiped(partId));

        //判断外装是否可用
        notFoundText.gameObject.SetActive(false);
        passDueImage.gameObject.SetActive(false);
        // A null partData means the player has no record of this part, so it takes the
        // not-combined path.
        if (partData != null && partData.Combined) {
            //已经合成
            MaskImage.gameObject.SetActive(false);
            // Expired means EndTime is strictly earlier than now. When EndTime equals now, the
            // part goes to the valid branch with 0 seconds remaining.
            if (partData.EndTime < TimeHelper.utcNow) {
                cardImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/icon_card");
                passDueImage.gameObject.SetActive(true);
                cardImage.gameObject.SetActive(true);
                // For example, FragCount 3 and CardsCost 10 give the label "3/10" and a fill of
                // 0.3.
                string str = partData.FragCount + "/" + (float)costumePart.CardsCost;
                eSlider.SetParams(partData.FragCount / (float)costumePart.CardsCost, str, null, "UI/Suite/Suit_bar01");
                bottemDescText.gameObject.SetActive(false);
            } else {
                cardImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Suite/icon_time");
                cardImage.gameObject.SetActive(true);
                eSlider.gameObject.SetActive(false);
                bottemDescText.gameObject.SetActive(true);
                // The remaining seconds are truncated to int and clamped at 0, so the timer never
                // shows a negative value.
                var remainTime = Mathf.Max(0, (int)(partData.EndTime - TimeHelper.utcNow));
                // Sets back the size and colour that the not-found branch may have changed on this
                // same text in an earlier Show.
                bottemDescText.fontSize = bottemTextSize;
                bottemDescText.color = remainTimeColor;
                // Above 86400 seconds, for example 90000, the day-and-hour format is used. Exactly
                // 86400 or less uses getTimeStr2.
                if (remainTime > 24 * 60 * 60)// 60s * 60m * 24h
                {
                    bottemDescText.text = TimeHelper.getDayAndHourStr(remainTime);
                } else {
                    bottemDescText.text = TimeHelper.getTimeStr2(remainTime);
                }
            }
        } else {

            cardImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/icon_card");

            MaskImage.gameObject.SetActive(true);
            // Not combined but with some fragments collected: the bar shows progress toward
            // CardsCost.
            if ((partData != null) && (partData.FragCount > 0)) {
                cardImage.gameObject.SetActive(true);
                string str = partData.FragCount + "/" + (float)costumePart.CardsCost;
                eSlider.SetParams(partData.FragCount / (float)costumePart.CardsCost, str, null, "UI/Suite/Suit_bar02");
                bottemDescText.gameObject.SetActive(false);
            } else {
                cardImage.gameObject.SetActive(false);
                eSlider.gameObject.SetActive(false);
                bottemDescText.gameObject.SetActive(true);
                // No fragments at all: the description text is shown at 1.5 times the saved size,
                // for example 20 becomes 30.
                bottemDescText.fontSize = (int)(bottemTextSize * 1.5f);
                bottemDescText.text = Singleton<TextManager>.Instance["TXT_00082"];
                bottemDescText.color = notFoundColor;
            }
        }
        newImageGo.SetActive(Tips.Instance.IsNewCostumePart(partId));
    }

    /// <summary>
    /// Reuses the last partId, for use after equip or timing changes.
    /// </summary>
    public void Refresh() {
        Show(partId);
    }

    /// <summary>
    /// Called when the detail window marks a part as looked. It only updates the marker.
    /// </summary>
    public void CostumePartLooked() {
        newImageGo.SetActive(Tips.Instance.IsNewCostumePart(partId));
    }
}

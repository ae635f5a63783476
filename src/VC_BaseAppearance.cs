/*
 * One selectable tile in a list of base appearances. SetParams reads the appearance record, the
 * new flag and the fragment count from manager singletons and picks one of two layouts. A usable
 * tile (default, or count -1) gets a click handler that clears the new mark and requests the
 * appearance switch. A tile still being collected (count above 0) gets a mask and a fragment
 * progress bar. The shared list passed in lets Replaced push the new selection to every sibling
 * tile through OnSelected. A count of 0 matches neither branch, so the selection, mask and
 * fragment widgets keep their previous state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VC_BaseAppearance : MonoBehaviour {
    public uint id {get; private set;}
    public bool IsDefault { get; private set;}
    /// <summary>
    /// True when the tile was given the usable layout on the last SetParams call.
    /// </summary>
    public bool Combined { get; private set; }
    Button button;
    Transform selectedBGImage;
    Transform selectedIcon;
    Image BGImage;
    List<VC_BaseAppearance> baseAppearances;
    Image newImage;
    AppearanceStar appearanceStar;
    Image maskImage;
    Transform fragRootTf;
    Image fragBgImage;
    Image fragImage;
    Text fragCounText;
    float bgLength;
    Image appearanceIcon;

    bool isNew;
    bool inited;
	/// <summary>
	/// Finds all child widgets once by name. The fragment text, image and background width are
	/// found under FragCountBgImage.
	/// </summary>
	void Init()
    {
        if (inited)
        {
            return;
        }
        this.inited = true;
        button = transform.GetComponent<Button>();
        selectedBGImage = transform.FindChildRecursive("SelectedBGImage");
        selectedIcon = transform.FindChildRecursive("SelectedIcon");
        newImage = transform.FindChildRecursive("NewImage").GetComponent<Image>();
        appearanceStar = transform.GetComponentInChildren<AppearanceStar>();
        maskImage = transform.FindChildRecursive("MaskImage").GetComponent<Image>();
        fragRootTf = transform.FindChildRecursive("FragBgImage");
        fragBgImage = fragRootTf.FindChildRecursive("FragCountBgImage").GetComponent<Image>();
        fragImage = fragBgImage.transform.FindChildRecursive("FragImage").GetComponent<Image>();
        fragCounText = fragBgImage.transform.FindChildRecursive("FragText").GetComponent<Text>();
        // Full width of the fragment background, the length a complete fragment bar fills.
        bgLength = fragBgImage.rectTransform.sizeDelta.x;
        appearanceIcon = transform.FindNextLayerChild("AppearanceIcon").GetComponent<Image>();
    }
    internal void SetParams(uint id, List<VC_BaseAppearance> vc_BaseAppearances)
    {
        this.id = id;
        Init();
        gameObject.SetActive(true);

        isNew = Tips.Instance.HaveNewBA(id);
        newImage.gameObject.SetActive(isNew);
        this.baseAppearances = vc_BaseAppearances;
        bool selected = EquipManager.Instance.IsUsingAppearance(id);

        var baseAppearance = EquipManager.Instance.GetBaseAppearance(id);
        appearanceStar.SetStarCount(baseAppearance.Rarity);
        appearanceIcon.sprite = ResourceManager.Instance.Load<Sprite>(BaseAppearanceHelper.GetIconPath(baseAppearance));
        appearanceIcon.SetNativeSize();
        // The native sprite size is scaled up by 1.7, so the on-screen size depends on the
        // sprite's pixel dimensions.
        appearanceIcon.transform.localScale = Vector3.one * 1.7f;
        int ownedCardNum = EquipManager.Instance.GetOwnedAppearanceFrag(baseAppearance.BaseAppearanceId);
        this.IsDefault = baseAppearance.IsDefault;
        // Default appearances count as usable whatever their fragment count. A count of -1 also
        // marks the appearance as usable.
        if (ownedCardNum == -1 || baseAppearance.IsDefault)
        {
            Combined = true;
            if (!selected)
            {
                selectedBGImage.gameObject.SetActive(false);
                selectedIcon.gameObject.SetActive(false);
            }
            else
            {
                selectedBGImage.gameObject.SetActive(true);
                selectedIcon.gameObject.SetActive(true);
            }
            fragRootTf.gameObject.SetActive(false);
            maskImage.gameObject.SetActive(false);
            // Clearing listeners first keeps repeated SetParams calls on a reused tile from
            // stacking click handlers.
            button.onClick.RemoveAllListeners();
            // The handler reads the isNew field at click time, so the mark is cleared only on the
            // first click after it appears.
            button.onClick.AddListener(()=>{
                if (isNew)
                {
                    Tips.Instance.LookedBA(baseAppearance.BaseAppearanceId);
                    isNew = false;
                    newImage.gameObject.SetActive(false);
                }
                // Re-checks at click time, so clicking the appearance already in use requests
                // nothing. The handler leaves the selection visuals alone; Replaced(true) updates
                // them across the list.
                if(!EquipManager.Instance.IsUsingAppearance(id))
                {
                    EquipManager.Instance.ReplaceBaseAppearance(id);
                }
            });
        }
        else if(ownedCardNum > 0)
        {
            Combined = false;
            // Removing listeners leaves a tile that is still being collected with no click action.
            button.onClick.RemoveAllListeners();
            maskImage.gameObject.SetActive(true);
            fragRootTf.gameObject.SetActive(true);
            selectedBGImage.gameObject.SetActive(false);
            selectedIcon.gameObject.SetActive(false);

            int totalNum = baseAppearance.CardCost;
            fragCounText.text = ownedCardNum + "/" + totalNum;
            // The float casts avoid integer division. For example, 3 of 10 fragments gives 0.3 ×
            // bgLength, where int division would give 0.
            float progress = (float)ownedCardNum / (float)totalNum;
            fragImage.rectTransform.sizeDelta = new Vector2(progress * bgLength, fragImage.rectTransform.sizeDelta.y);
        }
    }

    /// <summary>
    /// Every tile in the list gets this call. Only the one whose id matches turns its selected
    /// markers on, and all others turn them off.
    /// </summary>
    public void OnSelected(uint id)
    {
        if (this.id == id)
        {
            selectedBGImage.gameObject.SetActive(true);
            selectedIcon.gameObject.SetActive(true);
        }
        else
        {
            selectedBGImage.gameObject.SetActive(false);
            selectedIcon.gameObject.SetActive(false);
        }
    }

    public void Replaced(bool successed)
    {
        // A failed replacement changes nothing. On success, baseAppearances comes from SetParams,
        // so that method must have run first.
        if (successed) 
        {
            for (int i = 0; i < baseAppearances.Count; i++)
            {
                baseAppearances[i].OnSelected(this.id);
            }
        }
    }
}

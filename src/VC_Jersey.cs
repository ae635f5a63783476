/*
 * Draws one clothing cell in a scrolling list. The list hands it a jersey id through
 * ScrollCellIndex, and SetParams looks up its child widgets once through Init, then shows the
 * name, icon, selection and new markers. The record from EquipManager picks the look: no record
 * shows a mask and description text, a combined record shows a printed number or a brush, and
 * fragments show a progress bar. Clicking opens the jersey detail window and clears the new
 * marker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using Google.Protobuf;

//服装Item
public class VC_Jersey : MonoBehaviour, IScrollRectExCallBack1
{
    Button button;

    Transform selectedBGImage;
    Transform selectedIcon;
    Image newImage;
    Text nameText;
    Image maskImage;
    //服装碎片
    Transform fragRootTf;
    Image fragBgImage;
    Image fragImage;
    Text fragCountText;
    /// <summary>
    /// Full width of the fragment bar background, read once in Init and used as the width of a
    /// complete set.
    /// </summary>
    float bgLength;

    Image cardImage;
    Image jerseyIcon;
    //服装笔
    Image brushImage;
    //服装号码
    Image numberBG;
    Text numberText;

    Text bottomDescText;

    Image redTipImage;

    bool isNew;
    /// <summary>
    /// Set on the first Init, so child lookups and the click listener are added only once even when
    /// the cell is reused for other ids.
    /// </summary>
    bool inited;

    public UInt32 JerseyId {
        get;
        private set;
    }

    List<VC_Jersey> vc_Jerseys; 

    void Init()
    {
        if (inited) return;
        inited = true;
        button = transform.GetComponent<Button>();
        // The listener reads JerseyId at click time, so it follows whatever id SetParams assigned
        // last.
        button.onClick.AddListener(()=> {
            Singleton<ViewManager>.Instance.OpenWindow("Equipment/JerseyShowWindow", false, JerseyId, vc_Jerseys);
            Tips.Instance.LookedJersey(JerseyId);
            redTipImage.gameObject.SetActive(false);
        });
        nameText = transform.FindChildRecursive("NameText").GetComponent<Text>();
        selectedBGImage = transform.FindChildRecursive("SelectedBGImage");
        selectedIcon = transform.FindChildRecursive("SelectedIcon");
        newImage = transform.FindChildRecursive("NewImage").GetComponent<Image>();
        maskImage = transform.FindChildRecursive("MaskImage").GetComponent<Image>();
        fragRootTf = transform.FindChildRecursive("SliderBG");
        fragBgImage = fragRootTf.GetComponent<Image>();
        fragImage = fragBgImage.transform.FindChildRecursive("SliderImage").GetComponent<Image>();
        fragCountText = fragBgImage.transform.FindChildRecursive("NumberText").GetComponent<Text>();
        bgLength = fragBgImage.rectTransform.sizeDelta.x;
        jerseyIcon = transform.FindNextLayerChild("JerseyIcon").GetComponent<Image>();
        cardImage = transform.FindChildRecursive("CardImage").GetComponent<Image>();
        brushImage = transform.FindChildRecursive("BrushImage").GetComponent<Image>();
        numberBG = transform.FindChildRecursive("NumberBG").GetComponent<Image>();
        numberText = numberBG.GetComponentInChildren<Text>();

        bottomDescText = transform.FindChildRecursive("BottomDescText").GetComponent<Text>();

        // redTipImage and newImage are the same Image, so both names toggle one object.
        redTipImage = newImage;
    }

    internal void SetParams(UInt32 id)
    {
        this.JerseyId = id;
        Init();
        // Init must run before any widget is touched; after the first call it returns at once.
        gameObject.SetActive(true);
        isNew = Tips.Instance.HaveNewBA(id);
        newImage.gameObject.SetActive(isNew);
        // Because redTipImage is newImage, this call sets the final visibility and replaces what
        // the HaveNewBA line above set.
        redTipImage.gameObject.SetActive(Tips.Instance.IsNewJersey(JerseyId));
        bool selected = EquipManager.Instance.IsUsingJersey(id);
        JerseyBaseData jerseyData = EquipManager.Instance.GetJerseyBaseData(id);
        selectedBGImage.gameObject.SetActive(selected);
        selectedIcon.gameObject.SetActive(selected);
      
        nameText.text = Singleton<TextManager>.Instance[jerseyData.Name];

        jerseyIcon.sprite = ResourceManager.Instance.Load<Sprite>(JerseyHelper.GetIconPath(jerseyData));

        JerseyRecord record = EquipManager.Instance.GetJerseyRecord(id);
        if (record != null) {
            if (JerseyHelper.Combined(record)) {
                cardImage.gameObject.SetActive(false);
                fragRootTf.gameObject.SetActive(false);
                maskImage.gameObject.SetActive(false);
                // A nonzero NumberId is looked up for its printed number. Zero hides the number
                // badge and shows the brush instead.
                if (record.NumberId != 0) {
                    numberBG.gameObject.SetActive(true);
                    JerseyNumberBaseData numberBase = EquipManager.Instance.GetNumberBaseData(record.NumberId);
                    numberText.text = numberBase.Number.ToString();
                    brushImage.gameObject.SetActive(false);
                } else {
                    brushImage.gameObject.SetActive(true);
                    numberBG.gameObject.SetActive(false);
                }
            } else {
                if (record.FragCount > 0) {
                    maskImage.gameObject.SetActive(true);
                    brushImage.gameObject.SetActive(false);
                    fragRootTf.gameObject.SetActive(true);
                    numberBG.gameObject.SetActive(false);
                    var jerseyCount = jerseyData.CardsCost;
                    fragCountText.text = record.FragCount + "/" + jerseyCount;
                    // Fill ratio: 3 of 10 fragments on a 200-wide background gives a bar 0.3 × 200
                    // = 60 wide. The float cast keeps the division from truncating to 0.
                    float mask = record.FragCount / (float)jerseyCount;
                    fragImage.rectTransform.sizeDelta = new Vector2(mask * bgLength, fragImage.rectTransform.sizeDelta.y);
                    cardImage.gameObject.SetActive(true);
                }
            }
            bottomDescText.gameObject.SetActive(false);
        } else {
            // With no record, every widget but the mask is hidden and the TXT_00082 text is shown
            // at the bottom.
            numberBG.gameObject.SetActive(false);
            brushImage.gameObject.SetActive(false);
            cardImage.gameObject.SetActive(false);
            fragRootTf.gameObject.SetActive(false);
            maskImage.gameObject.SetActive(true);

            bottomDescText.gameObject.SetActive(true);
            bottomDescText.text = Singleton<TextManager>.Instance["TXT_00082"];
        }
    }

    public void ScrollCellIndex(int idx)
    {
        // The list passes the jersey id as the index, so it is cast back to UInt32 and drawn
        // directly.
        this.SetParams((UInt32)idx);
    }

    public int GetCellIndex()
    {
        throw new System.NotSupportedException();
    }

    public void OnPoolDispose()
    {
    }
    public GameObject prefab { get; set; }
    public void ReceiveMsg(IMessage message)
    {

    }
    Transform IScrollRectExCallBack1.transform { get { return transform; } }
}

/*
 * Drives one equipment-type tab. SetParams binds it to a Part and to the dictionary shared by all
 * tabs, loads the clicked and unclicked icons, and wires the click to run the caller's action and
 * then UpdateLine. UpdateLine records the selection in PlayerShowView.currentPart, swaps in the
 * clicked icon, slides a yellow underline over from the previously selected tab and tells every
 * tab in the dictionary to reset unless it is the new selection. Init caches child components
 * once, so any public method may be called first; SetAds and SetType/RedTip toggle the ad badge
 * and the new-item dot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using Pk2Proto;

//Equip type button
public class EquipPartButton : MonoBehaviour
{
    Dictionary<Pk2Proto.Part, EquipPartButton> equipTypeButtons;
    private Sprite unClicked;
    private Sprite clicked;
    private Image image;
    private Pk2Proto.Part part;
    private Button button;
    private RectTransform yellowLine;
    private PlayerShowView playerShowView;
    private float stepWidth;
    private Image redTipImage;
    private Image AdsImage;
    /// <summary>
    /// Guards Init, because SetParams, SetAds and the other public methods can run before Unity
    /// calls Start.
    /// </summary>
    bool inited = false;
    void Init()
    {
        if (inited)
            return;
        inited = true;
        image = transform.FindChildRecursive("EquipPartIcon").GetComponent<Image>();
        playerShowView = PlayerShowView.Instance;
        stepWidth = (transform as RectTransform).rect.width;
        AdsImage = transform.FindChildRecursive("AdsImage").GetComponent<Image>();
        redTipImage = transform.FindChildRecursive("RedTipImage").GetComponent<Image>();
        button = this.transform.GetComponent<Button>();
        yellowLine = transform.FindChildRecursive("LineMaskImage") as RectTransform;
    }

    public void SetAds()
    {
        Init(); 
        var record = AdsManager.Instance.GetAdsRecord(AdsManager.EquipAdsId);

        bool isMe = false;

        // The badge shows only while an equipment ad record exists with views remaining. The
        // reward's global id is turned into an equipment id through its second index, and the
        // badge appears on the tab whose part matches that equipment. With no record, every badge
        // is hidden.
        if(record!=null && record.RemainCount > 0)
        {
            var secondIndex = ECSIndexHelper.Instance.GetSecondIndex(record.RewardGlobalId);
            var equip = EquipManager.Instance.GetEquipment((uint)secondIndex);

            isMe = equip.part == part;
        }

        AdsImage.gameObject.SetActive(isMe);
    }

    private void Start()
    {
        Init();
        //init a yellow line
        if (part == Pk2Proto.Part.Jersey)
        {
            UpdateLine();
        }
    }
    //小紅點
    public void SetType()
    {
        Init();
        redTipImage.gameObject.SetActive(Tips.Instance.HaveNewEquip(part));
    }

    public void SetParams(Dictionary<Pk2Proto.Part, EquipPartButton> e, Pk2Proto.Part part, System.Action<Pk2Proto.Part> action)
    {
        Init();
        this.part = part;
        equipTypeButtons = e;
        // The underline starts hidden; only UpdateLine shows it.
        yellowLine.gameObject.SetActive(false);
        unClicked = ResourceManager.Instance.Load<Sprite>(EquipPartHelper.GetTexPath(part, false));
        clicked = ResourceManager.Instance.Load<Sprite>(EquipPartHelper.GetTexPath(part, true));
        image.sprite = unClicked;
        image.SetNativeSize();

        // The lambda captures the part argument. The action runs before UpdateLine, so the
        // callback still sees currentPart holding the previous selection.
        this.button.onClick.AddListener(() =>
        {
            action(part);
            UpdateLine();
        });
        SetAds();
    }

    private void OtherClicked(Pk2Proto.Part part)
    {
        // The tab that was just selected keeps its clicked icon and visible underline; every other
        // tab reverts.
        if (this.part == part)
        {
            return;
        }

        yellowLine.gameObject.SetActive(false);
        image.sprite = unClicked;
        image.SetNativeSize();
    }

    public void UpdateLine()
    {
        Init();
        // Clicking the tab that is already current does nothing, so the underline tween does not
        // restart.
        if (playerShowView.currentPart == (int)this.part)
        {
            return;
        }

        image.sprite = clicked;
        image.SetNativeSize();
        yellowLine.gameObject.SetActive(true);
        var from = playerShowView.currentPart;
        playerShowView.currentPart = (int)this.part;
        // Offsets the line by the distance from the previous tab and then tweens it to 0, so it
        // appears to slide over. For example, from part 0 to part 2 with a width of 100 it starts
        // 200 away.
        // Tabs sit in their creation order (Ball, Gloves, Boots), not in enum order.
        EquipPartButton fromButton;
        // If the previous part has no tab in the dictionary, the offset falls back to the
        // difference between the two enum values, multiplied by the tab width.
        var pos = equipTypeButtons.TryGetValue((Pk2Proto.Part)from, out fromButton) ? stepWidth * (fromButton.transform.GetSiblingIndex() - transform.GetSiblingIndex()) : stepWidth * (from - (int)this.part);
        var ap = yellowLine.anchoredPosition;
        // Adding the current x keeps the offset from a tween that is still running; y is reset to
        // 0.
        yellowLine.anchoredPosition = new Vector2(pos + ap.x, 0);
        yellowLine.DOAnchorPosX(0, .3f);

        // The loop also reaches this button, but OtherClicked returns early for the selected part.
        foreach (var part in equipTypeButtons)
        {
            part.Value.OtherClicked(this.part);
        }

    }
    public void RedTip()
    {
        Init();
        redTipImage.gameObject.SetActive(Tips.Instance.HaveNewEquip(part));
    }
}

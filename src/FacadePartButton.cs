/*
 * Drives one tab in a row of appearance-part tabs, swapping between clicked and unclicked sprites,
 * showing a red tip when Tips reports something new for its part, and sliding a highlight line
 * toward the chosen tab. SetParams must run before any click or UpdateLine, since it supplies the
 * part, sprites, line and sibling list; a click calls the supplied action, then UpdateLine, which
 * tells every sibling to deselect.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class FacadePartButton : MonoBehaviour
{
    List<FacadePartButton> facadePartButtons;
    Sprite unClicked;
    Sprite clicked;
    Image image;
    Part part;
    Button button;
    RectTransform yellowLine;
    PlayerShowView playerShowView;
    float stepWidth;
    Image redTipImage;

    void Awake()
    {
        image = GetComponent<Image>();
        playerShowView = FindObjectOfType<PlayerShowView>();
        // The parent's width serves as the distance between neighbouring tabs when the line is
        // offset.
        stepWidth = (transform.parent as RectTransform).rect.width;
        redTipImage = transform.parent.FindChildRecursive("RedTipImage").GetComponent<Image>();
    }

    void Start()
    {
        if (part == Part.SkinColor)
        {
            UpdateLine();
        }
    }
    /// <summary>
    /// Awake is re-run when the tip image is still null, so the references exist before the tip is
    /// shown.
    /// </summary>
    void OnEnable()
    {
        if (redTipImage == null)
            Awake();
        redTipImage.gameObject.SetActive(Tips.Instance.HaveNewBA(part));
    }
    public void SetParams(List<FacadePartButton> e, Part part, Action<Part> action)
    {
        if (redTipImage == null)
            Awake();
        this.part = part;
        redTipImage.gameObject.SetActive(Tips.Instance.HaveNewBA(part));

        facadePartButtons = e;
        yellowLine = transform.parent.FindChildRecursive("LineMaskImage") as RectTransform;
        image = GetComponent<Image>();
        yellowLine.gameObject.SetActive(false);
        unClicked = ResourceManager.Instance.Load<Sprite>(BaseAppearancePartHelper.GetTexPath(part, false));
        clicked = ResourceManager.Instance.Load<Sprite>(BaseAppearancePartHelper.GetTexPath(part, true));

        image.sprite = unClicked;
        image.SetNativeSize();
        button = transform.parent.GetComponentInChildren<Button>();
        button.onClick.AddListener(() =>
        {
            action(part);
            UpdateLine();
        });
    }
    public void OtherClicked(Part part)
    {
        if (this.part == part)
            return;
        yellowLine.gameObject.SetActive(false);
        image.sprite = unClicked;
        image.SetNativeSize();        
    }
    internal void UpdateLine()
    {
        image.sprite = clicked;
        image.SetNativeSize();
        yellowLine.gameObject.SetActive(true);
        var last = playerShowView.currentPart;
        playerShowView.currentPart = (int)part;
        // Offset in tab widths from the previous part: with stepWidth 100, last 1 and part 3 the
        // line is placed 200 to the right of where it was, then tweened back to x 0 over 0.3
        // seconds.
        var dis = stepWidth * (int)(part - last);
        var p = yellowLine.anchoredPosition;
        yellowLine.anchoredPosition = new Vector2(dis + p.x, 0f);
        yellowLine.DOAnchorPosX(0, 0.3f);
        // The list may include this button; OtherClicked skips the button whose part matches.
        for (int i = 0; i < facadePartButtons.Count; ++i)
        {
            facadePartButtons[i].OtherClicked(part);
        }
    }

    public void RedTip()
    {
        redTipImage.gameObject.SetActive(Tips.Instance.HaveNewBA(part));
    }
}

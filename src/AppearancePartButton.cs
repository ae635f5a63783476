/*
 * Drives one appearance part tab. SetParams stores the part, the shared sibling list, the two
 * sprites, the parent's yellow line and a click handler. A click first runs the caller's callback
 * and then UpdateLine. UpdateLine marks this tab as clicked and records its part as the view's
 * currentPart. It then slides the yellow line over from the previous tab and tells every sibling
 * to revert. The red tip shows whether Tips reports something new for the part.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Pk2Proto;
using DG.Tweening;


public class AppearancePartButton : MonoBehaviour
{
    /// <summary>
    /// OtherClicked ignores the entry whose part matches, so this list may include this button
    /// itself.
    /// </summary>
    private List<AppearancePartButton> facadePartButtons;
    private Sprite unClicked;
    private Sprite clicked;
    private Image image;
    private Part part;
    private Button button;
    private RectTransform yellowLine;
    private PlayerShowView playerShowView;
    /// <summary>
    /// The parent's width, used as the distance of one tab step when the line's starting offset is
    /// computed.
    /// </summary>
    private float stepWidth;
    private Image redTipImage;

    void Awake()
    {
        image = GetComponent<Image>();
        playerShowView = FindObjectOfType<PlayerShowView>();
        stepWidth = (transform.parent as RectTransform).rect.width;
        redTipImage = transform.parent.FindChildRecursive("RedTipImage").GetComponent<Image>();
    }

    void Start()
    {
        // The SkinColor tab starts out selected, so SetParams must already have set its sprites,
        // line and siblings.
        if (part == Part.SkinColor)
        {
            UpdateLine();
        }
    }

    void OnEnable()
    {
        if (redTipImage == null)
        {
            Awake();
        }
        redTipImage.gameObject.SetActive(Tips.Instance.HaveNewBA(part));
    }

    public void SetParams(List<AppearancePartButton> e, Part part, Action<Part> action)
    {
        // Awake does not run while the object is inactive, so SetParams can run it itself to get
        // image, view and red tip.
        if (redTipImage == null)
        {
            Awake();
        }
        this.part = part;
        redTipImage.gameObject.SetActive(Tips.Instance.HaveNewBA(part));
        facadePartButtons = e;
        yellowLine = transform.parent.FindChildRecursive("LineMaskImage") as RectTransform;
        image = GetComponent<Image>();
        // The line stays hidden until this tab is selected through UpdateLine.
        yellowLine.gameObject.SetActive(false);
        unClicked = ResourceManager.Instance.Load<Sprite>(BaseAppearancePartHelper.GetTexPath(part, false));
        clicked = ResourceManager.Instance.Load<Sprite>(BaseAppearancePartHelper.GetTexPath(part, true));
        image.sprite = unClicked;
        image.SetNativeSize();
        button = transform.parent.GetComponentInChildren<Button>(true);
        button.onClick.AddListener(() =>
                {
                    // The callback runs before UpdateLine, so it still sees the previous
                    // currentPart.
                    action(part);
                    UpdateLine();
                });
    }

    public void OtherClicked(Part part)
    {
        if (this.part == part)
        {
            return;
        }
        yellowLine.gameObject.SetActive(false);
        image.sprite = unClicked;
        image.SetNativeSize();
    }

    internal void UpdateLine()
    {
        image.sprite = clicked;
        image.SetNativeSize();
        yellowLine.gameObject.SetActive(true);
        // The old part is read before it is overwritten, so the offset measures the move from the
        // previously selected tab.
        int old = playerShowView.currentPart;
        playerShowView.currentPart = (int)part;
        // Part enum values are treated as tab indexes; moving from part 1 to part 3 with 120 wide
        // steps gives off = -240.
        float off = stepWidth * (old - (int)part);
        var coord = yellowLine.anchoredPosition;
        // The line jumps by off and then tweens back to x 0 over 0.3 seconds, so it seems to slide
        // in from the old tab.
        yellowLine.anchoredPosition = new Vector2(off + coord.x, 0);
        yellowLine.DOAnchorPosX(0, 0.3f);
        for (int i = 0; i < facadePartButtons.Count; i++)
        {
            facadePartButtons[i].OtherClicked(part);
        }
    }

    /// <summary>
    /// Lets callers refresh the red tip after Tips changes, without re-enabling the object.
    /// </summary>
    public void RedTip()
    {
        redTipImage.gameObject.SetActive(Tips.Instance.HaveNewBA(part));
    }
}

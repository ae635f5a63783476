/*
 * Runs one tab in the row of jersey-part tabs, loading clicked and unclicked sprites, showing a
 * red tip from Tips.HaveNewJersey and sliding a highlight line when selected. Init caches the
 * child references and wires the click listener once, and SetParams then supplies the part, the
 * click action and the sibling list that UpdateLine deselects.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class JerseyPartButton : MonoBehaviour
{
    List<JerseyPartButton> jerseyPartButtons;
    Sprite unClicked;
    Sprite clicked;
    Image image;
    public Part part;
    Button button;
    RectTransform yellowLine;
    PlayerShowView playerShowView;
    float stepWidth;
    Image redTipImage;
    bool inited;
    Action<Pk2Proto.Part> action;
    void Init()
    {
        if (inited)
            return;
        inited = true;
        image = transform.FindChildRecursive("JerseyPartIcon").GetComponent<Image>();
        playerShowView = PlayerShowView.Instance;
        stepWidth = (transform.parent as RectTransform).rect.width;
        redTipImage = transform.FindChildRecursive("RedTipImage").GetComponent<Image>();
        button = transform.GetComponentInChildren<Button>();
        // The listener reads the action field at click time, so whichever action the latest
        // SetParams stored is the one called.
        button.onClick.AddListener(() => 
        {
            action(part);
        });
    }
    /// <summary>
    /// The Jersey tab selects itself on start, which also deselects its siblings.
    /// </summary>
    void Start()
    {
        if (part == Part.Jersey)
        {
            UpdateLine();
        }
    }
    void OnEnable()
    {
        Init();
        redTipImage.gameObject.SetActive(Tips.Instance.HaveNewJersey(part)); ;        
    }
    public void SetParams(List<JerseyPartButton> e, Part part, Action<Part> action)
    {
        Init();
        this.part = part;
        this.action = action;
        redTipImage.gameObject.SetActive(Tips.Instance.HaveNewJersey(part));
        jerseyPartButtons = e;
        yellowLine = transform.FindChildRecursive("LineMaskImage") as RectTransform;
        yellowLine.gameObject.SetActive(false);
        unClicked = ResourceManager.Instance.Load<Sprite>(JerseyPartHelper.GetTexPath(part, false));
        clicked = ResourceManager.Instance.Load<Sprite>(JerseyPartHelper.GetTexPath(part, true));

        image.sprite = unClicked;
        image.SetNativeSize();        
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
        // Returns early when this part is already current, so selecting it again neither moves the
        // line nor resets siblings.
        if (playerShowView.currentPart == (int)part)
            return;
        image.sprite = clicked;
        image.SetNativeSize();
        yellowLine.gameObject.SetActive(true);
        var last = playerShowView.currentPart;
        playerShowView.currentPart = (int)part;
        // Offset is last minus part: with stepWidth 100, last 3 and part 1 the line jumps 200
        // right of its position, then slides back to x 0 in 0.3 seconds.
        var dis = stepWidth * (last - (int)part);
        var p = yellowLine.anchoredPosition;
        yellowLine.anchoredPosition = new Vector2(dis + p.x, 0f);
        yellowLine.DOAnchorPosX(0, 0.3f);
        for (int i = 0; i < jerseyPartButtons.Count; ++i)
        {
            jerseyPartButtons[i].OtherClicked(part);
        }
    }

    public void RedTip()
    {
        redTipImage.gameObject.SetActive(Tips.Instance.HaveNewJersey(part));
    }
}

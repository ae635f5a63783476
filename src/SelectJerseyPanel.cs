/*
 * Lists the player's jerseys and shorts that a given number can be printed onto, in two pooled
 * grids inside one vertical scroll view. OnInit caches widgets, registers the item prefab with the
 * object pool and sizes the grid cells from it. Show fills both grids, forces a layout pass and
 * syncs the two tab icons with the scroll position. Tapping an item opens a print or replace
 * confirmation whose callback changes the jersey and closes this panel; OnClose hands every item
 * back to the pool.
 */
using DG.Tweening;
using Pk2Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectJerseyPanel : UIWindowBase {
    private bool initited = false;
    private Button jerseyButton;
    private Image jerseyImage;
    private Image jerseyLineImage;
    private Button shortsButton;
    private Image shortsImage;
    private Image shortsLineImage;
    private Transform jerseyContent;
    private Text jerseyText;
    private Transform shortsContent;
    private Text shortsText;
    private ScrollRect scrollRect;

    private VerticalLayoutGroup contentVertical;
    private ContentSizeFitter contentSizeFitter;

    /// <summary>
    /// Holds the items from both grids, so OnClose can return all of them to the pool.
    /// </summary>
    private List<VC_SelectJersey> vcSelectJerseys = new List<VC_SelectJersey>(12);

    public uint numberId { get; private set; }
    private GridLayoutGroup jerseyGrid;
    private GridLayoutGroup shortsGrid;
    private int number;
    private UnityAction<Vector2> ValueChangeAction;

    protected override void OnInit() {
        if (initited) {
            return;
        }
        initited = true;
        jerseyButton = transform.FindChildRecursive("JerseyButton").GetComponent<Button>();
        jerseyImage = jerseyButton.transform.FindChildRecursive("EquipPartIcon").GetComponent<Image>();
        jerseyLineImage = jerseyButton.transform.FindChildRecursive("LineMaskImage").GetComponent<Image>();
        // Each tab button scrolls to the parent of its grid, the section that also holds that
        // part's heading text.
        jerseyButton.onClick.AddListener(() => {
            CenterOnItem(jerseyContent.parent as RectTransform);
        });

        shortsButton = transform.FindChildRecursive("ShortsButton").GetComponent<Button>();
        shortsImage = shortsButton.transform.FindChildRecursive("EquipPartIcon").GetComponent<Image>();
        shortsLineImage = shortsButton.transform.FindChildRecursive("LineMaskImage").GetComponent<Image>();
        shortsButton.onClick.AddListener(() => {
            CenterOnItem(shortsContent.parent as RectTransform);
        });

        var closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(CloseWindow);

        // ScrollRect's normalized y is 1 at the top and 0 at the bottom. Above 0.5 the jersey
        // section counts as in view and its tab gets the alternate icon and underline; otherwise
        // the shorts tab does.
        ValueChangeAction = (pos) => {
            if (pos.y > 0.5) {
                jerseyImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Equipments/typeicon_jersey02");
                shortsImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Equipments/typeicon_shorts01");
                jerseyLineImage.enabled = true;
                shortsLineImage.enabled = false;
            }
            else {
                jerseyImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Equipments/typeicon_jersey01");
                shortsImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Equipments/typeicon_shorts02");
                jerseyLineImage.enabled = false;
                shortsLineImage.enabled = true;
            }
        };
        var tmpContent = transform.FindChildRecursive("Content");
        // The ScrollRect sits two levels above the content; CenterOnItem also uses its rect as the
        // visible area.
        scrollRect = tmpContent.parent.parent.GetComponent<ScrollRect>();
        scrollRect.onValueChanged.AddListener(ValueChangeAction);

        contentSizeFitter = tmpContent.GetComponent<ContentSizeFitter>();
        contentVertical = tmpContent.GetComponent<VerticalLayoutGroup>();
        jerseyContent = tmpContent.FindChildRecursive("Jerseys");
        jerseyText = jerseyContent.parent.FindChildRecursive("JerseyPartText").GetComponent<Text>();
        shortsContent = tmpContent.FindChildRecursive("Shorts");
        shortsText = shortsContent.parent.FindChildRecursive("JerseyPartText").GetComponent<Text>();

        var go = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Equipment/VC_SelectJersey");

        Singleton<PK2.ObjectPool>.Instance.RegisterType(PK2.PoolType.SelectJerseyPrefab, go, 4);

        jerseyGrid = jerseyContent.gameObject.GetComponent<GridLayoutGroup>();
        shortsGrid = shortsContent.gameObject.GetComponent<GridLayoutGroup>();
        // Both grids take their cell size from the prefab's sizeDelta, so cells match the pooled
        // items.
        var size = (go.transform as RectTransform).sizeDelta;
        jerseyGrid.cellSize = size;
        shortsGrid.cellSize = size;
    }

    public override void OnOpen(params object[] paras) {
        base.OnOpen(paras);
        Show(uint.Parse(paras[0].ToString()));
    }

    /// <summary>
    /// Nothing is built if the player has no record for this number, and numberId keeps its
    /// previous value.
    /// </summary>
    private void Show(uint numberId) {
        var numberRecord = EquipManager.Instance.GetJerseyNumberRecord(numberId);
        var numberBaseData = EquipManager.Instance.GetNumberBaseData(numberId);
        if (numberRecord == null) {
            return;
        }
        this.numberId = numberId;

        number = numberBaseData.Number;
        jerseyText.text = JerseyPartHelper.GetPartName(Pk2Proto.Part.Jersey);
        shortsText.text = JerseyPartHelper.GetPartName(Pk2Proto.Part.Shorts);
        List<JerseyRecord> jerseyRecords1 = null;
        List<JerseyRecord> jerseyRecords2 = null;

        // Both lists come from the same JerseyRecords. They are split by the part type in each
        // record's base data and kept only when JerseyHelper.Combined accepts the record.
        jerseyRecords1 = EquipManager.Instance.JerseyRecords.FindAll((o) => {
            var jerseyBaseData = EquipManager.Instance.GetJerseyBaseData(o.JerseyId);
            return jerseyBaseData.Part == Pk2Proto.Part.Jersey && JerseyHelper.Combined(o);
        });
        jerseyRecords2 = EquipManager.Instance.JerseyRecords.FindAll((o) => {
            var jerseyBaseData = EquipManager.Instance.GetJerseyBaseData(o.JerseyId);
            return jerseyBaseData.Part == Pk2Proto.Part.Shorts && JerseyHelper.Combined(o);
        });

        // Records with equal JerseyCombined results are ordered by descending JerseyId; otherwise
        // combined ones go first. For example, ids 3 (combined), 5 and 7 (not combined) order as
        // 3, 7, 5.
        jerseyRecords1.Sort((o1, o2) => {
            if ((EquipManager.Instance.JerseyCombined(o2.JerseyId) && EquipManager.Instance.JerseyCombined(o1.JerseyId)) ||
                (!EquipManager.Instance.JerseyCombined(o2.JerseyId) && !EquipManager.Instance.JerseyCombined(o1.JerseyId))) {
                return o2.JerseyId.CompareTo(o1.JerseyId);
            }
            if (EquipManager.Instance.JerseyCombined(o1.JerseyId)) {
                return -1;
            }
            else {
                return 1;
            }
        });
        // This applies the same rule with the mixed case reversed, so here records whose
        // JerseyCombined is true go after the others.
        jerseyRecords2.Sort((o1, o2) => {
            if ((EquipManager.Instance.JerseyCombined(o2.JerseyId) && EquipManager.Instance.JerseyCombined(o1.JerseyId))
                || (!EquipManager.Instance.JerseyCombined(o2.JerseyId) && !EquipManager.Instance.JerseyCombined(o1.JerseyId))) {
                return o2.JerseyId.CompareTo(o1.JerseyId);
            }

            if (EquipManager.Instance.JerseyCombined(o1.JerseyId)) {
                return 1;
            }
            else {
                return -1;
            }
        });

        // Only the string "Replace" opens the replace dialog, passing number id, jersey id and
        // callback in the order ReplaceConfirmTipPanel.OnOpen parses them. Any other string opens
        // the print dialog with number id and callback.
        var printAction = new Action<string, uint>((s, jerseyId) => {
            // Confirming takes the current number off the jersey, prints this panel's number on
            // it, then closes this panel.
            var clickAction = new Action(() => {
                EquipManager.Instance.TakeDownNumber(jerseyId);
                EquipManager.Instance.PrintNumber(jerseyId, numberId);
                CloseWindow();
            });
            switch (s) {
                case "Replace":
                    Singleton<ViewManager>.Instance.OpenWindow("Equipment/ReplaceNumberConfirmWindow", false, numberId, jerseyId, clickAction);
                    break;
                default:
                    Singleton<ViewManager>.Instance.OpenWindow("Equipment/PrintNumberConfirmWindow", false, numberId, clickAction);
                    break;
            }
        });

        for (int i = 0; i < jerseyRecords1.Count; i++) {
            var data = jerseyRecords1[i];
            // Items come from the pool and are parented with worldPositionStays false, so they
            // take the grid's layout space instead of keeping their old world position.
            var obj = Singleton<PK2.ObjectPool>.Instance.Get(PK2.PoolType.SelectJerseyPrefab);
            obj.transform.SetParent(jerseyContent, false);
            var vcSelectJersey = obj.GetComponent<VC_SelectJersey>();
            vcSelectJersey.Show(data.JerseyId, numberId, printAction);
            vcSelectJerseys.Add(vcSelectJersey);
        }

        for (int i = 0; i < jerseyRecords2.Count; i++) {
            var data = jerseyRecords2[i];
            var obj = Singleton<PK2.ObjectPool>.Instance.Get(PK2.PoolType.SelectJerseyPrefab);
            obj.transform.SetParent(shortsContent, false);
            var vcSelectJersey = obj.GetComponent<VC_SelectJersey>();
            vcSelectJersey.Show(data.JerseyId, numberId, printAction);
            vcSelectJerseys.Add(vcSelectJersey);
        }

        // The grids are switched on and laid out, and the content is rebuilt at once, so its
        // height is correct in this frame before the tab icons are synced and before CenterOnItem
        // reads the content rect.
        jerseyGrid.enabled = true;
        shortsGrid.enabled = true;
        jerseyGrid.SetLayoutVertical();
        shortsGrid.SetLayoutVertical();
        LayoutRebuilder.ForceRebuildLayoutImmediate(contentVertical.transform as RectTransform);
        contentVertical.SetLayoutVertical();
        contentSizeFitter.SetLayoutVertical();
        // The tab icons are synced with the starting scroll position here, because onValueChanged
        // fires only when the position changes.
        ValueChangeAction.Invoke(scrollRect.normalizedPosition); ;
        // One frame later the grids are disabled, leaving the cells where this pass put them.
        StartCoroutine(CloseLayout());
    }

    private IEnumerator CloseLayout() {
        yield return null;
        jerseyGrid.enabled = false;
        shortsGrid.enabled = false;
    }

    public override void OnClose() {
        // Every pooled item is released and the list cleared, so the next Show starts with empty
        // grids.
        numberId = 0;
        for (int i = 0; i < vcSelectJerseys.Count; i++) {
            Singleton<PK2.ObjectPool>.Instance.Release(PK2.PoolType.SelectJerseyPrefab, vcSelectJerseys[i].gameObject);
        }
        vcSelectJerseys.Clear();
    }

    /// <summary>
    /// Converts the target's rect centre and the scroll view's own centre into the scroll view's
    /// local space. It divides their vertical gap by the scrollable height (content height minus
    /// view height), subtracts that from the normalized position, clamps, and tweens there over
    /// 0.35 s. For example, with content 1000, view 400 and the target centre 150 below the view
    /// centre, 150/600 = 0.25, so y goes from 1 to 0.75. The new x is the current x minus 1,
    /// clamped, which is 0 for any x up to 1.
    /// </summary>
    public void CenterOnItem(RectTransform target) {
        var itemAnchorPosInScroll = GetWorldPointInWidget(scrollRect.transform as RectTransform, GetWidgetWorldPoint(target));
        Debug.Log("Item Anchor Pos In Scroll: " + itemAnchorPosInScroll);
        var targetAnchorPosInScroll = GetWorldPointInWidget(scrollRect.transform as RectTransform, GetWidgetWorldPoint(scrollRect.transform as RectTransform));
        Debug.Log("Target Anchor Pos In Scroll: " + targetAnchorPosInScroll);

        var deltaAnchorPos = targetAnchorPosInScroll - itemAnchorPosInScroll;
        deltaAnchorPos.z = 0;
        var contentAnchorToItemAnchor = contentSizeFitter.transform as RectTransform;

        var delta_Y = deltaAnchorPos.y / (contentAnchorToItemAnchor.rect.height - (scrollRect.transform as RectTransform).rect.height);
        var resultDelta = new Vector2(1, delta_Y);

        resultDelta = scrollRect.normalizedPosition - resultDelta;
        resultDelta.x = Mathf.Clamp01(resultDelta.x);
        resultDelta.y = Mathf.Clamp01(resultDelta.y);

        Tween scrollTween = DOTween.To(() => scrollRect.normalizedPosition, x => scrollRect.normalizedPosition = x, resultDelta, 0.35f);
    }

    /// <summary>
    /// Returns the world position of the rect's centre. The pivot-to-centre offset, e.g. (100, -50)
    /// for a 200x100 rect with pivot (0,1), is added to localPosition and then transformed by the
    /// parent.
    /// </summary>
    private Vector3 GetWidgetWorldPoint(RectTransform target) {
        var localOffset = new Vector3((0.5f - target.pivot.x) * target.rect.size.x, (0.5f - target.pivot.y) * target.rect.size.y);

        Vector3 localPoint = target.localPosition + localOffset;
        return target.parent.TransformPoint(localPoint);
    }

    private Vector3 GetWorldPointInWidget(RectTransform target, Vector3 worldPoint) {
        return target.InverseTransformPoint(worldPoint);
    }
}

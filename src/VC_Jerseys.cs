/*
 * Builds the clothing list as a jersey section and a shorts section, each a title row over a
 * four-column grid, and keeps it in step with a part selector. MoveToPart tweens to the top or to
 * 0.47. OnScrollChanged reports the part for the scroll height through the callback set by
 * SetUpdateLineAction. A jersey-changed message redraws every cell.
 */
using System;
using System.Collections.Generic;
using Pk2Proto;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//服装
public class VC_Jerseys : MonoBehaviour, IGameMessageReceiver
{
    public ScrollRectEx1 ScrollRect;
    Action<Part> action;
    void Awake()
    {
        List<LayoutDesc> descriptions = new List<LayoutDesc>(4);
        GameObject tilePrefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Equipment/JerseyPartPrefab");
        GameObject jerseyPrefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Equipment/VC_Jersey");
        // Title sections hold a single id, 0 here and 1 for shorts, instead of jersey ids.
        LayoutDesc jerseyTilerDescription = new LayoutDesc()
        {
            Prefab = tilePrefab,
            CellSize = (tilePrefab.transform as RectTransform).sizeDelta,
            Spacing = new Vector2(0, 0),
            ConstraintCount = 1,
            Ids = new List<uint>() { 0 }
        };
        descriptions.Add(jerseyTilerDescription);

        List<UInt32> jerseyIds = EquipManager.Instance.GetJerseyIdsWithPart(Part.Jersey);
        LayoutDesc ballEquipDescription = new LayoutDesc()
        {
            Prefab = jerseyPrefab,
            CellSize = (jerseyPrefab.transform as RectTransform).sizeDelta,
            Spacing = new Vector2(24, 38),
            ConstraintCount = 4,
            Ids = jerseyIds
        };
        descriptions.Add(ballEquipDescription);

        LayoutDesc shortTilerDescription = new LayoutDesc()
        {
            Prefab = tilePrefab,
            CellSize = (tilePrefab.transform as RectTransform).sizeDelta,
            Spacing = new Vector2(0, 0),
            ConstraintCount = 1,
            Ids = new List<uint>() { 1 }
        };
        descriptions.Add(shortTilerDescription);

        List<UInt32> shortIds = EquipManager.Instance.GetJerseyIdsWithPart(Part.Shorts);
        LayoutDesc shortEquipDescription = new LayoutDesc()
        {
            Prefab = jerseyPrefab,
            CellSize = (jerseyPrefab.transform as RectTransform).sizeDelta,
            Spacing = new Vector2(24, 38),
            ConstraintCount = 4,
            Ids = shortIds
        };
        descriptions.Add(shortEquipDescription);
        ScrollRect.FillCells(descriptions);
        ScrollRect.scrollRect.onValueChanged.AddListener(OnScrollChanged);
    }

    public void MoveToPart(Part part)
    {
        var np = ScrollRect.scrollRect.normalizedPosition;
        // The part whose integer value is 0 scrolls to the top, and any other part scrolls to
        // 0.47. OnScrollChanged reports 0.47 as Shorts because it is not above 0.48.
        var ny = (int)part == 0 ? 1 : 0.47f;
        // Duration scales with distance: moving from y 0 to 1 takes the full 1.6 s, and from 1 to
        // 0.47 takes 0.53 × 1.6 ≈ 0.85 s.
        var time = Mathf.Lerp(0, 1.6f, Mathf.Abs(ny - np.y));
        ScrollRect.scrollRect.DOVerticalNormalizedPos(ny, time);
    }

    public void SetUpdateLineAction(Action<Part> action) {
        this.action = action;
    }

    void OnScrollChanged(Vector2 v) {
        if (action == null) return;
        // Exactly 0.48 counts as Shorts. The callback fires on every scroll event, even when the
        // part has not changed.
        if (ScrollRect.scrollRect.normalizedPosition.y > 0.48f) {
            action.Invoke(Part.Jersey); 
        } else {
            action.Invoke(Part.Shorts); 
        }
    }

    public void ReciveMessage(IMessage message)
    {
        var code = message.OpCode();
        switch (code)
        {
            case OPCODE_GAME.MsgJerseyChanged:
                    // Any jersey change redraws all cells rather than a single one.
                    ScrollRect.RefreshCells();
                break;
            default:
                break;
        }
    }
}

/*
 * Builds a vertically scrolling equipment list of three sections (ball, gloves and boots), each a
 * one-cell title row followed by a four-column grid of equipment, and keeps it in step with a part
 * selector. MoveToPart tweens the scroll to a fixed normalized height for a part. OnScrollChanged
 * maps the current height back to a part through the callback set by SetUpdateLineAction.
 * Equipment replacement, upgrade and ad reward messages make the list redraw its cells.
 */
using System;
using System.Collections.Generic;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class VC_Equips : MonoBehaviour, IGameMessageReceiver
{
    public ScrollRectEx1 ScrollRect;
    /// <summary>
    /// Callback set by SetUpdateLineAction; while it is null, scrolling reports nothing.
    /// </summary>
    Action<Part> action;
    void Awake()
    {
        // Descriptions reach FillCells in the order they are added here: title, ball items, title,
        // glove items, title, boot items.
        List<LayoutDesc> descriptions = new List<LayoutDesc>(8);

        GameObject tilePrefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Equipment/EquipPartTitle");
        GameObject equipPrefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Equipment/VC_Equip");

        // A title section is one column with no spacing and a single id (14 here, 15 and 2 for the
        // later titles) instead of equipment ids.
        LayoutDesc ballTilerDescription = new LayoutDesc()
        {
            Prefab = tilePrefab,
            CellSize = (tilePrefab.transform as RectTransform).sizeDelta,
            Spacing = new Vector2(0, 0),
            ConstraintCount = 1,
            Ids = new List<uint> { 14 }
        };
        descriptions.Add(ballTilerDescription);

        List<UInt32> ballIds = EquipManager.Instance.GetEquipIdsWithPart(Part.Ball);
        // Item sections are four-column grids sized from the equipment prefab, with 24 horizontal
        // and 38 vertical spacing.
        LayoutDesc ballEquipDescription = new LayoutDesc()
        {
            Prefab = equipPrefab,
            CellSize = (equipPrefab.transform as RectTransform).sizeDelta,
            Spacing = new Vector2(24, 38),
            ConstraintCount = 4,
            Ids = ballIds
        };
        descriptions.Add(ballEquipDescription);

        LayoutDesc gloveTilerDescription = new LayoutDesc()
        {
            Prefab = tilePrefab,
            CellSize = (tilePrefab.transform as RectTransform).sizeDelta,
            Spacing = new Vector2(0, 0),
            ConstraintCount = 1,
            Ids = new List<uint> { 15 }
        };
        descriptions.Add(gloveTilerDescription);

        List<UInt32> gloveIds = EquipManager.Instance.GetEquipIdsWithPart(Part.Gloves);
        LayoutDesc gloveEquipDescription = new LayoutDesc()
        {
            Prefab = equipPrefab,
            CellSize = (equipPrefab.transform as RectTransform).sizeDelta,
            Spacing = new Vector2(24, 38),
            ConstraintCount = 4,
            Ids = gloveIds
        };
        descriptions.Add(gloveEquipDescription);

        LayoutDesc bootTilerDescription = new LayoutDesc()
        {
            Prefab = tilePrefab,
            CellSize = (tilePrefab.transform as RectTransform).sizeDelta,
            Spacing = new Vector2(0, 0),
            ConstraintCount = 1,
            Ids = new List<uint> { 2 }
        };
        descriptions.Add(bootTilerDescription);

        List<UInt32> bootIds = EquipManager.Instance.GetEquipIdsWithPart(Part.Boots);
        LayoutDesc bootEquipDescription = new LayoutDesc()
        {
            Prefab = equipPrefab,
            CellSize = (equipPrefab.transform as RectTransform).sizeDelta,
            Spacing = new Vector2(24, 38),
            ConstraintCount = 4,
            Ids = bootIds
        };
        descriptions.Add(bootEquipDescription);
        ScrollRect.FillCells(descriptions);
        // The listener is subscribed after FillCells, and from then on every scroll movement goes
        // through OnScrollChanged.
        ScrollRect.scrollRect.onValueChanged.AddListener(OnScrollChanged);
    }

    public void MoveToPart(Part part)
    {
        // Targets 1, 0.6 and 0.21 fall inside the bands OnScrollChanged reports for the same part
        // (above 0.62, 0.22 to 0.62, below 0.22), so the selector agrees once the tween ends. The
        // positions are fixed numbers, so changing sections or item counts can move where a part
        // really sits. Other parts do nothing.
        switch (part)
        {
            case Part.Ball:
                {
                    var np = ScrollRect.scrollRect.normalizedPosition;
                    var ny = 1f;
                    // Duration scales with distance, and Mathf.Lerp clamps its factor to 0..1. For
                    // example, moving from y 0.2 to 1 takes 0.8 × 1.1 = 0.88 s, and no trip takes
                    // longer than 1.1 s.
                    var time = Mathf.Lerp(0,1.1f , Mathf.Abs(ny-np.y));
                    ScrollRect.scrollRect.DOVerticalNormalizedPos(ny,time);
                }
                break;
            case Part.Gloves:
            {
                var np = ScrollRect.scrollRect.normalizedPosition;
                var ny = 0.6f;
                var time = Mathf.Lerp(0,1.1f , Mathf.Abs(ny-np.y));
                ScrollRect.scrollRect.DOVerticalNormalizedPos(ny,time);
            }
            break;
            case Part.Boots:
            {
                var np = ScrollRect.scrollRect.normalizedPosition;
                var ny = 0.21f;
                var time = Mathf.Lerp(0,1.1f , Mathf.Abs(ny-np.y));
                ScrollRect.scrollRect.DOVerticalNormalizedPos(ny,time);
            }
            break;
        }
    }

    public void SetUpdateLineAction(Action<Part> action) {
        this.action = action;
    } 

    void OnScrollChanged(Vector2 v) {
        // Runs on every scroll event. The v argument is ignored and the position is read again
        // from the scroll rect.
        if (action == null) return;
        var nomapos = ScrollRect.scrollRect.normalizedPosition;
        // Y above 0.62 reports Ball, below 0.22 reports Boots, and anything between, including
        // exactly 0.62 or 0.22, reports Gloves. The callback fires on each event even when the
        // part has not changed.
        if (nomapos.y  > 0.62f) {
            action.Invoke(Part.Ball); 
        } else if (nomapos.y < 0.22f) {
            action.Invoke(Part.Boots); 
        } else {
            action.Invoke(Part.Gloves); 
        }
    }

    public void ReciveMessage(Google.Protobuf.IMessage message)
    {
        OPCODE_GAME code = message.OpCode();
        switch (code)
        {
        case OPCODE_GAME.MsgEquipReplace:
            {
                // The replaced item's id is read from the inner message under the SourceId key as
                // an Int32. That cell gets the message before all cells are redrawn.
                var msg = message as Pk2Proto.ClientInnerMsg;
                var id = msg.Get<Int32>(EquipInnerMsg.SourceId.ToString());
                IScrollRectExCallBack1 cell = ScrollRect.GetCell(id);
                cell.ReceiveMsg(message);
                ScrollRect.RefreshCells();
            }
            break;
        // Upgrades and ad rewards only trigger a full redraw, with no per-cell message.
        case OPCODE_GAME.MsgEquipUpgrade:
        case OPCODE_GAME.OpAdsReward:
            ScrollRect.RefreshCells();
            break;
        default:
            break;
        }
    }
}

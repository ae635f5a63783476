/*
 * Lays out VC_Costume cards in a grid. SetParams sorts the given ids in place in ascending order,
 * reuses existing VC_Costume children (including inactive ones) in child order, creates new ones
 * from the prefab only when there are more ids than existing children, and hides the children left
 * over. Disable switches off the layout components and hides the tracked cards. Replace and the
 * replace message refresh every card one frame later through a coroutine. The looked and end-time
 * messages update the cards right away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VC_CostumesShow : MonoBehaviour {
    /// <summary>
    /// The cards shown by SetParams. Disable, Refresh and ReciveMessage loop over this list.
    /// </summary>
    List<VC_Costume> vc_costumes = new List<VC_Costume>();
    GameObject _costumePrefab;
    UnityEngine.UI.ContentSizeFitter constumeFitter;
    UnityEngine.UI.GridLayoutGroup costumeGrid;
    bool inited = false;


    List<uint> _costumeIds;

    /// <summary>
    /// Loaded once and cached. It is used both as the cell-size source and as the template for new
    /// cards.
    /// </summary>
    public GameObject costumePrefab {
        get {
            if (_costumePrefab == null) {
                _costumePrefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Equipment/VC_Costume");
            }
            return _costumePrefab;
        }
    }

    void Init() {
        if (inited)
            return;
        inited = true;
        constumeFitter = transform.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        costumeGrid = transform.GetComponent<UnityEngine.UI.GridLayoutGroup>();
    }

    public void Disable() {
        Init();
        costumeGrid.enabled = false;
        constumeFitter.enabled = false;
        foreach (var vcCostume in vc_costumes) {
            vcCostume.gameObject.SetActive(false);
        }
    }

    public void SetParams(List<uint> costumeIds) {
        Init();
        // The cell size comes from the prefab root's sizeDelta, and it is set even when the id
        // list turns out to be empty.
        costumeGrid.cellSize = (costumePrefab.transform as RectTransform).sizeDelta;
        // A null or empty list returns here and leaves the earlier children and the layout state
        // as they were.
        if ((costumeIds == null) || (costumeIds.Count == 0)) {
            return;
        }
        _costumeIds = costumeIds;
        costumeGrid.enabled = true;
        constumeFitter.enabled = true;
        costumeGrid.constraintCount = 4;
        costumeGrid.spacing = new Vector2(30, 40);
        // Passing true includes inactive children, so cards hidden by an earlier call are reused.
        VC_Costume[] cvis = GetComponentsInChildren<VC_Costume>(true);
        // Counts the existing cards not yet taken.
        int curChildIndex = cvis.Length;
        costumeIds.Sort((uint o1, uint o2) =>
        {
            return o1.CompareTo(o2);
        });
        for (int i = 0; i < costumeIds.Count; i++) {
            GameObject costumePartItem = null;
            if (curChildIndex > 0) {
                // Takes children from the front. With 5 existing cards, the first id uses cvis[0]
                // (5 minus 5), the next uses cvis[1], and so on.
                costumePartItem = cvis[cvis.Length - curChildIndex].gameObject;
                costumePartItem.SetActive(true);
                curChildIndex--;
            } else {
                costumePartItem = GameObject.Instantiate(costumePrefab);
            }
            // worldPositionStays is false, so the card keeps its local layout values under the
            // grid.
            costumePartItem.transform.SetParent(transform, false);
            VC_Costume vc_costumePart = costumePartItem.GetComponent<VC_Costume>();
            // A VC_Costume component is added if the instantiated object does not have one.
            if (vc_costumePart == null) {
                vc_costumePart = costumePartItem.AddComponent<VC_Costume>();
            }
            vc_costumePart.Show(costumeIds[i]);
            vc_costumes.Add(vc_costumePart);
        }
        // Hides the unused cards. For example, 5 existing cards and 3 ids leave curChildIndex at
        // 2, so cvis[3] and cvis[4] are hidden.
        for (int i = cvis.Length - curChildIndex; i < cvis.Length; i++) {
            cvis[i].gameObject.SetActive(false);
        }
    }

    IEnumerator Refresh(Pk2Proto.ReplaceCostume replaceMsg) {
        // Waits one frame before refreshing the cards.
        yield return null;
        vc_costumes.ForEach(o => o.Refresh());
    }

    public void Replace(Pk2Proto.ReplaceCostume replaceMsg) {
        StartCoroutine(Refresh(replaceMsg));
    }

    public void ReciveMessage(Google.Protobuf.IMessage message) {
        switch (message.OpCode()) {
            case OPCODE_GAME.OpReplaceCostume:
                StartCoroutine(Refresh(message as Pk2Proto.ReplaceCostume));
                break;
            case OPCODE_GAME.MsgCostumePartLooked:
                //更新小红点
                vc_costumes.ForEach(o =>
                {
                    // Only cards that are currently active update their marker.
                    if (o.gameObject.activeSelf)
                        o.CostumeLooked();
                });
                break;
            case OPCODE_GAME.MsgCostumeEndTimeChanged:
                //有外装到期
                if (!gameObject.activeSelf)
                    return;
                vc_costumes.ForEach(o =>
                {
                    o.Refresh();
                });
                break;
        }
    }
}

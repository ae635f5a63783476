/*
 * Lists the player's jersey numbers in a pooled grid so one can be printed onto a given jersey.
 * OnInit caches widgets once, registers the item prefab with the pool and sizes the grid cells
 * from it. OnOpen parses the jersey id, and Show sorts the numbers and fills the grid. Choosing a
 * number opens the print confirmation, whose callback prints it and closes this panel; OnClose
 * returns every item to the pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class SelectNumberPanel : UIWindowBase {
    private bool initited = false;
    private Button closeButton;
    private Transform content;
    private List<VC_Number> vcNumbers = new List<VC_Number>(12);

    private uint JerseyId;
    private GridLayoutGroup grid;

    protected override void OnInit() {
        if (initited) {
            return;
        }
        initited = true;
        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(CloseWindow);

        content = transform.FindChildRecursive("Content");

        var go = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Equipment/VC_Number");

        Singleton<PK2.ObjectPool>.Instance.RegisterType(PK2.PoolType.JerseyNumberPrefab, go, 4);

        grid = content.gameObject.GetComponent<GridLayoutGroup>();
        var size = (go.transform as RectTransform).sizeDelta;
        grid.cellSize = size;
    }

    public override void OnOpen(params object[] paras) {
        base.OnOpen(paras);
        Show(uint.Parse(paras[0].ToString()));
    }

    private void Show(uint jerseyId) {
        this.JerseyId = jerseyId;
        List<JerseyNumberRecord> jerseyNumberRecords = null;
        jerseyNumberRecords = EquipManager.Instance.GetNumbers();
        // Sorts the list returned by GetNumbers in place by ascending Rank, then ascending Number.
        // For example, (rank 1, 23), (rank 1, 7), (rank 0, 99) becomes (0, 99), (1, 7), (1, 23).
        jerseyNumberRecords.Sort((o1, o2) => {
            var number1 = EquipManager.Instance.GetNumberBaseData(o1.NumberId);
            var number2 = EquipManager.Instance.GetNumberBaseData(o2.NumberId);
            if (number1.Rank != number2.Rank) {
                return number1.Rank.CompareTo(number2.Rank);
            }
            else {
                return number1.Number.CompareTo(number2.Number);
            }
        });
        // The position argument from the item is not used, and the callback captures the jerseyId
        // parameter rather than the field.
        var printAction = new Action<uint, Vector3>((numberId, pos) => {
            var clickAction = new Action(() => {
                EquipManager.Instance.PrintNumber(jerseyId, numberId);
                CloseWindow();
            });
            Singleton<ViewManager>.Instance.OpenWindow("Equipment/PrintNumberConfirmWindow", false, numberId, clickAction);
        });

        for (int i = 0; i < jerseyNumberRecords.Count; i++) {
            var data = jerseyNumberRecords[i];
            var obj = Singleton<PK2.ObjectPool>.Instance.Get(PK2.PoolType.JerseyNumberPrefab);
            obj.transform.SetParent(content, false);
            var vcSelectNumber = obj.GetComponent<VC_Number>();
            vcSelectNumber.Show(data.NumberId, printAction);
            vcNumbers.Add(vcSelectNumber);
        }
        grid.enabled = true;
    }

    private IEnumerator CloseLayout() {
        yield return null;
        grid.enabled = false;
    }

    /// <summary>
    /// Gives the window base CloseWindow as this panel's click action.
    /// </summary>
    public override Action ClickAction {
        get {
            return CloseWindow;
        }
    }

    /// <summary>
    /// JerseyId is reset and each pooled item released, so a reopen starts from an empty grid.
    /// </summary>
    public override void OnClose() {
        JerseyId = 0;
        for (int i = 0; i < vcNumbers.Count; i++) {
            Singleton<PK2.ObjectPool>.Instance.Release(PK2.PoolType.JerseyNumberPrefab, vcNumbers[i].gameObject);
        }
        vcNumbers.Clear();
    }
}

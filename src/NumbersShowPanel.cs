/*
 * Lists the jersey numbers of one rarity as pooled VC_Number cells in a grid, sorted by number.
 * Four filler objects always trail the cells. OnOpen runs a one-time Init, then calls Show with
 * the rarity. Show first returns any previous cells to the pool and then fetches fresh cells, and
 * closing the window returns them as well. Clicking a cell opens a detail window with that
 * number's id and position. Number-change and red-tip messages refresh the visible cells.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using Google.Protobuf;
using PK2;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

#endregion


public class NumbersShowPanel : UIWindowBase
{
    private bool inited = false;
    #region 成员

    private Button                   closeButton;
    private Transform                content;
    private int                      rarity;
    private GridLayoutGroup          grid;
    private List<VC_Number>          vcNumbers = new List<VC_Number>(12);
    private List<GameObject>         fillers   = new List<GameObject>(4);
    #endregion


    #region 方法

    /// <summary>
    /// Registers the cell prefab with the pool and copies its sizeDelta into the grid's cellSize,
    /// so grid slots match the prefab's size.
    /// </summary>
    private void Init()
    {
        if (inited)
            return;

        inited       = true;
        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(CloseWindow);
        content     = transform.FindChildRecursive("Content");
        var prefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Equipment/VC_Number");
        PK2.ObjectPool.Instance.RegisterType(PoolType.JerseyNumberPrefab, prefab, 4);
        grid        = content.gameObject.GetComponent<GridLayoutGroup>();
        var size    = (prefab.transform as RectTransform).sizeDelta;
        grid.cellSize = size;

        // The fillers are created only once here, and Show moves them behind the cells each time
        // it runs.
        var filler = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Equipment/VC_NumberFiller");
        var go     = Instantiate(filler, content, false);
          fillers.Add(go);

          go = Instantiate(filler, content, false);
          fillers.Add(go);

          go = Instantiate(filler, content, false);
          fillers.Add(go);

          go = Instantiate(filler, content, false);
          fillers.Add(go);


    }

    #endregion


    public override Action ClickAction
    {
        get { return CloseWindow; }
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Init();
        // paras[0] must be a boxed int, because the unboxing cast throws for any other type.
        Show((int) paras[0]);
    }


    private void Show(int rarity)
    {
        this.rarity = rarity;
        // Old cells go back to the pool before the list is cleared; otherwise reopening the window
        // with another rarity would leave them parented in the grid.
        for (int i = 0; i < vcNumbers.Count; i++)
        {
            PK2.ObjectPool.Instance.Release(PoolType.JerseyNumberPrefab, vcNumbers[i].gameObject);
            
        }
        vcNumbers.Clear();

        Action<uint, Vector3> action = (uint numberId,Vector3 pos) =>
        {
            ViewManager.Instance.OpenWindow("Equipment/VC_NumberShow", false, numberId, pos);
        };

        var    list = EquipManager.Instance.GetNumberWithRarity(rarity);
        // Sorts ascending by each record's base-data Number, so numbers 23, 7 and 10 are shown as
        // 7, 10, 23.
        list.Sort((Pk2Proto.JerseyNumberRecord n1, Pk2Proto.JerseyNumberRecord n2) =>
        {
            var d1 = EquipManager.Instance.GetNumberBaseData(n1.NumberId);
            var d2 = EquipManager.Instance.GetNumberBaseData(n2.NumberId);
            return d1.Number.CompareTo(d2.Number);
        });
        for (int i = 0; i < list.Count; i++)
        {
            var go = PK2.ObjectPool.Instance.Get(PoolType.JerseyNumberPrefab);
            // Passing false for worldPositionStays keeps the prefab's local layout under the grid.
            go.transform.SetParent(content,false);
            var v = go.GetComponent<VC_Number>();
            v.Show(list[i].NumberId, action);
            vcNumbers.Add((v));
        }

        for (int i = 0; i < fillers.Count; i++)
        {
            fillers[i].transform.SetAsLastSibling();
        }

        grid.enabled = true;
    }

    private IEnumerator CloseLayout()
    {
        yield return null;
        grid.enabled = false;
    }

    public override void OnClose()
    {
        Close();
    }

    /// <summary>
    /// Resets the rarity and releases every cell, so the next OnOpen starts from an empty grid.
    /// </summary>
    private void Close()
    {
        rarity = 0;
        for (int i = 0; i < vcNumbers.Count; i++)
        {
            PK2.ObjectPool.Instance.Release(PoolType.JerseyNumberPrefab,vcNumbers[i].gameObject);
        }
        vcNumbers.Clear();
    }

    #region 外部消息通知

    public override void ReciveMessage(IMessage message)
    {
        var op = message.OpCode();
        switch (op)
        {
            case OPCODE_GAME.MsgJerseyNumberChanged:
            case OPCODE_GAME.MsgRedTipUpdate:
                for (int i = 0; i < vcNumbers.Count; i++)
                {
                    // Pooled cells can be inactive, so only active ones are refreshed; the grid is
                    // then re-enabled to lay them out again.
                    if(vcNumbers[i].gameObject.activeSelf)
                        vcNumbers[i].Refresh();
                }
                grid.enabled = true;
                break;
        }
    }

    #endregion
}

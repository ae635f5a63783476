/*
 * Builds a grid of 20 selectable medal items under MedalContent and lets the player mark one. Each
 * item's click handler recovers its index from the item's name and passes it to CheckMedal.
 * CheckMedal records the index in medalNum and shows only that item's check mark. The confirm
 * button calls SetNativeSize on the chosen medal's image and closes the window.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 修改奖章弹框
/// </summary>
public class Win_ChangeMedal : UIWindowBase
{
    Text changeMedalText;
    Transform medalContent;
    /// <summary>
    /// checkList and medalList are filled in the same order, so index i in both refers to the item
    /// named i.
    /// </summary>
    List<Transform> checkList = new List<Transform>();
    List<Image> medalList = new List<Image>();
    GameObject medalImgItem;
    Button ensureMedalBtn;
    int medalNum;
    #region OnOpen
    /// <summary>
    /// 窗口打开时激发
    /// </summary>
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        changeMedalText = transform.FindChildRecursive("ChangeMedalText").GetComponent<Text>();
        medalContent = transform.FindChildRecursive("MedalContent");
        medalImgItem = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/MedalImgItem");
        ensureMedalBtn = transform.FindChildRecursive("EnsureMedalBtn").GetComponent<Button>();

        changeMedalText.text = Singleton<TextManager>.Instance["TXT_00260"];
        for (int i = 0, count = 20; i < count; i++)
        {
            GameObject obj = Instantiate(medalImgItem);
            // SetParent keeps the world transform by default, so scale is reset to one afterward
            // and the local z is set to 0.
            obj.transform.SetParent(medalContent);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(obj.transform.position.x, obj.transform.position.y, 0);
            Transform check = obj.transform.Find("CheckImg");
            checkList.Add(check);
            medalList.Add(obj.GetComponent<Image>());
            obj.name = i.ToString();
            Button button = obj.GetComponent<Button>();
            // obj is declared inside the loop, so each lambda holds its own item. The name is
            // parsed at click time: the item created with i = 3 is named "3" and calls
            // CheckMedal(3).
            UnityEngine.Events.UnityAction checkAction = new UnityEngine.Events.UnityAction(() => CheckMedal(int.Parse(obj.name)));
            button.onClick.AddListener(checkAction);
            check.gameObject.SetActive(false);
            // Only the item at index 2 starts with its check mark shown.
            if (i == 2)
            {
                check.gameObject.SetActive(true);
            }
        }
        ensureMedalBtn.onClick.AddListener(EnsureMedalFun);
    }

    /// <summary>
    /// 选中奖章
    /// </summary>
    private void CheckMedal(int n)
    {
        // Every check mark is rewritten, so for n from 0 to 19 exactly one is visible afterward.
        medalNum = n;
        for (int i = 0; i < checkList.Count; i++)
        {
            if(i==n)
            {
                checkList[i].gameObject.SetActive(true);
            }
            else
            {
                checkList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 确认更改奖章
    /// </summary>
    private void EnsureMedalFun()
    {
        // medalNum stays 0 until a medal is clicked, so confirming without a click resizes the
        // first image.
        medalList[medalNum].SetNativeSize();
        Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_ChangeMedal");
    }
    #endregion

    #region OnClose
    /// <summary>
    /// 关闭视图窗口
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
    }
    #endregion
}

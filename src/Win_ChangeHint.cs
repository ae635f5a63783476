/*
 * Shows a one-button hint dialog whose message is the last argument it was opened with, and closes
 * itself on OK. Other windows can set the static setleftPos flag before opening it to move its
 * background to the LeftPos marker for that one opening.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// 更改提示弹框
/// </summary>
public class Win_ChangeHint : UIWindowBase
{
    Text hintText;
    public Button OkButton;
    public Text OKText;
    private Transform leftPos;

    /// <summary>
    /// Shared by all instances. Callers set it before OpenWindow and OnOpen clears it once applied,
    /// so the offset affects only the next opening.
    /// </summary>
    public static bool setleftPos = false;

    #region OnOpen
    /// <summary>
    /// 打開視圖窗口
    /// </summary>
    /// <param name="paras">可變參數,根據不同的窗口傳入不同的參數</param>
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        leftPos = transform.FindChildRecursive("LeftPos");
        //設置窗口偏左
        if (setleftPos)
        {
            transform.FindChildRecursive("BG").position = leftPos.position;
            setleftPos = false;
        }

        hintText = transform.FindChildRecursive("HintText").GetComponent<Text>();
        string text = string.Empty;
        // Linq's Last takes the final element, so callers must pass the message last. An empty
        // paras array makes Last throw, and a null element fails on ToString.
        text = paras.Last().ToString();

        hintText.text = text;

        OkButton = transform.FindChildRecursive("OKButton").GetComponent<Button>();
        OKText = transform.FindChildRecursive("OKText").GetComponent<Text>();

        OkButton.onClick.AddListener(delegate
        {
            Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_ChangeHint");
        });
        OKText.text = Singleton<TextManager>.Instance["TXT_00116"];
    }
    #endregion
}

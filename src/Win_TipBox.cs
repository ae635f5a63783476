/*
 * Shows a short notice that includes an optional server name, then fades it out and closes itself.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Win_TipBox : UIWindowBase
{
    private Text tipText;

    private Image bgImage;

    private Image lockImage;

    #region 界面打开关闭

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
		string serverName = string.Empty;
		// The server name is optional. Without parameters, the placeholder is filled with an empty
		// string.
		if(paras.Length > 0)
			serverName = paras[0].ToString();
        tipText = this.transform.FindChildRecursive("TipText").GetComponent<UnityEngine.UI.Text>();
        tipText.text = string.Format((string)Singleton<TextManager>.Instance["TXT_00612"], serverName);
        bgImage = this.transform.FindChildRecursive("bgImage").GetComponent<UnityEngine.UI.Image>();
        lockImage = this.transform.FindChildRecursive("lock").GetComponent<UnityEngine.UI.Image>();
        // After 0.8 s, the background, text and lock fade to transparent white over another 0.8 s,
        // so their tint also turns white. The window closes only when the background fade
        // completes, about 1.6 s after opening.
        Timer.Register(0.8f, () =>
         {
             bgImage.DOColor(new Color(1, 1, 1, 0), 0.8f).OnComplete(() =>
             {
                Singleton<ViewManager>.Instance.CloseWindow("Main/Win_TipBox");
             });
             tipText.DOColor(new Color(1, 1, 1, 0), 0.8f);
             lockImage.DOColor(new Color(1, 1, 1, 0), 0.8f);
         });
    }

    #endregion
}

/*
 * Shows a hint window: the message is the first open parameter turned to a string, or empty when
 * none is given, and the OK button, labelled from the text table, closes the window by its
 * registered path.
 */
using UnityEngine;
using UnityEngine.UI;

public class Win_BoundAccountHit : UIWindowBase
{
	private Text hintText;

	public Button OkButton;

	public Text OKText;

	public override void OnOpen(params object[] paras)
	{
		base.OnOpen( paras);
		hintText = base.transform.FindChildRecursive("HintText").GetComponent<Text>();

		string text = string.Empty;
		if (paras.Length > 0)
		{
			text = paras[0].ToString();
		}
		hintText.text = text;
		OkButton = base.transform.FindChildRecursive("OKButton").GetComponent<Button>();
		OKText = base.transform.FindChildRecursive("OKText").GetComponent<Text>();
		OkButton.onClick.AddListener(delegate
		{
			Singleton<ViewManager>.Instance.CloseWindow("Settings/Win_BoundAccountHint");
		});
		OKText.text = Singleton<TextManager>.Instance["TXT_00116"];
	}
}

/*
 * Fills the attribute tip window each time it opens: the AttrTipText child gets the TXT_00280
 * string, and the first Button found under the window, inactive ones included, is bound to close
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
public class EquipAttributeTipWindow : UIWindowBase
{

    private Text tipText;
    private Text titleText;
    private Button tipCloseButton;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        tipText = transform.FindChildRecursive("AttrTipText", false).GetComponentInChildren<Text>(true);
        tipText.text = (string)Singleton<TextManager>.Instance["TXT_00280"];

        tipCloseButton = transform.GetComponentInChildren<Button>(true);
        tipCloseButton.onClick.RemoveAllListeners();
        tipCloseButton.onClick.AddListener(CloseWindow);
        titleText = transform.FindChildRecursive("TitleText", false).GetComponent<Text>();
   }

}

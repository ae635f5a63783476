/*
 * Asks the player to confirm a new name and, on confirm, writes it into a Text supplied by the
 * caller. OnOpen finds the widgets, fills the localized labels and shows paras[0] as the pending
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Win_SecondConfirmName : UIWindowBase
{
    private Text oneTitleText;
    private Text twoTitleText;
    private Text newNameText;
    private Text confirmNameText;
    private Text cancleText;
    private Button confirmNameButton;
    private Button cancleButton;
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        oneTitleText = transform.FindChildRecursive("OneTitleText").GetComponent <Text>();
        twoTitleText = transform.FindChildRecursive("TwoTitleText").GetComponent <Text>();
        newNameText = transform.FindChildRecursive("NewNameText").GetComponent <Text>();
        confirmNameText = transform.FindChildRecursive("ConfirmNameText").GetComponent <Text>();
        cancleText = transform.FindChildRecursive("CancleText").GetComponent <Text>();
        confirmNameButton = transform.FindChildRecursive("ConfirmNameButton").GetComponent <Button>();
        cancleButton = transform.FindChildRecursive("CancleButton").GetComponent <Button>();
        oneTitleText.text = Singleton <TextManager>.Instance["TXT_00258"];
        twoTitleText.text = Singleton <TextManager>.Instance["TXT_00384"];
        confirmNameText.text = Singleton <TextManager>.Instance["TXT_00173"];
        cancleText.text = Singleton <TextManager>.Instance["TXT_00357"];
        // The handler captures this opening's paras: paras[0] must be the name string and paras[1]
        // the Text that receives it; the copy happens after CloseWindow is called.
        confirmNameButton.onClick.AddListener(delegate
        {
                CloseWindow();
                ((Text)paras[1]).text = (string)paras[0];
        }
        );        
        // Cancel only closes, leaving the caller's Text unchanged.
        cancleButton.onClick.AddListener(CloseWindow);
        newNameText.text = (string)paras[0];
    }
}

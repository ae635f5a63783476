/*
 * Prompt window that shows a localized message and button label. Its confirm button opens the
 * account binding window and closes this one, and its close button only closes this one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Win_BindGoogleTip :UIWindowBase {

    private Text messageText;

    private Button sureButton;

    private Button closeButton;

    private Text OKText;

    public override void OnOpen (params object[] paras)
    {
        base.OnOpen (paras);
        messageText=transform.FindChildRecursive("message").GetComponent<Text>();
        // Text comes from TextManager keys, so the layout only supplies the child objects found by
        // name.
        messageText.text = Singleton<TextManager>.Instance["TXT_01037"];

        sureButton= transform.FindChildRecursive("alertBtn").GetComponent<Button>();
        closeButton=transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        OKText=sureButton.transform.FindChildRecursive("Text").GetComponent<Text>();
        OKText.text=Singleton<TextManager>.Instance["TXT_01038"];

        sureButton.onClick.AddListener(()=>{
   
            Singleton<ViewManager>.Instance.OpenWindow("GoogleBind/Win_Bound",true);

            CloseWindow();
        });

        closeButton.onClick.AddListener(()=>{
            CloseWindow();
        });

    }

    
}

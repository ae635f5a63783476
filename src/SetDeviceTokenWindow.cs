/*
 * A dialog that takes an encrypted device token, either pasted from the clipboard or typed,
 * decrypts it with Tool.Decrypt and stores it with Tool.SetDeviceToken. The confirm button starts
 * as a paste button. Once a usable string is present, its listeners are replaced so the next press
 * sets the token, reports true through the callback and closes the window. Cancel reports false
 * and is disabled for the first five seconds, and paras[0] must be an Action<bool>.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SetDeviceTokenWindow : UIWindowBase
{
    /// <summary>
    /// 确认按键
    /// </summary>
    Button ConfirmButton;

    /// <summary>
    /// 取消按键
    /// </summary>
    Button cancelButton;

    /// <summary>
    /// 输入框
    /// </summary>
    InputField inputField;

    public SetDeviceTokenWindow() : base()
    {

    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        System.Action<bool> callBack = paras[0] as System.Action<bool>;
        ConfirmButton = this.transform.FindChildRecursive("ConfirmButton").GetComponentInChildren<Button>();
        cancelButton = this.transform.FindChildRecursive("CancelButton").GetComponentInChildren<Button>();
        inputField = this.transform.FindChildRecursive("InputField").GetComponent<InputField>();

        const string confirmStr = "ligação";
        const string pasteName = "colar";

        // Cancel becomes clickable only when the five-second timer fires.
        cancelButton.interactable = false;
        Timer.Register(5f, delegate
        {
            cancelButton.interactable = true;
        });

        Text confirmText = ConfirmButton.GetComponentInChildren<Text>();
        // Ending an edit with non-empty text switches the confirm button to set-token mode without
        // any length check.
        inputField.onEndEdit.AddListener(delegate (string strxxx)
        {
            if (string.IsNullOrEmpty(strxxx))
            {
                return;
            }
            confirmText.text = confirmStr;
            // Listeners are removed first, so the paste handler stops running and only the
            // set-token handler remains.
            ConfirmButton.onClick.RemoveAllListeners();
            ConfirmButton.onClick.AddListener(delegate ()
            {
                string deviceToken = Tool.Decrypt(inputField.text);
                Tool.SetDeviceToken(deviceToken);
                callBack(true);
                CloseWindow();
            });

        });

        confirmText.text = pasteName;

        ConfirmButton.onClick.AddListener(delegate ()
        {
            string str = Tool.GetClipboard();
            inputField.text = str;
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            // Clipboard text shorter than five characters stays in the field but leaves the button
            // in paste mode.
            if (str.Length < 5)
            {
                return;
            }
            inputField.text = str;
            confirmText.text = confirmStr;
            ConfirmButton.onClick.RemoveAllListeners();
            ConfirmButton.onClick.AddListener(delegate ()
            {
                string deviceToken = Tool.Decrypt(inputField.text);
                Tool.SetDeviceToken(deviceToken);
                callBack(true);
                CloseWindow();
            });
        });


        cancelButton.onClick.AddListener(delegate ()
        {
            // Cancel only reports false; it does not close the window itself.
            callBack(false);
        });
    }
}

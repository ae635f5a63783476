/*
 * Shows this device's identifier in encrypted form by appending it to the label's existing text.
 * It wires two buttons: Download runs the Action passed as the first open parameter, and Copy puts
 * the same encrypted string on the clipboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class CopyDeviceTokenWindow  : UIWindowBase {
    private Button DownloadButton;
    private Button CopyButton;
    private Text deviceText;
    #region System
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        // The first parameter must be an Action; otherwise action is null and the Download click
        // throws when it invokes it.
        System.Action action = paras[0] as System.Action;
        DownloadButton = this.transform.FindChildRecursive("Download").GetComponentInChildren<Button>();
        CopyButton = this.transform.FindChildRecursive("CopyButton").GetComponentInChildren<Button>();
        deviceText = this.transform.FindChildRecursive("DeviceTokenText").GetComponent<Text>();
        var str = Tool.GetDeviceID();
        var crypStr = Tool.Encrypt(str);
        deviceText.text += crypStr;
        DownloadButton.onClick.AddListener(() => {
            action();
        });
        CopyButton.onClick.AddListener(()=> {
            Tool.SetClipboard(crypStr);
        });
    }
    #endregion
}

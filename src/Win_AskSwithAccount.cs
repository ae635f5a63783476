/*
 * Asks the player whether to load another linked game account or keep the current one. OnOpen sets
 * up the control references once through Init. It then fills the account summary from its three
 * parameters and wires the buttons: load sends a SwitchAccount request for the stored Google id,
 * and keep clears that id and closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Win_AskSwithAccount : UIWindowBase
{
    private Image iconImage;

    private Text tipSwitchText;

    private Text accountInfoText;

    private Text warningText;

    private Button loadButton;

    private Text loadText;

    private Button KeepButton;

    private Text keepText;

    private bool isInited = false;

    /// <summary>
    /// Runs only on the first open. The isInited flag set here stops later opens from looking up
    /// the children and setting the button labels again.
    /// </summary>
    private void Init()
    {
        isInited = true;
        iconImage = this.transform.FindChildRecursive("Icon").GetComponent<UnityEngine.UI.Image>();
        tipSwitchText = this.transform.FindChildRecursive("SwitchTipText").GetComponent<UnityEngine.UI.Text>();
        accountInfoText = this.transform.FindChildRecursive("AccountInfoText").GetComponent<UnityEngine.UI.Text>();
        warningText = this.transform.FindChildRecursive("Tip").GetComponent<UnityEngine.UI.Text>();
        loadButton = this.transform.FindChildRecursive("LoadButton").GetComponent<UnityEngine.UI.Button>();
        loadText = loadButton.transform.FindChildRecursive("Text").GetComponent<UnityEngine.UI.Text>();
        loadText.text = (string)Singleton<TextManager>.Instance["TXT_00765"];
        KeepButton = this.transform.FindChildRecursive("KeepButton").GetComponent<UnityEngine.UI.Button>();
        keepText = KeepButton.transform.FindChildRecursive("Text").GetComponent<UnityEngine.UI.Text>();
        keepText.text = (string)Singleton<TextManager>.Instance["TXT_00766"];
    }

    #region 界面打开关闭

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        if (!isInited)
            Init();
        // Parameters are unboxed by exact type, so callers must pass an AccontType, a uint level
        // and an int coin count, in that order. Any other boxed type throws InvalidCastException.
        Pk2Proto.AccontType accountType = (Pk2Proto.AccontType)paras[0];
        uint level = (uint)paras[1];
        int coin = (int)paras[2];
        accountInfoText.text = string.Format((string)Singleton<TextManager>.Instance["TXT_00763"], level.ToString(), coin.ToString());
        warningText.text = (string)Singleton<TextManager>.Instance["TXT_00764"];
        //游戏账户google服还有更换账户
        if (accountType == Pk2Proto.AccontType.Google)
        {
            // The string[] is passed as the whole params argument array, so its elements fill the
            // format placeholders in order. Only Google accounts get a handler on the load button.
            tipSwitchText.text = string.Format((string)Singleton<TextManager>.Instance["TXT_00762"], (string[])Singleton<TextManager>.Instance["TXT_00767"]);
            loadButton.onClick.AddListener(() => {
                Pk2Proto.SwitchAccount msg3 = new Pk2Proto.SwitchAccount();
                msg3.AccountType = Pk2Proto.AccontType.Google;
                msg3.AccountId = GoogleGameLogin.Instance.id;
                Singleton<Game>.Instance.SendExternalMsg(msg3);
            });
        }
        KeepButton.onClick.AddListener(() => {
            GoogleGameLogin.Instance.id = string.Empty;
            //就算下次登陆google服，仍有本账户
            CloseWindow();
        });
    }
    #endregion
}

/*
 * Switches the session to another account by a numeric user id typed into an input field.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class Win_SwitchAccount : UIWindowBase
{
    InputField accountFiled;
    Button switchButton;
    #region OnOpen
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        // transform.Find searches only direct children, so InputField and Button must be immediate
        // children of this window.
        accountFiled = transform.Find("InputField").GetComponent<InputField>();
        switchButton = transform.Find("Button").GetComponent<Button>();
        switchButton.onClick.AddListener(OnSwitchButton);
    }
    #endregion
    //按钮点击事件：切换账号按钮
    void OnSwitchButton()
    {
        ulong uid;
        // TryParse rejects empty text, negatives and values above ulong.MaxValue. The id is resent
        // in canonical form, e.g. " 0042" becomes "42".
        bool succ = ulong.TryParse(accountFiled.text, out uid);
        if(!succ)
        {
            MessageBox.ShowAlertBox("Id invalid", "Error", true, null);
            return;
        }

        SwitchAccount msg = new SwitchAccount();
        msg.AccountId = uid.ToString();
        msg.AccountType = AccontType.UserId;
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }

}

/*
 * Shows a dialog for linking a Google Play Games account to the current player. OnOpen looks up
 * its buttons and sets their texts from TextManager keys. It keeps the Google button clickable
 * only while GoogleGameLogin.serverGPG_id is empty. That path signs out, signs in again, and on a
 * successful callback with an id sends BindGooglegameMsg. The other-account button hands off to
 * Win_ConfirmCovertAccount01. ReciveMessage stores the device token from a successful token reply.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using DG.Tweening;


/// <summary>
/// 绑定google账号弹框类
/// </summary>
public class Win_BoundGoogle : UIWindowBase
{
    Button goolePlayBtn;
    Text goolePlayBtnText;
    Button otherAccountBtn;
    Text otherAccountBtnText;
    Button closeBtn;
    Text titleText;
    #region OnOpen
    /// <summary>
    /// 窗口打开时激发
    /// </summary>
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        // Hidden right after lookup; whichever branch below runs shows it again.
        goolePlayBtn = transform.FindChildRecursive("GooglePlayBtn").GetComponent<Button>();
        goolePlayBtn.gameObject.SetActive(false);
        goolePlayBtnText = transform.FindChildRecursive("GoolePlayBtnText").GetComponent<Text>();
        otherAccountBtn = transform.FindChildRecursive("OtherAccountBtn").GetComponent<Button>();
        otherAccountBtnText = transform.FindChildRecursive("OtherAccountBtnText").GetComponent<Text>();
        closeBtn = transform.FindChildRecursive("CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(
            delegate
            {
                Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_BoundGoogle");
            });
        titleText = transform.FindChildRecursive("TitleText").GetComponent<Text>();
        titleText.text = Singleton<TextManager>.Instance["TXT_00264"];
        // An empty serverGPG_id selects the clickable bind path. Any other value shows the button
        // disabled.
        if (string.IsNullOrEmpty(GoogleGameLogin.Instance.serverGPG_id))
        {
            goolePlayBtn.gameObject.SetActive(true);
            // The click signs out, then GoogleGameLoginBtn signs out and signs in with
            // GoogleBindCallBack. The window closes without waiting for that callback.
            goolePlayBtn.onClick.AddListener(delegate
            {
                GoogleGameLogin.Instance.SignOut();
                GoogleGameLoginBtn();
                Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_BoundGoogle");
            });
        }
        else
        {
            goolePlayBtn.gameObject.SetActive(true);
            goolePlayBtn.interactable = false;
            goolePlayBtnText.text = Singleton<TextManager>.Instance["TXT_00755"];
        }
        goolePlayBtnText.text = Singleton<TextManager>.Instance["TXT_00262"];
        otherAccountBtnText.text = Singleton<TextManager>.Instance["TXT_00263"];
        // In both cases the button opens Win_ConfirmCovertAccount01 with BindType.googleplaygames,
        // which that window reads as paras[0] to choose its sign-in path, then closes this one.
        if (string.IsNullOrEmpty(GoogleGameLogin.Instance.serverGPG_id))
        {
            otherAccountBtn.onClick.AddListener(delegate
            {
                //切換絕對第三方平臺登錄賬號
                Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ConfirmCovertAccount01", false, BindType.googleplaygames);
                Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_BoundGoogle");
            });
        }
        else
        {
            otherAccountBtn.onClick.AddListener(delegate
            {
                Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ConfirmCovertAccount01", false, BindType.googleplaygames);
                Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_BoundGoogle");
            });
        }
    }
    #endregion

    #region GoogleGameLogin
    /// <summary>
    /// GooglePlay登录按钮
    /// </summary>
    private void GoogleGameLoginBtn()
    {
        // Signing out first makes Signin run from a logged-out state.
        GoogleGameLogin.Instance.SignOut();
        GoogleGameLogin.Instance.Signin(GoogleBindCallBack);
    }
    /// <summary>
    /// Called when sign-in finishes. A bind request goes out only when success is true and
    /// GoogleGameLogin.id is non-empty. Both failure cases open Win_ChangeHint with the same text
    /// key, and the result string is not used.
    /// </summary>
    private void GoogleBindCallBack(bool success, string result)
    {
        if (success)
        {
            if (!string.IsNullOrEmpty(GoogleGameLogin.Instance.id))
            {
                BindGooglegameMsg msg = new BindGooglegameMsg();
                msg.GooglegameId = GoogleGameLogin.Instance.id;
                // Pairs the Google id with this player's id from DataCenter.
                msg.PLayerId = Singleton<DataCenter>.Instance.MyId;
                Singleton<Game>.Instance.SendExternalMsg(msg);
            }
            else
            {
                Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00467"]);
            }
        }
        else
        {
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00467"]);
        }
    }
    #endregion

    #region ReciveMessage
    /// <summary>
    /// 接收消息
    /// </summary>
    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        // Only the token reply is handled here; every other opcode is left to the base call above.
        OPCODE_GAME code = message.OpCode();
        switch (code)
        {
            case OPCODE_GAME.OpGetGooglegameToken:
                GetGoogleGameToken gt = message as GetGoogleGameToken;
                // A failed reply changes nothing.
                if (gt.IsSuccessed)
                {
                    Tool.SetDeviceToken(gt.DeviceToken);
                }
                else { }
                break;
        }
    }
    #endregion
}

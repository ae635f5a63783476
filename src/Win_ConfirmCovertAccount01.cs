/*
 * Shows a confirm dialog for switching the session to an account from another login platform. The
 * platform arrives as a BindType in paras[0]: value 0 runs a Facebook login, any other value a
 * Google Play Games sign-in. Each path logs out first and then logs in again. On a successful
 * result it sends SwitchAccount with that platform's account type and id; failures open
 * Win_ChangeHint or Club/Win_Hint with a text key. For Facebook, LoginSuccess stores the user id
 * and requests /me, and GetBasicMsg sends the switch once that request succeeds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using Pk2Proto;
using Facebook.Unity;
using Facebook.Unity.Example;


/*******************************
 *此脚本是google play 绑定的账号已经在其他设备登录过，确认是否绑定
 ******************************/


/// <summary>
/// 登录选择弹框
/// </summary>
public class Win_ConfirmCovertAccount01 : UIWindowBase
{
    /// <summary>
    /// Back the Status and LastResponse properties, which record the latest login outcome as text.
    /// </summary>
    string status = "Ready";
    string lastResponse = string.Empty;
    Text titleText1;
    Text titleText2;
    Button oKButton;
    Text oKText;
    Button cancleButton;
    Text cancleText;

    /// <summary>
    /// Set by LoginSuccess and read by GetBasicMsg when it builds the switch message.
    /// </summary>
    string facebookId;
    string facebookName;
    #region OnOpen
    /// <summary>
    /// 打開視圖窗口
    /// </summary>
    /// <param name="paras">可變參數,根據不同的窗口傳入不同的參數</param>
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        titleText1 = transform.FindChildRecursive("TitleText1").GetComponent<Text>();
        titleText2 = transform.FindChildRecursive("TitleText2").GetComponent<Text>();
        oKButton = transform.FindChildRecursive("OKButton").GetComponent<Button>();
        oKText = transform.FindChildRecursive("OKText").GetComponent<Text>();
        cancleButton = transform.FindChildRecursive("CancleButton").GetComponent<Button>();
        cancleText = transform.FindChildRecursive("CancleText").GetComponent<Text>();
        

        oKText.text = Singleton<TextManager>.Instance["TXT_00488"];
        cancleText.text = Singleton<TextManager>.Instance["TXT_00357"];
        titleText1.text = Singleton<TextManager>.Instance["TXT_00472"];
        titleText2.text = Singleton<TextManager>.Instance["TXT_00473"];
        // paras[0] must be a boxed BindType. The cast throws if the element is missing, null or of
        // another type. The value is captured by the OK handler below.
        BindType type = (BindType)paras[0];
        oKButton.onClick.AddListener(delegate
        {
            // Only the enum value 0 selects Facebook. Win_BoundGoogle opens this window with
            // BindType.googleplaygames.
            if ((int)type == 0)
            {
                FaceBookFun();
                Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_ConfirmCovertAccount01");
            }
            else
            {
                GoogleGameLogin.Instance.SignOut();
                // Clearing id before Signin means any non-empty id seen in GoogleBindCallBack was
                // set after this point, not left from the previous session.
                GoogleGameLogin.Instance.id = string.Empty;
                GoogleGameLogin.Instance.Signin(GoogleBindCallBack);
                Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_ConfirmCovertAccount01");
            }
        });
        cancleButton.onClick.AddListener(delegate
        {
            Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_ConfirmCovertAccount01");
        });
    }
    #endregion

    /// <summary>
    /// Runs when the Google sign-in started by OK finishes. The result string is ignored; only
    /// success and the stored id choose the branch.
    /// </summary>
    void GoogleBindCallBack(bool success, string result)
    {
        // Writes the id and success flag to the error log on every call, whatever the outcome.
        Debug.LogError("切换：        "+ GoogleGameLogin.Instance.id + "    bool: "+ success);
        if (success)
        {
            if (!string.IsNullOrEmpty(GoogleGameLogin.Instance.id))
            {
                SwitchAccount msg = new SwitchAccount();
                // Tags the id as a Google account in the switch request.
                msg.AccountType = AccontType.Google;
                msg.AccountId = GoogleGameLogin.Instance.id;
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

    #region FacebookLogin
    protected string Status
    {
        get { return status; }
        set { status = value; }
    }

    protected Texture2D LastResponseTexture
    {
        get;
        set;
    }

    protected string LastResponse
    {
        get { return lastResponse; }
        set
        {
            lastResponse = value;
        }
    }

    public void FaceBookFun()
    {

        FB.LogOut();
        // Logging out first forces a fresh login with these three read permissions, and
        // LoginSuccess receives the outcome.
        var perms = new List<string>() { "public_profile", "email", "user_friends" };
        FB.LogInWithReadPermissions(perms, LoginSuccess);
    }

    /// <summary>
    /// Checks the result in a fixed order: null, then a non-empty Error, then Cancelled, then a
    /// non-empty RawResult, then an empty response. Only the RawResult branch continues, so a
    /// result carrying both an error and data is treated as an error.
    /// </summary>
    private void LoginSuccess(ILoginResult result)
    {
        if (result == null)
        {
            LastResponse = "Null Response\n";
            LogView.AddLog(LastResponse);
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00467"]);
            return;
        }

        this.LastResponseTexture = null;

        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {
            Status = "Error - Check log for details";
            LastResponse = "Error Response:\n" + result.Error;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00467"]);
        }
        else if (result.Cancelled)
        {
            Status = "Cancelled - Check log for details";
            LastResponse = "Cancelled Response:\n" + result.RawResult;
            // Cancellation shows key TXT_00466; the other failures show TXT_00467.
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00466"]);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Status = "Success - Check log for details";
            LastResponse = "Success Response:\n" + result.RawResult;
            // Starts the Graph request for the user's profile; GetBasicMsg continues the switch
            // when it answers.
            FB.API("/me", HttpMethod.GET, GetBasicMsg);
            // ResultDictionary must hold a user_id key, or the indexer throws. Its value is kept
            // as a string for GetBasicMsg.
            facebookId = Convert.ToString(result.ResultDictionary["user_id"]);
        }
        else
        {
            LastResponse = "Empty Response\n";
            // This branch opens Club/Win_Hint rather than Win_ChangeHint.
            Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00467"]);
        }
    }

    /// <summary>
    /// Applies the same branch order as LoginSuccess to the /me reply. Nothing from the reply goes
    /// into the message; its success only gates sending SwitchAccount with the Facebook type and
    /// the id stored by LoginSuccess.
    /// </summary>
    void GetBasicMsg(IGraphResult result)
    {
        if (result == null)
        {
            LastResponse = "Null Response\n";
            LogView.AddLog(LastResponse);
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00467"]);
            return;
        }

        this.LastResponseTexture = null;
        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {
            Status = "Error - Check log for details";
            LastResponse = "Error Response:\n" + result.Error;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00467"]);
        }
        else if (result.Cancelled)
        {
            Status = "Cancelled - Check log for details";
            LastResponse = "Cancelled Response:\n" + result.RawResult;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00466"]);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Status = "Success - Check log for details";
            LastResponse = "Success Response:\n" + result.RawResult;
            SwitchAccount msg = new SwitchAccount();
            msg.AccountType = AccontType.FaceBook;
            msg.AccountId = facebookId;
            Singleton<Game>.Instance.SendExternalMsg(msg);
        }
        else
        {
            LastResponse = "Empty Response\n";
            Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00467"]);
        }

    }
    #endregion
}

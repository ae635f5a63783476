/*
 * Binds the current player to a Facebook account, or switches to an account linked to Facebook. A
 * button click sets switchAccount, then FaceBookFun logs out and starts a fresh login.
 * LoginSuccess stores the user id and asks the Graph API for /me. GetBasicMsg then sends either a
 * bind request with the returned name or a SwitchAccount request. A failure at either step opens a
 * hint window, and the Status and LastResponse texts record the outcome of each callback.
 */
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using DG.Tweening;
using Facebook.Unity;

public class Win_BoundFacebook : UIWindowBase
{
    private Button facebookBtn;

    private Text facebookBtnText;

    private Button otherAccountBtn;

    private Text otherAccountBtnText;

    private Button closeBtn;

    private Text titleText;

    /// <summary>
    /// Set on each click and read later by GetBasicMsg: false sends BindFacebookMsg, true sends
    /// SwitchAccount.
    /// </summary>
    private bool switchAccount = false;

    /// <summary>
    /// Set by LoginSuccess from the login result and read by GetBasicMsg when the /me request
    /// returns.
    /// </summary>
    private string facebookId;

    private string facebookName;

    private string status = "Ready";

    private string lastResponse = string.Empty;

    #region 界面打开关闭

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        facebookBtn = this.transform.FindChildRecursive("FacebookBtn").GetComponent<UnityEngine.UI.Button>();
        facebookBtnText = this.transform.FindChildRecursive("FacebookBtnText").GetComponent<UnityEngine.UI.Text>();
        otherAccountBtn = this.transform.FindChildRecursive("OtherAccountBtn").GetComponent<UnityEngine.UI.Button>();
        otherAccountBtnText = this.transform.FindChildRecursive("OtherAccountBtnText").GetComponent<UnityEngine.UI.Text>();
        closeBtn = this.transform.FindChildRecursive("CloseBtn").GetComponent<UnityEngine.UI.Button>();
        titleText = this.transform.FindChildRecursive("TitleText").GetComponent<UnityEngine.UI.Text>();
        titleText.text = (string)Singleton<TextManager>.Instance["TXT_00264"];
        closeBtn.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_BoundFacebook");
        });
        facebookBtn.onClick.AddListener(() =>
        {
            // The window is closed straight after the login starts, without waiting for either
            // callback.
            switchAccount = false;
            FaceBookFun();
            Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_BoundFacebook");
        });
        otherAccountBtnText.text = (string)Singleton<TextManager>.Instance["TXT_00263"];
        // A nonzero FacebookId means a Facebook account is already bound, so the bind button gets
        // the bound label and is disabled.
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.FacebookId != 0)
        {
            facebookBtnText.text = (string)Singleton<TextManager>.Instance["TXT_00469"];
            facebookBtn.interactable = false;
        }
        else
        {
            facebookBtnText.text = (string)Singleton<TextManager>.Instance["TXT_00261"];
        }
        otherAccountBtn.onClick.AddListener(() => {
            // If neither a Facebook account is bound nor a server Google id is set, the player
            // goes to the Facebook convert-account confirmation instead of switching. Otherwise
            // the Facebook login runs in switch mode.
            if(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.FacebookId == 0 && string.IsNullOrEmpty(GoogleGameLogin.Instance.serverGPG_id))
            {
                Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ConfirmCovertAccount01", false, BindType.faceBook);
                Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_BoundFacebook");
            }
            else
            {
                switchAccount = true;
                FaceBookFun();
            }
        });
    }

    /// <summary>
    /// Status, LastResponse and LastResponseTexture only hold state from the callbacks.
    /// LastResponse is written to LogView only in the null-result cases.
    /// </summary>
    protected string Status
    {
        get { return this.status; }
        set { this.status = value; }
    }

    protected Texture2D LastResponseTexture { get; set; }


    protected string LastResponse
    {
        get { return this.lastResponse; }
        set { this.lastResponse = value; }
    }

    public void FaceBookFun()
    {
        // Logs out before every login so each login begins signed out. The login result is handled
        // by LoginSuccess.
        FB.LogOut();
        List<string> permissions = new List<string>(); // Permissions to Request
        permissions.Add("public_profile");
        permissions.Add("email");
        permissions.Add("user_friends");
        FB.LogInWithReadPermissions(permissions, LoginSuccess);
    }

    /// <summary>
    /// Checks the result in this order: null, error, cancelled, non-empty raw result, then empty.
    /// Null and error show the TXT_00467 hint, a cancel shows TXT_00466, and the empty case uses
    /// the Club hint window instead.
    /// </summary>
    private void LoginSuccess(ILoginResult result)
    {
        if (result == null)
        {
            this.LastResponse = "Null Response\n";
            LogView.AddLog(this.LastResponse);
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, (string[])Singleton<TextManager>.Instance["TXT_00467"]);
            return;
        }
        this.LastResponseTexture = null;

        if (!String.IsNullOrEmpty(result.Error))
        {
            this.Status = "Error - Check log for details";
            this.LastResponse = "Error Response:\n" + result.Error;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, (string[])Singleton<TextManager>.Instance["TXT_00467"]);
        }
        else if (result.Cancelled)
        {
            this.Status = "Cancelled - Check log for details";
            this.LastResponse = "Cancelled Response:\n" + result.RawResult;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, (string[])Singleton<TextManager>.Instance["TXT_00466"]);
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
            this.Status = "Success - Check log for details";
            this.LastResponse = "Success Response:\n" + result.RawResult;
            // The /me request is issued before facebookId is read from the result's user_id.
            // GetBasicMsg uses that id when its callback runs.
            FB.API("/me", HttpMethod.GET, GetBasicMsg);
            facebookId = Convert.ToString(result.ResultDictionary["user_id"]);
        }
        else
        {
            this.LastResponse = "Empty Response\n";
            Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, (string[])Singleton<TextManager>.Instance["TXT_00467"]);
        }
    }

    /// <summary>
    /// Uses the same branch order as LoginSuccess. On success, the name comes from the /me response
    /// and the id is the one stored at login, while switchAccount decides which message goes to the
    /// server.
    /// </summary>
    private void GetBasicMsg(IGraphResult result)
    {
        if (result == null)
        {
            this.LastResponse = "Null Response\n";
            LogView.AddLog(this.LastResponse);
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, (string[])Singleton<TextManager>.Instance["TXT_00467"]);
            return;
        }
        this.LastResponseTexture = null;
        if (!String.IsNullOrEmpty(result.Error))
        {
            this.Status = "Error - Check log for details";
            this.LastResponse = "Error Response:\n" + result.Error;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, (string[])Singleton<TextManager>.Instance["TXT_00467"]);
        }
        else if (result.Cancelled)
        {
            this.Status = "Cancelled - Check log for details";
            this.LastResponse = "Cancelled Response:\n" + result.RawResult;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, (string[])Singleton<TextManager>.Instance["TXT_00466"]);
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
            this.Status = "Success - Check log for details";
            this.LastResponse = "Success Response:\n" + result.RawResult;
            if (!switchAccount)
            {
                Pk2Proto.BindFacebookMsg msg = new Pk2Proto.BindFacebookMsg();
                msg.Id = facebookId;
                msg.Name = Convert.ToString(result.ResultDictionary["name"]);
                Singleton<Game>.Instance.SendExternalMsg(msg);
            }
            else
            {
                Pk2Proto.SwitchAccount msg = new Pk2Proto.SwitchAccount();
                msg.AccountType = Pk2Proto.AccontType.FaceBook;
                msg.AccountId = facebookId;
                Singleton<Game>.Instance.SendExternalMsg(msg);
            }
        }
        else
        {
            this.LastResponse = "Empty Response\n";
            Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, (string[])Singleton<TextManager>.Instance["TXT_00467"]);
        }
    }

    #endregion
}

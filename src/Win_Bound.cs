/*
 * Account binding window offering Facebook and Google Play Games. The Google button closes the
 * window, signs in through GoogleGameLogin and sends a BindGooglegameMsg when an id was obtained.
 * The Facebook button logs out and back in with read permissions. LoginSuccess then keeps the user
 * id and requests the /me profile, and GetBasicMsg sends either a bind message or an account
 * switch depending on switchAccount. Every failure path opens a localized hint window, and Status
 * and LastResponse keep a text record of the last response.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using Facebook.Unity.Example;
using System.Collections.Generic;
using Facebook.Unity;
using Pk2Proto;



public class Win_Bound :UIWindowBase {

    Button facebookBtn;

    Text facebookBtnText;

    Button googleBtn;

    Text googleBtnText;

    Button closeBtn;

    Text titleText;

    string facebookId;

    string facebookName;

	/// <summary>
	/// Status and LastResponse describe the most recent Facebook response; only the null-result
	/// paths pass LastResponse to LogView.
	/// </summary>
	string status = "Ready";
	string lastResponse = string.Empty;

    protected string Status
    {
        get
        {
            return this.status;
        }
        set
        {
            this.status = value;
        }
    }

    protected Texture2D LastResponseTexture
    {
        get;
        set;
    }

    protected string LastResponse
    {
        get
        {
            return this.lastResponse;
        }
        set
        {
            this.lastResponse = value;
        }
    }


    /// <summary>
    /// Chooses what GetBasicMsg sends: false binds the Facebook account, true switches to it; the
    /// Facebook button sets it to false.
    /// </summary>
    bool switchAccount;

    public override void OnOpen (params object[] paras)
    {
        base.OnOpen (paras);

        facebookBtn= transform.FindChildRecursive("FacebookBtn").GetComponent<Button>();
        facebookBtnText = transform.FindChildRecursive("FacebookBtnText").GetComponent<Text>();
        googleBtn= transform.FindChildRecursive("GoogleBtn").GetComponent<Button>();
        googleBtnText = transform.FindChildRecursive("GoogleBtnText").GetComponent<Text>();
        // Deactivating and then reactivating the button runs its OnDisable and OnEnable handlers
        // each time the window opens.
        googleBtn.gameObject.SetActive(false);
        googleBtn.gameObject.SetActive(true);

        closeBtn= transform.FindChildRecursive("CloseBtn").GetComponent<Button>();
        titleText= transform.FindChildRecursive("TitleText").GetComponent<Text>();
        titleText.text = Singleton<TextManager>.Instance["TXT_00264"];

        closeBtn.onClick.AddListener(()=>{
            Singleton<ViewManager>.Instance.CloseWindow("GoogleBind/Win_Bound");
        });

        facebookBtn.onClick.AddListener(()=>{
            switchAccount=false;
            FaceBookFun ();
            // The login is asynchronous; LoginSuccess and GetBasicMsg run later, after this close
            // request.
            Singleton<ViewManager>.Instance.CloseWindow("GoogleBind/Win_Bound");
        });

        googleBtnText.text = Singleton<TextManager>.Instance["TXT_00262"];
        // A non-zero FacebookId means the account is already linked, so the button shows a
        // different label and is disabled.
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.FacebookId != 0)
        {
            facebookBtnText.text = Singleton<TextManager>.Instance["TXT_00469"];
            facebookBtn.interactable=false;
        }
        else
        {
            facebookBtnText.text = Singleton<TextManager>.Instance["TXT_00261"];
        }

        googleBtn.onClick.AddListener(()=>{
            Singleton<ViewManager>.Instance.CloseWindow("GoogleBind/Win_Bound");
            GoogleGameLogin.Instance.Login(()=>{
                // The bind is sent only when sign-in produced a non-empty id; GoogleGameLogin
                // clears id again once the server confirms the bind.
                if(!string.IsNullOrEmpty(GoogleGameLogin.Instance.id))
                {
                    Pk2Proto.BindGooglegameMsg msg= new BindGooglegameMsg();
                    msg.GooglegameId = GoogleGameLogin.Instance.id;
                    Singleton<Game>.Instance.SendExternalMsg(msg);
                }
            });

        });
    }

    public void FaceBookFun()
    {
        // Logging out first drops any current Facebook session before asking for a new login.
        FB.LogOut();
        FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, this.LoginSuccess);
    }


    private void LoginSuccess(ILoginResult result)
    {
        // Checks run in order: null, error text, cancellation, non-empty raw result, otherwise
        // empty; only the non-empty raw result continues to the profile request.
        if (result == null)
        {
            this.LastResponse = "Null Response\n";
            LogView.AddLog(this.LastResponse);
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint",false,Singleton<TextManager>.Instance["TXT_00467"]);
            return;
        }

        this.LastResponseTexture = null;

        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {
            this.Status = "Error - Check log for details";
            this.LastResponse = "Error Response:\n" + result.Error;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint",false,Singleton<TextManager>.Instance["TXT_00467"]);
        }
        else if (result.Cancelled)
        {
            this.Status = "Cancelled - Check log for details";
            this.LastResponse = "Cancelled Response:\n" + result.RawResult;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint",false,Singleton<TextManager>.Instance["TXT_00466"]);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            this.Status = "Success - Check log for details";
            this.LastResponse = "Success Response:\n" + result.RawResult;
            FB.API("/me", Facebook.Unity.HttpMethod.GET,this.GetBasicMsg);
            		
		// user_id is read from the login result and kept for GetBasicMsg, since the /me reply is
		// used there only for the name.
		facebookId = System.Convert.ToString(result.ResultDictionary["user_id"]);
        }
        else
        {
            this.LastResponse = "Empty Response\n";
            // An empty response opens the club hint window rather than the player info one used by
            // the other failures.
            Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint",false,Singleton<TextManager>.Instance["TXT_00467"]);
        }
    }

    private void GetBasicMsg(IGraphResult result)
    {
        if (result == null)
        {
            this.LastResponse = "Null Response\n";
            LogView.AddLog(this.LastResponse);
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint",false,Singleton<TextManager>.Instance["TXT_00467"]);
            return;
        }

        this.LastResponseTexture = null;

        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {
            this.Status = "Error - Check log for details";
            this.LastResponse = "Error Response:\n" + result.Error;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint",false,Singleton<TextManager>.Instance["TXT_00467"]);
        }
        else if (result.Cancelled)
        {
            this.Status = "Cancelled - Check log for details";
            this.LastResponse = "Cancelled Response:\n" + result.RawResult;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint",false,Singleton<TextManager>.Instance["TXT_00466"]);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            this.Status = "Success - Check log for details";
            this.LastResponse = "Success Response:\n" + result.RawResult;

                // Bind sends the kept Facebook id with the name from the /me reply; switch sends
                // the same id tagged as a Facebook account.
                if(!switchAccount){
                BindFacebookMsg bindMsg= new BindFacebookMsg();
				bindMsg.Id=facebookId;
				bindMsg.Name=System.Convert.ToString(result.ResultDictionary["name"]);
                Game.Instance.SendExternalMsg(bindMsg);
                }else{
                	SwitchAccount scMsg= new SwitchAccount();
					scMsg.AccountType=Pk2Proto.AccontType.FaceBook;
					scMsg.AccountId=facebookId;
                	Game.Instance.SendExternalMsg(scMsg);
                }

            
        }
        else
        {
            this.LastResponse = "Empty Response\n";
            Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint",false,Singleton<TextManager>.Instance["TXT_00467"]);
        }

    }
}

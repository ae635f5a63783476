/*
 * Lazily created singleton that signs the local user into Google Play Games, keeps the resulting
 * account id, and later records the server's answer to a bind request. Signin and Login both
 * configure the platform to request an ID token, activate it, then authenticate through Unity's
 * Social API. Signin goes through GetInfo, which also keeps the user name and reports failure.
 * Login goes through GetGoogleInfo, which reports success only. ReciveMessage clears id after a
 * successful bind and keeps the server's id instead.
 */
using UnityEngine;
using System;
using GooglePlayGames;
using Pk2Proto;

public class GoogleGameLogin : IGameMessageReceiver{

    /// <summary>
    /// Three-state outcome: null while no answer has arrived, true after GetInfo succeeds, false
    /// after its failure alert is dismissed or when GoogleServicesIsAvailable reports the services
    /// missing.
    /// </summary>
    public Boolean? result = null;
    
    private GooglePlayGames.BasicApi.PlayGamesClientConfiguration  config;

    public string id;

    public string name;

    public bool HaveShowBindView;

    public bool HaveShowBindSuccessView;

    public string serverGPG_id = string.Empty;

    static GoogleGameLogin instance;

    public static GoogleGameLogin Instance{
        get{ 
            if(instance == null){
                instance=new GoogleGameLogin ();
            }
            return instance;
        }
    }

    public void Signin(Action<bool,string> resAction=null)
    {
        GooglePlayGames.PlayGamesPlatform.InitializeInstance(new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().RequestIdToken().Build()); 
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled=true;
        //实例化游戏api对象 Activate
        GooglePlayGames.PlayGamesPlatform gpgsObj=GooglePlayGames.PlayGamesPlatform.Activate();

        // Must follow Activate, since authentication goes through Social.Active, which Activate
        // sets to the Play Games platform.
        GetInfo (resAction);
    }

    public void SignOut()
    {
        GooglePlayGames.PlayGamesPlatform.Instance.SignOut ();
    }

    public void GetInfo(Action<bool,string> resAction=null)
    {
        Debug.LogError ("googleplaygames login localuser   : ");
        Social.Active.localUser.Authenticate((bool success, string result) => {
            if (success) {
                id = (Social.localUser as GooglePlayGames.PlayGamesLocalUser).id;
                Debug.LogError ("登录成功 googlegameid :            " + id);
                name= (Social.localUser as GooglePlayGames.PlayGamesLocalUser).userName;
                Debug.LogError ("登录成功  googlegamename :            " + name);
                if (resAction != null)
                {
                    resAction.Invoke(success,result);
                }
                this.result = true;
            } else {
                //登录失败
                MessageBox.ShowAlertBox(Singleton<TextManager>.Instance["TXT_01036"], Singleton<TextManager>.Instance["TXT_00356"], true, () =>{
                    // Set from the alert's dismiss callback, so result stays null while the alert
                    // is showing even though resAction has already been told of the failure.
                    this.result = false;
                });

                Debug.LogError ("登录失败");
                if (resAction != null)
                {
                    resAction.Invoke(success,result);
                }
            }
        });

    }

    public void Login(Action resAction=null)
    {
        GooglePlayGames.PlayGamesPlatform.InitializeInstance(new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().RequestIdToken().Build()); 
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled=true;
        //实例化游戏api对象 Activate
        GooglePlayGames.PlayGamesPlatform gpgsObj=GooglePlayGames.PlayGamesPlatform.Activate();
        GetGoogleInfo(resAction);
    }

    public void GetGoogleInfo(Action resAction=null)
    {
        Debug.LogError ("googleplaygames login localuser   : ");
        Social.Active.localUser.Authenticate((bool success, string result) => {
            if (success) {
                id = (Social.localUser as GooglePlayGames.PlayGamesLocalUser).id;
                // Unlike GetInfo, the callback runs only on success and the name is not stored; on
                // failure the caller hears nothing.
                if (resAction != null)
                {
                    resAction.Invoke();
                }
            } else {
                //登录失败
                MessageBox.ShowAlertBox(Singleton<TextManager>.Instance["TXT_01042"], Singleton<TextManager>.Instance["TXT_00356"], true, () => {
                });
                Debug.LogError ("登录失败");
            }
        });
    }



    #region
    public void ReciveMessage (Google.Protobuf.IMessage message)
    {
        switch (message.OpCode()) {
            case OPCODE_GAME.OpBindGooglegameResultMsg:
                Pk2Proto.BindGooglegameResultMsg bindGPG_idResult=message as Pk2Proto.BindGooglegameResultMsg;
                if (bindGPG_idResult.Successed) {
                    serverGPG_id =bindGPG_idResult.GooglegameId;
                    // Clearing the local id after a successful bind means a later check for a
                    // non-empty id, as in Win_Bound, fails until the player signs in again.
                    id =string.Empty;
                    Archive.SetGoogleHaveBind ();
                }
                break;
        }
    }
    #endregion
}

/*
 * Offers a Facebook login that binds a Facebook account to the current player and rewards a
 * successful bind. The button logs out, logs in with read permissions, and closes the window.
 * LoginSuccess keeps the user id and requests /me, and GetBasicMsg sends BindFacebookMsg with that
 * id and the profile name. Each failure raises Win_ChangeHint.setleftPos before opening a hint, so
 * the hint uses its left position. When the bind reply reports success, ReciveMessage opens the
 * gifts window with one fixed item.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using Pk2Proto;
using Facebook.Unity;
using Facebook.Unity.Example;


/// <summary>
/// 设置整理安全账号弹框
/// </summary>
public class Win_SecureAccount : UIWindowBase
{
    Button facebookBtn;
    Text facebookBtnText;
    Button closeBtn1;
    Button closeBtn2;
    Text titleText;

    #region FacebookLogin
    /// <summary>
    /// Back Status and LastResponse, which hold text describing the latest Facebook response.
    /// </summary>
    string status = "Ready";
    string lastResponse = string.Empty;
    /// <summary>
    /// facebookId is filled by LoginSuccess and read by GetBasicMsg.
    /// </summary>
    string facebookId;
    string facebookName;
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

    #endregion


    #region OnOpen
    /// <summary>
    /// 窗口打开时激发
    /// </summary>
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        facebookBtn = transform.FindChildRecursive("FacebookBtn").GetComponent<Button>();
        facebookBtnText = transform.FindChildRecursive("FacebookBtnText").GetComponent<Text>();
        closeBtn1 = transform.FindChildRecursive("CloseBtn1").GetComponent<Button>();
        closeBtn2 = transform.FindChildRecursive("CloseBtn2").GetComponent<Button>();
        titleText = transform.FindChildRecursive("TitleText").GetComponent<Text>();
        titleText.text = Singleton<TextManager>.Instance["TXT_00785"];
        // Both close buttons run the same close call.
        closeBtn1.onClick.AddListener(
          delegate
              {
                  Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_SecureAccount");
              });
        closeBtn2.onClick.AddListener(
          delegate
          {
              Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_SecureAccount");
          });

        // The window is closed right after the login request starts, without waiting for its
        // result.
        facebookBtn.onClick.AddListener(delegate {

            FaceBookFun();
            Singleton<ViewManager>.Instance.CloseWindow("PlayerInfo/Win_SecureAccount");
        });
        facebookBtnText.text = Singleton<TextManager>.Instance["TXT_00265"];
    }
    #endregion

    public void FaceBookFun()
    {
        
        FB.LogOut();
        var perms = new List<string>() { "public_profile", "email", "user_friends" };
        FB.LogInWithReadPermissions(perms, LoginSuccess);
    }

    /// <summary>
    /// Checks the result in order: null, a non-empty Error, Cancelled, a non-empty RawResult, then
    /// empty. Only the RawResult branch moves on to the profile request.
    /// </summary>
    private void LoginSuccess(ILoginResult result)
    {
        if (result == null)
        {
            LastResponse = "Null Response\n";
            LogView.AddLog(LastResponse);
            // Must be set before OpenWindow, because Win_ChangeHint reads and clears it in OnOpen.
            Win_ChangeHint.setleftPos = true;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00467"]);
            return;
        }

        this.LastResponseTexture = null;

        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {
            Status = "Error - Check log for details";
            LastResponse = "Error Response:\n" + result.Error;
            Win_ChangeHint.setleftPos = true;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00467"]);
        }
        else if (result.Cancelled)
        {
            Status = "Cancelled - Check log for details";
            LastResponse = "Cancelled Response:\n" + result.RawResult;
            Win_ChangeHint.setleftPos = true;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00466"]);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Status = "Success - Check log for details";
            LastResponse = "Success Response:\n" + result.RawResult;
            // The /me reply reaches GetBasicMsg. ResultDictionary must contain user_id here, or
            // the indexer throws.
            FB.API("/me", HttpMethod.GET, GetBasicMsg);
            facebookId = Convert.ToString(result.ResultDictionary["user_id"]);
        }
        else
        {
            LastResponse = "Empty Response\n";
            Win_ChangeHint.setleftPos = true;
            Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00467"]);
        }
    }

    /// <summary>
    /// Finishes the bind. On a non-empty RawResult it sends the stored facebookId together with the
    /// name from the reply; failures use the same hints and flag as LoginSuccess.
    /// </summary>
    void GetBasicMsg(IGraphResult result)
    {
        if (result == null)
        {
            LastResponse = "Null Response\n";
            LogView.AddLog(LastResponse);
            Win_ChangeHint.setleftPos = true;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00467"]);
            return;
        }

        this.LastResponseTexture = null;
        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {
            Status = "Error - Check log for details";
            LastResponse = "Error Response:\n" + result.Error;
            Win_ChangeHint.setleftPos = true;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00467"]);
        }
        else if (result.Cancelled)
        {
            Status = "Cancelled - Check log for details";
            LastResponse = "Cancelled Response:\n" + result.RawResult;
            Win_ChangeHint.setleftPos = true;
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint", false, Singleton<TextManager>.Instance["TXT_00466"]);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Status = "Success - Check log for details";
            LastResponse = "Success Response:\n" + result.RawResult;
            BindFacebookMsg msg = new BindFacebookMsg();
            msg.Id = facebookId;
            // The name key must exist in ResultDictionary; Convert.ToString turns a null value
            // into an empty string.
            msg.Name = Convert.ToString(result.ResultDictionary["name"]);
            Singleton<Game>.Instance.SendExternalMsg(msg);
        }
        else
        {
            LastResponse = "Empty Response\n";
            Win_ChangeHint.setleftPos = true;
            Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00467"]);
        }
        
    }
    #region ReciveMessage
    /// <summary>
    /// 接受消息
    /// </summary>
    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        // Only the bind reply is handled; other opcodes go only to the base call.
        OPCODE_GAME code = message.OpCode();
        switch (code)
        {
            case OPCODE_GAME.OpBindFacebook:
                BindFacebookMsg msg = message as BindFacebookMsg;
                // A failed bind opens nothing.
                if (msg.Success)
                {
                    Win_RecieveGifts.setleftPos = true;
                    // The reward is a single gift item. The list and a null second argument are
                    // passed to Win_RecieveGifts.
                    VC_GiftItem item = new VC_GiftItem();
                    item.id = 10002;
                    item.number = 10;//10钻石
                    List <VC_GiftItem>  gifts = new List<VC_GiftItem>();
                    gifts.Add(item);
                    Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts",false, gifts,null);
                }
                break;
        }

    }
    #endregion
}

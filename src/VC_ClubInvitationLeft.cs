/*
 * Shows a club invitation from another player on the left side of the chat. SetParams binds the
 * widgets and then fills in the head, the name, the club flag layers with their colors, the nation
 * icon and the invitation text. A tap on the panel requests that club's data. Once ShowTime is
 * subscribed, Update refreshes the relative send time about once a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class VC_ClubInvitationLeft : MonoBehaviour
{
  
    RawImage head_image;// 头像图片
    Text name_text;//"名字"
    Image clubIcon_image;// 军团旗帜图标
    Image clubBgIcon_image;// 军团旗帜背景图

    Image nationIcon_image;//"国家图标"
    Text conten_text;// "约战内容"

    Text timeText;// 时间
    Button CheckButton;// 查看军团
    long ariveTimer;
    bool inited = false;
    TimerHandler ChatTimerHandler;


    /// <summary>
    /// This has no guard, so every SetParams call runs all the lookups again.
    /// </summary>
    void Initail()
    {
        head_image = transform.FindChildRecursive("headimage").GetComponent<RawImage>();
        name_text = transform.FindChildRecursive("Name").GetComponent<Text>();
        clubIcon_image = transform.FindChildRecursive("ClubFlag1").GetComponent<Image>();
        clubBgIcon_image = transform.FindChildRecursive("ClubFlag2").GetComponent<Image>();        
        nationIcon_image = transform.FindChildRecursive("NationIcon").GetComponent<Image>();
        conten_text = transform.FindChildRecursive("inviteText").GetComponent<Text>();
        timeText = transform.FindChildRecursive("Time").GetComponent<Text>();
        CheckButton = transform.FindChildRecursive("TapPanel").GetComponent<Button>(); 
    }

    /// <summary>
    /// 设置查看军团数据
    /// </summary>
    /// <param name="chatMsg">军团数据类</param>
    public void SetParams(Pk2Proto.ChatMsg chatMsg)
    {
        Initail();
        // No appearance data is passed, so the head is loaded from the HeadIcon path alone.
        Singleton<SpritePool>.Instance.SetHeadIcon(t => { head_image.texture = t; }, chatMsg.HeadIcon, null);

        name_text.text = chatMsg.Name;
        // Each sprite path is a folder plus an id from the message. SetNativeSize runs after the
        // sprites are assigned so that each image matches its new sprite's size.
        clubIcon_image.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Front/" + chatMsg.ClubIcon);
        clubBgIcon_image.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Back/" + chatMsg.ClubIconBg);
        clubIcon_image.SetNativeSize();
        clubBgIcon_image.SetNativeSize();
        clubIcon_image.color = Singleton<ClubIconInfo>.Instance.HexToColor(chatMsg.ClubIconColor);
        clubBgIcon_image.color = Singleton<ClubIconInfo>.Instance.HexToColor(chatMsg.ClubIconBgColor);
        CountryInfo.Instance().SetNationImage(nationIcon_image, chatMsg.NationIcon);
        StartCoroutine(SetContentText(chatMsg.MessageContent));
        ariveTimer = chatMsg.SendTime;
        // This makes ChatTimerHandler non-null, which starts the refresh in Update using
        // ariveTimer.
        ChatTimerHandler += ShowTime;
        // The lambda captures chatMsg, so a later tap sends that message's ClubId. Taps are
        // blocked by the same MaxStaNum check that OtherChatItem uses.
        CheckButton.onClick.AddListener(() => {
             if (Singleton<DataCenter>.Instance.MaxStaNum < 3)
             {
                 Singleton<ViewManager>.Instance.OpenWindow("Main/Win_TipBox", false, "3");
                 return;
             }
             Pk2Proto.OtherClubDataMsg msg = new Pk2Proto.OtherClubDataMsg();
             msg.ClubId = chatMsg.ClubId;
             Singleton<Game>.Instance.SendExternalMsg(msg);
        
        });
    }
    /// <summary>
    /// 显示时间
    /// </summary>
    /// <param name="time"></param>
    void ShowTime(long time)
    {

        long dTime = TimeHelper.utcNow - time ;// 当前时间
        string timeStr = TimeHelper.GetChatTimeStr(dTime);
        timeText.text = timeStr;
    }
    float timeTeb = 1;
    /// <summary>
    /// timeTeb starts at 1 so the first frame updates the time at once. Subtracting 1 carries any
    /// extra time into the next second.
    /// </summary>
    void Update()
    {
        if (ChatTimerHandler != null)
        {
            timeTeb += Time.deltaTime;
            if (timeTeb >= 1)
            {
                ChatTimerHandler(ariveTimer);
                timeTeb -= 1;
            }
        }
    }
    //设置聊天内容
    IEnumerator SetContentText(string content)
    {
        conten_text.text = content;
        yield return null;
        yield return null;
    }

   
}

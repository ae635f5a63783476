/*
 * Shows a club invitation on the right side of the chat. The name is a localized label, and the
 * row has no click action. Initail binds the widgets and moves the bubble horizontally using
 * Win_Chat's OffSizeWidth. SetParams fills in the flag, nation, text and head, and subscribing
 * ShowTime lets Update refresh the relative time about once a second.
 */
using UnityEngine;
using UnityEngine.UI;


public class VC_ClubInvitationRight : MonoBehaviour
{
    Win_Chat _winChatScript;
  
    RawImage head_image;// 头像图片
    Image myImage;
    Text name_text;//"名字"
    Image clubIcon_image;// 军团旗帜图标
    Image clubBgIcon_image;// 军团旗帜背景图

    Image nationIcon_image;//"国家图标"
    Text conten_text;// "约战内容"

    Text timeText;// 时间
    Button CheckButton;// 查看军团
    RectTransform thisRectTransform;

    long ariveTimer;
    bool inited = false;
    TimerHandler ChatTimerHandler;

    void Initail()
    {
        // This searches the whole scene, so a Win_Chat must already exist when SetParams runs.
        _winChatScript = GameObject.FindObjectOfType<Win_Chat>();
        myImage = transform.FindChildRecursive("footer").GetComponent<Image>();
        thisRectTransform = transform.FindChildRecursive(("Chat_Bg")).GetComponent<RectTransform>();
        head_image = transform.FindChildRecursive("headimage").GetComponent<RawImage>();
        name_text = transform.FindChildRecursive("MyNameText").GetComponent<Text>();
        clubIcon_image = transform.FindChildRecursive("ClubFlag1").GetComponent<Image>();
        clubBgIcon_image = transform.FindChildRecursive("ClubFlag2").GetComponent<Image>();
        nationIcon_image = transform.FindChildRecursive("NationIcon").GetComponent<Image>();
        conten_text = transform.FindChildRecursive("inviteText").GetComponent<Text>();
        timeText = transform.FindChildRecursive("Time").GetComponent<Text>();

        // x is OffSizeWidth minus the head width minus four footer widths. For example, 600 - 100
        // - 4 * 20 = 420. y and z keep their current values.
        thisRectTransform.localPosition = new Vector3(_winChatScript.OffSizeWidth- head_image.GetComponent<RectTransform>().rect.width -4* myImage.GetComponent<RectTransform>().rect.width,thisRectTransform.localPosition.y,thisRectTransform.localPosition.z);
    }
    /// <summary>
    /// 设置查看军团数据
    /// </summary>
    /// <param name="chatMsg">军团数据类</param>
    public void SetParams(Pk2Proto.ChatMsg chatMsg)
    {
        Initail();
        Singleton<SpritePool>.Instance.SetHeadIcon(t => { head_image.texture = t; }, chatMsg.HeadIcon, null);
        // The name is not taken from chatMsg. It is the localized text for this key.
        name_text.text =Singleton<TextManager>.Instance["TXT_00437"];
 
        clubIcon_image.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Front/" + chatMsg.ClubIcon);
        clubBgIcon_image.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Back/" + chatMsg.ClubIconBg);
        clubIcon_image.SetNativeSize();
        clubBgIcon_image.SetNativeSize();
        clubIcon_image.color = Singleton<ClubIconInfo>.Instance.HexToColor(chatMsg.ClubIconColor);
        clubBgIcon_image.color = Singleton<ClubIconInfo>.Instance.HexToColor(chatMsg.ClubIconBgColor);
        CountryInfo.Instance().SetNationImage(nationIcon_image, chatMsg.NationIcon);
         
        conten_text.text = chatMsg.MessageContent;

        ariveTimer = chatMsg.SendTime;

        // ShowTime is only called from Update, so the time label stays unset until the first
        // refreshing frame.
        ChatTimerHandler += ShowTime;
    }
    void ShowTime(long time)
    {

        long dTime = TimeHelper.utcNow - time;// 当前时间
        string timeStr = TimeHelper.GetChatTimeStr(dTime);

        timeText.text = timeStr;
    }
    float timeTeb = 1;
    /// <summary>
    /// timeTeb starts at 1, so the first frame fires right away and any leftover time carries into
    /// the next second.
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


}

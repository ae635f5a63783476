/*
 * Renders one incoming chat row. Child widgets are looked up by name once, and then SetParams
 * fills in the head texture, the name, the wrapped message text and the click actions. Sizes from
 * Unity's layout pass are only read two frames after they are requested. At that point the
 * coroutines set the row height and place the time label beside the name. Update then refreshes
 * the relative time about once a second. OnDestroy hands any head RenderTexture back to
 * HeadSculpture.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using Object = UnityEngine.Object;

public class OtherChatItem : MonoBehaviour 
{
    Button GotoClubInfoBtn;
    private RawImage headImage;
    private Button headBtn;
    private Text MyNameText;
    private Text ClubText;
    private Text chatContent;
    private Text timeText;
    private long MessageCameTime;   
    private Vector3[] corner = new Vector3[4];
    private RectTransform thisRectTransform;
    private TimerHandler ChatTimerHandler;
    private Camera uiCamera;
    private RectTransform TextRect;
    private ContentSizeFitter ContentFitter;
    private bool Inited;
    private int lines;
    private Canvas ParentCanvas;

    /// <summary>
    /// Runs its lookups only on the first call because of the inited flag. Every other method reads
    /// these fields, so this must run first, and SetParams does that.
    /// </summary>
    private void Init()
    {
        if (!inited)
        {
            inited = true;
            headBtn = transform.FindChildRecursive("Head").GetComponent<Button>();
            headImage = transform.FindChildRecursive("headimage").GetComponent<RawImage>();
            MyNameText = transform.FindChildRecursive("MyNameText").GetComponent<Text>();
            chatContent = transform.FindChildRecursive("ChatContentText").GetComponent<Text>();
            timeText = transform.FindChildRecursive("TimeText").GetComponent<Text>();
            thisRectTransform = transform.FindChildRecursive("Chat_Bg").GetComponent<RectTransform>();
            ParentCanvas = this.transform.GetComponentInParent<Canvas>();
            chatBg = transform.Find("Chat_Bg").GetComponent<RectTransform>();
            enterClubviewButton = chatBg.GetComponent<Button>();
            // The bubble stays unclickable unless SetParams enables it for a world-channel message
            // from a club member.
            enterClubviewButton.enabled = false;
        }
    }
  
    /// <summary>
    /// 设置聊天数据
    /// </summary>
    /// <param name="name">姓名</param>
    /// <param name="club">军队</param>
    /// <param name="content">聊天内容</param>
    /// <param name="time">聊天时间</param>
    public void SetParams(string headPath,string name, string club , string content , long time,uint useId,uint clubId,bool isWorld,Pk2Proto.EquipedAppearanceData appearanceData)
    {
        Init();
        userId = useId;

        // A clubId of 0 means the sender has no club, so the button keeps the disabled state that
        // Init gave it.
        if (clubId != 0 && isWorld) {
             enterClubviewButton.enabled = true;
             enterClubviewButton.onClick.AddListener(() =>
             {
                 if (Singleton<DataCenter>.Instance.MaxStaNum < 3)
                 {
                     Singleton<ViewManager>.Instance.OpenWindow("Main/Win_TipBox", false, "3");
                     return;
                 }
                 Pk2Proto.OtherClubDataMsg msg = new Pk2Proto.OtherClubDataMsg();
                 msg.ClubId = clubId;
                 Singleton<Game>.Instance.SendExternalMsg(msg);
             });
        }

        // Stored so that OnEnable can lay out the time label again with the same send time.
        timeer = time;
        // Wraps the text to half the parent canvas width. For example, a canvas 1080 wide gives a
        // width of 540, and the 1 * factor changes nothing.
        string bufferString = StringHelper.StringAutoNewline(content, (int)(1 * (ParentCanvas.GetComponent<RectTransform>().rect.width / 2)), chatContent, 100);

        char[] chars = bufferString.ToCharArray();
        // Each '\n' and each '\r' counts on its own, so a "\r\n" pair adds 2 to lines.
        foreach(char c in chars)
        {
            if (c == '\n' || c=='\r')
            {
                lines++;
            }
        }
        // Subscribing ShowTime makes ChatTimerHandler non-null. That is what turns on the
        // per-second refresh in Update, which passes MessageCameTime.
        ChatTimerHandler += ShowTime;
        MessageCameTime = time;
        // There are three head sources. A path that FaceBook.IsFaceBook accepts is loaded with no
        // appearance data. The local player's own id uses HeadSculpture's shared texture. Anyone
        // else is loaded with appearanceData.
        if (FaceBook.IsFaceBook(headPath))
        {
            Singleton<SpritePool>.Instance.SetHeadIcon(t =>
           {
               headImage.texture = t;
           }, headPath, null);
        } else if (useId == Singleton<DataCenter>.Instance.MyId) {
            headImage.texture = HeadSculpture.Instance.myHeadRt;
        } else {
            Singleton<SpritePool>.Instance.SetHeadIcon(t =>
            {
                    headImage.texture = t;
            }, headPath, appearanceData);
        }
        chatContent.text = bufferString;
        StartCoroutine(ShowContentText());

        // With a club the result looks like "A[C]    ", including the four trailing spaces, which
        // add to the measured name width that ShowTime uses.
        if (!string.IsNullOrEmpty(club))
            MyNameText.text = name+"["+club+"]"+"    ";
        else
            MyNameText.text = name;

        // The lambda captures useId, so a click asks the server for that sender's details.
        headBtn.onClick.AddListener(() =>
        {
            Pk2Proto.PlayerDetailedInfoMsg msg = new Pk2Proto.PlayerDetailedInfoMsg();
            msg.UserId = useId;
            Singleton<Game>.Instance.SendExternalMsg(msg);
        });
        // Both labels stay hidden until ShowTime has placed the time label, and ShowTime turns
        // them both on again.
        timeText.gameObject.SetActive(false);
        MyNameText.gameObject.SetActive(false);

        StartCoroutine(ShowTimeText(timeer));
    }
    long timeer = 0;

    /// <summary>
    /// Unity stops coroutines when an object is disabled, so this re-runs both layout passes
    /// whenever the row becomes active again.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(ShowContentText());
        StartCoroutine(ShowTimeText(timeer));
    }
    /// <summary>
    /// Two frames pass before the rect heights are read. The root then gets the time label height
    /// plus the bubble height, for example 30 + 120 = 150.
    /// </summary>
    IEnumerator ShowContentText()
    {
        yield return null;
        yield return null;

        float chatBgHeight = chatBg.GetComponent<RectTransform>().rect.height;
        float textHeight = timeText.GetComponent<RectTransform>().rect.height;
        
        transform.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, textHeight + chatBgHeight);
            
    }

    RectTransform chatBg;
    Button enterClubviewButton;
    /// <summary>
    /// Waits the same two frames as ShowContentText before it measures the labels.
    /// </summary>
    IEnumerator ShowTimeText(long time)
    {
        yield return null;
        yield return null;
        ShowTime(time);
    }
    IEnumerator SetTextFit()
    {
        yield return null;
        TextRect.GetWorldCorners(corner);
        var worldLeftTop = corner[1];//[1]Left Top,[2]Right top
        var ScreenPosition = uiCamera.WorldToScreenPoint(worldLeftTop);
        if (ScreenPosition.x < 2f * (Screen.width / 3f))
        {
            ContentFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
            TextRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 2f * (Screen.width / 3f));
            TextRect.gameObject.SetActive(true);
        }
        else
        {
            TextRect.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 显示服务器传输过来的时间
    /// </summary>
    /// <param name="time">时间</param>
    void ShowTime(long time)
    {
        long dTime = TimeHelper.utcNow - time;
        string timeStr = TimeHelper.GetChatTimeStr(dTime);
        timeText.text = timeStr;

        var myNameRect = MyNameText.GetComponent<RectTransform>();
        var myNameWidth = myNameRect.rect.width;
        var timeRect = timeText.GetComponent<RectTransform>();
        timeRect.pivot = Vector2.zero;
        var chatBgWidth = chatBg.rect.width;
        var timeWidth = timeRect.rect.width;

        // If the name, the time and the name offset fit inside the bubble, the time is
        // right-aligned with a margin of 10. For example, a bubble 500 wide and a time 80 wide
        // give x = 410. Otherwise the time goes just after the name, so a name at x 20 that is 300
        // wide gives x = 330.
        if (myNameWidth + timeWidth + Math.Abs(myNameRect.anchoredPosition.x) < chatBgWidth)
        {
            float x = chatBgWidth - timeWidth - 10;
            Vector2 pos = timeRect.anchoredPosition;
            pos = new Vector2(x, pos.y);
            timeRect.anchoredPosition = pos;
        }
        else
        {
            float x = myNameRect.anchoredPosition.x + myNameRect.rect.width + 10;
            Vector2 pos = timeRect.anchoredPosition;
            pos = new Vector2(x, pos.y);
            timeRect.anchoredPosition = pos;
        }

        timeText.gameObject.SetActive(true);
        myNameRect.gameObject.SetActive(true);
    }
    /// <summary>
    /// 更新计时器
    /// </summary>
    float timeTeb = 1;
    /// <summary>
    /// timeTeb starts at 1, so the first frame fires right away. After that, subtracting 1 keeps
    /// the leftover time. For example, 0.4 + 0.4 + 0.3 fires at 1.1 and carries 0.1 forward.
    /// </summary>
    void Update()
    {
        if (ChatTimerHandler != null)
        {
            timeTeb += Time.deltaTime;
            if (timeTeb >= 1)
            {
                ChatTimerHandler(MessageCameTime);
                timeTeb -= 1;
            }
        }

    }

    void OnDisable()
    {
    }

    /// <summary>
    /// 释放头像渲染纹理
    /// </summary>
    void OnDestroy()
    {
        // Only a head held as a RenderTexture is released, and it is released under the userId
        // stored by SetParams.
        var headRt = headImage.texture as RenderTexture;
        if (headRt != null) {
            HeadSculpture.Instance.Release(headRt,userId);
        }
    }

    private bool inited = false;

    private uint userId = 0;
}

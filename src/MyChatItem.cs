/*
 * Displays one chat row for a message the local player sent. SetParams finds the row's child
 * widgets, wraps the text, sets the avatar and starts coroutines that wait a few frames for
 * Unity's layout before measuring sizes. ShowTime writes the relative send time and places it next
 * to the name label. Update then calls it about once a second through ChatTimerHandler. OnEnable
 * restarts the layout coroutines, which Unity stops when the object is deactivated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 聊天头像
/// 负责聊天时自己发送的消息
/// </summary>
public class MyChatItem : MonoBehaviour
{
    private RawImage headImage;                  //头像
    private Image headBg;                        //头像背景
    private Image myImage;
    private Text MyNameText;                    //我的名字组件，社团聊天时才激活
    private Text ClubText;                      //社团文字，社团聊天时激活
    private Text chatContent;                   //聊天内容
    private Text timeText;                      //聊天时间组件
    /// <summary>
    /// The send time passed to each once-per-second refresh.
    /// </summary>
    private long MessageCameTime;
    private RectTransform thisRectTransform;    //聊天气泡
    private TimerHandler ChatTimerHandler;
    private Canvas ParentCanvas;                //获取到父Canvas UICamera组件
    private Camera uiCamera;                    //获取到父UICamera组件
    /// <summary>
    /// Reused buffer filled by GetWorldCorners in Unity's order: bottom-left, top-left, top-right,
    /// bottom-right.
    /// </summary>
    private Vector3 []corner = new Vector3[4];  //聊天气泡四个角

    private RectTransform TextRect;
    private ContentSizeFitter ContentFitter;
    private bool Inited = false;
    private bool inited;

    #region 聊天时间刷新
    /// <summary>
    /// Starts at 1, so the first frame after a handler is attached refreshes at once.
    /// </summary>
    private float timeTeb = 1f;
    #endregion

    int lines;

    RectTransform chatBg;
    private Button enterClubviewButton;

    /// <summary>
    /// Keeps the send time so that OnEnable can lay out the time text again.
    /// </summary>
    long timer;

    private void Init()
    {
        if (!Inited)
        {
            inited = true;
            float viewWidth;
            // The width comes from the club chat window when it is open, otherwise from the main
            // chat window (also opened over the club view, from its invite row).
            if (FindObjectOfType<Win_ClubChat>() != null)
            {
                viewWidth = FindObjectOfType<Win_ClubChat>().OffSizeWidth;
            }
            else
            {
                viewWidth = FindObjectOfType<Win_Chat>().OffSizeWidth;
            }
            ParentCanvas = GetComponentInParent<Canvas>();

            headImage = transform.FindChildRecursive("headimage").GetComponent<RawImage>();
            myImage = transform.FindChildRecursive("MyImage").GetComponent<Image>();
            headBg = transform.FindChildRecursive("Head").GetComponent<Image>();

            MyNameText = transform.FindChildRecursive("MyNameText").GetComponent<Text>();
            chatContent = transform.FindChildRecursive("ChatContentText").GetComponent<Text>();
            timeText = transform.FindChildRecursive("TimeText").GetComponent<Text>();

            thisRectTransform = transform.FindChildRecursive("Chat_Bg").GetComponent<RectTransform>();

            // Right-aligns the bubble. Example: with a view 700 wide, a head background 80 wide
            // and MyImage 20 wide, x = 700 - 80 - 4 * 20 = 540.
            thisRectTransform.localPosition = new Vector3(viewWidth - headBg.GetComponent<RectTransform>().rect.width - 4 * myImage.GetComponent<RectTransform>().rect.width, thisRectTransform.localPosition.y, thisRectTransform.localPosition.z);
            chatBg = transform.Find("Chat_Bg").GetComponent<RectTransform>();
            enterClubviewButton = chatBg.GetComponent<Button>();
            // The bubble's button is disabled, so tapping one's own message does nothing.
            enterClubviewButton.enabled = false;
        }
        
    }

    public void SetParams(string headPath, string name, string club, string content, long time, uint clubId, bool isWorld)
    {
        Init();
        timer = time;
        // Wraps the content at half the parent canvas width, for example 540 on a canvas 1080
        // wide.
        string str = StringHelper.StringAutoNewline(content, (int)(1.0f * (ParentCanvas.GetComponent<RectTransform>().rect.width / 2)), chatContent, 100);
        char[] dst = str.ToCharArray();
        // Each '\n' and each '\r' counts once, so a "\r\n" break adds 2.
        foreach (char n in dst)
        {
            if (n == '\n' || n == '\r')
            {
                lines++;
            }
        }
        // Subscribes ShowTime to the timer that Update calls about once a second.
        ChatTimerHandler += ShowTime;//将聊天调用
        MessageCameTime = time;         //聊天信息产生时间

        // Facebook avatars load asynchronously through SpritePool and appear once the callback
        // runs; other rows use the shared myHeadRt texture.
        if(FaceBook.IsFaceBook(headPath))
        {
            Singleton<SpritePool>.Instance.SetHeadIcon((Texture t) =>
            {
                headImage.texture = t;
            }, headPath);
        }
        else
        {
            headImage.texture = HeadSculpture.Instance.myHeadRt;
        }
        chatContent.text = str; //聊天内容
        StartCoroutine(ShowContentText());

        //当前消息所属的类型
        if (!string.IsNullOrEmpty(club))
        {
            MyNameText.text = (string)Singleton<TextManager>.Instance["TXT_00437"];
        }
        else
        {
            MyNameText.text = (string)Singleton<TextManager>.Instance["TXT_00437"];
        }

        // Both labels stay hidden until ShowTime has positioned them and turns them on.
        timeText.gameObject.SetActive(false);
        MyNameText.gameObject.SetActive(false);

        StartCoroutine(ShowTimeText(time));
    }
    void OnEnable()
    {
        StartCoroutine(ShowContentText());
        StartCoroutine(ShowTimeText(timer));
    }
    /// <summary>
    /// Waits three frames so the labels have their laid-out widths before ShowTime measures them.
    /// </summary>
    IEnumerator ShowTimeText(long time)
    {
        yield return null;
        yield return null;
        yield return null;
        ShowTime(time);
    }
    IEnumerator ShowContentText()
    {
        yield return null;
        yield return null;
        float chatBgHeight = chatBg.GetComponent<RectTransform>().rect.height;
        float textHeight = timeText.GetComponent<RectTransform>().rect.height;

        // Sets the row height to the bubble height plus the time label height, so the list
        // reserves room for both.
        transform.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, textHeight + chatBgHeight);
    }

    //超过大于对话框最大宽度,刷新文字高度,设置自动适应
    IEnumerator SetTextFit()
    {
        yield return null;
        TextRect.GetWorldCorners(corner);
        Vector3 worldLeftTop = corner[1];
        Vector3 ScreenPosition = uiCamera.WorldToScreenPoint(worldLeftTop);
        // Example: on a screen 1080 wide, text whose left edge lies left of x = 720 gets a fixed
        // width of 720.
        if (ScreenPosition.x < 2f * (Screen.width / 3f))
        {
            ContentFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
            TextRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 2f * (Screen.width / 3f));
            TextRect.gameObject.SetActive(true);
        }
        else
        {
            //重置消息
            TextRect.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 计算显示聊天时间
    /// </summary>
    private void ShowTime(long time)
    {
        long nowTime = TimeHelper.utcNow;
        long timeSpan = nowTime - time;
        string timeStr = TimeHelper.GetChatTimeStr(timeSpan);
        timeText.text = timeStr;

        RectTransform first = MyNameText.GetComponent<RectTransform>();
        float width1 = first.rect.width;
        RectTransform second = timeText.GetComponent<RectTransform>();
        second.pivot = Vector2.one;
        float width2 = second.rect.width;
        float width3 = chatBg.rect.width;

        // Example: with a name 100 wide at x = -20, a time label 60 wide and a bubble 300 wide,
        // 180 < 300, so the time goes to x = -(300 - 60 - 6) = -234. With a bubble 150 wide, the
        // else branch gives x = -(20 + 100 + 10) = -130.
        if (width1 + width2+System.Math.Abs(first.anchoredPosition.x) < width3)
        {
            float anchorPos = width3 - width2 - 6;
            Vector2 newPos = second.anchoredPosition;
            newPos = new Vector2(-anchorPos, newPos.y);
            second.anchoredPosition = newPos;
        }
        else
        {
            float anchorPos = Mathf.Abs(first.anchoredPosition.x) + first.rect.width + 10;
            Vector2 newPos = second.anchoredPosition;
            newPos = new Vector2(-anchorPos, newPos.y);
            second.anchoredPosition = newPos;
        }
        timeText.gameObject.SetActive(true);
        first.gameObject.SetActive(true);
    }

    void Update()
    {
        //聊天消息的时间刷新
        if (ChatTimerHandler != null)
        {
            timeTeb += Time.deltaTime;
            if (timeTeb >= 1f)
            {
                ChatTimerHandler(MessageCameTime);
                // Subtracting 1 keeps the leftover time. After a 2.5 s frame, 1.5 remains, so the
                // time refreshes again on the next frame.
                timeTeb--;
            }
        }
    }

    void OnDisable()
    {
    }
}

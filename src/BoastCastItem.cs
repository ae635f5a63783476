/*
 * Shows one broadcast message and how long ago it arrived. SetParams wraps the text and stores the
 * arrival time. Once the handler is attached, Update refreshes the time label about once a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoastCastItem : MonoBehaviour
{
    Text contentText;
    Text timeText;
    TimerHandler ChatTimerHandler;
    long MessageCameTime;
    Canvas ParentCanvas;
    bool inited;
    float timeTeb = 1;

    /// <summary>
    /// Lookups run once, on the first SetParams, and the inited flag guards against repeating them.
    /// </summary>
    void Init()
    {
        if (!inited)
        {
            inited = true;
            contentText = transform.FindChildRecursive("contentText").GetComponent<Text>();
            timeText = transform.FindChildRecursive("TimeText").GetComponent<Text>();
            ParentCanvas = transform.GetComponentInParent<Canvas>();
        }
    }

    public void SetParams(string content, long time)
    {
        Init();
        // The wrap width is two fifths of the parent canvas width; a canvas 1080 wide gives 432.
        var newStr = StringHelper.StringAutoNewline(content, (int)(2.0f * (ParentCanvas.GetComponent<RectTransform>().rect.width / 5.0f)), contentText, 300);

        contentText.text = newStr;

        MessageCameTime = time;
        ChatTimerHandler += ShowTime;
    }

    void ShowTime(long time)
    {
        var vS = TimeHelper.utcNow - time;
        var strTime = TimeHelper.GetChatTimeStr(vS);

        timeText.text = strTime;
    }

    void Update()
    {
        if (ChatTimerHandler != null)
        {
            // timeTeb starts at 1, so the first Update after SetParams shows the time at once.
            // Subtracting 1 instead of zeroing keeps the leftover fraction of a second.
            timeTeb += Time.deltaTime;
            if (timeTeb >= 1)
            {
                ChatTimerHandler(MessageCameTime);
                timeTeb--;
            }
        }

    }

    private void OnDisable()
    {
    }
}

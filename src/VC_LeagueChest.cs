/*
 * Shows the league chest in one of three active states chosen from the chest record: ready to
 * open, a progress bar toward the next chest, or a cooldown timer. SetParams finds the UI once,
 * takes the league id and calls onStateUpdate, which copies the record fields and picks the state.
 * onSecondTick updates the cooldown countdown, re-runs onStateUpdate when it expires, and forwards
 * each tick to the info panel. Clicking while accumulating shows the panel, and clicking while
 * openable opens the chest and reports a GetVictoryChest task.
 */
using UnityEngine;
using UnityEngine.UI;

public class VC_LeagueChest : VC_BaseChest {

   

    const string CAN_OPEN_IMAGE_PATH = ResourcePath.Icon_Chest02_2;
    const string COOL_DOWN_IMAGE_PATH = "UI/Icons/Icon_Chest00";
    public enum State
    {
        ACCUMULATING,
        CAN_OPEN,
        COOL_DOWNING,
        UNINIT
    }
    State state = State.UNINIT;

    Text ballCountText;

    Text remainText;

    RectTransform bgRectTF;
    float bgWidth;

    RectTransform frontImageRectTF;

    Text nameText;

    Button chestButton;
    Image icon;

    Image timeImage;

    Text timerText;
    Text time_Text;
    Text openTipText;
    Animator chestBgAnimator;
    /// <summary>
    /// Copied from chestRecord in onStateUpdate; between updates, only league_next_time is read, by
    /// the tick.
    /// </summary>
    int league_goal_diff_count;
    long league_next_time;
    int league_owned_count;
    int league_today_can_gained_count;
    uint id;
    LeagueChestInfoShow chestInfoShow;

    /// <summary>
    /// Ensures lookups and the click listener registration run once per instance.
    /// </summary>
    bool finded = false;
    void FindUI()
    {
        chestInfoShow = transform.parent.parent.parent.parent.parent.FindChildRecursive("LeagueChestInfoShow").GetComponent<LeagueChestInfoShow>();
        chestBgAnimator = transform.FindChildRecursive("ChestBGImage").GetComponent<Animator>();
        chestBgAnimator.gameObject.SetActive(false);
        openTipText = transform.FindChildRecursive("OpenTipText").GetComponent<Text>();
        openTipText.text = TextManager.Instance["TXT_00113"];
        openTipText.gameObject.SetActive(false);

        ballCountText = transform.FindChildRecursive("BallCountText").GetComponent<Text>();
        timerText = transform.FindChildRecursive("TimerText").GetComponent<Text>();
        time_Text = timerText.transform.FindChildRecursive("Text").GetComponent<Text>();
        time_Text.text = TextManager.Instance["TXT_00595"];
        // remainText and timerText refer to the same Text, so writes through either change one
        // label.
        remainText = timerText;
        remainText.transform.gameObject.SetActive(false);
        frontImageRectTF = transform.FindChildRecursive("FrontImage") as RectTransform;
 
        nameText = transform.FindChildRecursive("nameText").GetComponent<Text>();
        bgRectTF = transform.FindChildRecursive("BGImage").GetComponent<RectTransform>();
        // The width is captured once and serves as the full-bar width when scaling progress.
        bgWidth = bgRectTF.rect.width;
        timeImage = transform.FindChildRecursive("TimerImage").GetComponent<Image>();
        icon = transform.FindChildRecursive("ChestIcon").GetComponent<Image>();
        icon.sprite = ResourceManager.Instance.Load<Sprite>("UI/Icons/Icon_Chest02_2");
        chestButton = transform.GetComponent<Button>();
        chestButton.onClick.AddListener(OnButtonClick);
        // Places the rotating lights on the icon's position.
        chestBgAnimator.transform.position = icon.transform.position;
        ToUninitState();
    }
    public void SetParams () {
        if (!finded)
        {
            finded = true;
            FindUI();
        }
        id = ChestManager.Instance.getLeagueId();
        // id must be assigned before onStateUpdate, which ignores other ids.
        onStateUpdate(id, TimeHelper.utcNow);
        nameText.text = ChestManager.Instance.getChestName(ChestManager.Instance.getLeagueId());

    }

    public override void Init()
    {
        
    }

    /// <summary>
    /// Clicks in COOL_DOWNING and UNINIT do nothing.
    /// </summary>
    void OnButtonClick ()
    {
        switch (state)
        {
            case State.ACCUMULATING:
                {
                    chestInfoShow.ToAccumulatingState(id);
                    chestInfoShow.Show();
                }
                break;
            case State.CAN_OPEN:
                {
                    Debug.LogError(ChestManager.Instance.getLeagueId()+ "       LeagueID");
                    ChestManager.Instance.OpenChest(ChestManager.Instance.getLeagueId(), -1);
                    Pk2Proto.TaskOnCompleting request = new Pk2Proto.TaskOnCompleting();
                    request.Count = 1;
                    request.OnCompletingTask = Pk2Proto.TaskType.GetVictoryChest;
                    Game.Instance.SendExternalMsg(request);
                }
                break;
            case State.COOL_DOWNING:
                break;
            case State.UNINIT:
                break;
            default:
                break;
        }
    }

    public override void onSecondTick(long now)
    {
        base.onSecondTick(now);

        // Computed every tick but used only while cooling down; next time 5000 with now 4700 shows
        // 300.
        long leftTime = league_next_time - now;
        if (state == State.COOL_DOWNING)
        {
            if (leftTime > 0)
            {
                if (bgRectTF != null)
                {
                    bgRectTF.gameObject.SetActive(false);
                }
                if (remainText != null)
                {
                    remainText.text = TimeHelper.getTimeStr2(leftTime);
                }
            }
            else
            {
                // Re-reads the record on expiry. If it still offers nothing, the state returns to
                // cooldown with a non-positive time, and the next tick repeats this step.
                onStateUpdate(id, now);
            }
        }
        // Forwarded every tick, whatever the state.
        chestInfoShow.onSecondTick(now);
    }

    public override void onStateUpdate(uint id, long now)
    {
        if (this.id != id)
        {
            return;
        }
        league_goal_diff_count = ChestManager.Instance.chestRecord.league_goal_diff_count;
        league_today_can_gained_count = ChestManager.Instance.chestRecord.league_today_can_gained_count;
        league_next_time = ChestManager.Instance.chestRecord.league_next_time;
        league_owned_count = ChestManager.Instance.chestRecord.league_owned_count;
        long leftTime = league_next_time - now;

        // An owned chest takes priority over progress, and progress over cooldown: owned 1 with
        // nothing gainable still gives CAN_OPEN.
        if (league_owned_count > 0)
        {
            state = State.CAN_OPEN;
            ToCanOpenState();
        }
        else if (league_today_can_gained_count > 0)
        {
            state = State.ACCUMULATING;
            ToAccumulatingState();
            // ratio is the goal difference over its cost; 3 of 5 gives 0.6, so the front bar is
            // 0.6 × bgWidth wide.
            float ratio = ((float)ChestManager.Instance.chestRecord.league_goal_diff_count / (float)ChestManager.league_goal_diff_cost);
            frontImageRectTF.sizeDelta = new Vector2(ratio * bgWidth, frontImageRectTF.rect.height);
            // Produces text such as " 3/5", with a leading space.
            ballCountText.text = " " + ChestManager.Instance.chestRecord.league_goal_diff_count + "/" + ChestManager.league_goal_diff_cost;
        }
        else
        {
            state = State.COOL_DOWNING;
            ToCoolDownState();
            remainText.transform.gameObject.SetActive(true);
            bgRectTF.gameObject.SetActive(false);
            remainText.text = TimeHelper.getTimeStr2(leftTime);
        }
    }

    /// <summary>
    /// The background is hidden and then shown again, so it ends up visible.
    /// </summary>
    void ToUninitState()
    {
        bgRectTF.gameObject.SetActive(false);
        chestBgAnimator.gameObject.SetActive(false);
        openTipText.gameObject.SetActive(false);
        timeImage.gameObject.SetActive(false);
        bgRectTF.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the bar and its background and left-aligns the shared timer label.
    /// </summary>
    void ToAccumulatingState()
    {
        bgRectTF.gameObject.SetActive(true);
        frontImageRectTF.gameObject.SetActive(true);
        remainText.alignment = TextAnchor.MiddleLeft;
        chestBgAnimator.gameObject.SetActive(false);
        openTipText.gameObject.SetActive(false);
        timeImage.gameObject.SetActive(false);
        bgRectTF.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the bar and timer image and starts the rotating lights with the open tip.
    /// </summary>
    void ToCanOpenState()
    {
        bgRectTF.gameObject.SetActive(false);
        chestBgAnimator.gameObject.SetActive(true);
        chestBgAnimator.Play("rotatinglights01");
        openTipText.gameObject.SetActive(true);
        bgRectTF.gameObject.SetActive(false);
        timeImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the timer image and label and hides the bar; onStateUpdate sets the time text right
    /// after this.
    /// </summary>
    void ToCoolDownState()
    {
        frontImageRectTF.gameObject.SetActive(false);
        remainText.transform.gameObject.SetActive(true);
        bgRectTF.gameObject.SetActive(false);
        chestBgAnimator.gameObject.SetActive(false);
        openTipText.gameObject.SetActive(false);
        timeImage.gameObject.SetActive(true);

    }


}

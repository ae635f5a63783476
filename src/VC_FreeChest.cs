/*
 * Runs a free-chest button through display states chosen from ChestManager's record of owned and
 * opened counts. SetParam looks up the UI once, reads the free chest id and calls onStateUpdate.
 * onStateUpdate copies the record, picks a state, switches visibility and ticks once. onSecondTick
 * counts down to the next unlock and calls GainChest when the time runs out. A click either opens
 * the info panel or plays a video ad, and finishing the ad opens the chest and reports a task.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class VC_FreeChest : VC_BaseChest {
    public enum State
    {
        NO_CHEST,
        ONE_CHEST,
        TWO_CHEST,
        OVER,
        UNINIT,
    }
    /// <summary>
    /// Stays UNINIT until onStateUpdate matches one of its branches; while UNINIT, each tick
    /// retries onStateUpdate.
    /// </summary>
    State state = State.UNINIT;

    const string NO_CHEST_IMAGE = "UI/Icons/Icon_Chest00";
    const string ONE_CHEST_IMAGE = ResourcePath.Icon_Chest02;
    const string TWO_CHEST_IMAGE = ResourcePath.Icon_Chest01;
    const string OVER_IMAGE = "UI/Icons/Icon_Chest00";

    Text nameText;
    Text remainTimeText;
    Text remainShowText;
    Text openNowText;
    Text canOpenTip;
    Tweener openTweener;
    Button chestButton;
    Image icon;
    Text ownedCountText;
    Animator chestBgAnimator;

    /// <summary>
    /// Copies of the chest record, refreshed only in onStateUpdate; the tick logic reads these
    /// copies, not the live record.
    /// </summary>
    int free_opened_count;
    long free_last_time;
    int free_owner_count;
    uint free_id;
    FreeChestInfoShow chestInfoShow;

    /// <summary>
    /// Ensures lookups and the click listener registration happen once per instance; without it,
    /// each SetParam would add another listener.
    /// </summary>
    bool finded = false;
    void FindUI()
    {
        // Finds the info panel by climbing five parents and then searching down, so a change in
        // hierarchy depth breaks this lookup.
        chestInfoShow = transform.parent.parent.parent.parent.parent.FindChildRecursive("FreeChestInfoShow").GetComponent<FreeChestInfoShow>();
        chestBgAnimator = transform.FindChildRecursive("ChestBGImage").GetComponent<Animator>();
        chestBgAnimator.gameObject.SetActive(false);
        remainTimeText = transform.FindChildRecursive("RemainTimeText").GetComponent<Text>();
        remainShowText = remainTimeText.transform.FindChildRecursive("RemainShowText").GetComponent<Text>();
        canOpenTip = transform.FindChildRecursive("OpenTipText").GetComponent<Text>();
        canOpenTip.text = TextManager.Instance["TXT_00111"];
        nameText = transform.FindChildRecursive("nameText").GetComponent<Text>();
        canOpenTip.gameObject.SetActive(true);
        ownedCountText = transform.FindChildRecursive("OwnedCountText").GetComponent<Text>();
        Transform iconTrans = transform.FindChildRecursive("ChestIcon");
        icon = iconTrans.GetComponent<Image>();
        chestButton = transform.GetComponent<Button>();
        chestButton.onClick.AddListener(OnClickChestButton);

        // free_id still holds its default here, because SetParam assigns it only after FindUI
        // returns.
        ToUninitState();
    }

    public override void Init()
    {
       
    }

    public void SetParam()
    {
        if (!finded)
        {
            finded = true;
            FindUI();
        }
        // Must be set before onStateUpdate, which ignores ids that differ from free_id.
        free_id = ChestManager.Instance.getFreeId();
        onStateUpdate(free_id, TimeHelper.utcNow);
        nameText.text = ChestManager.Instance.getChestName(ChestManager.Instance.getFreeId());
    }

    /// <summary>
    /// In the no-chest and over states, a click shows the info panel with the current countdown
    /// text. With one or two chests it plays a video, but only if the info panel was found.
    /// </summary>
    void OnClickChestButton()
    {
        long now = TimeHelper.utcNow;
        switch (state)
        {
            case State.NO_CHEST:
                {
                    if (chestInfoShow != null)
                    {
                        chestInfoShow.ToNoChest(remainTimeText.text);
                        chestInfoShow.Show();
                    }
                }
                break;
            case State.ONE_CHEST:
                {
                    if (chestInfoShow != null) {
                        WatchVideo();
                    }
                }
                break;
            case State.TWO_CHEST:
                {
                    if (chestInfoShow != null)
                    {
                        WatchVideo();
                    }
                }
                break;
            case State.OVER:
                {
                    if (chestInfoShow != null)
                    {
                        chestInfoShow.ToOverChest(remainTimeText.text);
                        chestInfoShow.Show();
                    }
                }
                break;
            case State.UNINIT:
                break;
            default:
                break;
        }
    }
    public override void onSecondTick(long now)
    {

        long leftTime = 0;
        // Refreshed every tick so that onStateUpdate calls are compared against the current free
        // id.
        free_id = ChestManager.Instance.getFreeId();
        switch (state)
        {
            case State.NO_CHEST:
                {
                    // The countdown runs only while opened plus owned is below three and owned is
                    // below two. Since owned is 0 in this state, this means fewer than three
                    // opened.
                    if (free_opened_count + free_owner_count < 3 && free_owner_count < 2)
                    {
                        // Remaining time is the unlock duration minus the time since the last
                        // grant. Example: unlock 3600, last 1000, now 4000 gives 3600 − 3000 = 600
                        // left.
                        leftTime = ChestManager.Instance.getUnlockTime(free_id) - (now - free_last_time);
                        if (leftTime > 0)
                        {
                            if (remainTimeText != null)
                            {
                                remainTimeText.text = TimeHelper.getTimeStr2(leftTime);
                            }
                            if (remainShowText != null)
                            {
                                remainShowText.text = TextManager.Instance["TXT_00595"];
                            }
                        }
                        else
                        {
                            // This branch does not change the state itself; the display moves on
                            // only when onStateUpdate runs again for this id.
                            ChestManager.Instance.GainChest(free_id);
                        }
                    }
                    // Runs on every tick in this state, even when the countdown was skipped, so
                    // the panel repeats whatever text the label last held.
                    chestInfoShow.onSecondTick(remainTimeText.text);
                }
                break;
            case State.ONE_CHEST:
                {
                    // With one chest owned, the next unlock keeps counting only while fewer than
                    // two have been opened. When that time runs out, another chest is granted.
                    if (free_opened_count == 2)
                    {

                    }
                    else if (free_opened_count < 2)
                    {
                        leftTime = ChestManager.Instance.getUnlockTime(free_id) - (now - free_last_time);
                        if (leftTime <= 0)
                        {
                            ChestManager.Instance.GainChest(free_id);
                        }
                    }
                }
                break;
            case State.TWO_CHEST:
                {
                    if (free_opened_count == 0)
                    {

                    }
                    else if (free_opened_count == 1)
                    {

                    }
                }
                break;
            case State.OVER:
                {
                    // Counts down to the shared reset time rather than to a per-chest unlock time.
                    leftTime = ChestManager.next_reset_free_time - now;
                    remainTimeText.text = TimeHelper.getTimeStr2(leftTime);
                    remainShowText.text = TextManager.Instance["TXT_00595"];
                }
                break;
            case State.UNINIT:
                {
                    // onStateUpdate calls back into onSecondTick only when a branch matches. That
                    // happens after the state has left UNINIT, so the mutual calls stop there.
                    onStateUpdate(free_id, now);
                }
                break;
            default:
                break;
        }
    }


    public override void onStateUpdate(uint id, long now)
    {
        
        // Notifications for other chest ids are ignored.
        if (free_id != id)
        {
            return;
        }
        free_last_time = ChestManager.Instance.chestRecord.free_last_time;
        free_opened_count = ChestManager.Instance.chestRecord.free_opened_count;
        free_owner_count = ChestManager.Instance.chestRecord.free_owner_count;
        // owned 0 with opened below 3 gives NO_CHEST, owned 0 with opened 3 gives OVER, owned 1
        // gives ONE_CHEST, and owned 2 gives TWO_CHEST. Any other combination, such as opened 4
        // with none owned, leaves the state unchanged. Each branch ticks at once so the texts
        // refresh without waiting a second.
        if (free_owner_count == 0 && free_opened_count < 3)
        {
            state = State.NO_CHEST;
            ToNoChestState(now);
            onSecondTick(now);
        }
        else if (free_owner_count == 0 && free_opened_count == 3)
        {
            state = State.OVER;
            ToOverChestState(now);
            onSecondTick(now);
        }
        else if (free_owner_count == 1)
        {
            state = State.ONE_CHEST;
            ToOneChestState(now);
            onSecondTick(now);
        }
        else if (free_owner_count == 2)
        {
            state = State.TWO_CHEST;
            ToTwoChestState(now);
            onSecondTick(now);
        }
    }


    /// <summary>
    /// Shows the countdown and its container, and hides the open tip, the owned count and the
    /// rotating lights; each widget is null-checked first.
    /// </summary>
    void ToNoChestState(long now)
    {
        icon.sprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.getIcon(free_id));
        if (remainTimeText != null)
        {
            remainTimeText.gameObject.SetActive(true);
            remainTimeText.transform.parent.gameObject.SetActive(true);
        }
        if (canOpenTip != null)
        {
            canOpenTip.gameObject.SetActive(false);
        }
        if (ownedCountText != null)
        {
            ownedCountText.gameObject.SetActive(false);
        }
        if (chestBgAnimator != null)
        {
            chestBgAnimator.gameObject.SetActive(false);
        }

    }

    void ToOneChestState(long now)
    {
        icon.sprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.getIcon(free_id));
        remainTimeText.gameObject.SetActive(false);
        canOpenTip.gameObject.SetActive(true);
        canOpenTip.text = TextManager.Instance["TXT_00113"];
        // The tip's outline fades to 0.4 alpha over one second and back, looping forever; a new
        // tween starts each time this state is entered.
        canOpenTip.GetComponent<Outline>().DOFade(0.4f, 1.0f).SetLoops(-1, LoopType.Yoyo);
        remainTimeText.transform.parent.gameObject.SetActive(false);
        chestBgAnimator.gameObject.SetActive(true);
        chestBgAnimator.Play("rotatinglights01");

    }

    /// <summary>
    /// Unlike the one-chest state, this does not touch the tip text or the countdown container, so
    /// they keep whatever the previous state set.
    /// </summary>
    void ToTwoChestState(long now)
    {
        icon.sprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.getIcon(free_id));
        remainTimeText.gameObject.SetActive(false);
        chestBgAnimator.gameObject.SetActive(true);
        chestBgAnimator.Play("rotatinglights01");
    }

    /// <summary>
    /// Shows the countdown toward the reset time and hides the tip and the lights.
    /// </summary>
    void ToOverChestState(long now)
    {
        icon.sprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.getIcon(free_id));
        remainTimeText.gameObject.SetActive(true);
        remainTimeText.transform.parent.gameObject.SetActive(true);
        canOpenTip.gameObject.SetActive(false);
        chestBgAnimator.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs from FindUI before any record has been read, so the icon comes from free_id's default
    /// value.
    /// </summary>
    void ToUninitState()
    {
        icon.sprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.getIcon(free_id));
        remainTimeText.gameObject.SetActive(true);
        ownedCountText.gameObject.SetActive(false);
        chestBgAnimator.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opening the chest and reporting the GetFresChest task both happen inside the first callback
    /// handed to AdsManager, which is passed two nulls besides. The chest id is fetched again when
    /// that callback runs.
    /// </summary>
    void WatchVideo()
    {
        Singleton<AdsManager>.Instance.WatchVideo(
            () =>
            {
                ChestManager.Instance.OpenChest(ChestManager.Instance.getFreeId(), -1);

                Pk2Proto.TaskOnCompleting request = new Pk2Proto.TaskOnCompleting();
                request.Count = 1;
                request.OnCompletingTask = Pk2Proto.TaskType.GetFresChest;
                Game.Instance.SendExternalMsg(request);
                
            },
             null,
             null
            );
    }
}

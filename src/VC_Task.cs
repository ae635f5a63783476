/*
 * Drives one task card in the task reward window. Intial must run first: it resolves the card's
 * child widgets by name and wires the ad-refresh button. SetTaskInfo then looks up the task
 * definition in DataCenter from the user task's one-based ids, and fills in the title,
 * description, rewards and progress. It also chooses between the action view (view1) and the
 * countdown view (view2). In the countdown view, a repeating one-second timer reads the cached
 * countdown for the card's slot in DataCenter and sends ReloadTaskMsg when it reaches zero. The
 * refresh button opens one of two confirm windows, and those windows send ChangeTask themselves.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using DG.Tweening;

public class VC_Task : ViewComponetBase, IGameMessageReceiver
{
    private Text taskTitleText;
    private Button refreshButton;
    private Text explanationText;
    private Text goldBallText;
    private Text EXPText;
    private Text prograssText;
    private Button getButton;
    private Text getText;
    private Button completeButton;
    private Text completeText;
    private Transform prograssSlider;
    private Transform view1;
    private Transform view2;
    private Text remainTipText;
    private Text remainTimeText;
    private Transform ballImage;
    private Transform TaskImage;

    /// <summary>
    /// Set from the task's gold reward each time the claim button is clicked.
    /// </summary>
    private int GoldBall;
    /// <summary>
    /// Slot number from the latest SetTaskInfo call. The ad-refresh callback reads this field when
    /// it runs, so it always targets the task shown most recently.
    /// </summary>
    private int index;
    private Animator animator;

    private Button adsUpdateButton;
    private Text adsUpdateText;
    /// <summary>
    /// Countdown ticker for this card. It stays null until a task with remaining time is shown.
    /// </summary>
    private Timer timer;

    public override void Intial(params object[] paras)
    {
        // Every lookup below that chains GetComponent assumes the named child exists under this
        // card. The fixed localized labels are set once here rather than on every redraw.
        base.Intial(paras);
        view1 = gameObject.transform.FindChildRecursive("View1");
        view2 = gameObject.transform.FindChildRecursive("View2");
        animator = GetComponent<Animator>();
        TaskImage = gameObject.transform.FindChildRecursive("TaskImage");
        ballImage = gameObject.transform.FindChildRecursive("BallImage");
        remainTipText = gameObject.transform.FindChildRecursive("RemainTipText").GetComponent<Text>();
        remainTimeText = gameObject.transform.FindChildRecursive("RemainTimeText").GetComponent<Text>();
        taskTitleText = gameObject.transform.FindChildRecursive("TaskTitleText").GetComponent<Text>();
        refreshButton = gameObject.transform.FindChildRecursive("RefreshButton").GetComponent<Button>();
        explanationText = gameObject.transform.FindChildRecursive("ExplanationText").GetComponent<Text>();
        goldBallText = gameObject.transform.FindChildRecursive("GoldBallText").GetComponent<Text>();
        EXPText = gameObject.transform.FindChildRecursive("EXPText").GetComponent<Text>();
        prograssText = gameObject.transform.FindChildRecursive("PrograssText").GetComponent<Text>();
        getButton = gameObject.transform.FindChildRecursive("GetButton").GetComponent<Button>();
        getText = gameObject.transform.FindChildRecursive("GetText").GetComponent<Text>();
        completeButton = gameObject.transform.FindChildRecursive("CompleteButton").GetComponent<Button>();
        completeText = gameObject.transform.FindChildRecursive("CompleteText").GetComponent<Text>();
        completeText.text = TextManager.Instance[TipTextType.TXT_00942];
        prograssSlider = gameObject.transform.FindChildRecursive("PrograssSlider");
        getText.text = TextManager.Instance[TipTextType.TXT_00172];
        remainTipText.text = TextManager.Instance[TipTextType.TXT_00910];

        // The ad button is looked up under view2 only, so ad refresh is offered only while a task
        // is waiting out its countdown.
        adsUpdateButton = view2.gameObject.transform.FindChildRecursive("AdsUpdateButton").GetComponent<Button>();
        // Clearing the listeners first means a repeated Intial call does not stack a second
        // handler, which would send two ChangeTask messages per click.
        adsUpdateButton.onClick.RemoveAllListeners();
        adsUpdateButton.onClick.AddListener(() => 
        {
            // ChangeTask is sent from the first callback passed to WatchVideo. The two nulls and
            // 10000 are passed through unchanged.
            AdsManager.Instance.WatchVideo(() =>
            {
                ChangeTask msg = new ChangeTask();
                msg.ChangedIndex = index;
                Game.Instance.SendExternalMsg(msg);
            },null,null,10000);
        });
        adsUpdateText = adsUpdateButton.GetComponentInChildren<Text>();
        adsUpdateText.text = TextManager.Instance[TipTextType.TXT_00232];
    }

    //设置任务内容
    public void SetTaskInfo(UserTask userTask, int taskIndex, bool playAnim = false)
    {
        index = taskIndex;
        #region play anim
        // Playing "Reflesh" with normalized time 0 restarts the animation even if it is mid-play.
        // When no animation is wanted, the Animator is disabled so it does not drive the card
        // during a plain redraw.
        if (playAnim)
        {
            this.animator.enabled = true;
            animator.Play("Reflesh", 0, 0);
        }
        else
        {
            this.animator.enabled = false;
        }
        #endregion

        // TaskId and TaskIndex are one-based. For example, TaskId 3 with TaskIndex 2 reads
        // TaskInfo[2].Tasks[1], and an id of 0 would index -1.
        var allTaskInfo = DataCenter.Instance.allTaskInfo;
        //任务的显示内容
        TaskInfo taskInfo = allTaskInfo.TaskInfo[userTask.TaskId - 1]; 
        //当前任务设置
        Tasks task = taskInfo.Tasks[userTask.TaskIndex-1];

        //是否技能任务  SpecialTask (1:技能任务)
        if (taskInfo.SpecialTask != 0)
        {
            // Skill task templates take the skill name as {0} in the title. In the detail they
            // take task.Value as {0} and the skill name as {1}.
            string skillName = SkillManager.Instance.GetSkillById(userTask.ItemId).SkillName;
            string titleContent = TextManager.Instance[taskInfo.TextTitle];
            taskTitleText.text = string.Format(titleContent, skillName);
            explanationText.text = string.Format(TextManager.Instance[taskInfo.TextDetail], task.Value, skillName);
        }
        else
        {
            // Ordinary task templates take task.Value as their only argument.
            taskTitleText.text = string.Format(TextManager.Instance[taskInfo.TextTitle], task.Value);
            explanationText.text = string.Format(TextManager.Instance[taskInfo.TextDetail], task.Value);
        }

        goldBallText.text = task.GoldBall.ToString();
        // The shown EXP is a flat 100 until the player has 3 or more completions, after which it
        // is task.TaskPoint. For example, 2 completions shows 100 and 3 shows TaskPoint.
        EXPText.text = DataCenter.Instance.userTaskInfo.CompleteTotalCount >= 3? task.TaskPoint.ToString() : (100).ToString();
        // Clamps progress to the goal and writes the result back into userTask. A count of 12 on a
        // goal of 10 therefore shows "10/10" and a full slider.
        if(userTask.CompleteTask >= task.Value)
        {
            userTask.CompleteTask = task.Value;
        }
        prograssText.text = userTask.CompleteTask + "/" + task.Value;
        // The slider fill is the completed fraction, so 3 of 10 gives 0.3.
        prograssSlider.GetComponent<Slider>().value = (float)userTask.CompleteTask / (float)task.Value;

        //领取任务奖励
        getButton.onClick.RemoveAllListeners();
        getButton.onClick.AddListener(() => 
        {
            // The claim button and the window's close button are disabled for 4 seconds while the
            // reward effect plays, which blocks repeated claims and closing mid-effect.
            getButton.enabled = false;
            ViewComponetBase.canvas.transform.FindChildRecursive("WinCloseButton").GetComponent<Button>().enabled = false;
            //让玩家的重复点击失效后恢复
            Timer.Register(4, () => 
            {
                // Unity's overloaded equality makes this false once the button's object has been
                // destroyed, for example when the window closed within the 4 seconds. In that case
                // neither button is touched.
                if (getButton != null)
                {
                    getButton.enabled = true;
                    ViewComponetBase.canvas.transform.FindChildRecursive("WinCloseButton").GetComponent<Button>().enabled = true;
                }
            });

            #region    经验特效
            GoldBall = task.GoldBall;
            // The effect component is found anywhere under the shared canvas and is re-initialised
            // before every play. The EXP argument uses TaskPoint only when CompleteTotalCount is
            // greater than 3, and 100 otherwise.
            VC_ExpAni va = ViewComponetBase.canvas.transform.GetComponentInChildren<VC_ExpAni>();
            va.Intial();
            va.PlayAni(taskIndex, DataCenter.Instance.userTaskInfo.CompleteTotalCount > 3 ? task.TaskPoint : 100, TaskImage, ballImage, task.GoldBall, userTask.TaskId);
            #endregion
        });

        //完成任务如果输了就开始计时，等到最大时间时自动刷新任务
        if (userTask.RemainTime <= 0)
        {
            // No remaining time means the task is active. An unfinished task offers refresh and a
            // complete button that leads to the task; a finished task offers only the claim
            // button.
            view1.gameObject.SetActive(true);
            view2.gameObject.SetActive(false);
            if (userTask.CompleteTask < task.Value)
            {
                refreshButton.gameObject.SetActive(true);
                getButton.gameObject.SetActive(false);
                completeButton.gameObject.SetActive(true);
            }
            else
            {
                refreshButton.gameObject.SetActive(false);
                getButton.gameObject.SetActive(true);
                completeButton.gameObject.SetActive(false);
            }
        }
        else
        {
            // A positive RemainTime switches the card to the countdown view.
            view1.gameObject.SetActive(false);
            view2.gameObject.SetActive(true);
            if (timer != null)
            {
                timer.Cancel();
            }
            // Slots 1 and 2 have their own branches. Any other index, including 0 or 4, uses
            // task3RemainTime.
            if (taskIndex == 1)
            {
                // A value of -1 in DataCenter marks a slot with no cached countdown. Only then is
                // userTask.RemainTime copied in, so a later redraw keeps the cached value.
                if (DataCenter.Instance.task1RemainTime == -1)
                {
                    DataCenter.Instance.task1RemainTime = userTask.RemainTime;
                }
                // The label is filled immediately so it is not blank for the first second before
                // the timer's first tick.
                remainTimeText.text = GetRemainTime(DataCenter.Instance.task1RemainTime);

                // A repeating 1-second timer. The earlier timer in this field is cancelled first, so
                // only one timer ticks per card.
                timer = Timer.Register(1, () =>
                {
                    // If the card's text component was destroyed, the timer stops itself instead
                    // of writing to it.
                    if (remainTimeText == null)
                    {
                        timer.Cancel();
                    }
                    else
                    {
                        remainTimeText.text = GetRemainTime(DataCenter.Instance.task1RemainTime);
                        // At zero or below, GetRemainTime has already written the blank label. The
                        // reload request is sent and the timer is cancelled, so the request goes
                        // out once per timer.
                        if (DataCenter.Instance.task1RemainTime <= 0)
                        {
                            //0. 倒计时为0，执行刷新全部任务
                            Pk2Proto.ReloadTaskMsg msg = new Pk2Proto.ReloadTaskMsg();
                            Game.Instance.SendExternalMsg(msg);
                            timer.Cancel();
                        }
                    }
                }, null, null, true);
            }
            else if (taskIndex == 2)
            {
                // Same flow as slot 1, but it reads and caches task2RemainTime.
                if (DataCenter.Instance.task2RemainTime == -1)
                {
                    DataCenter.Instance.task2RemainTime = userTask.RemainTime;
                }
                remainTimeText.text = GetRemainTime(DataCenter.Instance.task2RemainTime);

                timer = Timer.Register(1, () =>
                {
                    if (remainTimeText == null)
                    {
                        timer.Cancel();
                    }
                    else
                    {
                        remainTimeText.text = GetRemainTime(DataCenter.Instance.task2RemainTime);
                        if (DataCenter.Instance.task2RemainTime <= 0)
                        {
                            //0. 倒计时为0，执行刷新全部任务
                            Pk2Proto.ReloadTaskMsg msg = new Pk2Proto.ReloadTaskMsg();
                            Game.Instance.SendExternalMsg(msg);
                            timer.Cancel();
                        }
                    }
                }, null, null, true);
            }
            else
            {
                // Same flow for every remaining slot, using task3RemainTime.
                if (DataCenter.Instance.task3RemainTime == -1)
                {
                    DataCenter.Instance.task3RemainTime = userTask.RemainTime;
                }
                remainTimeText.text = GetRemainTime(DataCenter.Instance.task3RemainTime);

                timer = Timer.Register(1, () =>
                {
                    if (remainTimeText == null)
                    {
                        timer.Cancel();
                    }
                    else
                    {
                        remainTimeText.text = GetRemainTime(DataCenter.Instance.task3RemainTime);
                        if (DataCenter.Instance.task3RemainTime <= 0)
                        {
                            //0. 倒计时为0，执行刷新全部任务
                            Pk2Proto.ReloadTaskMsg msg = new Pk2Proto.ReloadTaskMsg();
                            Game.Instance.SendExternalMsg(msg);
                            timer.Cancel();
                        }
                    }
                }, null, null, true);
            }
        }

        //点击按钮跳转到相应的界面
        completeButton.onClick.RemoveAllListeners();
        // Dispatches the guide event for this task's GuidType through the local message
        // dispatcher, then closes the task reward window so the guided screen can be reached.
        completeButton.onClick.AddListener(() =>
        {
            // V1.6.3  新手引导 任务10：完成尖锋任务
            ClientInnerMsg msgBtn = new ClientInnerMsg(OPCODE_GAME.MsgShowTaskGuid);
            msgBtn.Put("GuidType", taskInfo.GuidType);
            MessageDispatcher.Instance.DispatchMessage(msgBtn);

            ViewManager.Instance.CloseWindow("TaskReward/Win_TaskReward");
        });

        //刷新任务
        refreshButton.onClick.RemoveAllListeners();
        // DailyFirst chooses between the plain confirm window and the diamond-cost confirm window.
        // Both windows receive the current title text as paras[0] and the slot index as paras[1],
        // and they depend on that order.
        refreshButton.onClick.AddListener(() =>
        {
            if (DataCenter.Instance.userTaskInfo.DailyFirst)
            {
                ViewManager.Instance.OpenWindow("TaskReward/Win_Reconfirm1", false, taskTitleText.text, taskIndex);
            }
            else
            {
                ViewManager.Instance.OpenWindow("TaskReward/Win_Reconfirm2", false, taskTitleText.text, taskIndex);
            }
        });
    }

    // Update is called once per frame
    void Update()
    {
    }

    // 返回倒计时的时间文本 
    private string GetRemainTime(float remainTime)
    {
        // Uses only the Hours, Minutes and Seconds parts of the TimeSpan, so whole days are
        // dropped: 90000 s (25 h) shows as 1 hour. Seconds are hidden whenever hours are non-zero.
        // For example, 3725 → hours+minutes, 125 → minutes+seconds, 45 → seconds only, 3600 →
        // hours only.
        string remainTimeText = string.Empty;
        if (remainTime > 0)
        {
            TimeSpan ts = TimeSpan.FromSeconds(remainTime);
            int remainSecond = ts.Seconds;
            int remainHour = ts.Hours;
            int remainMinute = ts.Minutes;

            string hourStr = TextManager.Instance[TipTextType.TXT_00299];
            string minStr = TextManager.Instance[TipTextType.TXT_00300];
            string secStr = TextManager.Instance[TipTextType.TXT_00155];

            if (remainHour == 0)
            {
                if (remainMinute != 0)
                {
                    remainTimeText = remainMinute + minStr + remainSecond + secStr;
                }
                else
                {
                    remainTimeText = remainSecond + secStr;
                }
            }
            else
            {
                if (remainMinute != 0)
                {
                    remainTimeText = remainHour + hourStr + remainMinute + minStr;
                }
                else
                {
                    remainTimeText = remainHour + hourStr;
                }
            }
        }
        else
        {
            // Zero or negative time yields two spaces rather than an empty string.
            remainTimeText = "  ";
        }
        return remainTimeText;
    }
}

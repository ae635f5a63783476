/*
 * Runs an automatic goalkeeping test panel that exists only in goalkeeping mode. Intial binds the
 * buttons, dropdowns and input field to static fields, so the chosen skill, level, loop count and
 * running state survive when the view is rebuilt. OnStart turns those values into an
 * AutoKickConfig and passes it to LocalShootTest. ReciveMessage counts each local goal result.
 * When the count reaches the loop count, it shows the share of non-goal results with shooter
 * settings and resets the test.
 */
using DG.Tweening;
using Pk2Proto;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VC_AutoKeep : ViewComponetBase
{
    private Button start;
    private Button expander;

    private Dropdown skillNameDropDown;
    private Dropdown skillLevelDropDown;

    private InputField loopTimeInput;
    private Transform configPanel;

    private Text startKickText;
    /// <summary>
    /// All statics below are shared by every instance, so a new panel restores the previous panel's
    /// selections and running state.
    /// </summary>
    static bool isStart = false;

    private static bool isExpande = false;
    private static int skillDropDwonIndex = 0;
    private static int skillLevelDownIndex = 0;
    private static int loopTime = 0;

    private static int winTime = 0;
    private static int totalTime = 0;

    private LocalShootTest localShootTest;

    private static AutoKickConfig lastKickConfig = null;

    /// <summary>
    /// cdt, cdr and cds apply the same filter, so the dropdown built with cds and the list indexed
    /// with cdr in OnStart line up entry for entry.
    /// </summary>
    private static bool cdt(Skill s) { return s.SkillType == SkillType.CommonSkill || s.SkillType == SkillType.KeepSkill; }
    private static System.Predicate<Skill> cdr = cdt;
    private static System.Predicate<Skill> cds = (Skill s) => { return s.SkillType == SkillType.CommonSkill || s.SkillType == SkillType.KeepSkill; };

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        // Outside goalkeeping mode the panel is hidden and returns before any field is found or
        // any listener is added, so no handler of this class can run for it.
        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING)
        {
            gameObject.SetActive(true);

        }
        else
        {
            gameObject.SetActive(false);
            return;
        }

        localShootTest = GetComponetInView<LocalShootTest>();

        start = transform.Find("Start").GetComponent<Button>();
        startKickText = start.GetComponentInChildren<Text>();
        expander = transform.Find("Expander").GetComponent<Button>();
        skillNameDropDown = transform.FindChildRecursive("SkillName").GetComponent<Dropdown>();
        skillLevelDropDown = transform.FindChildRecursive("SkillLevel").GetComponent<Dropdown>();
        loopTimeInput = transform.FindChildRecursive("LoopTime").GetComponent<InputField>();
        configPanel = transform.Find("Config");

        start.onClick.AddListener(OnStart);
        expander.onClick.AddListener(Expande);

        // Listeners are attached before the saved values are restored below, so any callback those
        // assignments fire writes the same values back into the statics.
        skillLevelDropDown.onValueChanged.AddListener(OnSkillLevelDropDownChange);
        skillNameDropDown.onValueChanged.AddListener(OnSkillNameDropDownChange);
        loopTimeInput.onValueChanged.AddListener(LoopTimeOnValChanged);

        List<Dropdown.OptionData> options = new List<Dropdown.OptionData>();
        List<Skill> skills = Singleton<SkillManager>.Instance.allSkills.FindAll(cds);
        for (int i = 0; i < skills.Count; i++)
        {
            options.Add(new Dropdown.OptionData(skills[i].CName));
        }
        skillNameDropDown.AddOptions(options);

        loopTimeInput.text = loopTime.ToString();
        skillNameDropDown.value = skillDropDwonIndex;
        skillLevelDropDown.value = skillLevelDownIndex;
        startKickText.text = isStart ? "StopAiKick" : "StartAIAutoKick";

        // A zero x scale collapses the config panel while it stays active, matching the target of
        // the closing tween in Expande.
        if (isExpande)
        {
            configPanel.transform.localScale = Vector3.one;
        }
        else
        {
            configPanel.transform.localScale = new Vector3(0, 1, 1);
        }
    }

    private void LoopTimeOnValChanged(string loopTimeStr)
    {
        // Empty or non-numeric text leaves loopTime at 0, which makes OnStart ignore the button.
        int.TryParse(loopTimeStr, out loopTime);
    }

    private void OnSkillNameDropDownChange(int skillName)
    {
        skillDropDwonIndex = skillName;
    }

    private void OnSkillLevelDropDownChange(int skillLevel)
    {
        skillLevelDownIndex = skillLevel;
    }

    void Expande()
    {
        // Flips the flag and tweens only the x scale over 0.2 s, between 0 (collapsed) and 1
        // (open).
        isExpande = !isExpande;
        if (isExpande)
        {
            configPanel.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        }
        else
        {
            configPanel.transform.DOScale(new Vector3(0, 1, 1), 0.2f);
        }
    }

    void OnStart()
    {
        // With a loop count of 0 nothing toggles and the button text stays as it is.
        if (loopTime == 0)
        {
            return;
        }

        isStart = !isStart;
        startKickText.text = isStart ? "StopAiKick" : "StartAIAutoKick";

        if (isStart)
        {
            // Clears the expanded flag so a rebuilt panel opens collapsed.
            isExpande = false;

            winTime = 0;
            totalTime = 0;

            AutoKickConfig autoKickConfig = new AutoKickConfig();
            List<Skill> skills = Singleton<SkillManager>.Instance.allSkills.FindAll(cdr);

            // The dropdown index picks from the same filtered list as the options. Levels are
            // zero-based in the dropdown, so index 2 sends level 3.
            autoKickConfig.SkillId = skills[skillDropDwonIndex].SkillID;
            autoKickConfig.SkillLv = skillLevelDownIndex + 1;
            autoKickConfig.LoopTime = loopTime;
            autoKickConfig.IsKeepMode = true;

            lastKickConfig = autoKickConfig;
            // Reset with a config starts the run. Reset with no argument, below, stops it.
            localShootTest.Reset(autoKickConfig);
        }
        else
        {
            localShootTest.Reset();
        }
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        OPCODE_GAME opCode = message.OpCode();
        switch (opCode)
        {
            case OPCODE_GAME.MsgLocalGetGoalResult:
                // Every result counts toward the total, and any result other than Goal counts as a
                // keep.
                totalTime++;
                if (Ball.GetBall().BallResult != BallResult.Goal)
                {
                    winTime++;
                }

                // The loopTime check keeps a zero loop count from matching a zero total. On
                // reaching the count the flag flips back to stopped.
                if (totalTime == loopTime && loopTime != 0)
                {
                    isStart = !isStart;
                    startKickText.text = isStart ? "StopAiKick" : "StartAIAutoKick";

                    // For example, 7 keeps in 10 shots gives 7 / 10 * 100 = 70.
                    float winRate = (float)winTime / (float)totalTime * 100;
                    string msg = "keep sucess rate:" + winRate + "%";

                    int fsk =(int)Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.RobotGrade;
                    // Integer square divided as float. Grade 10 gives 40 * 40 / 5000 = 0.32, grade
                    // 0 gives 0.5, and grade 50 gives 0.
                    float fsda = (50 - fsk) * (50 - fsk) / 5000.0f;
                    float shootRobLoseProbilityOffset = Player.GetShooterConfig<float>("ShootRobLoseProbilityOffset");
                    float shootRobDesPosOffset = Player.GetShooterConfig<float>("ShootRobDesPosOffset");

                    msg += "\n stand probility:" + fsda;
                    msg += "\n offset:" + shootRobLoseProbilityOffset;
                    msg += "\n desPosOffset:" + shootRobDesPosOffset;

                    MessageBox.ShowAlertBox(msg, string.Empty);

                    // Pending tick tasks are cleared before the test resets, and the counters are
                    // zeroed so a new run starts from 0.
                    Singleton<LogicTickTaskManager>.Instance.ClearAllTask();
                    localShootTest.Reset();
                    totalTime = 0;
                    winTime = 0;
                }
                break;
            default:
                break;
        }
    }

}

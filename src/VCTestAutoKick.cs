/*
 * Drives a debug panel in shooting mode that kicks again and again with one chosen skill and
 * level, counts goals, and reports a win rate. The dropdowns and input write straight into static
 * fields, so the choices, the running flag and the tallies outlive this component, and Intial
 * restores the panel from them. OnStart builds an AutoKickConfig and hands it to LocalShootTest.
 * ReciveMessage then counts each local goal result until the loop count is reached. At that point
 * it reports goalkeeper tuning values, appends a record to AutoKick.txt and resets the shooter.
 */
using DG.Tweening;
using Google.Protobuf;
using Pk2Proto;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class VC_TestAutoKick : ViewComponetBase
{
	private Button start;
	private Button expander;
	private Dropdown skillNameDropDown;
	private Dropdown skillLevelDropDown;
	private InputField loopTimeInput;
	private Transform configPanel;
	private Text startKickText;
	/// <summary>
	/// Static, so a run started here keeps counting if the view is rebuilt mid-run.
	/// </summary>
	private static bool isStart = false;
	private static bool isExpande = false;
	private static int skillDropDwonIndex = 0;
	private static int skillLevelDownIndex = 0;
	private static int loopTime = 0;
	private static int winTime = 0;
	private static int totalTime = 0;
	private LocalShootTest localShootTest;
	/// <summary>
	/// Kept so the final record can name the skill and level that the finished run used.
	/// </summary>
	private static AutoKickConfig lastKickConfig = null;

	/// <summary>
	/// Needs children named Start, Expander and Config directly under this transform, and
	/// SkillName, SkillLevel and LoopTime somewhere below it.
	/// </summary>
	public override void Intial(params object[] paras)
	{
		base.Intial(paras);
		// Outside shooting mode the panel is hidden and no controls are wired, so the other
		// handlers never fire.
		if (Game.Instance.GameMode != E_GAME_MODE.EGM_SHOOTING)
		{
			gameObject.SetActive(false);
			return;
		}
		else
		{
			gameObject.SetActive(true);
		}
		localShootTest = GetComponetInView<LocalShootTest>();


		start = transform.Find("Start").GetComponent<Button>();
		List<Skill> kickSkills = SkillManager.Instance.allSkills.FindAll((Skill s) => s.SkillType == SkillType.CommonSkill || s.SkillType == SkillType.ShootSkill);
		startKickText = start.GetComponentInChildren<Text>();
		expander = transform.Find("Expander").GetComponent<Button>();
		skillNameDropDown = transform.FindChildRecursive("SkillName", false).GetComponent<Dropdown>();
		skillLevelDropDown = transform.FindChildRecursive("SkillLevel", false).GetComponent<Dropdown>();
		loopTimeInput = transform.FindChildRecursive("LoopTime", false).GetComponent<InputField>();
		configPanel = transform.Find("Config");
		start.onClick.AddListener(new UnityAction(this.OnStart));
		expander.onClick.AddListener(new UnityAction(this.Expande));
		skillLevelDropDown.onValueChanged.AddListener(new UnityAction<int>(this.OnSkillLevelDropDownChange));
		skillNameDropDown.onValueChanged.AddListener(new UnityAction<int>(this.OnSkillNameDropDownChange));
		loopTimeInput.onValueChanged.AddListener(LoopTimeOnValChanged);
		List<Dropdown.OptionData> skillOpitons = new List<Dropdown.OptionData>();
		// Uses the same filter and source order as OnStart, so a dropdown index picks the same
		// skill there; index 0 is the first common or shoot skill.
		var skills = SkillManager.Instance.allSkills.FindAll((Skill s) => s.SkillType == SkillType.CommonSkill || s.SkillType == SkillType.ShootSkill);
		for (int i = 0; i < skills.Count; i++)
		{
			skillOpitons.Add(new Dropdown.OptionData(skills[i].CName));
		}
		skillNameDropDown.AddOptions(skillOpitons);
		// Assigning these after the listeners are wired fires them with the stored values, which
		// only writes the same values back.
		loopTimeInput.text = loopTime.ToString();
		skillNameDropDown.value = skillDropDwonIndex;
		skillLevelDropDown.value = skillLevelDownIndex;
		startKickText.text = isStart ? "StopAutoKick" : "StartAutoKick";
		if (isExpande)
		{
			configPanel.transform.localScale = Vector3.one;
		}
		else
		{
			// A zero X scale collapses the config panel horizontally; Expande animates between
			// this and full scale.
			configPanel.transform.localScale = new Vector3(0, 1, 1);
		}
	}

	private void LoopTimeOnValChanged(string loopTimeStr)
	{
		int parsedLoopTime;
		// Text that does not parse, such as an empty field, leaves the previous count in place.
		if (int.TryParse(loopTimeStr, out parsedLoopTime))
		{
			loopTime = parsedLoopTime;
		}
	}

	private void OnSkillNameDropDownChange(int skillName)
	{
		skillDropDwonIndex = skillName;
	}

	private void OnSkillLevelDropDownChange(int skillLevel)
	{
		skillLevelDownIndex = skillLevel;
	}

	private void Expande()
	{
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

	private void OnStart()
	{
		// A count of zero never starts a run, since ReciveMessage only finishes a run when the
		// tally equals a non-zero count.
		if (loopTime == 0)
		{
			return;
		}
		isStart = !isStart;
		startKickText.text = isStart ? "StopAutoKick" : "StartAutoKick";
		if (isStart)
		{
			isExpande = false;
			winTime = 0; totalTime = 0;
			AutoKickConfig config = new AutoKickConfig();
			var kickSkills = SkillManager.Instance.allSkills.FindAll((Skill s) => s.SkillType == SkillType.CommonSkill || s.SkillType == SkillType.ShootSkill);
			config.SkillId = kickSkills[skillDropDwonIndex].SkillID;
			// Dropdown indices start at 0 and skill levels at 1, so the first entry maps to level
			// 1.
			config.SkillLv = skillLevelDownIndex + 1;
			config.LoopTime = loopTime;
			lastKickConfig = config;
			// Passing the config starts the automatic kicks; the parameterless Reset used below
			// and at the end of a run stops them.
			localShootTest.Reset(config);
		}
		else
		{
			localShootTest.Reset();
		}
	}

	public override void ReciveMessage(IMessage message)
	{
		base.ReciveMessage(message);
		OPCODE_GAME opCode = message.OpCode();
		switch (opCode)
		{
			case OPCODE_GAME.MsgLocalGetGoalResult:
				{
					// Goal results in goalkeeping mode, or while no run is active, are ignored and
					// leave the tallies untouched.
					if (Game.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING)
					{
						return;
					}
					if (!isStart)
					{
						return;
					}
					totalTime++;
					if (Ball.GetBall().BallResult == BallResult.Goal)
					{
						winTime++;
					}
					if (totalTime == loopTime && loopTime != 0)
					{
						// With 10 kicks and 7 goals this gives 70.
						float winRate = (float)winTime / (float)totalTime * 100;
						string winTxt = "WinRate:" + winRate + "%\n total:" + totalTime + ",win:" + winTime + " lose:" + (totalTime - winTime);

						float keeperTimingOffsetByScale = Player.GetKeeperConfig<float>("RobTimingOffsetBySkill");
						float keeperPosOffsetByScale = Player.GetKeeperConfig<float>("RobAccuracyOffsetBySkill");
						winTxt += "\ntime offset:" + keeperTimingOffsetByScale + " posOffset:" + keeperPosOffsetByScale;
						// The opponent's grade times the step is added to the minimum, and
						// RobTimingMax then acts as a floor. For example, min 100, step 5 and
						// grade 4 give 120, which is raised to 150 if the max is 150. The result
						// is then scaled by the skill factor and truncated.
						int realTimeOffset = Player.GetKeeperConfig<int>("RobTimingMin") + ((int)Player.GetOppPlayer().Profile.BasicData.RobotGrade) * Player.GetKeeperConfig<int>("RobTimingStep");
						if (realTimeOffset < Player.GetKeeperConfig<int>("RobTimingMax"))
						{
							realTimeOffset = Player.GetKeeperConfig<int>("RobTimingMax");
						}
						float keeperTimingScaleBySkill = Player.GetKeeperConfig<float>("RobTimingOffsetBySkill");
						int realTimeOffsetOffset = (int)(realTimeOffset * keeperTimingScaleBySkill);
						winTxt += "\nreal time offset:" + (realTimeOffsetOffset);
						int keeperGrade = (int)Player.GetKeeper().Profile.BasicData.RobotGrade;
						// Keeper grades fall in bands of ten (1–10 is band 0, 11–20 is band 1),
						// and each band's ends come from keys such as RobKeepPosOffsetScale20 and
						// RobKeepPosOffsetScale30.
						int part = (keeperGrade - 1) / 10;
						float robKeepPosOffsetScale = 1;
						float robKeepTimeOffsetScale = 1;
						if (part <= 4)
						{
							float partMax = Player.GetKeeperConfig<float>("RobKeepPosOffsetScale" + (part) + "0");
							float partMin = Player.GetKeeperConfig<float>("RobKeepPosOffsetScale" + (part + 1) + "0");
							float step = (partMax - partMin) / 10;
							// Each grade in a band drops by one tenth of the gap between the two
							// ends: grade 23 gives max minus 3 steps, and grade 30 reaches the
							// next key's value.
							robKeepPosOffsetScale = partMax - ((keeperGrade - 1) % 10) * step - step;

							partMax = Player.GetKeeperConfig<float>("RobKeepTimeOffsetScale" + (part) + "0");
							partMin = Player.GetKeeperConfig<float>("RobKeepTimeOffsetScale" + (part + 1) + "0");
							step = (partMax - partMin) / 10;
							robKeepTimeOffsetScale = partMax - ((keeperGrade - 1) % 10) * step - step;
						}
						else
						{
							// Bands above 4, which means keeper grades from 51 up, keep both
							// scales at 1.
							Debug.LogError("rob level error");
						}
						int realPosOffset = Player.GetKeeperConfig<int>("RobAccuracyMin") + (int)Player.GetOppPlayer().Profile.BasicData.RobotGrade * Player.GetKeeperConfig<int>("RobAccuracyStep");
						if (realPosOffset < Player.GetKeeperConfig<int>("RobAccuracyMax"))
						{
							realPosOffset = Player.GetKeeperConfig<int>("RobAccuracyMax");
						}
						float keeperPosScaleBySkill = Player.GetKeeperConfig<float>("RobAccuracyOffsetBySkill");
						int realPosOffsetOffset = (int)(realPosOffset * keeperPosScaleBySkill);
						winTxt += "\nreal pos offset:" + realPosOffsetOffset;
						winTxt += "\nrobKeepPosOffsetScale:" + robKeepPosOffsetScale;
						winTxt += "\nrobKeepTimeOffsetScale:" + robKeepTimeOffsetScale;

						MessageBox.ShowAlertBox(winTxt);
						// Clearing the flag before the button text is rewritten makes the button
						// read StartAutoKick again.
						isStart = false;
						Skill skill = SkillManager.Instance.GetSkillById(lastKickConfig.SkillId);
						// The "hh" format is a 12-hour clock, so the time stamp carries no AM/PM
						// marker.
						string record = DateTime.Now.ToString("hh:mm:ss:") + "skill:" + skill.CName + " level:" + lastKickConfig.SkillLv + " loop time:" + loopTime + " ";
						record += winTxt;
						Debug.LogError(record);
						// The path is relative, so it resolves against the process working
						// directory.
						if (!System.IO.File.Exists("AutoKick.txt"))
						{
							var filestream = System.IO.File.Create("AutoKick.txt");
							filestream.Close();
							filestream.Dispose();
						}
						System.IO.File.AppendAllText("AutoKick.txt", record);
						System.IO.File.AppendAllText("AutoKick.txt", System.Environment.NewLine);
						startKickText.text = isStart ? "StopAutoKick" : "StartAutoKick";
						totalTime = 0;
						winTime = 0;
						// Pending tick tasks are dropped, and then the shooter is reset without a
						// config, which ends the run.
						LogicTickTaskManager.Instance.ClearAllTask();
						localShootTest.Reset();
					}
				}
				break;
			default:
				break;
		}
	}
}


/// <summary>
/// Settings handed to LocalShootTest.Reset to start a run; IsKeepMode is left at its default of
/// false here.
/// </summary>
public class AutoKickConfig
{
	public int SkillId { get; set; }
	public int SkillLv { get; set; }
	public int LoopTime { get; set; }

	public bool IsKeepMode { get; set; }
}

/*
 * Task reward window: on open it builds three task rows from the user task data and shows total
 * task experience against a cap of 300. The turntable switches between a spinnable look and a
 * locked look depending on whether that cap is reached. The go button asks the server for a
 * turntable reward and free lottery counts. Replies arrive in ReciveMessage, which refreshes the
 * rows, the bar and the turntable state, and opens the chest or lottery windows. Guide coroutines
 * point a finger at a task button according to the saved guide level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Pk2Proto;
using Google.Protobuf;


public class Win_TaskReward : UIWindowBase
{
	private Text titleText;
	private Text tipText;
	private Button rulerButton;
	private Slider EXPSlider;  
	private Text EXPSliderText;
	private Transform taskContent;
	private GameObject vc_Task;
	private Button closeButton;
	/// <summary>
	/// Rows are kept in display order: index i shows AllTask[i] at 1-based position i + 1, and both
	/// guide steps and task refreshes index into this list.
	/// </summary>
	private List<VC_Task> taskList = new List<VC_Task>();
	//进度条
	private int MaxToalEXP = 300;

	private Button turnTableBg;
	private Sprite turnTable01;//可转动
	private Sprite turnTable02;//不可转动
	private Button goButton;//转盘按钮
	private RawImage blured;//背景
	private Camera c;
	override public void OnOpen (params object[] paras)
	{
		base.OnOpen (paras);
		c = CameraManager.Instance.CurrentCamera;
		blured = transform.GetComponent<RawImage>();
		RenderTexture rtexture = Tool.GetACameraViewBlurTexture (c);
		blured.texture = rtexture;	

		turnTable01 = SpritePool.Instance.GetSprite ("UI/TargetReward/task_blcok_turntable");
		turnTable02 = SpritePool.Instance.GetSprite ("UI/TargetReward/task_blcok_turntable02");
		turnTableBg = transform.FindChildRecursive ("TurnTableBG").GetComponent<Button>();
		goButton = transform.FindChildRecursive ("GoButton").GetComponent<Button> ();

		titleText = transform.FindChildRecursive ("TitleText").GetComponent<Text> ();
		titleText.text = TextManager.Instance ["TXT_00788"];

		tipText = transform.FindChildRecursive ("TipText").GetComponent<Text> ();
		rulerButton = transform.FindChildRecursive ("RulerButton").GetComponent<Button> ();
		EXPSlider = transform.FindChildRecursive ("EXPSlider").GetComponent<Slider> ();
		EXPSliderText = transform.FindChildRecursive ("EXPSliderText").GetComponent<Text> ();
		taskContent = transform.FindChildRecursive ("TaskContent");

		closeButton = transform.FindChildRecursive ("WinCloseButton").GetComponent<Button> ();
		closeButton.onClick.AddListener (() => {
			ViewManager.Instance.CloseWindow ("TaskReward/Win_TaskReward");
		});


		vc_Task = ResourceManager.Instance.Load<GameObject> ("UIPrefab/Window/TaskReward/VC_Task");


		rulerButton.onClick .AddListener (()=>{
			ViewManager.Instance.OpenWindow("TaskReward/Win_Ruler" ,false);
		});





		tipText.text = TextManager.Instance ["TXT_00788"];
		tipText.text = TextManager.Instance ["TXT_00790"];
		EXPSliderText.text = DataCenter.Instance.userTaskInfo.TotalEXP+"/"+MaxToalEXP;
		// Progress is the fraction of the cap, clamped to 1; for example, 150 experience shows
		// 150/300 and a slider value of 0.5.
		EXPSlider.value = Mathf.Min (1, DataCenter.Instance.userTaskInfo.TotalEXP / (float)MaxToalEXP);

		// At or above the cap, the spinnable sprite and the go button show and the rules button is
		// hidden; below the cap, the locked sprite and the rules button show instead.
		if(DataCenter.Instance.userTaskInfo.TotalEXP >= this.MaxToalEXP)
		{
			turnTableBg.GetComponent<Image>().sprite = turnTable01;
			this.rulerButton.gameObject.SetActive(false);
			this.goButton.gameObject.SetActive(true);
		}else{
	
			turnTableBg.GetComponent<Image>().sprite = turnTable02;
			this.rulerButton.gameObject.SetActive(true);
			this.goButton.gameObject.SetActive(false);
		}
		this.goButton.onClick.AddListener (() => {
			ZhuanPanReward reward = new ZhuanPanReward();
			Game.Instance.SendExternalMsg(reward);
			// 服务器免费的值
			LotteryGetFreeTimes freeTimes = new LotteryGetFreeTimes();
			Game.Instance.SendExternalMsg(freeTimes);
		});

		// Exactly three rows are built, so AllTask must hold at least three entries.
		for(int i = 0 ; i < 3 ; ++i)
		{
			VC_Task vc = GameObject.Instantiate(vc_Task).GetComponent<VC_Task>();
			vc.transform.parent = taskContent;
			vc.transform.localScale = Vector3.one;
			vc.transform.ResetZ();
			vc.Intial();
			UserTask task = DataCenter.Instance.userTaskInfo.AllTask[i];
			vc.SetTaskInfo(task,i + 1,false);
			taskList.Add(vc);
		}
		// The guide level selects at most one guide step; part 1 first shows a prompt and starts
		// its step only from the prompt's callback.
		if(Archive.GetGuidLevel() == GuidLevel.TaskGuidPart1)
		{
			PromptBox.Show (null, TextManager.Instance ["TXT_01000"], () => {
				StartCoroutine(Action1());
			});

		}
		if(Archive.GetGuidLevel() == GuidLevel.TaskGuidPart2)
		{
			StartCoroutine(Action2());
		}
		if(Archive.GetGuidLevel() == GuidLevel.TaskGuidEnd)
		{
			StartCoroutine(Action3());
		}
	}
	IEnumerator Action3()
	{
		ViewManager.Instance.OpenWindow("EmptyBlockWindow",false);
		// Waiting PopOutLength with EmptyBlockWindow open lets the pop-out finish before the final
		// prompt, which then moves the guide on depending on MaxStaNum.
		yield return new WaitForSeconds(UIWindowBase.PopOutLength);
		ViewManager.Instance.CloseWindow("EmptyBlockWindow");
	
		PromptBox.Show (null, TextManager.Instance ["TXT_01003"], () => {
			if(DataCenter.Instance.MaxStaNum < 3)
			{
				Archive.SetGuidLevel(GuidLevel.ContinueMatchToUnlockClub);
			}else
			{
				Archive.SetGuidLevel(GuidLevel.None);
			}

		});
	}

	IEnumerator Action1()
	{
		ViewManager.Instance.OpenWindow("EmptyBlockWindow",false);
		yield return new WaitForSeconds(UIWindowBase.PopOutLength);
		ViewManager.Instance.CloseWindow("EmptyBlockWindow");

		// Points at the complete button of the third row and advances the guide to TaskGet.
		RectTransform rect = taskList [2].transform.FindChildRecursive ("CompleteButton") as RectTransform;
		FingerGuid.Show (rect.GetComponent<RectTransform> (), null, FingerGuid.MyDirection.up, true);
		Archive.SetGuidLevel(GuidLevel.TaskGet);
	}
	IEnumerator Action2()
	{
		ViewManager.Instance.OpenWindow("EmptyBlockWindow",false);
		yield return new WaitForSeconds(UIWindowBase.PopOutLength);
		ViewManager.Instance.CloseWindow("EmptyBlockWindow");
		int index = 0;
		// Finds the last task whose time has run out and whose count meets its target; TaskId and
		// TaskIndex are 1-based. If no task matches, index stays 0 and the first row is pointed
		// at.
		for(int i = 0; i < DataCenter.Instance.userTaskInfo.AllTask.Count; ++i)
		{
			UserTask task = DataCenter.Instance.userTaskInfo.AllTask[i];
			TaskInfo taskInfo = DataCenter.Instance.allTaskInfo.TaskInfo[task.TaskId - 1];
			if(task.RemainTime <= 0 && task.CompleteTask >= taskInfo.Tasks[task.TaskIndex - 1].Value)
			{
				index = i;
			}
		}
		RectTransform rect = taskList[index].transform.FindChildRecursive("GetButton") as RectTransform;
		FingerGuid.Show (rect.GetComponent<RectTransform> (), () => {
			Archive.SetGuidLevel(GuidLevel.GameReward);
		}, FingerGuid.MyDirection.up, true);
	}
	override  public void ReciveMessage (IMessage message)
	{
		base.ReciveMessage (message);
		switch (message.OpCode ()) {
		case OPCODE_GAME.OpZhuanpanReward:// 转盘
			// After a turntable reward, the chest window opens and one cap's worth of experience
			// is taken from the stored total.
			ZhuanPanReward zhuanpanReward = message as ZhuanPanReward;
			ChestContent chestContent  = zhuanpanReward.Content;
			uint chestLvId = (uint)chestContent.ChestLvId;
			ViewManager.Instance.OpenWindow("Chest/OpenChestShow", false, chestLvId, chestContent, null);
			DataCenter.Instance.userTaskInfo.TotalEXP -= (uint)this.MaxToalEXP;
			break;
		case OPCODE_GAME.OpChangeTask:
			ChangeTask changeTask = message as ChangeTask;
			// The message is kept so that a later user task info message knows which row changed
			// and whether the change succeeded.
			this.task = changeTask;
			break;

		case OPCODE_GAME.OpUserTaskInfo:
			if(task != null && task.Success)
			{
				// Only the row whose 1-based position equals ChangedIndex is redrawn; for example,
				// ChangedIndex 2 refreshes taskList[1].
				for(int i = 0; i < 3 ; ++i)
				{
					if(i + 1 == task.ChangedIndex)
					{
						
						UserTask data  = DataCenter.Instance.userTaskInfo.AllTask[i];
						taskList[i].SetTaskInfo(data,i + 1,true);
					}
				}
			}
			// Here the shown count is clamped to the cap, so 450 experience reads 300/300.
			EXPSliderText.text = Mathf.Min (DataCenter.Instance.userTaskInfo.TotalEXP, MaxToalEXP)+"/"+ MaxToalEXP;
			EXPSlider.value = Mathf.Min (1, DataCenter.Instance.userTaskInfo.TotalEXP / (float)MaxToalEXP);
			break;

		case OPCODE_GAME.OpGetTaskReward:
			ViewManager.Instance.SwitchView ("GameReward/GameRewardView");
			break;
		// 轮盘初始化
		case OPCODE_GAME.OpPlayerChipInfo:
			PlayerChipInfo player = message as PlayerChipInfo;
			// When a free spin is available, one cap's worth of experience is spent, the turntable
			// look is re-evaluated with the same rule as on open, and the ordinary lottery opens.
			if (player.OtherFreeTimes >= 1) {
				LotteryManager.Instance.otherFreeLottery = 1;
				DataCenter.Instance.userTaskInfo.TotalEXP -= (uint)MaxToalEXP;
				if( DataCenter.Instance.userTaskInfo.TotalEXP >= this.MaxToalEXP){
					turnTableBg.GetComponent<Image>().sprite = turnTable01;
					this.rulerButton.gameObject.SetActive(false);
					this.goButton.gameObject.SetActive(true);
				}else{
					turnTableBg.GetComponent<Image>().sprite = turnTable02;
					this.rulerButton.gameObject.SetActive(true);
					this.goButton.gameObject.SetActive(false);
				}
				ViewManager.Instance.OpenWindow("Lottery/Win_Lottery", true, LotteryType.Ordinary);
			}
			break;
		}
	}
	ChangeTask task;
	public override void OnClose ()
	{
		base.OnClose ();
		// Relies on the canvas cached by the base OnOpen to find the experience bar.
		VC_ExpAni expBar = canvas.transform.GetComponentInChildren<VC_ExpAni>();
		expBar.OnLeave ();
		// Closing during the ContinueMatchToUnlockClub guide level dispatches the continue-match
		// guide message and clears the guide level.
		if(Archive.GetGuidLevel() == GuidLevel.ContinueMatchToUnlockClub)
		{
			ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgContinueMatchGuid);
			MessageDispatcher.Instance.DispatchMessage(msg);
			Archive.SetGuidLevel(GuidLevel.None);
		}
	
		if (particle != null) {
			Destroy (particle);
		}
	}
	private GameObject particle;
}

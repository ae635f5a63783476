/*
 * Plays the task-reward animation. It spawns a batch of task icons at a start point and flies each
 * one along a curve of scene markers toward the task-bar image. It then counts the experience text
 * up, slides the experience bar, grows a ball icon at screen centre to reveal the bonus popup, and
 * finally sends the reward request. PlayAni drives all of this through Timer callbacks that it
 * collects in allTimers, so OnLeave can cancel pending ones and destroy the spawned images.
 * GenerateExpImg and SetPath run before the staggered tweens, whose loops read ExpList and the
 * path arrays they fill.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class VC_ExpAni : ViewComponetBase
{
	/// <summary>
	/// Waypoints for index 1, index 2 and any other index. Each array holds the start position,
	/// then Length-2 markers found by name, then the task-bar image position. For example, path1
	/// reads markers Pos11 to Pos17.
	/// </summary>
	private Vector3[] path1;
	private Vector3[] path2;
	private Vector3[] path3;
	//任务栏图片
	private Transform ExpImage;
	private Image ExpImageOrin;
	private Image ballImageOrin;

	//场景中心点坐标
	private Transform centerTransform;

	//Bonus弹窗
	private Transform bonusTime;

	//经验条
	private Slider EXPSlider;
	private Text EXPSliderText;

	/// <summary>
	/// Ends the loop in Increase. Nothing in this class sets it back to false.
	/// </summary>
	private bool isEnd;

	/// <summary>
	/// ExpList holds only the current batch of icons and is cleared by GenerateExpImg. AllExpList
	/// keeps every icon and ball image spawned, so that OnLeave can destroy them.
	/// </summary>
	private List<Image> ExpList = new List<Image>();
	private List<Image> AllExpList = new List<Image>();
	private List<Timer> allTimers = new List<Timer>();

	public override void Intial(params object[] paras)
	{
		base.Intial(paras);
		path1 = new Vector3[9];
		path2 = new Vector3[11];
		path3 = new Vector3[12];
		bonusTime = canvas.transform.FindChildRecursive("BonusTime");

		bonusTime.FindChildRecursive("BonusTimeText01").GetComponent<Text>().text = Singleton<TextManager>.Instance["TXT_00670"];
		bonusTime.FindChildRecursive("BonusTimeText02").GetComponent<Text>().text = Singleton<TextManager>.Instance["TXT_00671"];
		bonusTime.gameObject.SetActive(false);

		ExpImageOrin = ResourceManager.Instance.Load<Image>("UIPrefab/ViewComponet/icon_task");
		ballImageOrin = ResourceManager.Instance.Load<Image>("UIPrefab/ViewComponet/icon_ball");
		centerTransform = canvas.transform.FindChildRecursive("ScreenCenter");
		ExpImage = canvas.transform.FindChildRecursive("EXPImage");
		EXPSliderText = transform.FindChildRecursive("EXPSliderText").GetComponent<Text>();
		EXPSlider = canvas.transform.FindChildRecursive("EXPSlider").GetComponent<Slider>();
	}

	public void PlayAni(int index, int Exp, Transform imageStartPos, Transform ballImage, int GoldBall, int taskID)
	{
		// ExpList.Count is read before GenerateExpImg refills the list, so it reflects the
		// previous batch. On a first call it is 0, giving t = 1.5 s; a previous batch of 5 gives
		// 1.8 s.
		float t = ExpList.Count * 0.06f + 1.5f;
		Timer T1 = Timer.Register(t, () =>
		{
			Image go = Instantiate(ballImageOrin);
			go.transform.SetParent(centerTransform.transform);
			go.transform.position = ballImage.position;
			go.transform.localScale = Vector3.one;
			go.transform.ResetZ();
			AllExpList.Add(go);

			go.transform.DOMove(centerTransform.position, 0.4f);
			go.transform.DOScale(Vector3.one * 10, 0.4f).OnComplete(() =>
			{
				bonusTime.gameObject.SetActive(true);
			});
		});

		//计算出Bonus动画的播完的时间
		float temp = t + 1.5f;
		// Fires 1.5 s after the ball timer (3.0 s on a first call). It sends the reward request
		// and then stores GoldBall as the ball count.
		Timer T2 = Timer.Register(temp, () =>
		{
			Pk2Proto.GetTaskReward pak = new Pk2Proto.GetTaskReward();
			pak.GoldCount = GoldBall;
			pak.MaxStadium = Singleton<DataCenter>.Instance.MaxStaNum;
			pak.TaskIndex = index;
			pak.TaskId = taskID;
			Singleton<Game>.Instance.SendExternalMsg(pak);

			Singleton<DataCenter>.Instance.ballCount = GoldBall;
		});

		allTimers.Add(T2);

		allTimers.Add(T1);

		GenerateExpImg(index, imageStartPos);
		SetPath(index, imageStartPos);

		// Index 1 flies 5 icons along path1 in 0.7 s. Index 2 flies 7 icons along path2 in 1.0 s.
		// Any other value flies 9 icons along path3 in 1.0 s.
		if (index == 1)
		{
			for (int i = 0; i < ExpList.Count; i++)
			{
				var image = ExpList[i];
				// Starts are staggered 0.06 s apart, so the ninth icon starts at 0.48 s. Each
				// closure captures its own image variable from this iteration.
				Timer T = Timer.Register(i * 0.06f, () =>
				{
					image.transform.DOPath(path1, 0.7f, PathType.CatmullRom, PathMode.Full3D, 10);
				});
				allTimers.Add(T);
			}
		}
		else if (index == 2)
		{
			for (int i = 0; i < ExpList.Count; i++)
			{
				var image = ExpList[i];
				Timer T = Timer.Register(i * 0.06f, () =>
				{
					image.transform.DOPath(path2, 1.0f, PathType.CatmullRom, PathMode.Full3D, 10);
				});
				allTimers.Add(T);

			}
		}
		else
		{
			for (int i = 0; i < ExpList.Count; i++)
			{
				var image = ExpList[i];
				Timer T = Timer.Register(i * 0.06f, () =>
				{
					image.transform.DOPath(path3, 1.0f, PathType.CatmullRom, PathMode.Full3D, 10);
				});
				allTimers.Add(T);
			}
		}

		//增加EXP
		Timer T3 = Timer.Register(0.26f, () =>
		{
			StartCoroutine(Increase(EXPSliderText, Exp));
			float value = (Singleton<DataCenter>.Instance.userTaskInfo.TotalEXP + Exp) / 300f;
			EXPSlider.DOValue(value, 1.0f);
		});

		allTimers.Add(T3);
	}

	IEnumerator Increase(Text text, int num)
	{
		// Counts from TotalEXP up to TotalEXP + num. When num is at most 100, it steps by 1 every
		// 1/num seconds, so 50 steps 0.02 s apart take about 1 s. Above 100, it steps by
		// ceil(num/100) with zero-second waits. For num 250 the step is 3, so the text reaches
		// startNum + 252 after 84 steps. A num of 0 still advances once, to startNum + 1.
		int startNum = (int)Singleton<DataCenter>.Instance.userTaskInfo.TotalEXP;
		int lastNum = startNum;
		float lerpTime = 0f;
		int lerpValue = 0;
		if (num <= 100)
		{
			lerpTime = num > 0 ? 1f / num : 0f;
			lerpValue = 1;
		}
		else
		{
			lerpTime = 0f;
			lerpValue = (int)Mathf.Ceil(num / 100f);
		}
		while (!isEnd)
		{
			yield return new WaitForSeconds(lerpTime);
			lastNum += lerpValue;
			text.text = lastNum + "/300";
			if (lastNum >= startNum + num)
				isEnd = true;
		}
	}

	/// <summary>
	/// 生成任务图片组件
	/// </summary>
	public void GenerateExpImg(int index, Transform imageStartPOs)
	{
		// Count per index: 1 gives 5, 2 gives 7, any other gives 9. This matches the path chosen
		// in PlayAni and SetPath.
		int count = 0;
		if (index == 1)
		{
			count = 5;
		}
		else if (index == 2)
		{
			count = 7;
		}
		else
		{
			count = 9;
		}
		// Clearing only drops references; the previous batch remains in AllExpList for
		// destruction.
		ExpList.Clear();
		for (int i = 0; i < count; i++)
		{
			Image go = Instantiate(ExpImageOrin);
			// Parented to the canvas as last sibling, so icons draw above the other canvas
			// children. ResetZ runs after the position is set.
			go.transform.SetParent(canvas.transform);
			go.transform.SetAsLastSibling();
			go.transform.position = imageStartPOs.position;
			go.transform.localScale = Vector3.one;
			go.transform.ResetZ();
			ExpList.Add(go);
			AllExpList.Add(go);
		}
	}

	/// <summary>
	/// 设置曲线坐标
	/// </summary>
	public void SetPath(int index, Transform imageStartPos)
	{
		string posName = string.Empty;
		int length = 0;
		if (index == 1)
		{
			posName = "Pos1";
			// Slots 1 to Length-2 come from markers under this component. For path2 these are
			// Pos21 to Pos29.
			length = path1.Length - 2;
			path1[0] = imageStartPos.position;
			for (int i = 1; i < length + 1; i++)
			{
				var pos = transform.FindChildRecursive(posName + i);
				path1[i] = pos.position;
			}
			path1[path1.Length - 1] = ExpImage.transform.position;
		}
		else if (index == 2)
		{
			posName = "Pos2";
			length = path2.Length - 2;
			path2[0] = imageStartPos.position;
			for (int i = 1; i < length + 1; i++)
			{
				var pos = transform.FindChildRecursive(posName + i);
				path2[i] = pos.position;
			}
			path2[path2.Length - 1] = ExpImage.transform.position;
		}
		else
		{
			posName = "Pos3";
			length = path3.Length - 2;
			path3[0] = imageStartPos.position;
			for (int i = 1; i < length + 1; i++)
			{
				var pos = transform.FindChildRecursive(posName + i);
				path3[i] = pos.position;
			}
			path3[path3.Length - 1] = ExpImage.transform.position;
		}
	}

	public override void OnLeave()
	{
		base.OnLeave();

		// Timers are cancelled first, so that no pending callback spawns an image or sends the
		// reward once teardown starts.
		for (int i = 0; i < allTimers.Count; i++)
		{
			allTimers[i].Cancel();
		}

		for (int i = 0; i < ExpList.Count; i++)
		{
			Destroy(ExpList[i].gameObject);
		}

		for (int i = 0; i < AllExpList.Count; i++)
		{
			Destroy(AllExpList[i].gameObject);
		}
	}
}

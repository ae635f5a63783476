/*
 * A slider row that edits one numeric stat, picked by the GameObject's name. Intial finds the
 * child widgets. InitalMinAndMaxValue loads the bounds and the current value, mostly from config,
 * and positions the slider. OnValueChanged maps the slider back to a floored integer and writes it
 * to config or DataCenter. minValue and maxValue are shared by both directions of the mapping.
 * OnEnable reloads everything while the listener is detached.
 */
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class VC_AttributeItem : ViewComponetBase
{
	private Text caption;

	private Text minValueText;

	private Text maxValueText;

	private float minValue;

	private float maxValue;

	private Slider slider;

	private Text currentVal;

	/// <summary>
	/// Configured maxima are divided by this before display; at 1 they show unchanged.
	/// </summary>
	private float displayerAtt2RealAttScale = 1f;

	/// <summary>
	/// Child lookups must come before InitalMinAndMaxValue, which writes into those fields. The
	/// listener is attached last, so setting slider.value during loading does not trigger a write
	/// back to config.
	/// </summary>
	public override void Intial(params object[] paras)
	{
		base.Intial();
		caption = base.transform.FindChildRecursive("caption").GetComponent<Text>();
		caption.text = base.name;
		minValueText = base.transform.FindChildRecursive("Min").GetComponent<Text>();
		maxValueText = base.transform.FindChildRecursive("Max").GetComponent<Text>();
		slider = base.transform.GetComponentInChildren<Slider>(true);
		currentVal = base.transform.FindChildRecursive("currentVal").GetComponent<Text>();
		InitalMinAndMaxValue();
		// Recomputes the label from the slider position; with bounds 0–100 and slider 0.375, 37.5
		// floors to 37.
		currentVal.text = CalculationMethods.FloorToInt(minValue + (maxValue - minValue) * slider.value).ToString();
		slider.onValueChanged.AddListener(OnValueChanged);
	}

	/// <summary>
	/// Maps the 0–1 slider onto [min, max], floors it, and stores that integer under a key chosen
	/// by the object name. Some keys differ from the name: LeftCurl goes to Stat_Curve and
	/// BallHolding to Stat_Defense. InitialPassion stores nothing.
	/// </summary>
	private void OnValueChanged(float val)
	{
		currentVal.text = CalculationMethods.FloorToInt(minValue + (maxValue - minValue) * val).ToString();
		switch (base.name)
		{
		case "Power":
			GameConfigurations.Instance.SetMyConfig("Stat_Power", int.Parse(currentVal.text));
			break;
		case "Reaction":
			GameConfigurations.Instance.SetMyConfig("Stat_Reaction", int.Parse(currentVal.text));
			break;
		case "Accuracy":
			GameConfigurations.Instance.SetMyConfig("Stat_Accuracy", int.Parse(currentVal.text));
			break;
		case "LeftCurl":
			GameConfigurations.Instance.SetMyConfig("Stat_Curve", int.Parse(currentVal.text));
			break;
		case "RightCurl":
			GameConfigurations.Instance.SetMyConfig("Stat_RightCurl", int.Parse(currentVal.text));
			break;
		case "Elevation":
			GameConfigurations.Instance.SetMyConfig("Stat_Elevation", int.Parse(currentVal.text));
			break;
		case "Diving":
			GameConfigurations.Instance.SetMyConfig("Stat_Diving", int.Parse(currentVal.text));
			break;
		case "Endurance":
			GameConfigurations.Instance.SetMyConfig("Stat_Endurance", int.Parse(currentVal.text));
			break;
		case "InitialPassion":
			break;
		case "SideStep":
			GameConfigurations.Instance.SetMyConfig("Stat_Sidestep", int.Parse(currentVal.text));
			break;
		case "BallHolding":
			GameConfigurations.Instance.SetMyConfig("Stat_Defense", int.Parse(currentVal.text));
			break;
		case "PassionIncrease":
			GameConfigurations.Instance.SetMyConfig("Stat_PassionIncrease", int.Parse(currentVal.text));
			break;
		// Here the change only resets the range to 0–100; the new value is shown but not saved
		// anywhere.
		case "SpeedChart":
			minValueText.text = "0";
			maxValueText.text = "100";
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			break;
		case "StadiumId":
			Singleton<DataCenter>.Instance.enterStadiumId = int.Parse(currentVal.text);
			break;
		}
	}

	/// <summary>
	/// For most stats the lower bound is 0, the upper bound is the configured Stat_Max… value, and
	/// the current value comes from config. The slider is set to (current − min) / (max − min); max
	/// 80 and current 20 give 0.25. The maximum is printed and reparsed with int.Parse, so it must
	/// format as a whole number. A value such as 80.5 would throw a FormatException.
	/// </summary>
	private void InitalMinAndMaxValue()
	{
		switch (base.name)
		{
		case "Power":
			minValueText.text = "0";
			maxValueText.text = (GameConfigurations.Instance.GetMyConfig<float>("Stat_MaxPower") / displayerAtt2RealAttScale).ToString();
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			currentVal.text = GameConfigurations.Instance.GetMyConfig<string>("Stat_Power");
			slider.value = (int.Parse(currentVal.text) - minValue) / (maxValue - minValue);
			break;
		case "Reaction":
			minValueText.text = "0";
			maxValueText.text = (GameConfigurations.Instance.GetMyConfig<float>("Stat_MaxReaction") / displayerAtt2RealAttScale).ToString();
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			currentVal.text = GameConfigurations.Instance.GetMyConfig<string>("Stat_Reaction");
			slider.value = (int.Parse(currentVal.text) - minValue) / (maxValue - minValue);
			break;
		case "Accuracy":
			minValueText.text = "0";
			maxValueText.text = (GameConfigurations.Instance.GetMyConfig<float>("Stat_MaxAccuracy") / displayerAtt2RealAttScale).ToString();
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			currentVal.text = GameConfigurations.Instance.GetMyConfig<string>("Stat_Accuracy");
			slider.value = (int.Parse(currentVal.text) - minValue) / (maxValue - minValue);
			break;
		case "LeftCurl":
			minValueText.text = "0";
			maxValueText.text = (GameConfigurations.Instance.GetMyConfig<float>("Stat_MaxCurve") / displayerAtt2RealAttScale).ToString();
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			currentVal.text = GameConfigurations.Instance.GetMyConfig<string>("Stat_Curve");
			slider.value = (int.Parse(currentVal.text) - minValue) / (maxValue - minValue);
			break;
		case "RightCurl":
			minValueText.text = "0";
			maxValueText.text = (GameConfigurations.Instance.GetMyConfig<float>("Stat_MaxRightCurl") / displayerAtt2RealAttScale).ToString();
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			currentVal.text = GameConfigurations.Instance.GetMyConfig<string>("Stat_RightCurl");
			slider.value = (int.Parse(currentVal.text) - minValue) / (maxValue - minValue);
			break;
		case "Elevation":
			minValueText.text = "0";
			maxValueText.text = (GameConfigurations.Instance.GetMyConfig<float>("Stat_MaxElevation") / displayerAtt2RealAttScale).ToString();
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			currentVal.text = GameConfigurations.Instance.GetMyConfig<string>("Stat_Elevation");
			slider.value = (int.Parse(currentVal.text) - minValue) / (maxValue - minValue);
			break;
		case "Diving":
			minValueText.text = "0";
			maxValueText.text = (GameConfigurations.Instance.GetMyConfig<float>("Stat_MaxDiving") / displayerAtt2RealAttScale).ToString();
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			currentVal.text = GameConfigurations.Instance.GetMyConfig<string>("Stat_Diving");
			slider.value = (int.Parse(currentVal.text) - minValue) / (maxValue - minValue);
			break;
		case "Endurance":
			minValueText.text = "0";
			maxValueText.text = (GameConfigurations.Instance.GetMyConfig<float>("Stat_MaxEndurance") / displayerAtt2RealAttScale).ToString();
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			currentVal.text = GameConfigurations.Instance.GetMyConfig<string>("Stat_Endurance");
			slider.value = (int.Parse(currentVal.text) - minValue) / (maxValue - minValue);
			break;
		// The min label shows Stat_Agility, but minValue stays 0, so the slider mapping ignores
		// that label. The current value comes from the player's attributes in DataCenter.
		case "InitialPassion":
			minValueText.text = GameConfigurations.Instance.GetMyConfig<string>("Stat_Agility");
			maxValueText.text = (GameConfigurations.Instance.GetMyConfig<float>("Stat_MaxAgility") / displayerAtt2RealAttScale).ToString();
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			currentVal.text = Singleton<DataCenter>.Instance.MyAttributes.InitialPassion.ToString();
			slider.value = (int.Parse(currentVal.text) - minValue) / (maxValue - minValue);
			break;
		case "SideStep":
			minValueText.text = "0";
			// Takes the maximum text straight from config, without dividing by the display scale.
			maxValueText.text = GameConfigurations.Instance.GetMyConfig<string>("Stat_MaxSidestep");
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			currentVal.text = GameConfigurations.Instance.GetMyConfig<string>("Stat_Sidestep");
			slider.value = (int.Parse(currentVal.text) - minValue) / (maxValue - minValue);
			break;
		case "BallHolding":
			minValueText.text = "0";
			maxValueText.text = (GameConfigurations.Instance.GetMyConfig<float>("Stat_MaxDefense") / displayerAtt2RealAttScale).ToString();
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			currentVal.text = GameConfigurations.Instance.GetMyConfig<string>("Stat_Defense");
			slider.value = (int.Parse(currentVal.text) - minValue) / (maxValue - minValue);
			break;
		// Leaves the range and the slider untouched. On first load both bounds are 0, so any
		// slider movement maps to 0.
		case "PassionIncrease":
			break;
		case "SpeedChart":
			minValueText.text = "0";
			maxValueText.text = "100";
			minValue = 0f;
			maxValue = int.Parse(maxValueText.text);
			currentVal.text = Singleton<DataCenter>.Instance.MyAttributes.SpeedChart.ToString();
			slider.value = (int.Parse(currentVal.text) - minValue) / (maxValue - minValue);
			break;
		// Sets only a fixed 1–10 range and does not move the slider. The label from Intial
		// reflects the slider's existing position: 0.5 gives 1 + 9 × 0.5 = 5.5, floored to 5.
		case "StadiumId":
			minValueText.text = "1";
			maxValueText.text = "10";
			minValue = 1f;
			maxValue = 10f;
			break;
		}
	}

	/// <summary>
	/// Listeners are removed first, so the slider.value assignment during reload does not write
	/// back to config. They are then reattached. RemoveAllListeners also drops any other listener
	/// on this slider.
	/// </summary>
	private void OnEnable()
	{
		slider.onValueChanged.RemoveAllListeners();
		InitalMinAndMaxValue();
		slider.onValueChanged.AddListener(OnValueChanged);
	}
}

/*
 * Equipment-comparison variant of the attribute row, keyed by an EquipUpAttr.AttrName that picks
 * the label text, the bar maximum and, for POWER, a speed display. Every public setter first calls
 * Init, which captures the background width once and looks up the BGImage, DecreaseImage and
 * IncreasedImage children. The setters store the raw value in attrValue. SetContrastInfo then
 * appends a signed, colored difference and shows either the increased or the decreased overlay.
 * CloseContrast hides those overlays and restores the plain value text. Both of these use bgImage,
 * so a setter must have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class VC_Attribute_E : MonoBehaviour {

	public Text attrNameText;
	public Text valueText;
	public RectTransform sliderRectTF;
	public RectTransform valueRectTF;
	public RectTransform maxRectTF;
	public RectTransform increasedRectTF;
	public RectTransform decreasedRectTF;
	float bg_width;

	/// <summary>
	/// 属性种类。
	/// </summary>
	public EquipUpAttr.AttrName attrName;

	bool _showMax;
	public bool showMax{
		get{
			return _showMax;
		}
		set{
			_showMax=value;
			maxRectTF.gameObject.SetActive(_showMax);
		}
	}
	bool _showIncreated;
	public bool showIncreated{
		get{
			return _showIncreated;
		}
		set{
			_showIncreated=value;
			increasedRectTF.gameObject.SetActive(_showIncreated);
		}
	}

	public Color IncreaseColor = Color.green;
	public Color DecreaseColor = Color.red;
	RectTransform bgImage;

	/// <summary>
	/// Raw value remembered from the last setter. SetContrastInfo adds the difference to it, and
	/// CloseContrast redisplays it.
	/// </summary>
	float attrValue = 0;

    /// <summary>
    /// Guards Init so the child lookups and the width capture happen once, however many setters are
    /// called.
    /// </summary>
    bool inited;

	void Init(){
        if(inited){
            return;
        }
        inited = true;
		bg_width=sliderRectTF.rect.width;
		bgImage = transform.FindChildRecursive ("BGImage") as RectTransform;
		bgImage.gameObject.SetActive (false);
		valueRectTF.sizeDelta=new Vector2(0,valueRectTF.sizeDelta.y);
		maxRectTF.sizeDelta = new Vector2(0,maxRectTF.sizeDelta.x);
		decreasedRectTF =  transform.FindChildRecursive ("DecreaseImage") as RectTransform;
		decreasedRectTF.gameObject.SetActive (false);
		// Overwrites any inspector-assigned increasedRectTF with the child found by name.
		increasedRectTF =  transform.FindChildRecursive ("IncreasedImage") as RectTransform;
	}
	//受力
	public void SetValue(float value,float slider, EquipUpAttr.AttrName name){
        Init();
		attrValue = value;
		attrName = name;
		attrNameText.text=EquipUpAttr.GetString(name);
		showIncreated = false;
		showMax = false;
		slider = Mathf.Clamp (slider, 0, 1);
		valueRectTF.sizeDelta = new Vector2 (slider * bg_width, 0);
		// This overload never writes valueText itself; CloseContrast fills it from attrValue and
		// also clears any contrast overlays left from before.
		CloseContrast ();
	}
	//技能
	public void SetValue(float value,float slider,float maxSlide, EquipUpAttr.AttrName name,bool blackText=false){
		Init();
		attrName = name;
		attrValue = value;
		attrNameText.text=EquipUpAttr.GetString(name);
		showIncreated = false;
		valueText.text = value.ToString ("F1");
		slider = Mathf.Clamp (slider, 0, 1);
		valueRectTF.sizeDelta = new Vector2 (slider * bg_width, 0);
		showMax = true;
		maxSlide = Mathf.Clamp(maxSlide, 0, 1);
		maxRectTF.sizeDelta = new Vector2(maxSlide * bg_width,0);

		if (blackText) {
			this.attrNameText.color = Color.black;
			this.valueText.color = Color.black;
		}
	}

	//基础属性
	public void SetValue(float value,float slider,float maxSlide,float increasedSlide,EquipUpAttr.AttrName name,bool blackText=false){
		Init();
		attrName = name;
		attrValue = value;
		attrNameText.text=EquipUpAttr.GetString(name);
		valueText.text = value.ToString ("F1");
		slider = Mathf.Clamp (slider, 0, 1);
		valueRectTF.sizeDelta = new Vector2 (slider * bg_width, 0);
		showMax = true;
		maxSlide = Mathf.Clamp(maxSlide, 0, 1);
		maxRectTF.sizeDelta = new Vector2(maxSlide * bg_width,0);

		showIncreated = true;
		increasedSlide = Mathf.Clamp(increasedSlide, 0, 1);
		increasedRectTF.sizeDelta = new Vector2(increasedSlide * bg_width, 0);

		if (blackText) {
			this.attrNameText.color = Color.black;
			this.valueText.color = Color.black;
		}
	}

	public void SetValueFromStart(float value, string addValue, float startSlider,float slider, float durtionTime,EquipUpAttr.AttrName name,Action onComplete=null){
		Init();
		attrName = name;
		attrValue = value;
		attrNameText.text=EquipUpAttr.GetString(name);
		showIncreated = false;
		showMax = false;
		valueText.text = value.ToString("F1");
		slider = Mathf.Clamp (slider, 0, 1);
		valueRectTF.sizeDelta = new Vector2 (startSlider, 0);
		valueRectTF.DOSizeDelta (new Vector2 (slider * bg_width, 0), durtionTime).onComplete =()=>
		{
			if(onComplete != null){
				onComplete();
			}
		};
	}

	public void SetContrastInfo(float increaseValue,bool changeValue)
	{
		bgImage.gameObject.SetActive (true);
		string content = string.Empty;
		if(changeValue)
		{
			if (attrName == EquipUpAttr.AttrName.POWER)
			{
				// For POWER the total is shown as a speed from PowerToSpeed, rounded to a whole
				// number and inserted into a format string from the text table.
				content = PowerToSpeed(attrValue + increaseValue).ToString("F0");
				content = string.Format(Singleton<TextManager>.Instance["TXT_00947"].ToString(), content);
			}
			else
			{
				content = (attrValue + increaseValue).ToString("F0");
			}
		}
		else
		{
			if (attrName == EquipUpAttr.AttrName.POWER)
			{
				content = PowerToSpeed(attrValue + increaseValue).ToString("F0");
				content = string.Format(Singleton<TextManager>.Instance["TXT_00947"].ToString(), content);
			}
			else
			{
				content = (attrValue + increaseValue).ToString("F0");
			}
		}

		// Per-attribute maximum, used as the divisor that turns values into bar fractions.
		int maxValue = EquipUpAttr.maxAttr(attrName);

		content += " ";
		// Custom format with explicit sign sections: 5 gives "+5", -3 gives "-3", 0 gives "0".
		// Fractions are rounded, so 2.6 gives "+3".
		string sValue = increaseValue.ToString("+#;-#;0");
		// A zero difference counts as an increase and is drawn in IncreaseColor.
		if (increaseValue >= 0) 
		{
			content += string.Format ("<color=#{0}>{1}</color>", ColorUtility.ToHtmlStringRGB (IncreaseColor), sValue);

			increasedRectTF.gameObject.SetActive (true);
			// The increased overlay spans the new total. For example, attrValue 40, increase 10
			// and max 100 give 0.5 of the width.
			float increaseSlider = Mathf.Clamp((increaseValue + attrValue) / maxValue, 0, 1);
			increasedRectTF.sizeDelta = new Vector2 (increaseSlider * bg_width, 0);
		} 
		else 
		{
			content += string.Format ("<color=#{0}>{1}</color>", ColorUtility.ToHtmlStringRGB (DecreaseColor), sValue);

			decreasedRectTF.gameObject.SetActive (true);
			// The decreased overlay spans only the size of the loss. For example, -15 with max 100
			// gives 0.15 of the width, independent of attrValue.
			float decreaseSlider = Mathf.Clamp(Mathf.Abs(increaseValue)/ maxValue, 0, 1);
			decreasedRectTF.sizeDelta = new Vector2 (decreaseSlider * bg_width, 0);
		}
		valueText.text = content;
	}

	public void CloseContrast()
	{
		increasedRectTF.gameObject.SetActive (false);
		decreasedRectTF.gameObject.SetActive (false);
		bgImage.gameObject.SetActive (false);
		// Mirrors the display rules of SetContrastInfo: POWER goes through PowerToSpeed and the
		// text table, other attributes print attrValue directly.
		if (attrName == EquipUpAttr.AttrName.POWER)
		{
			valueText.text = string.Format(Singleton<TextManager>.Instance["TXT_00947"].ToString(), PowerToSpeed(attrValue).ToString("F0"));
		}
		else
		{
			valueText.text = attrValue.ToString();
		}
	}

	private float PowerToSpeed(float power)
	{
		// Linear map from power to a speed between configured bounds, then scaled by 72. For
		// example, min 10, max 30, maxPower 100 and power 50 give 10 + 0.5 × 20 = 20, which
		// returns 1440.
		float maxSpeed = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_BallSpeedMax");
		float minSpeed = GameConfigurations.Instance.GetMyBaseConfig<float>("Global_BallSpeedMin");
		float maxPower = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxPower");
		float swingSpeed = minSpeed + (power / maxPower) * (maxSpeed - minSpeed);
		return swingSpeed * 72f;
	}
}

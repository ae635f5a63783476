/*
 * Drives one attribute row of a UI bar: a name label, a value text with one decimal, and up to
 * three fill rectangles (current value, max, increased). Each width is a fraction of the slider
 * background width that Awake captures. Each SetValue overload clamps its fractions to 0..1 and
 * scales them by that width; the overloads differ only in which overlays they show.
 * SetValueFromStart tweens the value bar from a start fraction to the target and then reveals the
 * UpText child with the added-value string. Awake must run before any setter, because bg_width
 * stays zero until then.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class VC_Attribute : MonoBehaviour {

	private string attrName;
	public Text attrNameText;
	public Text valueText;
	public RectTransform sliderRectTF;
	public RectTransform valueRectTF;
	public RectTransform maxRectTF;
	public RectTransform increasedRectTF;

	/// <summary>
	/// Full background width in local units; every fraction is multiplied by it, so a fraction of 1
	/// fills the bar.
	/// </summary>
	float bg_width;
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

	Text upText;
	void Awake(){
		bg_width=sliderRectTF.rect.width;
		attrNameText.text=attrName;
		valueRectTF.sizeDelta=new Vector2(0,valueRectTF.sizeDelta.y);
		maxRectTF.sizeDelta = new Vector2(0,maxRectTF.sizeDelta.x);
		// The prefab needs a descendant named UpText. It stays hidden until a SetValueFromStart
		// tween completes.
		upText = transform.FindChildRecursive ("UpText").GetComponent<Text>();
		upText.gameObject.SetActive (false);
	}
	//受力
	public void SetValue(float value,float slider,string name=null){
		if(name!=null){
			attrNameText.text=name;
		}
		showIncreated = false;
		showMax = false;
		valueText.text = value.ToString ("F1");
		// Out-of-range input is pinned to the bar ends. For example, 1.3 becomes 1 and with
		// bg_width 200 gives width 200, while -0.2 gives width 0.
		slider = Mathf.Clamp (slider, 0, 1);

		// A height delta of 0 leaves the bar's height to its anchors, so only the width changes.
		valueRectTF.sizeDelta = new Vector2 (slider * bg_width, 0);
	}
	//技能
	public void SetValue(float value,float slider,float maxSlide, string name=null,bool blackText=false){
		if(name!=null){
			attrNameText.text=name;
		}
		showIncreated = false;
		valueText.text = value.ToString ("F1");
		slider = Mathf.Clamp (slider, 0, 1);
		valueRectTF.sizeDelta = new Vector2 (slider * bg_width, 0);
		showMax = true;
		maxSlide = Mathf.Clamp(maxSlide, 0, 1);
		maxRectTF.sizeDelta = new Vector2(maxSlide * bg_width,0);

		// Colors are only ever set to black here. Passing false leaves whatever color the texts
		// already have from an earlier call.
		if (blackText) {
			this.attrNameText.color = Color.black;
			this.valueText.color = Color.black;
		}
	}

	//基础属性
	public void SetValue(float value,float slider,float maxSlide,float increasedSlide,string name=null,bool blackText=false){
		if(name!=null){
			attrNameText.text=name;
		}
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

	public void SetValueFromStart(float value, string addValue, float startSlider,float slider, float durtionTime,string name=null,Action onComplete=null){
		if(name!=null){
			attrNameText.text=name;
		}
		showIncreated = false;
		showMax = false;
		valueText.text = value.ToString("F1");
		slider = Mathf.Clamp (slider, 0, 1);
		// startSlider, like slider, is a fraction scaled by
		// bg_width.
		valueRectTF.sizeDelta = new Vector2 (startSlider * bg_width, 0);
		upText.gameObject.SetActive (false);
		// Assigning onComplete replaces any handler already on the tween. The caller's callback
		// runs before UpText is shown with addValue.
		valueRectTF.DOSizeDelta (new Vector2 (slider * bg_width, 0), durtionTime).onComplete =()=>
		{
			if(onComplete != null){
				onComplete();
			}
			upText.gameObject.SetActive(true);
			upText.text = addValue.ToString();
		};
	}
}

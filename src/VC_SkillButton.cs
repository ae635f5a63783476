/*
 * Drives one skill slot button. Init looks up the child widgets, and SetParams then finds the
 * skill by id and shows either the owned count or a diamond or coin price. SetParams finally
 * rebinds the click, either to action(skillId, groovePos) or to notEnoughAction with a shortage
 * code. UseSkill refreshes through SetParams, plays a sound and locks the button. At the
 * UsingSkill guide level, a finger guide is shown, and its block is closed on click or when the
 * button is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Pk2Proto;

public class VC_SkillButton : MonoBehaviour
{
	Button skillButton;
	Image skillImage;
	Text skillCountText;
	Text shopCountText;

	Transform buyTf;
	Image costImage;
	Text costText;
	ParticleSystem enabledParticleSystem;

	readonly Color notEnoughCdcColor = Color.red;
	readonly Color enoughCdColor = Color.white;

	System.Action<uint, int> action;
	uint skillId;
	/// <summary>
	/// Stays -1 until SetParams receives a non-zero skill id.
	/// </summary>
	int groovePos = -1;

	public uint SkillId { get { return skillId; } }

	bool inited = false;
	bool skillUsed;
	void Init()
	{
		if (inited) return;
		skillButton = transform.FindChildRecursive("SkillButton").GetComponent<Button>();
		// SetParams always removes all listeners and binds new ones, so this listener applies only
		// until SetParams finishes.
		skillButton.onClick.AddListener(() =>
		{
			if (Archive.GetGuidLevel() == GuidLevel.UsingSkill)
				FingerGuid.CloseBlock();
			action(skillId, groovePos);
			skillButton.interactable = false;
		});
		skillImage = skillButton.GetComponent<Image>();
		skillCountText = skillButton.transform.FindChildRecursive("SkillCountText").GetComponent<Text>();

		buyTf = skillButton.transform.FindChildRecursive("BuyBgImage");
		costImage = buyTf.FindChildRecursive("CostImage").GetComponent<Image>();
		costText = buyTf.FindChildRecursive("CostText").GetComponent<Text>();

		shopCountText = buyTf.transform.FindChildRecursive("ShopCountText").GetComponent<Text>();
		enabledParticleSystem = skillButton.transform.FindChildRecursive("AbilityEnabled").GetComponent<ParticleSystem>();
		enabledParticleSystem.gameObject.SetActive(false);
	}
	/// <summary>
	/// 设置技能按钮参数
	/// </summary>
	/// <param name="skillId">技能id</param>
	/// <param name="groovePos">技能槽位置</param>
	/// <param name="action">点击方法</param>
	/// <param name="used">是否已使用</param>
	/// <param name="notEnoughAction">金额数量不足时的方法</param>
	public void SetParams(uint skillId, int groovePos, System.Action<uint, int> action, bool used = false, System.Action<int, Vector3> notEnoughAction = null)
	{
		// Id 0 means an empty slot. Nothing changes, and any earlier id, action and visuals
		// remain.
		if (skillId == 0)
			return;
		this.skillId = skillId;
		this.action = action;
		this.groovePos = groovePos;

		Init();
		// Stop(true) followed by Play(true) restarts the effect, including child systems, from its
		// beginning.
		enabledParticleSystem.gameObject.SetActive(true);
		enabledParticleSystem.Stop(true);
		enabledParticleSystem.Play(true);

		Skill skill = null;
		int turnType = 0;
		string path = "UI/AbilityIcons/";
		// Every skill is checked, so the last match wins. With no match, path stays the bare
		// folder and skill stays null.
		foreach (Skill sk in Singleton<SkillManager>.Instance.allSkills)
		{
			if (sk.SkillID == skillId)
			{
				skill = sk;
				path += sk.SkillIcon;
				turnType = sk.TurnType;
			}
		}
		skillButton.interactable = true;
		// -1 means affordable, 1 means not enough diamonds and 2 means not enough coins; this
		// value is passed to notEnoughAction.
		int notEnough = -1;
		skillImage.sprite = Singleton<SpritePool>.Instance.GetSprite(path);
		SkillInfo info = Singleton<SkillManager>.Instance.GetSkillInfo(SkillId);
		if (info.OwnedCount == 0)
		{
			skillCountText.enabled = false;
			buyTf.gameObject.SetActive(true);
			var serverSkill = Singleton<SkillManager>.Instance.GetServerSkill(skillId);
			shopCountText.text = "+" + serverSkill.SkillData.Bundle;
			// A positive diamond price takes precedence; otherwise the coin price and coin balance
			// are used.
			if (serverSkill.SkillData.PriceDiamond > 0)
			{
				costImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/diamond");
				// The icon shifts left by 13 units for each unit that Tool.GetNumLength returns
				// for the price; a result of 3 gives x = -39.
				costImage.rectTransform.anchoredPosition = new Vector2(-13 * Tool.GetNumLength(serverSkill.SkillData.PriceDiamond), costImage.rectTransform.anchoredPosition.y);
				costText.text = serverSkill.SkillData.PriceDiamond.ToString();
				if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond < serverSkill.SkillData.PriceDiamond)
				{
					costText.color = notEnoughCdcColor;
					notEnough = 1;
					skillButton.interactable = false;
				}
				else
				{
					costText.color = enoughCdColor;
					skillButton.interactable = true;
				}
			}
			else
			{
				costImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/coin");
				costImage.rectTransform.anchoredPosition = new Vector2(-13 * Tool.GetNumLength(serverSkill.SkillData.PriceCoin), costImage.rectTransform.anchoredPosition.y);
				costText.text = serverSkill.SkillData.PriceCoin.ToString();
				if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount < serverSkill.SkillData.PriceCoin)
				{
					costText.color = notEnoughCdcColor;
					notEnough = 2;
					skillButton.interactable = false;
				}
				else
				{
					costText.color = enoughCdColor;
					skillButton.interactable = true;
				}
			}
		}
		else
		{
			buyTf.gameObject.SetActive(false);
			skillCountText.enabled = true;
			skillCountText.text = "x" + info.OwnedCount;
			// The guide is skipped when SetParams is called from UseSkill, which passes used =
			// true.
			if (Archive.GetGuidLevel() == GuidLevel.UsingSkill && !used)
				StartCoroutine(UseSkillGuide());
		}

		// At this point, interactable means the skill is owned or affordable. The lambda captures
		// the parameters, which are the same values just stored in the fields.
		if (skillButton.interactable)
		{
			skillButton.onClick.RemoveAllListeners();
			skillButton.onClick.AddListener(() =>
			{
				if (Archive.GetGuidLevel() == GuidLevel.UsingSkill)
					FingerGuid.CloseBlock();
				action(skillId, groovePos);
				skillButton.interactable = false;
			});
		}
		else
		{
			// Re-enabled so that a click still reaches notEnoughAction. When that action is null,
			// the click does nothing.
			skillButton.interactable = true;
			skillButton.onClick.RemoveAllListeners();
			skillButton.onClick.AddListener(()=> { if(notEnoughAction != null) notEnoughAction(notEnough, transform.position); });
		}
	}

	IEnumerator UseSkillGuide()
	{
		// Defers the finger guide by one frame after SetParams.
		yield return null;
		FingerGuid.Show(skillButton.transform as RectTransform, null, FingerGuid.MyDirection.up, false, () =>
		{
			FingerGuid.CloseBlock();
		});
	}

	/// <summary>
	/// 使用技能回调
	/// </summary>
	public void UseSkill()
	{
		// Passes used = true so the guide does not restart. notEnoughAction becomes null here, so
		// an unaffordable state does nothing on click. The button is then forced off, overriding
		// the interactable state SetParams just set.
		SetParams(skillId, groovePos, action, true);
		Singleton<SoundsManger>.Instance.Play(SoundID.UseAbility);
		skillButton.interactable = false;
	}

	private void OnDestroy()
	{
		// Closes any guide block that is still open, so it does not outlive the button.
		if (Archive.GetGuidLevel() == GuidLevel.UsingSkill)
			FingerGuid.CloseBlock();
	}
}

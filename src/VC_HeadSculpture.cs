/*
 * Shows a player's avatar with a background frame, a radial fill mask and a text overlay. Init
 * caches the child references once, guarded by cacheFlag. Every public accessor calls it first, so
 * callers may use them before Intial runs. RefreshHeadImage picks the frame sprite by home/away
 * side and the head texture by whose sculpture this is. ReciveMessage reruns it when the side, the
 * profile or my head icon changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class VC_HeadSculpture : ViewComponetBase
{
	public enum HeadSculptureTye
	{
		MySculpture,
		OppSculpture,
		OtherPlayer
	}

	/// <summary>
	/// RefreshHeadImage handles only MySculpture and OppSculpture, so an OtherPlayer image gets a
	/// texture only through SetHeadSculpture.
	/// </summary>
	public HeadSculptureTye headSculptureType = HeadSculptureTye.OtherPlayer;

	public bool showSculptrueMask;

	private Image mask;

	private RawImage headImage;

	private Text maskText;

	private Image emoji;

	private uint userId;

	private Transform nowifiGo;

	private Coroutine showWifiStateCoroutine;

	private Sprite homePlayerBg;

	private Sprite visitPlayerBg;

	private Image headImageBg;

	private bool cacheFlag;

	private bool inited;

	public RawImage GetHeadImage()
	{
		Init();
		return headImage;
	}

	public void SetHeadSculpture(Texture t)
	{
		Init();
		headImage.texture = t;
	}

	/// <summary>
	/// Clears the texture before loading. The callback assigns only if the texture is still null,
	/// so a texture set directly in the meantime is kept. It also does nothing once the image has
	/// been destroyed.
	/// </summary>
	public void SetHeadSculpture(string path)
	{
		Init();
		headImage.texture = null;
		Singleton<SpritePool>.Instance.SetHeadIcon(delegate(Texture t)
		{
			if (headImage != null)
			{
				if (headImage.texture == null)
				{
					headImage.texture = t;
				}
			}
		}, path);
	}

	public override void Intial(params object[] paras)
	{
		base.Intial(paras);
		Init();
		RefreshHeadImage();
	}

	/// <summary>
	/// The lookups run only on the first call. Emoji is optional and starts hidden. The mask starts
	/// visible with zero fill when showSculptrueMask is set, and hidden otherwise. The wifi check
	/// below runs on every call.
	/// </summary>
	public void Init()
	{
		if (!cacheFlag)
		{
			mask = base.transform.FindChildRecursive("mask").GetComponent<Image>();
			Transform transform = base.transform.FindChildRecursive("HeadImage");
			headImage = transform.GetComponent<RawImage>();
			headImageBg = headImage.transform.parent.GetComponent<Image>();
			maskText = base.transform.FindChildRecursive("maskText").GetComponent<Text>();
			Transform transform2 = base.transform.FindChildRecursive("Emoji");
			nowifiGo = base.transform.FindChildRecursive("wifiState");
			homePlayerBg = Singleton<SpritePool>.Instance.GetSprite("UI/Common/HomePlayerIcon");
			visitPlayerBg = Singleton<SpritePool>.Instance.GetSprite("UI/Common/VisitPlayerIcon");
			if (transform2 != null)
			{
				emoji = transform2.GetComponent<Image>();
				emoji.gameObject.SetActive(false);
			}
			if (showSculptrueMask)
			{
				mask.fillAmount = 0f;
				mask.gameObject.SetActive(true);
			}
			else
			{
				mask.gameObject.SetActive(false);
			}
		}
		if (nowifiGo != null)
		{
			ShowWifiError();
		}
		cacheFlag = true;
	}

	private void ShowWifiError()
	{
	}

	/// <summary>
	/// Inside the match view the indicator is simply hidden. Elsewhere it blinks, flipping every
	/// 0.2 s while the tracked player is offline, and is hidden once they come online. MySculpture
	/// tracks myPlayer; every other type tracks oppPlayer.
	/// </summary>
	private IEnumerator ShowWifiState()
	{
		if (Singleton<ViewManager>.Instance.CurrentViewID == "GameCore/MatchView")
		{
			nowifiGo.gameObject.SetActive(false);
		}
		else if (headSculptureType == HeadSculptureTye.MySculpture)
		{
			while (!myPlayer.IsOnline)
			{
				yield return new WaitForSeconds(0.2f);
				nowifiGo.gameObject.SetActive(!nowifiGo.gameObject.activeSelf);
			}
			nowifiGo.gameObject.SetActive(false);
		}
		else
		{
			while (!oppPlayer.IsOnline)
			{
				yield return new WaitForSeconds(0.2f);
				nowifiGo.gameObject.SetActive(!nowifiGo.gameObject.activeSelf);
			}
			nowifiGo.gameObject.SetActive(false);
		}
	}

	public void IsMask(bool isMask)
	{
		Init();
		mask.gameObject.SetActive(isMask);
	}

	public Image GetMask()
	{
		Init();
		return mask.GetComponent<Image>();
	}

	public Texture GetHeadIcon()
	{
		Init();
		return headImage.texture;
	}

	/// <summary>
	/// The two sides get opposite frames: my sculpture uses the home frame when IsHome, and the
	/// opponent's uses the visitor frame. My head loads from the profile icon when a Facebook id is
	/// nonzero, otherwise from the captured render texture. The opponent falls back to a default
	/// avatar when no icon is set.
	/// </summary>
	private void RefreshHeadImage()
	{
		if (headSculptureType == HeadSculptureTye.MySculpture)
		{
			if (Singleton<DataCenter>.Instance.IsHome)
			{
				headImageBg.sprite = homePlayerBg;
			}
			else
			{
				headImageBg.sprite = visitPlayerBg;
			}
			LoadProfileMsg profile = Player.GetMyPlayer().Profile;
			if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.FacebookId != 0)
			{
				Singleton<SpritePool>.Instance.SetHeadIcon(delegate(Texture t)
				{
					headImage.texture = t;
				}, profile.BasicData.HeadIcon);
			}
			else
			{
				headImage.texture = HeadSculpture.Instance.myHeadRt;
			}
		}
		else if (headSculptureType == HeadSculptureTye.OppSculpture)
		{
			if (Singleton<DataCenter>.Instance.IsHome)
			{
				headImageBg.sprite = visitPlayerBg;
			}
			else
			{
				headImageBg.sprite = homePlayerBg;
			}
			LoadProfileMsg profile2 = Player.GetOppPlayer().Profile;
			if (profile2.BasicData != null && !string.IsNullOrEmpty(profile2.BasicData.HeadIcon))
			{
				if (FaceBook.IsFaceBook(Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.HeadIcon))
				{
					Singleton<SpritePool>.Instance.SetHeadIcon(delegate(Texture t)
					{
						headImage.texture = t;
					}, profile2.BasicData.HeadIcon);
				}
				else
				{
					headImage.texture = HeadSculpture.Instance.oppHeadRt;
				}
			}
			else
			{
				headImage.texture = Singleton<SpritePool>.Instance.GetSprite("UI/Icons/Icon_AvatarMale1").texture;
			}
		}
	}

	/// <summary>
	/// The fill is inverted: progress 0.3 leaves 0.7 of the mask covering the head.
	/// </summary>
	public void SetMaskProgress(float progress)
	{
		Init();
		mask.fillAmount = 1f - progress;
	}

	public void SetMaskText(string text)
	{
		if (maskText == null)
		{
			Init();
		}
		maskText.text = text;
	}

	/// <summary>
	/// Data-change messages carry the list of changed fields under "propties"; a missing list is
	/// ignored.
	/// </summary>
	public override void ReciveMessage(IMessage message)
	{
		Init();
		base.ReciveMessage(message);
		switch (message.OpCode())
		{
		case OPCODE_GAME.MsgGetHomeOrVisit:
		case OPCODE_GAME.MsgRecievePlayerprofile:
			RefreshHeadImage();
			break;
		case OPCODE_GAME.MsgMyPlayerDateChanged:
		{
			ClientInnerMsg clientInnerMsg = message as ClientInnerMsg;
			List<PLAYER_DATA> list = clientInnerMsg.Get<List<PLAYER_DATA>>("propties");
			if (list != null && list.Contains(PLAYER_DATA.PpPingLevel) && nowifiGo != null)
			{
				ShowWifiError();
			}
			if (list != null && list.Contains(PLAYER_DATA.PpHeadicon))
			{
				RefreshHeadImage();
			}
			break;
		}
		// Opponent changes matter only for ping level, and only when this avatar has a wifi
		// indicator.
		case OPCODE_GAME.MsgOppPlayerDataChanged:
		{
			if (nowifiGo == null)
			{
				break;
			}
			ClientInnerMsg clientInnerMsg2 = message as ClientInnerMsg;
			List<PLAYER_DATA> list2 = clientInnerMsg2.Get<List<PLAYER_DATA>>("propties");
			if (list2 != null && list2.Contains(PLAYER_DATA.PpPingLevel))
			{
				ShowWifiError();
			}
			break;
		}
		}
	}

	/// <summary>
	/// Stops the blink coroutine, if one was stored, so it does not outlive the view.
	/// </summary>
	public override void OnLeave()
	{
		base.OnLeave();
		if (showWifiStateCoroutine != null)
		{
			StopCoroutine(showWifiStateCoroutine);
		}
	}
}

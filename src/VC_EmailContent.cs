/*
 * Shows a single email in a window. OnOpen takes the email id and the Email, then fills in the
 * receive time, remaining lifetime, title, body and one box per attachment. Init looks up the
 * widgets once, and every open calls it first. Claiming and deleting are requested through
 * EmailManager and close the window, and every close broadcasts MsgEmailReaded. The layout group
 * is switched off on close and back on one frame after the next open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class VC_EmailContent : UIWindowBase
{

	Text receptionTimeText;
	Button attachmentGiftButton;
	Button deleteCountent;
	GameObject vc_contentEmail;
	List<GameObject> EquipContent = new List<GameObject>();
	Text contentext;

	Text surplusTimeText;
	Text emailTitletext;
	Button emailCloseBtn;
	GameObject attachmentGift;
	Text getedText;
	public GameObject prefabEmailAttachmentClone;
	uint emailId;
	GameObject attachmentGiftBg;
	bool _opened;
	Image vc_ContentemailBg;
	GetAttachmentShow getAttachmentShowScript;
	VerticalLayoutGroup vlg;
	float contentWidth;

	bool Onscene = false;
	GetAttachmentMsg chestContent;
	Animator anim;

	/// <summary>
	/// Deletes this window's email unless it still has an unclaimed attachment. In that case a
	/// prompt opens with OnTipFinish as its callback and the email stays. Nothing happens if the
	/// manager no longer has the email.
	/// </summary>
	public void OnDeleteClick()
	{
		var email = EmailManager.Instance.GetEmail(emailId);
		if (email == null)
			return;
		if (email.Attachment != null && !email.Geted)
		{
			Singleton<ViewManager>.Instance.OpenWindow("Email/VC_toolTipImage", false, emailId,
				new Action<int>(OnTipFinish));
			return;
		}
		else
		{
			// The window closes before the delete request is sent.
			CloseWindow();
			EmailManager.Instance.DeleteEmail(emailId);
		}

	}

	/// <summary>
	/// Any non-zero result from the prompt closes this window, while zero leaves it open.
	/// </summary>
	void OnTipFinish(int op)
	{
		if (op != 0)
		{
			CloseWindow();
		}
	}


	Image getAttachmentShow;
	/// <summary>
	/// Set once Init has run, so widget lookup and listener wiring happen only on the first open.
	/// </summary>
	bool cbl = false;
	/// <summary>
	/// Looks up the widgets and stretches the body text, attachment container and remaining-time
	/// text to the width of Content. It then loads the attachment box prefab and wires the buttons.
	/// Later calls return at once.
	/// </summary>
	void Init()
	{
		if (cbl)
		{
			return;
		}
		cbl = true;
		receptionTimeText = base.transform.FindChildRecursive("currentTimeText").GetComponent<Text>();//当前时间 
		surplusTimeText = base.transform.FindChildRecursive("surplusTimeText").GetComponent<Text>();//剩余时间文本
		attachmentGiftButton = base.transform.FindChildRecursive("attachmentGiftBtn").GetComponent<Button>();//点击领取附件按钮
		contentext = base.transform.FindChildRecursive("Contentext").GetComponent<Text>();
		emailTitletext = base.transform.FindChildRecursive("email_titleText").GetComponent<Text>();
		deleteCountent = base.transform.FindChildRecursive("deleteCountentBtn").GetComponent<Button>();//删除邮件按钮点击
		// These AddListener calls run only once because of the cbl guard, so each handler is
		// registered a single time.
		deleteCountent.onClick.AddListener(OnDeleteClick);
		emailCloseBtn = base.transform.FindChildRecursive("EmailCloseBtn").GetComponent<Button>();//关闭邮件按钮
		emailCloseBtn.onClick.AddListener(OnCloseClick);
		attachmentGiftBg = base.transform.FindChildRecursive("attachmentGift").gameObject;//附件容器
		var rect = base.transform.FindChildRecursive("Content") as RectTransform;
		// The width is read once, so later changes to the size of Content are not picked up.
		contentWidth = rect.rect.width;
		contentext.rectTransform.sizeDelta = new Vector2(contentWidth, contentext.rectTransform.sizeDelta.y);
		(attachmentGiftBg.transform as RectTransform).sizeDelta = new Vector2(contentWidth, (attachmentGiftBg.transform as RectTransform).sizeDelta.y);
		surplusTimeText.rectTransform.sizeDelta = new Vector2(contentWidth, surplusTimeText.rectTransform.sizeDelta.y);
		vlg = rect.GetComponent<VerticalLayoutGroup>();
		prefabEmailAttachmentClone = Resources.Load("UIPrefab/ViewComponet/attachmentImageBox") as GameObject;
		attachmentGiftButton.onClick.RemoveAllListeners();
		attachmentGiftButton.onClick.AddListener(OnGetAttachmentClick);
		anim = attachmentGiftButton.GetComponent<Animator>();
		// The claim button's animator stays off until an email with an unclaimed attachment is
		// shown.
		anim.enabled = false;

	}
	/// <summary>
	/// 领取附件
	/// </summary>
	void OnGetAttachmentClick()
	{

		// The claim result is not handled here. The window closes right after the request is sent.
		EmailManager.Instance.GetAttachment(emailId);
		CloseWindow();
	}
	static Action<GameObject> cdf;

	/// <summary>
	/// paras[0] must be the email id boxed as uint, since unboxing any other numeric type throws,
	/// and paras[1] must be the Email.
	/// </summary>
	public override void OnOpen(params object[] paras)
	{
		base.OnOpen(paras);
		ShowReceptionTimeText((uint)paras[0], paras[1] as Email);
	}



	/// <summary>
	/// Fills the window for one email. Boxes from a previous open are destroyed first, and the
	/// email is marked read through the manager only if it was unread. RefreshVLG re-enables the
	/// layout group one frame later.
	/// </summary>
	void ShowReceptionTimeText(uint id, Email email0)//显示邮件的具体列表
	{
		Init();
		_opened = true;
		EquipContent.ForEach(g => Destroy(g)); EquipContent.Clear();
		emailId = id;
		if (!email0.Readed)
			EmailManager.Instance.ReadEmail(id);
		StartCoroutine(RefreshVLG());
		//开始时间，结算时间
		System.DateTime start = new System.DateTime(1970, 1, 1);
		// RecTime is seconds after 1970-01-01, formatted with a 12-hour clock (hh). For example,
		// 86400 becomes 1970-01-02 12:00:00.
		string startTime = start.AddSeconds(email0.RecTime).ToString("yyy-MM-dd  hh:mm:ss");
		// The passed Email object is also flagged as read locally.
		email0.Readed = true;
		// The remaining lifetime is DelTime minus TimeHelper.utcNow, read as seconds.
		TimeSpan remainTime = TimeSpan.FromSeconds(email0.DelTime - TimeHelper.utcNow);
		receptionTimeText.text = startTime.ToString();

		// Only whole days and the hour part are shown. For example, 93600 seconds left shows 1 day
		// and 2 hours, and the minutes are dropped.
		surplusTimeText.text = (string)Singleton<TextManager>.Instance["TXT_00071"] + ":" + remainTime.Days
		  + (string)Singleton<TextManager>.Instance["TXT_00226"] + remainTime.Hours + (string)Singleton<TextManager>.Instance["TXT_00227"];//显示邮件的时间        
		contentext.text = EmailManager.Instance.GetEmailContent(email0.Id);
		emailTitletext.text = EmailManager.Instance.GetEmailTitle(email0.Id);//邮件标题
		// The claim button shows only for an unclaimed email that has an attachment, and the next
		// branch hides it when there is none.
		attachmentGiftButton.gameObject.SetActive(!email0.Geted);
		if (email0.Attachment == null)
		{
			attachmentGiftButton.gameObject.SetActive(false);
		}
		else
		{
			// The button animation runs only while the attachment is unclaimed.
			anim.enabled = !email0.Geted;

			var attachArr = email0.Attachment.Attach;
			for (int i = 0; i < attachArr.Count; i++)
			{
				var attach = attachArr[i];
				// Each attachment's global id is resolved to its category, which selects the Show
				// method called on a new box.
				var item = Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo(attach.GlobalId);
				switch (item.IndexType)
				{
					case ECSIndexes.Types.IndexType.Equipment:
						// Every box goes under the attachment container and into EquipContent, so
						// the next open can destroy it.
						GameObject EquipBoxClone = Instantiate(prefabEmailAttachmentClone, attachmentGiftBg.transform, false);
						EquipContent.Add(EquipBoxClone);
						uint equipId = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(item.GlobalId);
						EquipBoxClone.GetComponent<EmailAttachmentGift>().ShowEquip(equipId, email0.Geted, attach.Count);
						break;
					case ECSIndexes.Types.IndexType.Skill:
						GameObject itemBoxClone = Instantiate(prefabEmailAttachmentClone, attachmentGiftBg.transform, false);
						EquipContent.Add(itemBoxClone);
						int itemId = (int)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(item.GlobalId);
						
						itemBoxClone.GetComponent<EmailAttachmentGift>().ShowItem((uint)itemId, email0.Geted, attach.Count);
						break;
					case ECSIndexes.Types.IndexType.ChestDrop:
						GameObject chestBoxClone = Instantiate(prefabEmailAttachmentClone, attachmentGiftBg.transform, false);
						EquipContent.Add(chestBoxClone);
						uint chestId = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(item.GlobalId);
						// The second index of a chest drop is a chest level id, which ChestManager
						// splits into a chest id and a level.
						uint chest = ChestManager.getChestIdFromLvId(chestId);
						int chestLv = ChestManager.getChestLvFromLvId(chestId);
						chestBoxClone.GetComponent<EmailAttachmentGift>().ShowChest(chest, chestLv, attach.Count, email0.Geted);
						break;
					case ECSIndexes.Types.IndexType.Coin:
						GameObject coinBoxClone = Instantiate(prefabEmailAttachmentClone, attachmentGiftBg.transform, false);
						EquipContent.Add(coinBoxClone);
						coinBoxClone.GetComponent<EmailAttachmentGift>().ShowCoin(attach.Count, email0.Geted);
						break;
					case ECSIndexes.Types.IndexType.Diamond:
						GameObject diamondBoxClone = Instantiate(prefabEmailAttachmentClone, attachmentGiftBg.transform, false);
						EquipContent.Add(diamondBoxClone);
						diamondBoxClone.GetComponent<EmailAttachmentGift>().ShowDiamond(attach.Count, email0.Geted);
						break;
					case ECSIndexes.Types.IndexType.LotteryChip:
						GameObject chipBoxClone = Instantiate(prefabEmailAttachmentClone, attachmentGiftBg.transform, false);
						EquipContent.Add(chipBoxClone);
						chipBoxClone.GetComponent<EmailAttachmentGift>().ShowLotteryChip(attach.Count, email0.Geted);
						break;
					// Appearance, energy, league points and any other category produce no box.
					case ECSIndexes.Types.IndexType.Appearance:
						break;
					case ECSIndexes.Types.IndexType.Energy:
						break;
					case ECSIndexes.Types.IndexType.LeagueIntegral:
						break;
					case ECSIndexes.Types.IndexType.CostumePart:
						GameObject costumeBoxClone = Instantiate(prefabEmailAttachmentClone, attachmentGiftBg.transform, false);
						EquipContent.Add(costumeBoxClone);
						uint costumeId = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(item.GlobalId);
						costumeBoxClone.GetComponent<EmailAttachmentGift>().ShowCostume(costumeId, email0.Geted, attach.Count);
						break;
					case ECSIndexes.Types.IndexType.Jersey:
						GameObject jerseyBoxClone = Instantiate(prefabEmailAttachmentClone, attachmentGiftBg.transform, false);
						EquipContent.Add(jerseyBoxClone);
						uint jerseyId = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(item.GlobalId);
						jerseyBoxClone.GetComponent<EmailAttachmentGift>().ShowJersey(jerseyId, email0.Geted, attach.Count);
						break;
					case ECSIndexes.Types.IndexType.JerseyNumber:
						GameObject jerseyNumberClone = Instantiate(prefabEmailAttachmentClone, attachmentGiftBg.transform, false);
						EquipContent.Add(jerseyNumberClone);
						uint numberId = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(item.GlobalId);
						jerseyNumberClone.GetComponent<EmailAttachmentGift>().ShowJerseyNumber(numberId, email0.Geted, attach.Count);
						break;
					default:
						break;
				}
			}
		}

	}
	/// <summary>
	/// Turns the layout group off so it is re-enabled only after the next email is filled. It also
	/// stops the attachment effect and broadcasts MsgEmailReaded on every close.
	/// </summary>
	public override void OnClose()
	{
		base.OnClose();
		vlg.enabled = false;
		Effects.Instance.Stop(EffectID.email_attachment);
		_opened = false;
		Pk2Proto.ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgEmailReaded);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
	}
	/// <summary>
	/// Waits one frame before enabling the layout group, so it lays out the boxes and texts set
	/// during the same open.
	/// </summary>
	IEnumerator RefreshVLG()
	{
		yield return 0;
		vlg.enabled = true;
	}

	void GetedAttachment(GetAttachmentMsg chestContent)
	{
		this.chestContent = chestContent;
		prefabEmailAttachmentClone.GetComponent<GrayImage>().SetGrayEnable(true);
		var emailGot = EmailManager.Instance.GetEmail(emailId);
		Singleton<ViewManager>.Instance.OpenWindow("Email/getAttachmentShow",false, emailId, emailGot,chestContent);
	}

		#region 关闭按钮点击

	void OnCloseClick()
	{
		CloseWindow();
	}

		#endregion

	/// <summary>
	/// Only the base handler acts, because the claim-result case does nothing in this window.
	/// </summary>
	public override void ReciveMessage(Google.Protobuf.IMessage message)
	{
		base.ReciveMessage(message);
		OPCODE_GAME opCode = message.OpCode();
		switch (opCode)
		{
			case OPCODE_GAME.MsgEmailAttachment:
				
				break;
			default:
				break;

		}
	}
}

/*
 * Confirms dissolving the player's club. Cancel closes just this window. Confirm sends a
 * DissolveClubMsg with the current club id from DataCenter and switches to the main view right
 * away, without waiting for a server reply.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Pk2Proto;
using Google.Protobuf;

public class Win_DissoveConfirm : UIWindowBase {

	private Text titleText;
	private Text confirmText;
	private Text cancleText;
	private Button confirmButton;
	private Button cancleButton;

	public override void OnOpen (params object[] paras)
	{
		base.OnOpen (paras);
		titleText = transform.FindChildRecursive("TitleText").GetComponent <Text>();
		confirmText = transform.FindChildRecursive ("ConfirmText").GetComponent <Text>();
		cancleText = transform.FindChildRecursive("CancleText").GetComponent <Text>();
		titleText.text = Singleton<TextManager>.Instance ["TXT_00397"];
		confirmText.text = Singleton<TextManager>.Instance ["TXT_00372"];
		cancleText.text = Singleton<TextManager>.Instance ["TXT_00357"];
		confirmButton = transform.FindChildRecursive("ConfirmButton").GetComponent<Button>();
		cancleButton = transform.FindChildRecursive("CancleButton").GetComponent<Button>();
		cancleButton.onClick.AddListener (() => {
			Singleton<ViewManager>.Instance.CloseWindow("Club/Win_DissoveConfirm");
		});
		confirmButton.onClick.AddListener (() => {
			DissolveClubMsg dissolveClubMsg=new DissolveClubMsg();
			// Reads myClubDataMsg.Club, which must be set when the player confirms.
			dissolveClubMsg.ClubId=Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubId;
			Singleton<Game>.Instance.SendExternalMsg(dissolveClubMsg);
			Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
		});
	}

	public override void OnClose ()
	{
		base.OnClose();
	}
}

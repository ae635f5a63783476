/*
 * A reusable popup whose texts and confirm action are set per tip type before it is shown. Awake
 * finds the child texts and buttons by name and makes the close button hide the popup. SetParams
 * fills the texts and rebinds the confirm button, so it must run after Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using UnityEngine.Events;

public class TipView : MonoBehaviour
{
	private NewStoreView storeView;
	private Text Title;
	private Text Tip;
	private Button Sure;
	private Text ButtonText;
	private Button Close;
	// Use this for initialization
	void Awake ()
	{
		storeView = FindObjectOfType<NewStoreView> ();
		Title = transform.FindChildRecursive ("Title").GetComponent<Text> ();
		Tip = transform.FindChildRecursive ("Tip").GetComponent<Text> ();
		Sure = transform.FindChildRecursive ("ConfirmBtn").GetComponent<Button> ();
		// The label is searched only under the confirm button.
		ButtonText = Sure.transform.FindChildRecursive ("Text").GetComponent<Text> ();
		Close = transform.FindChildRecursive ("CloseButton").GetComponent<Button> ();
		Close.onClick.AddListener (delegate{
			transform.gameObject.SetActive(false);
		});
	}

	/// <summary>
	/// Title visibility is reset by every tip type, because the view is reused and a title shown
	/// for Refresh would otherwise persist into GoBuyGem or GoBuyCoin.
	/// </summary>
	public void SetParams(TipType type,StorePart part,Action<bool> handler,bool isEnd=false){
		// A type outside these three cases leaves the previous texts in place.
		switch (type) {
		case TipType.GoBuyGem:
			Title.gameObject.SetActive (false);
			Tip.text = Singleton<TextManager>.Instance ["TXT_00099"];
			ButtonText.text = Singleton<TextManager>.Instance ["TXT_00100"];
			break;

		case TipType.GoBuyCoin:
			Title.gameObject.SetActive (false);
			Tip.text = Singleton<TextManager>.Instance ["TXT_00610"];
			ButtonText.text = Singleton<TextManager>.Instance ["TXT_00100"];
			break;

		case TipType.Refresh:
			Title.gameObject.SetActive (true);
			Title.text = Singleton<TextManager>.Instance ["TXT_00287"];
			Tip.text = Singleton<TextManager>.Instance ["TXT_00288"];
			ButtonText.text = Singleton<TextManager>.Instance ["TXT_00290"];
			break;
		}

		// Clearing first stops handlers from earlier calls firing on the same click.
		Sure.onClick.RemoveAllListeners ();
		// The delegate captures this call's type, handler and isEnd. For the three listed types, a
		// null handler is skipped and the popup still hides.
		Sure.onClick.AddListener (delegate {
			switch(type)
			{
			case TipType.GoBuyGem:
				if (handler != null) {
					handler(isEnd);
				}
				transform.gameObject.SetActive(false);
				break;

			case TipType.GoBuyCoin:
				if (handler != null) {
					handler(isEnd);
				}
				transform.gameObject.SetActive(false);
				break;

			case TipType.Refresh:
				if (handler != null) {
					handler(isEnd);
				}
				transform.gameObject.SetActive(false);
				break;
			}
			
		});
	}
}

/*
 * Builds a language picker. On open it titles the window from the text table and fills the content
 * area with one button per language type the text manager reports. Clicking a button switches the
 * active language, copies the button's flag sprite into the settings window's static language
 * image and moves the single highlight to that button. The title is read again after the switch so
 * it shows in the new language. Closing dispatches a close-language inner message before the
 * window closes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Win_Lanuage : UIWindowBase
{
	private Transform chooseNationContent;

	private Button closeNationButton;

	public string shortNationName;

	private Text titleText;

	public override void OnOpen(params object[] paras)
	{
		base.OnOpen( paras);
		chooseNationContent = base.transform.FindChildRecursive("ChooseNationContent");
		closeNationButton = base.transform.FindChildRecursive("CloseNationButton").GetComponent<Button>();



		shortNationName = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation;
		titleText = base.transform.FindChildRecursive("TitleText").GetComponent<Text>();
		titleText.text = Singleton<TextManager>.Instance["TXT_00668"];
		closeNationButton.onClick.AddListener(delegate
		{
			Pk2Proto.ClientInnerMsg message = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgCloseLanuage);
			Singleton<MessageDispatcher>.Instance.DispatchMessage(message);
			Singleton<ViewManager>.Instance.CloseWindow("Settings/Win_Lanuage");
		});
		LoadCountry();
	}

	public void LoadCountry()
	{
		string path = "UI/Settings/Language";



		GameObject original = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/LanguageButtonItem");
		
		
		
		var langlist = Singleton<TextManager>.Instance.GetLangTypes();
		
		
		
		List<GameObject> BGlist = new List<GameObject>();

		for (int i = 0; i < langlist.Count; i++)
		{
			Transform btnParent = UnityEngine.Object.Instantiate<GameObject>(original).transform;
			
			btnParent.transform.SetParent(chooseNationContent);
			btnParent.transform.localScale = Vector3.one;
			btnParent.transform.localPosition = new Vector3(btnParent.transform.position.x, btnParent.transform.position.y, 0f);
			
			Button btn = btnParent.transform.GetComponentInChildren<Button>();
			
			// nationName, bg and btn are declared inside the loop, so each click delegate captures
			// its own button's values rather than the last iteration's.
			string nationName = langlist[i];

			GameObject bg = btnParent.FindChildRecursive("BG").gameObject;
			bg.SetActive(false);
			BGlist.Add(bg);

			btn.GetComponent<Image>().sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Settings/Language/" + nationName);
			
			btn.onClick.AddListener(delegate
			{
				Singleton<TextManager>.Instance.SetLangType(nationName);
				
				Win_Settings.lanuageImage.sprite = btn.GetComponent<Image>().sprite;

				// Every background in BGlist is hidden first and then the clicked one is shown, so
				// one highlight stays on.
				BGlist.ForEach(delegate (GameObject b)
				{
					b.gameObject.SetActive(false);
				});
				bg.gameObject.SetActive(true);

				titleText.text = Singleton<TextManager>.Instance["TXT_00668"];
				
			});
			// currentLangType indexes the language list, so the button whose name matches that
			// entry starts highlighted.
			if (nationName == Singleton<TextManager>.Instance.GetLangTypes()[ Singleton<TextManager>.Instance.currentLangType])
			{
				btnParent.FindChildRecursive("BG").gameObject.SetActive(true);
			}
		}
	}
}

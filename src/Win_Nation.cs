/*
 * Builds a country picker from the country prefabs loaded from one resource folder, one button per
 * prefab with a sprite of the same name. The player's current nation starts highlighted, and the
 * scroll view is moved to its row. Clicking a button moves the single highlight, sets the settings
 * window's static nation image and stores the short nation code in shortNationName. Closing sends
 * that code to the server and writes it into the local player data, whether or not a button was
 * clicked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Win_Nation : UIWindowBase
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
		titleText.text = Singleton<TextManager>.Instance["TXT_00669"];
		closeNationButton.onClick.AddListener(delegate
		{
			Singleton<ViewManager>.Instance.CloseWindow("Settings/Win_Nation");
		});
		LoadCountry();
	}

	public void LoadCountry()
	{
        string path = "UI/Common/Country";
		GameObject original = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/NationButtonItem");
		GameObject[] countryObjects = ResourceManager.Instance.LoadAll<GameObject>(path);
		int currentNationPosition = 0;
		int buttonCount = 0;
		List<GameObject> BGlist = new List<GameObject>();
		foreach (GameObject countryObject in countryObjects)
		{
			// buttonCount counts buttons from 1, so currentNationPosition holds the 1-based position of the current
			// nation, or 0 if none matches.
			buttonCount++;
			// The prefab is instantiated without a parent, placed under the content, given a scale
			// of one and a z of 0.
			Transform btnParent = Object.Instantiate(original).transform;
			btnParent.transform.SetParent(chooseNationContent);
			btnParent.transform.localScale = Vector3.one;
			btnParent.transform.localPosition = new Vector3(btnParent.transform.position.x, btnParent.transform.position.y, 0f);
			Button btn = btnParent.transform.GetComponentInChildren<Button>();
			string nationsName = countryObject.name;
			GameObject bg = btnParent.FindChildRecursive("BG").gameObject;
			bg.SetActive(false);
			BGlist.Add(bg);
			btn.GetComponent<Image>().sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/" + nationsName);
			btn.onClick.AddListener(delegate
			{
				BGlist.ForEach(delegate(GameObject b)
				{
					b.gameObject.SetActive(false);
				});
				bg.gameObject.SetActive(true);
				// The long name is read back from the button's sprite, which was loaded under the
				// prefab's name; four names then replace the converted code with GB1 to GB4.
				string countryName = btn.GetComponent<Image>().sprite.name;
				shortNationName = CountryInfo.Instance().LongToShort(countryName);
				Win_Settings.nationImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/" + countryName);
				switch (countryName)
				{
				case "England":
					shortNationName = "GB1";
					break;
				case "Wales":
					shortNationName = "GB2";
					break;
				case "Scotland":
					shortNationName = "GB3";
					break;
				case "NORTHERN_IRELAND":
					shortNationName = "GB4";
					break;
				}
			});
			if (CountryInfo.Instance().LongToShort(nationsName) == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation)
			{
				currentNationPosition = buttonCount;
				bg.gameObject.SetActive(true);
			}
		}
		// The grid is treated as four buttons per row. With 10 countries and the current one at
		// position 6, rowCount is 3 and currentRow is 2, so the scroll is set to 1 - 2/3 = 0.33.
		// With no match, currentRow is 0 and the list stays at the top (1).
		float rowCount = Mathf.Ceil(countryObjects.Length / 4f);
		float currentRow = Mathf.Ceil(currentNationPosition / 4f);
		float verticalNormalizedPosition = currentRow / rowCount;
		GetComponent<ScrollRect>().verticalNormalizedPosition = 1f - verticalNormalizedPosition;
	}

	public override void OnClose()
	{
		base.OnClose();
		Pk2Proto.ChangeUserNation changeUserNation = new Pk2Proto.ChangeUserNation();
		changeUserNation.NationName = shortNationName;
		Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation = shortNationName;
		Debug.Log("国家缩写" + shortNationName);
		Singleton<Game>.Instance.SendExternalMsg(changeUserNation);
	}
}

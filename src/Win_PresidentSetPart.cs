/*
 * Runs the club president's settings window, where the notice, club icon and colours, nation, join
 * rule, fan requirement and club name are edited, and the club can be dissolved. On open, Initial
 * loads the colour table and the icon sprites, finds the UI children, fills them from the club
 * record held by DataCenter, and wires the buttons. The arrow handlers step through the parallel
 * sprite and colour lists with wraparound. Each change is mirrored onto both the small preview and
 * the large club icon. Edits stay local until OnClose, which writes them into the DataCenter club
 * record and sends a base-settings message and a name message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Data;
using Pk2Proto;
using DG.Tweening;

public class Win_PresidentSetPart : UIWindowBase
{
	/// <summary>
	/// Label texts, filled from TextManager keys in Initial.
	/// </summary>
	private Text describeText;
	private Text clubIconText;
	private Text setText;
	private Text areaText;
	private Text recruitText;
	private Text unlimitedText;
	private Text confirmText;
	private Text closeText;
	private Text fansNeededText;
	private Text changeClubNameText;
	private Text dissolveText;
	private Text dissolveButtonText;

	// 文本
	public string myDescribe;
	private InputField describeInputField;
	/// <summary>
	/// Parsed from the fan input field in OnClose and sent as the join condition.
	/// </summary>
	public int fansNeeded;
	/// <summary>
	/// Read from currentClubNameText in OnClose, so it holds whatever that label shows at close,
	/// not the input field's text.
	/// </summary>
	public string clubName;

	// 队标	
	private Image clubIcon1;
	private Image clubIcon2;
	private Button icon1RightButton;
	private Button icon1LeftButton;
	private Image icon1;
	private Button icon1ColorRightButton;
	private Button icon1ColorLeftButton;
	private Image icon1Color;
	private Button icon2RightButton;
	private Button icon2LeftButton;
	private Image icon2;
	private Button icon2ColorRightButton;
	private Button icon2ColorLeftButton;
	private Image icon2Color;
	private Image nationImage;
	private Button changeAreaButton;

	/// <summary>
	/// Both icon indexes start at 0 whatever flag the club has. The first right click therefore
	/// shows the sprite at index 1 of the loaded list.
	/// </summary>
	private int icon1Index = 0;
	private int icon2Index = 0;
	/// <summary>
	/// The default of 10 is overwritten in Initial with the real list sizes, before any arrow can
	/// be clicked.
	/// </summary>
	private int icon1Count = 10;
	private int icon2Count = 10;
	// 集合
	private List<Sprite> icon1List = new List<Sprite>();
	private List<Sprite> icon2List = new List<Sprite>();

	// 颜色
	private int iconColorCount;
	private int icon1ColorIndex = 0;
	private int icon2ColorIndex = 0;
	/// <summary>
	/// Hex strings sent as Flag1Color/Flag2Color. Each one is kept in step with its colour index by
	/// the colour arrow handlers.
	/// </summary>
	private string icon1ColorStr;
	private string icon2ColorStr;
	/// <summary>
	/// Parallel lists: index i in iconColorList is the Color parsed from the hex string at index i
	/// in iconColorStrList.
	/// </summary>
	private List<Color> iconColorList = new List<Color>();
	private List<string> iconColorStrList = new List<string>();
	//颜色集合
	public DataSet colorData = null;
	private static string colorPath = "DataDesign/IconColor";

	// 设定
	private Button unlimitedButton;
	private Image unlimitedCheckImage;
	private Button confirmButton;
	private Image confirmCheckImage;
	private Button closeButton;
	private Image closeCheckImage;

	/// <summary>
	/// The order of buttonList and checkImageList matters. ChooseFun maps position 0, 1 and 2 to
	/// JoinOn, JoinNeedApproval and JoinOff.
	/// </summary>
	private List<Button> buttonList = new List<Button>();
	private List<Image> checkImageList = new List<Image>();
	/// <summary>
	/// The join rule currently selected. It is set only through ChooseFun and sent on close.
	/// </summary>
	public JoinSwitch myJoinSwitch;

	private InputField fansNeededInputField;

	// 改名字
	private Text currentClubNameText;
	private Button editorButton;
	private InputField clubNameInputField;
	private Button confirmChangeNameButton;

	/// <summary>
	/// Short nation code. It starts as the club's Nation and is replaced by selectNationAction.
	/// </summary>
	public string shortNationName;

	// 解散球队
	private Button dissolveButton;

	public override void OnOpen (params object[] paras)
	{
		// Initial runs on every open. It appends to the icon, colour and button lists and adds
		// listeners each time it is called.
		base.OnOpen (paras);
		Initial ();
	}

	public void Initial ()
	{
		// LoadColor and LoadClubIcon must run before the counts are taken. The arrow handlers wrap
		// around using these counts.
		LoadColor ();
		iconColorCount = iconColorList.Count;
		LoadClubIcon ();
		icon1Count = icon1List.Count;
		icon2Count = icon2List.Count;

		//文本
		describeText = transform.FindChildRecursive ("DescribeText").GetComponent<Text> ();
		clubIconText = transform.FindChildRecursive ("ClubIconText").GetComponent<Text> ();
		setText = transform.FindChildRecursive ("SetText").GetComponent<Text> ();
		areaText = transform.FindChildRecursive ("AreaText").GetComponent<Text> ();
		recruitText = transform.FindChildRecursive ("RecruitText").GetComponent<Text> ();
		unlimitedText = transform.FindChildRecursive ("UnlimitedText").GetComponent<Text> ();
		confirmText = transform.FindChildRecursive ("ConfirmText").GetComponent<Text> ();
		closeText = transform.FindChildRecursive ("CloseText").GetComponent<Text> ();
		fansNeededText = transform.FindChildRecursive ("FansNeededText").GetComponent<Text> ();
		changeClubNameText = transform.FindChildRecursive ("ChangeClubNameText").GetComponent<Text> ();
		dissolveText = transform.FindChildRecursive ("DissolveText").GetComponent<Text> ();
		dissolveButtonText = transform.FindChildRecursive ("DissolveButtonText").GetComponent<Text> ();

		describeText.text = Singleton<TextManager>.Instance ["TXT_00370"];
		clubIconText.text = Singleton<TextManager>.Instance ["TXT_00371"];
		setText.text = Singleton<TextManager>.Instance ["TXT_00361"];
		areaText.text = Singleton<TextManager>.Instance ["TXT_00362"];
		recruitText.text = Singleton<TextManager>.Instance ["TXT_00363"];
		unlimitedText.text = Singleton<TextManager>.Instance ["TXT_00343"];
		confirmText.text = Singleton<TextManager>.Instance ["TXT_00344"];
		closeText.text = Singleton<TextManager>.Instance ["TXT_00345"];
		fansNeededText.text = Singleton<TextManager>.Instance ["TXT_00364"];
		changeClubNameText.text = Singleton<TextManager>.Instance ["TXT_00367"];
		dissolveText.text = Singleton<TextManager>.Instance ["TXT_00369"];
		dissolveButtonText.text = Singleton<TextManager>.Instance ["TXT_00372"];

		// 文本
		describeInputField = transform.FindChildRecursive ("DescribeInputField").GetComponent<InputField> ();

		// 队标	
		clubIcon1 = transform.FindChildRecursive ("ClubIcon1").GetComponent<Image> ();
		clubIcon2 = transform.FindChildRecursive ("ClubIcon2").GetComponent<Image> ();
		icon1RightButton = transform.FindChildRecursive ("Icon1RightButton").GetComponent<Button> ();
		icon1LeftButton = transform.FindChildRecursive ("Icon1LeftButton").GetComponent<Button> ();
		icon1 = transform.FindChildRecursive ("Icon1").GetComponent<Image> ();
		icon1ColorRightButton = transform.FindChildRecursive ("Icon1ColorRightButton").GetComponent<Button> ();
		icon1ColorLeftButton = transform.FindChildRecursive ("Icon1ColorLeftButton").GetComponent<Button> ();
		icon1Color = transform.FindChildRecursive ("Icon1Color").GetComponent<Image> ();
		icon2RightButton = transform.FindChildRecursive ("Icon2RightButton").GetComponent<Button> ();
		icon2LeftButton = transform.FindChildRecursive ("Icon2LeftButton").GetComponent<Button> ();
		icon2 = transform.FindChildRecursive ("Icon2").GetComponent<Image> ();
		icon2ColorRightButton = transform.FindChildRecursive ("Icon2ColorRightButton").GetComponent<Button> ();
		icon2ColorLeftButton = transform.FindChildRecursive ("Icon2ColorLeftButton").GetComponent<Button> ();
		icon2Color = transform.FindChildRecursive ("Icon2Color").GetComponent<Image> ();
		nationImage = transform.FindChildRecursive ("NationImage").GetComponent<Image> ();

		icon1RightButton.onClick.AddListener (icon1RightButtonFun);
		icon1LeftButton.onClick.AddListener (icon1LeftButtonFun);
		icon1ColorRightButton.onClick.AddListener (icon1ColorRightButtonFun);
		icon1ColorLeftButton.onClick.AddListener (icon1ColorLeftButtonFun);
		icon2RightButton.onClick.AddListener (icon2RightButtonFun);
		icon2LeftButton.onClick.AddListener (icon2LeftButtonFun);
		icon2ColorRightButton.onClick.AddListener (icon2ColorRightButtonFun);
		icon2ColorLeftButton.onClick.AddListener (icon2ColorLeftButtonFun);
		changeAreaButton = transform.FindChildRecursive ("ChangeAreaButton").GetComponent<Button> ();

		// 设定
		unlimitedButton = transform.FindChildRecursive ("UnlimitedButton").GetComponent<Button> ();
		unlimitedCheckImage = transform.FindChildRecursive ("UnlimitedCheckImage").GetComponent<Image> ();
		confirmButton = transform.FindChildRecursive ("ConfirmButton").GetComponent<Button> ();
		confirmCheckImage = transform.FindChildRecursive ("ConfirmCheckImage").GetComponent<Image> ();
		closeButton = transform.FindChildRecursive ("CloseButton").GetComponent<Button> ();
		closeCheckImage = transform.FindChildRecursive ("CloseCheckImage").GetComponent<Image> ();

		fansNeededInputField = transform.FindChildRecursive ("FansNeededInputField").GetComponent<InputField> ();

		// 改名字
		currentClubNameText = transform.FindChildRecursive ("CurrentClubNameText").GetComponent<Text> ();
		editorButton = transform.FindChildRecursive ("EditorButton").GetComponent<Button> ();
		clubNameInputField = transform.FindChildRecursive ("ClubNameInputField").GetComponent<InputField> ();
		confirmChangeNameButton = transform.FindChildRecursive ("ConfirmChangeNameButton").GetComponent<Button> ();

		dissolveButton = transform.FindChildRecursive ("DissolveButton").GetComponent<Button> ();

		// 文本
		describeInputField.text = Singleton<DataCenter>.Instance.myClubDataMsg.Club.NoticeBoard;

		// 队标
		fansNeededInputField.text = Singleton<DataCenter>.Instance.myClubDataMsg.Club.JoinCondition.ToString ();
		// The sprites come from the club's Flag1 and Flag2. The large icons reuse the same
		// sprites, with a different size factor passed to SetIconSize.
		icon1.sprite = Singleton<SpritePool>.Instance.GetSprite ("UI/ClubIcons/Front/" + Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1);
		icon2.sprite = Singleton<SpritePool>.Instance.GetSprite ("UI/ClubIcons/Back/" + Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2);
		clubIcon1.sprite = icon1.sprite;
		clubIcon2.sprite = icon2.sprite;
		Singleton<ClubIconInfo>.Instance.SetIconSize (icon1, 0.55f);
		Singleton<ClubIconInfo>.Instance.SetIconSize (icon2, 0.55f);
		Singleton<ClubIconInfo>.Instance.SetIconSize (clubIcon1, 2f);
		Singleton<ClubIconInfo>.Instance.SetIconSize (clubIcon2, 2f);
		icon1Color.color = Singleton<ClubIconInfo>.Instance.HexToColor (Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1Color);
		icon2Color.color = Singleton<ClubIconInfo>.Instance.HexToColor (Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2Color);
		clubIcon1.color = icon1Color.color;
		clubIcon2.color = icon2Color.color;
		icon1ColorStr = Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1Color;
		icon2ColorStr = Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2Color;
		// The arrows step from the club's current colour. If the hex is missing from the table,
		// IdForColor gives 0.
		icon1ColorIndex = IdForColor (Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1Color);
		icon2ColorIndex = IdForColor (Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2Color);

		// 区域
		shortNationName = Singleton<DataCenter>.Instance.myClubDataMsg.Club.Nation;
		// The flag is shown from the stored short code. selectNationAction later works with long
		// names.
		CountryInfo.Instance ().SetNationImage (nationImage, Singleton<DataCenter>.Instance.myClubDataMsg.Club.Nation);

		// 设定
		buttonList.Add (unlimitedButton);
		buttonList.Add (confirmButton);
		buttonList.Add (closeButton);
		checkImageList.Add (unlimitedCheckImage);
		checkImageList.Add (confirmCheckImage);
		checkImageList.Add (closeCheckImage);
		unlimitedButton.onClick.AddListener (() => {
			ChooseFun (unlimitedButton);
		});
		confirmButton.onClick.AddListener (() => {
			ChooseFun (confirmButton);
		});
		closeButton.onClick.AddListener (() => {
			ChooseFun (closeButton);
		});

		// Marks the current join rule. JoinOn selects unlimited, JoinOff selects close, and any
		// other value selects confirm, which stores JoinNeedApproval.
		if (Singleton<DataCenter>.Instance.myClubDataMsg.Club.JoinSwitch == JoinSwitch.JoinOn) {
			ChooseFun (unlimitedButton);
		} else if (Singleton<DataCenter>.Instance.myClubDataMsg.Club.JoinSwitch == JoinSwitch.JoinOff) {
			ChooseFun (closeButton);
		} else {
			ChooseFun (confirmButton);
		}

		// 改名字
		currentClubNameText.text = Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName;

		// Starts in view mode: the name label and edit button are shown and the input field is
		// hidden.
		IsNeedInputName (false);
		editorButton.onClick.AddListener (() => {
			// While a rename cooldown remains, only a hint with the remaining time is shown and
			// editing stays locked.
			if (Singleton<DataCenter>.Instance.myClubDataMsg.Club.ChangeNameRemainTime > 0) {
				TimeSpan ts = TimeSpan.FromSeconds (Singleton<DataCenter>.Instance.myClubDataMsg.Club.ChangeNameRemainTime);
				float day = ts.Days;
				float hour = ts.Hours;
				float minute = ts.Minutes;

				string dayStr = Singleton<TextManager>.Instance ["TXT_00298"];
				string hourStr = Singleton<TextManager>.Instance ["TXT_00299"];
				string minuteStr = Singleton<TextManager>.Instance ["TXT_00300"];
				string str = "";
				// Seconds are dropped. With 18120 s (0 d 5 h 2 min) this gives
				// "05"+hour+"02"+minute. With 90061 s (1 d 1 h 1 min 1 s) it gives
				// "01"+day+"01"+hour+"01"+minute. With whole days and 0 minutes, the minute part
				// is left out.
				if (day == 0) {
					str = ((int)hour).ToString ().PadLeft (2, '0') + hourStr + ((int)minute).ToString ().PadLeft (2, '0') + minuteStr;
				} else {
					if (minute == 0) {
						str = ((int)day).ToString ().PadLeft (2, '0') + dayStr + ((int)hour).ToString ().PadLeft (2, '0') + hourStr;
					} else {
						str = ((int)day).ToString ().PadLeft (2, '0') + dayStr + ((int)hour).ToString ().PadLeft (2, '0') + hourStr + ((int)minute).ToString ().PadLeft (2, '0') + minuteStr;
					}
				}
				str = string.Format (Singleton<TextManager>.Instance ["TXT_00425"], str);
					
				Singleton<ViewManager>.Instance.OpenWindow ("Club/Win_Hint", false, str);
			} else {
				IsNeedInputName (true);
			}
		});

		confirmChangeNameButton.onClick.AddListener (() => {
            
			// An empty name shows a hint and stays in edit mode. Otherwise it returns to view mode
			// and passes the typed name and the label to the confirmation window.
			if (string.IsNullOrEmpty (clubNameInputField.text)) {
				Singleton<ViewManager>.Instance.OpenWindow ("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00382"]);
			} else {
				IsNeedInputName (false);
				Singleton<ViewManager>.Instance.OpenWindow ("Club/SecondConfirmName", false, clubNameInputField.text, currentClubNameText);
			}
		});

		// The chosen button's sprite name is the long nation name. It is converted to the short
		// code for saving, and the flag sprite is loaded by the long name.
		selectNationAction = btn => {
			string tempNationName = btn.GetComponent<Image> ().sprite.name;
			shortNationName = CountryInfo.Instance ().LongToShort (tempNationName);
			nationImage.sprite = Singleton<SpritePool>.Instance.GetSprite ("UI/Common/Country/" + tempNationName);
		};
		changeAreaButton.onClick.AddListener (() => {
			Singleton<ViewManager>.Instance.OpenWindow ("Club/ChooseNationScrollView", false, selectNationAction);
		});

		// Only warns about an empty notice. The empty text is still saved and sent on close.
		describeInputField.onEndEdit.AddListener ((string temp) => {
			if (string.IsNullOrEmpty (describeInputField.text)) {
				Singleton<ViewManager>.Instance.OpenWindow ("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00383"]);
			}
		});

		dissolveButton.onClick.AddListener (() => {
			Singleton<ViewManager>.Instance.OpenWindow ("Club/Win_DissoveConfirm");
		});
	}

	public void LoadColor ()
	{
		// Rows from index 1 on are read, so row 0 of the first table is skipped. Only column 0 of
		// each row is used, as a hex colour string.
		colorData = ReadExcel.GameReadExcel (colorPath);

		int rowLenth = colorData.Tables [0].Rows.Count;
		for (int i = 1; i < rowLenth; i++) {
			string str1 = colorData.Tables [0].Rows [i] [0].ToString ();
			iconColorStrList.Add (str1);
			Color color = Singleton<ClubIconInfo>.Instance.HexToColor (str1);
			iconColorList.Add (color);
		}
	}

	/// <summary>
	/// Returns the index of the last matching entry, or 0 when nothing matches. This makes a
	/// missing colour the same as the first table colour. For example, with a match at positions 1
	/// and 4, the result is 4.
	/// </summary>
	public int IdForColor (string hex)
	{
		int count = 0;
		for (int i = 0; i < iconColorStrList.Count; i++) {
			if (iconColorStrList [i] == hex) {
				count = i;
			}
		}
		return count;
	}

	/// <summary>
	/// Only the names of the loaded objects are used. Each name is joined to its folder path and
	/// fetched as a sprite, and the list order follows what LoadAll returns.
	/// </summary>
	public void LoadClubIcon ()
	{
		string path = "UI/ClubIcons/Back";
		GameObject[] list = ResourceManager.Instance.LoadAll<GameObject> (path);
		foreach (GameObject o in list) {
			string name = o.name;
			Sprite sprite = Singleton<SpritePool>.Instance.GetSprite ("UI/ClubIcons/Back/" + name);
			icon2List.Add (sprite);
		}

		string path2 = "UI/ClubIcons/Front";
		GameObject[] list2 = ResourceManager.Instance.LoadAll<GameObject> (path2);
		foreach (GameObject o in list2) {
			string name = o.name;
			Sprite sprite = Singleton<SpritePool>.Instance.GetSprite ("UI/ClubIcons/Front/" + name);
			icon1List.Add (sprite);
		}
	}

	/// <summary>
	/// Toggles between the name label with its edit button and the input field with its confirm
	/// button. Exactly one pair is visible at a time.
	/// </summary>
	public void IsNeedInputName (bool isNeed)
	{
		if (!isNeed) {
			currentClubNameText.gameObject.SetActive (true);
			editorButton.gameObject.SetActive (true);
			clubNameInputField.gameObject.SetActive (false);
			confirmChangeNameButton.gameObject.SetActive (false);
		} else {
			currentClubNameText.gameObject.SetActive (false);
			editorButton.gameObject.SetActive (false);
			clubNameInputField.gameObject.SetActive (true);
			confirmChangeNameButton.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Acts as a radio group. It shows only the check image at the clicked button's position and
	/// sets myJoinSwitch from that position. A button not in the list hides every check and leaves
	/// myJoinSwitch unchanged.
	/// </summary>
	public void ChooseFun (Button btn)
	{
		for (int i = 0; i < buttonList.Count; i++) {
			if (buttonList [i] == btn) {
				checkImageList [i].gameObject.SetActive (true);
				if (i == 0) {
					myJoinSwitch = JoinSwitch.JoinOn;
				} else if (i == 1) {
					myJoinSwitch = JoinSwitch.JoinNeedApproval;
				} else {
					myJoinSwitch = JoinSwitch.JoinOff;
				}
			} else {
				checkImageList [i].gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Wraps around: with 10 sprites, index 9 goes to 10 and resets to 0. The handler needs at
	/// least one sprite, because an empty list makes the indexer throw.
	/// </summary>
	public void icon1RightButtonFun ()
	{
		icon1Index++;
		if (icon1Index >= icon1Count) {
			icon1Index = 0;
		}
		icon1.sprite = icon1List [icon1Index];
		clubIcon1.sprite = icon1.sprite;

		// The size is applied again after every sprite change, at the same factors Initial uses.
		Singleton<ClubIconInfo>.Instance.SetIconSize (icon1, 0.55f);
		Singleton<ClubIconInfo>.Instance.SetIconSize (clubIcon1, 2f);
	}

	/// <summary>
	/// Wraps backwards: index 0 goes to -1 and becomes icon1Count - 1, for example 9.
	/// </summary>
	public void icon1LeftButtonFun ()
	{
		icon1Index--;

		if (icon1Index < 0) {
			icon1Index = icon1Count - 1;
		}
		icon1.sprite = icon1List [icon1Index];
		clubIcon1.sprite = icon1.sprite;

		Singleton<ClubIconInfo>.Instance.SetIconSize (icon1, 0.55f);
		Singleton<ClubIconInfo>.Instance.SetIconSize (clubIcon1, 2f);
	}

	/// <summary>
	/// Same stepping as the icon1 handlers, but on the Back sprite list.
	/// </summary>
	public void icon2RightButtonFun ()
	{
		icon2Index++;

		if (icon2Index >= icon2Count) {
			icon2Index = 0;
		}
		icon2.sprite = icon2List [icon2Index];
		clubIcon2.sprite = icon2.sprite;			

		Singleton<ClubIconInfo>.Instance.SetIconSize (icon2, 0.55f);
		Singleton<ClubIconInfo>.Instance.SetIconSize (clubIcon2, 2f);
	}

	public void icon2LeftButtonFun ()
	{
		icon2Index--;

		if (icon2Index < 0) {
			icon2Index = icon2Count - 1;
		}
		icon2.sprite = icon2List [icon2Index];
		clubIcon2.sprite = icon2.sprite;

		Singleton<ClubIconInfo>.Instance.SetIconSize (icon2, 0.55f);
		Singleton<ClubIconInfo>.Instance.SetIconSize (clubIcon2, 2f);
	}

	/// <summary>
	/// Moves the colour and its hex string together, so that the colour sent on close matches the
	/// one shown. With no colours loaded, the index resets to 0 and indexing throws.
	/// </summary>
	public void icon1ColorRightButtonFun ()
	{
		icon1ColorIndex++;
		if (icon1ColorIndex >= iconColorCount) {
			icon1ColorIndex = 0;
		}
		icon1Color.color = iconColorList [icon1ColorIndex];
		clubIcon1.color = icon1Color.color;
		icon1ColorStr = iconColorStrList [icon1ColorIndex];
	}

	/// <summary>
	/// Wraps from 0 to iconColorCount - 1.
	/// </summary>
	public void icon1ColorLeftButtonFun ()
	{
		icon1ColorIndex--;
		if (icon1ColorIndex < 0) {
			icon1ColorIndex = iconColorCount - 1;
		}
		icon1Color.color = iconColorList [icon1ColorIndex];
		clubIcon1.color = icon1Color.color;
		icon1ColorStr = iconColorStrList [icon1ColorIndex];
	}

	/// <summary>
	/// Same stepping as the icon1 colour handlers, but for the second layer.
	/// </summary>
	public void icon2ColorRightButtonFun ()
	{
		icon2ColorIndex++;
		if (icon2ColorIndex >= iconColorCount) {
			icon2ColorIndex = 0;
		}
		icon2Color.color = iconColorList [icon2ColorIndex];
		clubIcon2.color = icon2Color.color;
		icon2ColorStr = iconColorStrList [icon2ColorIndex];
	}

	public void icon2ColorLeftButtonFun ()
	{
		icon2ColorIndex--;
		if (icon2ColorIndex < 0) {
			icon2ColorIndex = iconColorCount - 1;
		}
		icon2Color.color = iconColorList [icon2ColorIndex];
		clubIcon2.color = icon2Color.color;
		icon2ColorStr = iconColorStrList [icon2ColorIndex];
	}

	public override bool EnabledBlock {
		get {
			return false;
		}
	}

	/// <summary>
	/// Saving happens here rather than on the settings buttons, so every way the window closes
	/// sends the current edits.
	/// </summary>
	public override void OnClose ()
	{
		base.OnClose ();

		// An empty fan field is refilled with the stored condition so that int.Parse has a number.
		// Text that is not an integer makes int.Parse throw before anything is saved or sent.
		if (string.IsNullOrEmpty (fansNeededInputField.text)) {
			fansNeededInputField.text = Singleton<DataCenter>.Instance.myClubDataMsg.Club.JoinCondition.ToString ();
		}
		myDescribe = describeInputField.text;
		fansNeeded = int.Parse (fansNeededInputField.text);
		clubName = currentClubNameText.text;

		// The nation, join rule, condition and name are written into DataCenter before the
		// messages are sent. The notice and flags are written after.
		Singleton<DataCenter>.Instance.myClubDataMsg.Club.Nation = shortNationName;
		Singleton<DataCenter>.Instance.myClubDataMsg.Club.JoinSwitch = myJoinSwitch;
		Singleton<DataCenter>.Instance.myClubDataMsg.Club.JoinCondition = fansNeeded;
		Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName = clubName;

		ClubChangeBaseSetMsg baseSetMsg = new ClubChangeBaseSetMsg ();
		baseSetMsg.JoinSwitch = new ClubChangeJoinSwitch ();
		baseSetMsg.JoinSwitch.JoinSwitch = myJoinSwitch;
		baseSetMsg.JoinSwitch.JoinCondition = fansNeeded;
		baseSetMsg.NoticeBoard = new ClubChangeNoticeBoard ();
		baseSetMsg.NoticeBoard.NoticeBoard = myDescribe;
		baseSetMsg.Nation = new ClubChangeNation ();
		baseSetMsg.Nation.Nation = shortNationName;
		baseSetMsg.Flag = new ClubChangeFlag ();
		// Flags are sent as the names of the sprites currently shown. Colours are sent as the hex
		// strings taken from the colour table or the club record.
		baseSetMsg.Flag.Flag1 = icon1.sprite.name;
		baseSetMsg.Flag.Flag2 = icon2.sprite.name;
		baseSetMsg.Flag.Flag1Color = icon1ColorStr;
		baseSetMsg.Flag.Flag2Color = icon2ColorStr;
		Singleton<Game>.Instance.SendExternalMsg (baseSetMsg);

		// The name message is sent on every close, even when the name did not change.
		ClubChangeNameMsg nameMsg = new ClubChangeNameMsg ();
		nameMsg.Name = clubName;
		Singleton<Game>.Instance.SendExternalMsg (nameMsg);

		Singleton<DataCenter>.Instance.myClubDataMsg.Club.NoticeBoard = myDescribe;
		Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1 = icon1.sprite.name;
		Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2 = icon2.sprite.name;
		Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1Color = icon1ColorStr;
		Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2Color = icon2ColorStr;
	}

	/// <summary>
	/// Reading this property switches to the main view as a side effect and then returns false.
	/// </summary>
	public override bool EscKeyBack {
		get {
			Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
			return false;
		}
	}

	// 更改国籍
	private Action<Button> selectNationAction;
}

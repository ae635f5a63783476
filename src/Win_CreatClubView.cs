/*
 * Creates a club. On open it reads the diamond cost from the club config, fills in localized
 * labels, and wires up buttons. Two check buttons act as a radio pair that sets recruitType. It
 * also loads the flag colour table and the front and back icon sprites. On create, it checks
 * diamonds, then name, then description. It then picks random flag colours and icons and sends a
 * CreateClubMsg. The view changes only when the MsgMyClub reply arrives in ReciveMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Pk2Proto;
using Google.Protobuf;
using UnityEngine.Events;

public class Win_CreatClubView : UIWindowBase {
	private Text titleText;
	private Text clubNameText;
	private Text clubDescribeText;
	private Text createClubText;
	private InputField clubNameInputField;
	private InputField clubDescribeInputField;
	private Button backButton;
	private Button createClubButton;
	private int diamondNeeded;
	private Text diamondNeededText;
	private Button unlimitedButton;
	private Image unlimitedCheckImage;
	private Text unlimitedText;
	private Button confirmButton;
	private Image confirmCheckImage;
	private Text confirmText;
	private Text recruitText;

	private Text fansNeedededText;
	private InputField fansNeededInputField;
	/// <summary>
	/// Set only by CheckFun; Initial calls CheckFun(true) first, so it starts as JoinOn.
	/// </summary>
	private JoinSwitch recruitType;
    public DataSet colorData;
	private List<string> iconColorStrList = new List<string> ();
	private List<Sprite> icon1List = new List<Sprite>();
	private List<Sprite> icon2List = new List<Sprite> ();
	private static string colorPath="DataDesign/IconColor";
	public override void OnOpen (params object[] paras)
	{
		base.OnOpen (paras);
		Initial ();
	}
	public void Initial()
	{
		diamondNeeded = Singleton<DataCenter>.Instance.clubConfigMsg.CreateClubCost;
		diamondNeededText = transform.FindChildRecursive ("DiamondNeededText").GetComponent <Text>();
		diamondNeededText.text = diamondNeeded.ToString ();
		titleText = transform.FindChildRecursive("TitleText").GetComponent <Text>();
		titleText.text = Singleton<TextManager>.Instance ["TXT_00339"];
		clubNameText = transform.FindChildRecursive ("ClubNameText").GetComponent<Text>();
		clubNameText.text =Singleton<TextManager>.Instance ["TXT_00340"];
		clubDescribeText = transform.FindChildRecursive ("ClubDescribeText").GetComponent<Text>();
		clubDescribeText.text =Singleton<TextManager>.Instance ["TXT_00341"];

		createClubText = transform.FindChildRecursive ("CreateClubText").GetComponent<Text>();
		createClubText.text =Singleton<TextManager>.Instance ["TXT_00347"];
		unlimitedText = transform.FindChildRecursive ("UnlimitedText").GetComponent<Text>();
		unlimitedText.text =Singleton<TextManager>.Instance ["TXT_00343"];
		confirmText = transform.FindChildRecursive ("ConfirmText").GetComponent<Text>();
		confirmText.text = Singleton<TextManager>.Instance ["TXT_00344"];
		fansNeedededText = transform.FindChildRecursive ("FansNeededText").GetComponent<Text>();
		fansNeedededText.text = Singleton<TextManager>.Instance ["TXT_00346"];
		recruitText = transform.FindChildRecursive ("RecruitText").GetComponent<Text>();
		recruitText.text = Singleton<TextManager>.Instance ["TXT_00342"];
		clubNameInputField = transform.FindChildRecursive ("ClubNameInputField").GetComponent<InputField>();
		clubDescribeInputField = transform.FindChildRecursive ("ClubDescribeInputField").GetComponent<InputField>();
		backButton = transform.FindChildRecursive ("BackButton").GetComponent <Button>();
		// Going back returns to the join-club view and creates nothing.
		backButton.onClick.AddListener (() => {
				Singleton<ViewManager>.Instance.SwitchView ("Club/JoinClubView");
			});

		createClubButton = transform.FindChildRecursive("CreateClubButton").GetComponent<Button>();
		unlimitedButton=transform.FindChildRecursive("UnlimitedButton").GetComponent<Button>();
		unlimitedCheckImage=transform.FindChildRecursive("UnlimitedCheckImage").GetComponent<Image>();
		confirmButton=transform.FindChildRecursive("ConfirmButton").GetComponent<Button>();
		confirmCheckImage=transform.FindChildRecursive("ConfirmCheckImage").GetComponent<Image>();
		fansNeededInputField=transform.FindChildRecursive("FansNeededInputField").GetComponent<InputField>();
		// Marks "unlimited" as the starting choice before any listener is attached, so recruitType
		// is set even if the player never taps either option.
		CheckFun (true);
		unlimitedButton.onClick.AddListener (() => {
				CheckFun (true);
			});
		confirmButton.onClick.AddListener (() => {
				CheckFun (false);
			});
		createClubButton.onClick.AddListener (CreateClubFun);
		// Both lists must be filled and non-empty before CreateClubFun runs: it draws random
		// indices into them, and an empty list makes the indexing throw.
		LoadColor ();
		LoadClubIcon ();
	}

	public void CreateClubFun()
    {
		// Diamonds are checked before any field; if there are too few, the shop window opens and
		// nothing is validated or sent.
		if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond >= diamondNeeded) {
            if (string.IsNullOrEmpty(clubNameInputField.text))
            {
                Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00382"]);
            }
            else if (string.IsNullOrEmpty(clubDescribeInputField.text))
            {
                Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00383"]);
            }
            else
            {
				// Random.Range with int bounds excludes the upper bound, so each index is valid
				// for a non-empty list. The two colours are drawn independently and can be the
				// same.
				int iconFlagColor1Index = UnityEngine.Random.Range  (0, iconColorStrList.Count);
                int iconFlagColor2Index = UnityEngine.Random.Range(0, iconColorStrList.Count);
				int iconFlag1Index = UnityEngine.Random.Range(0, icon1List.Count);
				int iconFlag2Index = UnityEngine.Random.Range(0, icon2List.Count);
                CreateClubMsg createClubMsg = new CreateClubMsg();
                createClubMsg.ClubName = clubNameInputField.text;
                createClubMsg.ClubDesc = clubDescribeInputField.text;
                // An empty fan requirement is written back into the field as "0" so that int.Parse
                // succeeds. Any non-numeric text would make int.Parse throw FormatException.
                if (string.IsNullOrEmpty (fansNeededInputField.text)) 
				{
					fansNeededInputField.text="0";
				}
                createClubMsg.JoinCondition = int.Parse(fansNeededInputField.text);
                createClubMsg.Switch = recruitType;
				createClubMsg.Flag1Color = iconColorStrList[iconFlagColor1Index];
				createClubMsg.Flag2Color = iconColorStrList[iconFlagColor2Index];
				// Flag1 takes its sprite name from the Front icon folder (icon1List) and Flag2
				// from the Back folder (icon2List); only the sprite names are sent.
				createClubMsg.Flag1 = icon1List [iconFlag1Index].name;
				createClubMsg.Flag2 = icon2List [iconFlag2Index].name;
                Singleton<Game>.Instance.SendExternalMsg(createClubMsg);
            }
        } else {
			Singleton<ViewManager>.Instance.OpenWindow ("Club/Win_SkipShop", false, Singleton<TextManager>.Instance ["TXT_00099"], StorePart.GemAndCoinStore, false);
        }
	}

	/// <summary>
	/// Turns the two check images into a radio pair: exactly one is active, and it decides whether
	/// anyone can join (JoinOn) or joining needs approval.
	/// </summary>
	public void CheckFun(bool isUnlimited)
	{
		if (isUnlimited) {
			unlimitedCheckImage.gameObject.SetActive (true);
			confirmCheckImage.gameObject.SetActive (false);
            recruitType = JoinSwitch.JoinOn;
		} else {
			unlimitedCheckImage.gameObject.SetActive (false);
			confirmCheckImage.gameObject.SetActive (true);
            recruitType = JoinSwitch.JoinNeedApproval;
        }
	}



	public override void ReciveMessage (IMessage message)
	{
		base.ReciveMessage (message);
		// Only the MsgMyClub reply is handled; it confirms the club exists and opens the club
		// view.
		if (IMessageExt.OpCode (message) == OPCODE_GAME.MsgMyClub) {
			Singleton<ViewManager>.Instance.SwitchView("Club/ClubView", true);
		}
	}

    public void LoadColor()
    {
		colorData = ReadExcel.GameReadExcel(colorPath);
		// Starts at row 1, so row 0 of the first sheet is skipped. Only column 0 of each later row
		// is taken as a colour string.
		for (int i = 1; i < colorData.Tables[0].Rows.Count; i++)
		{
			string iconColor = colorData.Tables[0].Rows[i][0].ToString();
			iconColorStrList.Add(iconColor);
		}
	}

	public void LoadClubIcon()
	{   
		string path1 = "UI/ClubIcons/Back";
		// The loaded GameObjects are used only for their names; the sprite with the same path is
		// then fetched from the SpritePool.
		var obj1 = ResourceManager.Instance.LoadAll<GameObject>(path1);
		foreach (var c in obj1)
		{ 
				string name = c.name;
				Sprite sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Back/" + name);
				icon2List.Add(sprite);
		}

        string path2 = "UI/ClubIcons/Front";
        var obj2 = ResourceManager.Instance.LoadAll<GameObject>(path2);
        foreach (var c in obj2)
        {
                string name = c.name;
                Sprite sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Front/" + name);
				icon1List.Add(sprite);
        }
    }
} 

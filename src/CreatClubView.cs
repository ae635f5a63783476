/*
 * Builds and runs the club-creation form. Initial finds the child widgets by name, fills the
 * labels from the text table and shows the diamond cost from the club config. It also wires the
 * back, recruit-mode and create buttons, and preloads flag colors from a spreadsheet table and
 * flag sprites from resources. Pressing create checks the diamond balance and the required fields,
 * then sends a CreateClubMsg with a random pair of colors and a random front and back icon. The
 * view moves to the club view only when a MsgMyClub message arrives. Initial must run before
 * CreateClubFun, since it fills the widget references and lists that CreateClubFun reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using System.Data;

public class CreatClubView : ViewComponetBase
{
    private Text titleText;
    private Text clubNameText;
    private Text clubDescribeText;
    private Text createClubText;
    private InputField clubNameInputField;
    private InputField clubDescribeInputField;
    private Button backButton;
    private Button createClubButton;
    /// <summary>
    /// Creation cost, copied once from the club config in Initial and compared against the player's
    /// diamonds in CreateClubFun.
    /// </summary>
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
    /// Recruit mode sent as the message's Switch; CheckFun is its only writer, and Initial makes it
    /// JoinOn by calling CheckFun(true).
    /// </summary>
    private JoinSwitch recruitType;
    private static string colorPath = "DataDesign/IconColor";
    /// <summary>
    /// One-shot guard so OnRenderUpdate adds the end-edit listener on the first update only, not on
    /// every frame.
    /// </summary>
    private bool clubNameEndEditBound;

    public DataSet colorData;
    /// <summary>
    /// Filled by LoadColor with the first cell of each table row after row 0; CreateClubFun picks
    /// the two flag colors from it.
    /// </summary>
    private List<string> iconColorStrList = new List<string>();
    /// <summary>
    /// Front icon sprites from LoadClubIcon; CreateClubFun picks Flag1 from this list and icon2List
    /// supplies Flag2.
    /// </summary>
    private List<Sprite> icon1List = new List<Sprite>();
    private List<Sprite> icon2List = new List<Sprite>();
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        Initial();
    }
    public void Initial()
    {
        // The cost is read once per Initial call, so the displayed and checked value is the config
        // value at that moment.
        diamondNeeded = DataCenter.Instance.clubConfigMsg.CreateClubCost;
        diamondNeededText = transform.FindChildRecursive("DiamondNeededText").GetComponent<Text>();
        diamondNeededText.text = diamondNeeded.ToString();
        titleText = transform.FindChildRecursive("TitleText").GetComponent<Text>();
        titleText.text = TextManager.Instance["TXT_00339"];

        clubNameText = transform.FindChildRecursive("ClubNameText").GetComponent<Text>();
        clubNameText.text = TextManager.Instance["TXT_00340"];

        clubDescribeText = transform.FindChildRecursive("ClubDescribeText").GetComponent<Text>();
        clubDescribeText.text = TextManager.Instance["TXT_00341"];

        createClubText = transform.FindChildRecursive("CreateClubText").GetComponent<Text>();
        createClubText.text = TextManager.Instance["TXT_00347"];

        unlimitedText = transform.FindChildRecursive("UnlimitedText").GetComponent<Text>();
        unlimitedText.text = TextManager.Instance["TXT_00343"];

        confirmText = transform.FindChildRecursive("ConfirmText").GetComponent<Text>();
        confirmText.text = TextManager.Instance["TXT_00344"];

        fansNeedededText = transform.FindChildRecursive("FansNeededText").GetComponent<Text>();
        fansNeedededText.text = TextManager.Instance["TXT_00346"];

        recruitText = transform.FindChildRecursive("RecruitText").GetComponent<Text>();
        recruitText.text = TextManager.Instance["TXT_00342"];

        clubNameInputField = transform.FindChildRecursive("ClubNameInputField").GetComponent<InputField>();

        clubDescribeInputField = transform.FindChildRecursive("ClubDescribeInputField").GetComponent<InputField>();

        backButton = transform.FindChildRecursive("BackButton").GetComponent<Button>();
        backButton.onClick.AddListener((() =>
        {
            Singleton<ViewManager>.Instance.SwitchView("Club/JoinClubView");
        }));

        createClubButton = transform.FindChildRecursive("CreateClubButton").GetComponent<Button>();
        unlimitedButton = transform.FindChildRecursive("UnlimitedButton").GetComponent<Button>();
        unlimitedCheckImage = transform.FindChildRecursive("UnlimitedCheckImage").GetComponent<Image>();
        confirmButton = transform.FindChildRecursive("ConfirmButton").GetComponent<Button>();
        confirmCheckImage = transform.FindChildRecursive("ConfirmCheckImage").GetComponent<Image>();
        fansNeededInputField = transform.FindChildRecursive("FansNeededInputField").GetComponent<InputField>();


        // Selects the default radio state before the listeners exist: unlimited checked, approval
        // unchecked, recruitType JoinOn.
        CheckFun(true);

        unlimitedButton.onClick.AddListener((() =>
        {
            CheckFun(true);
        }));

        confirmButton.onClick.AddListener((() =>
        {
            CheckFun(false);
        }));

        createClubButton.onClick.AddListener((CreateClubFun));

        // Both loaders append without clearing, so each call to Initial adds another copy of the
        // colors and icons to the lists.
        LoadColor();
        LoadClubIcon();
    }
    /// <summary>
    /// Checks run in a fixed order: diamonds first, then name, then description, and only the first
    /// failing one shows a hint. With too few diamonds the shop prompt opens whatever the fields
    /// hold.
    /// </summary>
    public void CreateClubFun()
    {
        if (DataCenter.Instance.MyPlayerMsg.BasicData.Diamond >= diamondNeeded)
        {
            if (string.IsNullOrEmpty(clubNameInputField.text))
            {
                Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, TextManager.Instance["TXT_00382"]);
            }
            else if (string.IsNullOrEmpty(clubDescribeInputField.text))
            {
                Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, TextManager.Instance["TXT_00383"]);
            }
            else
            {
                // Each index is drawn on its own; Random.Range with ints excludes the upper bound,
                // so 5 colors give 0 to 4, and both flags may get the same color.
                int iconColorIndex1 = UnityEngine.Random.Range(0, iconColorStrList.Count);
                int iconColorIndex2 = UnityEngine.Random.Range(0, iconColorStrList.Count);
                int icon1Index = UnityEngine.Random.Range(0, icon1List.Count);
                int icon2Index = UnityEngine.Random.Range(0, icon2List.Count);
                CreateClubMsg protobuf = new CreateClubMsg();
                protobuf.ClubName = clubNameInputField.text;
                protobuf.ClubDesc = clubDescribeInputField.text;
                // An empty fan requirement becomes 0 and is written back to the field, so the form
                // also shows 0.
                if (string.IsNullOrEmpty(fansNeededInputField.text))
                {
                    fansNeededInputField.text = "0";
                }
                protobuf.JoinCondition = int.Parse(fansNeededInputField.text);
                protobuf.Switch = recruitType;
                protobuf.Flag1Color = iconColorStrList[iconColorIndex1];
                protobuf.Flag2Color = iconColorStrList[iconColorIndex2];
                // Only the sprite's name is sent, not its resource path.
                protobuf.Flag1 = icon1List[icon1Index].name;
                protobuf.Flag2 = icon2List[icon2Index].name;
                // No view change happens here; the switch to the club view waits for the MsgMyClub
                // reply in ReciveMessage.
                Game.Instance.SendExternalMsg(protobuf);
            }
        }
        else
        {
            Singleton<ViewManager>.Instance.OpenWindow("Club/Win_SkipShop", false, TextManager.Instance["TXT_00099"], StorePart.GemAndCoinStore, false);
        }
    }


    /// <summary>
    /// Keeps the two check images as a radio pair: true shows the unlimited check and sets JoinOn,
    /// false shows the confirm check and sets JoinNeedApproval.
    /// </summary>
    public void CheckFun(bool isUnlimited)
    {
        if (isUnlimited)
        {
            unlimitedCheckImage.gameObject.SetActive(true);
            confirmCheckImage.gameObject.SetActive(false);
            recruitType = JoinSwitch.JoinOn;
        }
        else
        {
            unlimitedCheckImage.gameObject.SetActive(false);
            confirmCheckImage.gameObject.SetActive(true);
            recruitType = JoinSwitch.JoinNeedApproval;
        }
    }
    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();
        // Adds the listener once, on the first render update.
        if (!clubNameEndEditBound)
        {
            clubNameEndEditBound = true;
            clubNameInputField.onEndEdit.AddListener((string str) =>
            {

            });
        }
    }
    /// <summary>
    /// Reacts only to MsgMyClub and passes every other message to the base class alone.
    /// </summary>
    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgMyClub:
                Singleton<ViewManager>.Instance.SwitchView("Club/ClubView", true);
                break;
        }
    }

    /// <summary>
    /// The loop starts at 1 and skips row 0; despite its name, columns holds the row count. A table
    /// of 6 rows gives 5 colors, from rows 1 to 5.
    /// </summary>
    public void LoadColor()
    {
        colorData = ReadExcel.GameReadExcel(colorPath);
        
        int columns = colorData.Tables[0].Rows.Count;
        for (int i = 1; i < columns; i++)
        {
            string colorStr = colorData.Tables[0].Rows[i][0].ToString();
            iconColorStrList.Add(colorStr);
        }
    }
    /// <summary>
    /// The GameObjects under each folder are used only for their names; each sprite comes from
    /// SpritePool at folder plus "/" plus name. Back sprites fill icon2List and Front sprites fill
    /// icon1List.
    /// </summary>
    public void LoadClubIcon()
    {
        string icon2Path = "UI/ClubIcons/Back";
        string icon1Path = "UI/ClubIcons/Front";

        foreach (var prefab in ResourceManager.Instance.LoadAll<GameObject>(icon2Path))
        {
            string name = prefab.name;
            Sprite sp = Singleton<SpritePool>.Instance.GetSprite(icon2Path + "/" + name);
            icon2List.Add(sp);
        }
        foreach (var prefab in ResourceManager.Instance.LoadAll<GameObject>(icon1Path))
        {
            string name = prefab.name;
            Sprite sp = Singleton<SpritePool>.Instance.GetSprite(icon1Path + "/" + name);
            icon1List.Add(sp);
        }
    }

}

/*
 * Shows a result window for a club in one of two modes, chosen by a boolean parameter and filled
 * from the club record in the DataCenter singleton. OnOpen reads the mode, finds the child UI
 * elements, and gives both flag images a sprite and a color from the club record. It then picks
 * the title and message texts for the mode. The button closes the window and, outside create mode,
 * may queue a hint.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Win_CreatClubSuccess : UIWindowBase
{
    private Text clubName;
    private Text titleText;
    private Text greatText;
    private Button greatButton;
    private Image flag1;
    private Image flag2;
    private bool isCreate;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        if (paras.Length > 0)
        {
            // bool.Parse on the text accepts only "true" or "false", in any letter case, and
            // throws a FormatException on anything else. If no parameter is passed, isCreate keeps
            // its current value, which is false on a new instance.
            isCreate = bool.Parse(paras[0].ToString());
        }

        clubName = transform.FindChildRecursive("ClubName").GetComponent<Text>();
        titleText = transform.FindChildRecursive("TitelText").GetComponent<Text>();
        greatText = transform.FindChildRecursive("GreatText").GetComponent<Text>();
        greatButton = transform.FindChildRecursive("GreatButton").GetComponent<Button>();
        // Find looks only at direct children, so both flag objects must sit directly under this
        // window, while the other elements can be nested at any depth.
        flag1 = transform.Find("Flag1").GetComponent<Image>();
        flag2 = transform.Find("Flag2").GetComponent<Image>();

        flag1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Front/" + Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1);
        flag2.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Back/" + Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2);
        Singleton<ClubIconInfo>.Instance.SetIconSize(flag1, 2);
        Singleton<ClubIconInfo>.Instance.SetIconSize(flag2, 2);
        flag1.color = Singleton<ClubIconInfo>.Instance.HexToColor(Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1Color);
        flag2.color = Singleton<ClubIconInfo>.Instance.HexToColor(Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2Color);

        if (isCreate)
        {
            string txtClubSuccess = String.Format(Singleton<TextManager>.Instance["TXT_00394"], Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName);
            // The club name is put into the localized format string, and the whole result is
            // upper-cased.
            clubName.text = txtClubSuccess.ToUpper();
            titleText.text = Singleton<TextManager>.Instance["TXT_00439"];
        }
        else
        {
            string txtClubSuccess = String.Format(Singleton<TextManager>.Instance["TXT_00441"], Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName);
            clubName.text = txtClubSuccess.ToUpper();
            titleText.text = Singleton<TextManager>.Instance["TXT_00440"];
        }

        greatText.text = Singleton<TextManager>.Instance["TXT_00395"];
        greatButton.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.CloseWindow("Club/Win_CreatClubSuccess");
            if (!isCreate)
            {
                if (Singleton<DataCenter>.Instance.isFirstJoinCLub)
                {
                    // The hint opens 0.7 seconds after the window closes.
                    Timer.Register(0.7f, () =>
                    {
                        Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00412"]);
                    });
                    // The flag is cleared before the timer fires, so a later join skips the hint.
                    Singleton<DataCenter>.Instance.isFirstJoinCLub = false;
                }
            }
        });
    }
}

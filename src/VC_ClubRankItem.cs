/*
 * Draws one row of a club rank list. Intial caches the widgets by name and hides the identifier
 * marker. SetClubRankInfo fills the row from a ClubRecord and a rank number, and binds the info
 * button to request that club's details with OtherClubDataMsg.
 */
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;

public class VC_ClubRankItem : ViewComponetBase
{
    private Text rank;
    private Image flag1;
    private Image flag2;
    private Text clubName;
    private Text clubDescribe;
    private Image nation;
    private Text member;
    private Text fans;
    private Button clubInfoButton;
    public Transform identifire;
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);

        // Find searches only direct children, unlike the recursive lookups below.
        rank = transform.Find("Rank").GetComponent<Text>();
        flag1 = transform.FindChildRecursive("Flag1").GetComponent<Image>();
        flag2 = transform.FindChildRecursive("Flag2").GetComponent<Image>();
        clubName = transform.FindChildRecursive("ClubName").GetComponent<Text>();

        clubDescribe = transform.FindChildRecursive("ClubDescribe").GetComponent<Text>();
        nation = transform.FindChildRecursive("Nation").GetComponent<Image>();
        member = transform.FindChildRecursive("Member").GetComponent<Text>();
        fans = transform.FindChildRecursive("Fans").GetComponent<Text>();

        clubInfoButton = transform.FindChildRecursive("ClubInfoButton").GetComponent<Button>();

        identifire = transform.FindChildRecursive("Identifire");
        identifire.gameObject.SetActive(false);

    }


    public void SetClubRankInfo(Pk2Proto.ClubRecord msg, int rank1)
    {
        rank.text = rank1.ToString();

        // Shows the marker and white rank text when this row's club matches the player's club in
        // DataCenter.myClubDataMsg.
        if (msg.ClubId == Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubId)
        {
            identifire.gameObject.SetActive(true);
            rank.color = Color.white;
        }

        flag1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Front/" + msg.Flag1);
        flag2.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Back/" + msg.Flag2);

        // Flags in this list are scaled by 0.7.
        Singleton<ClubIconInfo>.Instance.SetIconSize(flag1, 0.7f);
        Singleton<ClubIconInfo>.Instance.SetIconSize(flag2, 0.7f);

        flag1.color = Singleton<ClubIconInfo>.Instance.HexToColor(msg.Flag1Color);
        flag2.color = Singleton<ClubIconInfo>.Instance.HexToColor(msg.Flag2Color);

        clubName.text = msg.ClubName;
        clubDescribe.text = msg.NoticeBoard;
        CountryInfo.Instance().SetNationImage(nation, msg.Nation);

        // The capacity is written as a fixed 30, so 18 members shows "18/30". Fans shows
        // ClubMatchFans, not TotalFans.
        member.text = msg.MemberCount + "/" + 30;
        fans.text = msg.ClubMatchFans.ToString();

        // The lambda captures msg, so the button requests the details of the club passed to this
        // call.
        clubInfoButton.onClick.AddListener(() =>
        {
            Pk2Proto.OtherClubDataMsg msgSend = new Pk2Proto.OtherClubDataMsg();
            msgSend.ClubId = msg.ClubId;
            Singleton<Game>.Instance.SendExternalMsg(msgSend);
        });
    }
}

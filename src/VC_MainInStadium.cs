/*
 * Fills the in-stadium main view from DataCenter's player and club data: fans, nickname, nation
 * flag, coin count and club name. For non-beginners, it also sets a fan progress bar toward the
 * next CartasDatas entry. All lookups and values are set once in Intial, which also hides
 * JudgmentController.
 */
using UnityEngine;
using UnityEngine.UI;
using PK2;
using Google.Protobuf;
using Pk2Proto;

public class VC_MainInStadium:ViewComponetBase
{
    private Text playerName;
    private Text fansCount;
    public Text coinCount;
    private Image nationImage;
    private Slider fansSlider;
    private Text clubName;

    public VC_MainInStadium()
    {
    }

    public override void Intial(params object[] paras)
    {
        base.Intial();
        Singleton<JudgmentController>.Instance.Hide();
        fansCount = CoordinateSysExt.FindChildRecursive(transform, "FansCount")
            .GetComponent<Text>();
        fansCount.text = GetValueHelper.Instance.GetValue((int)DataCenter.Instance.MyPlayerMsg.BasicData.Fans);

        playerName = CoordinateSysExt.FindChildRecursive(transform,"PlayerNameText").GetComponent<Text>();
        playerName.text = DataCenter.Instance.MyPlayerMsg.BasicData.Nickname;

        nationImage = CoordinateSysExt.FindChildRecursive(transform,"NationImage").GetComponent<Image>();
        CountryInfo.Instance().SetNationImage(nationImage,DataCenter.Instance.MyPlayerMsg.BasicData.Nation);

        coinCount = CoordinateSysExt.FindChildRecursive(transform, "CoinCount").GetComponent<Text>();
        coinCount.text = GetValueHelper.Instance.GetValue((int)DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount);

        clubName = CoordinateSysExt.FindChildRecursive(transform,"ClubName").GetComponent<Text>();

        // Only the FirstJoin and HaveClub states show the club's name; every other state shows
        // TXT_00428.
        if(DataCenter.Instance.myClubDataMsg.State==ClubState.FirstJoin|| DataCenter.Instance.myClubDataMsg.State==ClubState.HaveClub)
        {
            clubName.text = DataCenter.Instance.myClubDataMsg.Club.ClubName;
        }
        else
        {
            clubName.text = (string)Singleton<TextManager>.Instance["TXT_00428"];
        }


        fansSlider=CoordinateSysExt.FindChildRecursive(transform,"FansSlider").GetComponent<Slider>();

        if(!Game.Instance.IsBeginner)
        {
            // The bar shows progress between the NeedFans values of entries id-1 and id. For
            // example, thresholds 100 and 300 with 250 fans give (250-100)/(300-100) = 0.75. At id
            // 0 or below, raw fans are compared with entry id's NeedFans.
            int id=(int)DataCenter.Instance.MyPlayerMsg.BasicData.LastCartasLevelId;

            float fans,needFans;
            if(id<=0)
            {
                fans=DataCenter.Instance.MyPlayerMsg.BasicData.Fans;
                needFans=DataCenter.Instance.letterFromFans.CartasDatas[id].NeedFans;
            }
            else
            {
                fans=(float)DataCenter.Instance.MyPlayerMsg.BasicData.Fans-
                (float)DataCenter.Instance.letterFromFans.CartasDatas[id-1].NeedFans;

                // Fans below the previous threshold are clamped to 0, so the bar never goes
                // negative.
                if(fans<0) fans=0;
                
                needFans=(float)DataCenter.Instance.letterFromFans.CartasDatas[id].NeedFans-
                (float)DataCenter.Instance.letterFromFans.CartasDatas[id-1].NeedFans;
            }

            fansSlider.value=fans/needFans;

            // Slider.value is clamped to the slider's range, so progress past the threshold reads
            // as full and turns on the flow light on the Fill child.
            if(fansSlider.value>=1)
            {
                CoordinateSysExt.FindChildRecursive(fansSlider.transform,"Fill").GetComponent<UIFlowLight>().Enable();
            }
            else
            {
                CoordinateSysExt.FindChildRecursive(fansSlider.transform,"Fill").GetComponent<UIFlowLight>().Disable();
            }
        }

    }
}

/*
 * Fills one entry of the stadium list and starts a match from it. Intial caches materials and
 * child widgets and must run before SetStadiumInfo. SetStadiumInfo sets text, fee, lock state and
 * materials by comparing the stadium number with realMaxStd, the last unlocked number. It also
 * wires the enter button, whose click reaches EnterMatch. EnterMatch writes the choice into
 * DataCenter, checks coins and energy, then warns, opens the energy window or dispatches the
 * enter-match message.
 */
using DG.Tweening;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class VC_Stadium : ViewComponetBase
{
    private Text id;
    private Text staNumText;
    private Text staName;
    private Text maxFansAvalible;
    private Text awards;
    private Text fansWinRatio;
    private Text pointsText;
    private Text entryFees;
    private Text matchFeeText;

    private Slider fansSlider;
    private Text needFansCount;
    private Text unLockTip;
    private Image tophy;

    private Text tipText;
    private Text prizesText;
    private Image lockIcon;
    private Image staIcon;
    private Image entryFeeBg;

    private Button enterBtn;
    private Transform matchFee; // 报名费

    private Material grayMaterial;
    private Material grayMaterial1;
    private Material normalMaterial;
    private Material fadeMaterial;
	private ScrollRect scrollRect;

    /// <summary>
    /// Every lookup expects the named child to exist with that component; SetStadiumInfo and
    /// EnterMatch use these fields without checking them.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        grayMaterial = ResourceManager.Instance.Load<Material>("UI/SpriteMat/Mat_GraySprite");
        grayMaterial1 = ResourceManager.Instance.Load<Material>("UI/SpriteMat/Mat_GraySprite1");
        normalMaterial = ResourceManager.Instance.Load<Material>("UI/SpriteMat/Mat_NormalSprite");
        fadeMaterial = ResourceManager.Instance.Load<Material>("UI/SpriteMat/Mat_FadeSprite");
        id = transform.FindChildRecursive("ID").GetComponent<Text>();
        staName = transform.FindChildRecursive("StaName").GetComponent<Text>();
        staNumText = transform.FindChildRecursive("StaNumText").GetComponent<Text>();
        awards = transform.FindChildRecursive("Award").GetComponent<Text>();
        fansWinRatio = transform.FindChildRecursive("FansGained").GetComponent<Text>();
        pointsText = transform.FindChildRecursive("PointsText").GetComponent<Text>();

        matchFee = transform.FindChildRecursive("MatchFee");
        matchFeeText = transform.FindChildRecursive("MatchFeeText").GetComponent<Text>();
        // entryFees is the Text on the same MatchFee child that is kept above as a Transform: the
        // Transform toggles the block, and the Text holds the fee or a short-of-coins message.
        entryFees = transform.FindChildRecursive("MatchFee").GetComponent<Text>();
        entryFeeBg = transform.FindChildRecursive("EntryFeeBg").GetComponent<Image>();

        fansSlider = transform.FindChildRecursive("FansSlider").GetComponent<Slider>();
        needFansCount = transform.FindChildRecursive("NeedFansCount").GetComponent<Text>();
        unLockTip = transform.FindChildRecursive("unLockTip").GetComponent<Text>();
        tophy = transform.FindChildRecursive("tophy").GetComponent<Image>();

        tipText = transform.FindChildRecursive("TipText").GetComponent<Text>();
        prizesText = transform.FindChildRecursive("PrizesText").GetComponent<Text>();
        lockIcon = transform.FindChildRecursive("Lock").GetComponent<Image>();
        staIcon = transform.FindChildRecursive("StaIcon").GetComponent<Image>();
        enterBtn = transform.FindChildRecursive("StadiumEnterButton").GetComponent<Button>();
    }

    // Text id "TXT_nnnnn" of the first number under Chinese (simplified or traditional), else of the second.
    string GetTextIdByLan(int zhId, int otherId)
    {
        int lang = Singleton<TextManager>.Instance.currentLangType;
        // D5 pads to five digits, so 929 gives TXT_00929; each call here passes the same id twice,
        // so the key does not depend on language.
        return "TXT_" + (lang == 1 || lang == 12 ? zhId : otherId).ToString("D5");
    }

    /// <summary>
    /// index is the position in VC_StadiumView.stadiums and staNum below is the stadium's Id;
    /// numbers above realMaxStd are drawn locked, and isNewSta only matters for the stadium equal
    /// to realMaxStd.
    /// </summary>
    public void SetStadiumInfo(Pk2Proto.StadiumItem stadiumItem, int index, int realMaxStd, bool isNewSta)
    {
        tipText.text = Singleton<TextManager>.Instance[GetTextIdByLan(929, 929)];
        prizesText.text = Singleton<TextManager>.Instance["TXT_00325"];
        matchFeeText.text = Singleton<TextManager>.Instance[GetTextIdByLan(930, 930)];
        lockIcon.color = new Color(lockIcon.color.r, lockIcon.color.g, lockIcon.color.b, 1);

        // The first and last positions show nothing: id becomes "0", each direct child is hidden
        // and the method returns without reading stadiumItem.
        if (index == 0 || index == VC_StadiumView.stadiums.Count - 1)
        {
            id.text = "0";
            foreach (Transform t in transform)
            {
                t.gameObject.SetActive(false);
            }
            return;
        }
        int staNum = (int)stadiumItem.Id;
        enterBtn.GetComponent<Image>().sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Stadiums/" + stadiumItem.Bg);
        string stadiumName = Singleton<TextManager>.Instance[stadiumItem.Name];
        staNumText.text = string.Format(Singleton<TextManager>.Instance["TXT_00087"], staNum);

        uint fansCount = stadiumItem.FansRequirement;
        float entryFee = (float)stadiumItem.EntryFees;
        float awardCount = (float)stadiumItem.Awards;
        id.text = staNum.ToString();
        lockIcon.gameObject.SetActive(false);
        // The icon follows list position, not Id: index 3 gives Icon_Stadium03.
        staIcon.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Stadiums/Icon_Stadium" + index.ToString().PadLeft(2, '0'));
        staName.text = stadiumName;
        awards.text = GetValueHelper.Instance.GetValueByK((int)awardCount);
        enterBtn.enabled = true;
        SetEntryListenter(entryFee, staNum, awardCount);
        // When the player is short of coins, text 931 replaces the fee, but the button stays
        // enabled and EnterMatch checks the coins again.
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount >= entryFee)
        {
            entryFees.text = GetValueHelper.Instance.GetValue((int)entryFee);
        }
        else
        {
            entryFees.text = Singleton<TextManager>.Instance[GetTextIdByLan(931, 931)];
        }
        
        fansWinRatio.text = stadiumItem.FansWinNum.ToString();
        pointsText.text = stadiumItem.LeaguePoints.ToString();

        // Shown only on the stadium right after realMaxStd: with realMaxStd 4, stadium 5 alone.
        transform.FindChildRecursive("FansIsNotEnough").gameObject.SetActive(false);

        if (staNum == realMaxStd + 1)
        {
            transform.FindChildRecursive("FansIsNotEnough").gameObject.SetActive(true);
        }

        // When newly unlocked, the last reachable stadium keeps its lock visible and _Fade at 0;
        // otherwise _Fade is 1.
        if (staNum == realMaxStd)
        {
            staIcon.material = fadeMaterial;
            staIcon.materialForRendering.SetFloat("_Fade", 1);
            if (isNewSta)
            {
                lockIcon.gameObject.SetActive(true);
                staIcon.materialForRendering.SetFloat("_Fade", 0);
            }
        }

        // For a locked stadium, the button is disabled and the fee block gives way to the tip,
        // trophy and fan progress. With 500 fans of 2000 needed, the slider is 0.25 and the label
        // shows both values through GetValue.
        if (staNum > realMaxStd) // 锁住了
        {
            lockIcon.gameObject.SetActive(true);
            enterBtn.enabled = false;
            staIcon.material = grayMaterial;
            staIcon.materialForRendering.SetFloat("_Fade", 0);
            matchFee.gameObject.SetActive(false);
            entryFeeBg.gameObject.SetActive(false);
            tipText.gameObject.SetActive(true);
            tophy.gameObject.SetActive(true);
            fansSlider.gameObject.SetActive(true);
            fansSlider.value = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans / (float)fansCount;
            needFansCount.gameObject.SetActive(true);
            unLockTip.gameObject.SetActive(false);
            needFansCount.color = Color.white;
            needFansCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans) + "/" + GetValueHelper.Instance.GetValue((int)fansCount);
        }
        else
        {
            matchFee.gameObject.SetActive(true);
            entryFeeBg.gameObject.SetActive(true);
            tipText.gameObject.SetActive(false);
        }

        // Runs after the steps above, so materials set here replace earlier ones on the same
        // images. The icon's _Fade is set to 0 after the loop because the loop gave it 1 too.
        if (staNum == realMaxStd + 1) // 下一个一级赛场
        {
            Image[] images = transform.GetComponentsInChildren<Image>();
            foreach (Image t in images)
            {
                t.material = normalMaterial;
                t.materialForRendering.SetFloat("_Fade", 1);
            }
            staIcon.materialForRendering.SetFloat("_Fade", 0);
        }
        else if (staNum > realMaxStd + 1) // 其余一级赛场置灰
        {
            Image[] images = transform.GetComponentsInChildren<Image>();
            foreach (Image t in images)
            {
                staIcon.material = grayMaterial1;
                t.materialForRendering.SetFloat("_Fade", 0);
            }
        }
        else //已经开启的一级赛场
        {
            // Every stadium up to realMaxStd, the last unlocked one included, ends here with
            // normal material and _Fade 1.
            Image[] images = transform.GetComponentsInChildren<Image>();
            foreach (Image t in images)
            {
                t.material = normalMaterial;
                t.materialForRendering.SetFloat("_Fade", 1);
            }
        }

        // A VC_StadimAnimation must sit on this object; it is initialised once all state above is
        // set.
        GetComponent<VC_StadimAnimation>().Initial();

        staIcon.SetNativeSize();

    }

    /// <summary>
    /// The handler reads _EntryFees, _ID and _Awards at click time, so it reuses the last values
    /// given to the private overload; before that they are 0.
    /// </summary>
    public void SetEntryListenter()
    {
        enterBtn.onClick.RemoveAllListeners();
        enterBtn.onClick.AddListener(() =>
        {
            EnterMatch((int)_EntryFees,_ID,(int)_Awards);
        });
    }
    
    float _EntryFees;
    int _ID;
    float _Awards;


    /// <summary>
    /// Keeps the values for the public overload. RemoveAllListeners leaves one handler; otherwise
    /// each redraw would add another and one click would call EnterMatch several times.
    /// </summary>
    void SetEntryListenter(float EntryFees, int ID,float Awards)
    {
        _EntryFees = EntryFees;
        _ID = ID;
        _Awards = Awards;
        enterBtn.onClick.RemoveAllListeners();
        enterBtn.onClick.AddListener(() =>
        {
            EnterMatch((int)EntryFees, ID, (int)Awards);
        });
    }

    /// <summary>
    /// DataCenter gets the fee, id and awards before any check, so they stay set even when entry is
    /// refused.
    /// </summary>
    public void EnterMatch(int entryFees, int id, int awards)
    {
        Singleton<DataCenter>.Instance.enterFee = entryFees;
        Singleton<DataCenter>.Instance.enterStadiumId = id;
        Singleton<DataCenter>.Instance.awards = awards;
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount < entryFees)
        {
            MessageBox.ShowAlertBox(Singleton<TextManager>.Instance["TXT_00175"], "Warn");
        }
        else
        {
            // With no energy left, the message goes out only when VC_StadiumView.isShowEnergy is
            // true, with Win_Energy.isEnergyNotEnough raised; isShowEnergy is then cleared, so the
            // next such tap opens the energy window.
            if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy <= 0)
            {
                if (VC_StadiumView.isShowEnergy)
                {
                    Win_Energy.isEnergyNotEnough = true;
                    // Disabling the button for 1.6 seconds keeps quick repeated taps from sending
                    // several enter-match messages.
                    enterBtn.interactable = false;
                    Timer.Register(1.6f, ()=>{
                        enterBtn.interactable = true;
                    });
                    Pk2Proto.ClientInnerMsg clientInnerMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgEnterMatch);//所有要发消息的数据类
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(clientInnerMsg);
                    VC_StadiumView.isShowEnergy = false;
                }
                else
                {
                    Singleton<ViewManager>.Instance.OpenWindow("Enerngy/Win_Energy", true, true);
                }
            }
            else
            {
                Win_Energy.isEnergyNotEnough = false;
                enterBtn.interactable = false;
                Timer.Register(1.6f, ()=>{
                    enterBtn.interactable = true;
                });
                Pk2Proto.ClientInnerMsg clientInnerMsg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgEnterMatch);//所有要发消息的数据类
                Singleton<MessageDispatcher>.Instance.DispatchMessage(clientInnerMsg);
            }
            
        }
    }
}

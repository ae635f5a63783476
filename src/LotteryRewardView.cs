/*
 * Shows the reward won from a lottery round. SetParams looks up the reward's world ID in the index
 * table and hides every reward panel. It then fills the panel for the index type with icon, count
 * and tip text, and starts a scale-and-slide tween. The close button's Reset hides the view,
 * shrinks the shown item and puts the background back. It also tells the turntable to reset the
 * round. ShowSuccessView switches between the success panel and a timeout panel, which gets its
 * button and text the first time it is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Pk2Proto;

public class LotteryRewardView : MonoBehaviour
{
    const string DIAMOND_ICON_PATH = "UI/Roulette/Diamonds";
    const string GOLD_ICON_PATH = "UI/Roulette/Gold";
    const string CHEST_RED_ICON_PATH = "UI/Roulette/case_red";
    const string CHEST_YELLOW_ICON_PATH = "UI/Roulette/case_yellow";
    const string win_chest_icon_path = "UI/Icons/Icon_Chest02_2";
    const string small_face_chest_icon_path = "UI/Icons/Icon_Chest06";
    const string face_chest_icon_path = "UI/Icons/Icon_Chest05";
    /// <summary>
    /// Neither view is assigned in this class, so both must be set on the component before
    /// ShowSuccessView is called.
    /// </summary>
    public GameObject successView;
    public GameObject timeoutView;



    TurntableController myController;

    Image rewardImage;
    Image rewardBgImage;

    Text tipText;
    Text countText;

    Transform bgTransform;

    Button closeButton;

    GameObject cardImage;

    GameObject diamondObject;
    Image diamondImage;
    Text diamondcounText;

    GameObject chestRedObject;
    Image chestRedImage;

    GameObject chestYellowObject;
    Image chestYellowImage;

    GameObject jerseyObject;
    Image jerseyImage;
    Text jerseycounText;
    Text jerseyName;

    GameObject jerseyNumberObject;
    Image jerseyNumberImage;
    Image jerseyNumberBGImage;
    Text jerseyNumbercounText;
    

    /// <summary>
    /// The part chosen by the last SetParams; ShowRaward grows it and Reset shrinks it back.
    /// </summary>
    Transform currentRewardItem;
    bool isInited;
    /// <summary>
    /// Makes sure InitTimeOutView adds its close listener only once.
    /// </summary>
    bool _isTimeoutViewInitialized = false;
    /// <summary>
    /// Read once when the view is first set up; it is the distance the background slides left.
    /// </summary>
    float my_width;
    /// <summary>
    /// Caches every child the panels need on the first SetParams call. The paths are relative to
    /// this object, so renaming a child in the prefab breaks the matching lookup.
    /// </summary>
    void Intail()
    {
        if (isInited)
            return;
        isInited = true;
        // A Turntable-tagged object must exist when the view is first used, since Reset calls its
        // RoundReset.
        myController = GameObject.FindGameObjectWithTag("Turntable").GetComponent<TurntableController>();
        tipText = transform.FindChildRecursive("TipText").GetComponent<Text>();
        bgTransform = transform.FindChildRecursive("BackGround");

        diamondObject = transform.Find("LotteryRewardView/bg/RewardItem_Diamond").gameObject;
        diamondImage = transform.Find("LotteryRewardView/bg/RewardItem_Diamond/RewardImage").GetComponent<Image>();
        diamondcounText = transform.Find("LotteryRewardView/bg/RewardItem_Diamond/CountText").GetComponent<Text>();

        chestRedObject = transform.Find("LotteryRewardView/bg/RewardItem_chestRed").gameObject;
        chestRedImage = transform.Find("LotteryRewardView/bg/RewardItem_chestRed/RewardImage").GetComponent<Image>();

        chestYellowObject = transform.Find("LotteryRewardView/bg/RewardItem_ChestYellow").gameObject;
        chestYellowImage = transform.Find("LotteryRewardView/bg/RewardItem_ChestYellow/RewardImage").GetComponent<Image>();


        jerseyObject = transform.Find("LotteryRewardView/bg/RewardItem_Jersey").gameObject;
        jerseyImage = transform.Find("LotteryRewardView/bg/RewardItem_Jersey/ChestEquipShow/Icon").GetComponent<Image>();
        jerseycounText = transform.Find("LotteryRewardView/bg/RewardItem_Jersey/CountText").GetComponent<Text>();
        jerseyName = transform.Find("LotteryRewardView/bg/RewardItem_Jersey/ChestEquipShow/EquipNameText").GetComponent<Text>();

        jerseyNumberObject = transform.Find("LotteryRewardView/bg/RewardItem_JerseyNumber").gameObject;
        jerseyNumberImage = transform.Find("LotteryRewardView/bg/RewardItem_JerseyNumber/RewardImage").GetComponent<Image>();
        jerseyNumberBGImage = transform.Find("LotteryRewardView/bg/RewardItem_JerseyNumber/RewardBg").GetComponent<Image>();
        jerseyNumbercounText = transform.Find("LotteryRewardView/bg/RewardItem_JerseyNumber/CountText").GetComponent<Text>();


        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        // Closing goes through Reset, so the turntable's round is reset as the view hides.
        closeButton.onClick.AddListener(delegate { Reset(); });

        my_width = transform.GetComponent<RectTransform>().rect.width;

        cardImage = transform.FindChildRecursive("cardImage").gameObject;
        cardImage.SetActive(false);
    }

    private void InitTimeOutView()
    {
        // This button only hides the view; it does not call Reset, so RoundReset is not triggered
        // from the timeout panel.
        Button closeBtn = transform.Find("LotteryRewardView/timeout view/button close").GetComponent<Button>();
        closeBtn.onClick.AddListener(() => this.gameObject.SetActive(false));
        Text tipText = transform.Find("LotteryRewardView/timeout view/Timeout TipText").GetComponent<Text>();
        tipText.text = Singleton<TextManager>.Instance["TXT_00324"];
    }

    /// <summary>
    /// The first call with false shows the timeout panel and wires it up; later calls with false
    /// only toggle the panels.
    /// </summary>
    public void ShowSuccessView(bool isSuccess)
    {
        successView.SetActive(isSuccess);
        timeoutView.SetActive(!isSuccess);
        if (!isSuccess && !_isTimeoutViewInitialized)
        {
            _isTimeoutViewInitialized = true;
            this.InitTimeOutView();
        }
    }

    public void SetParams(int worldID,int count)
    {
        Intail();

        // The colour bar effect starts before the lookup, so it plays even when the ID has no
        // entry; Reset stops it.
        Effects.Instance.Play(EffectID.Effect_Lottery_ColoBar, Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DunmLotteryColorBar).position, 1, Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DunmLotteryColorBar).rotation);

        // With no index entry the method returns here, leaving the panels as they were and
        // starting no tween.
        Pk2Proto.ECSIndexes.Types.secondIndex info = Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo((uint)worldID);
        if (info == null)
            return;
        // Every panel and the card image are hidden first, so at most one panel is visible after
        // the switch.
        diamondObject.SetActive(false);
        chestYellowObject.SetActive(false);
        chestRedObject.SetActive(false);
        jerseyObject.SetActive(false);
        jerseyNumberObject.SetActive(false);
        cardImage.SetActive(false);
        // An index type not listed below leaves all panels hidden, but ShowRaward still tweens the
        // item kept from the previous call.
        switch (info.IndexType)
        {
            case Pk2Proto.ECSIndexes.Types.IndexType.Diamond:
                diamondObject.SetActive(true);
                diamondImage.sprite = ResourceManager.Instance.Load<Sprite>(DIAMOND_ICON_PATH);
                currentRewardItem = diamondImage.transform;
                diamondcounText.text = count.ToString();
                tipText.text = string.Format(Singleton<TextManager>.Instance["TXT_01017"], Singleton<TextManager>.Instance["TXT_00618"]);
                break;
            case Pk2Proto.ECSIndexes.Types.IndexType.ChestDrop:
                chestRedObject.SetActive(true);
                currentRewardItem = chestRedImage.transform;
                // The chest icon depends on the exact world ID; any other ChestDrop ID keeps the
                // sprite chestRedImage already had.
                if (worldID == 30701)
                    chestRedImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Icons/Icon_Chest02_2");
                else if (worldID == 31101)
                    chestRedImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Icons/Icon_Chest06");
                else if (worldID == 30801)
                    chestRedImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Icons/Icon_Chest05");
                tipText.text = string.Format(Singleton<TextManager>.Instance["TXT_01005"], Singleton<TextManager>.Instance["TXT_00616"]);
                break;
            case Pk2Proto.ECSIndexes.Types.IndexType.Jersey:
                jerseyObject.SetActive(true);
                // The jersey's icon and name come from its base data for info.Index, and the name
                // is itself a text key.
                Pk2Proto.JerseyBaseData data = EquipManager.Instance.GetJerseyBaseData(info.Index);
                jerseyImage.sprite = ResourceManager.Instance.Load<Sprite>(JerseyHelper.GetIconPath(data));
                // Jersey and JerseyNumber tween their whole panel, while the other cases tween
                // just the image.
                currentRewardItem = jerseyObject.transform;
                tipText.text = string.Format(Singleton<TextManager>.Instance["TXT_01017"], Singleton<TextManager>.Instance["TXT_00072"]);
                jerseyName.text = Singleton<TextManager>.Instance[data.Name];
                jerseycounText.text = count.ToString();
                // The card image is shown for jersey rewards only; the hiding above clears it for
                // the others.
                cardImage.SetActive(true);

                break;
            case Pk2Proto.ECSIndexes.Types.IndexType.JerseyNumber:
                jerseyNumberObject.SetActive(true);
                currentRewardItem = jerseyNumberObject.transform;
                Pk2Proto.JerseyNumberBaseData numberdata = EquipManager.Instance.GetNumberBaseData(info.Index);
                jerseyNumberImage.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(numberdata));
                jerseyNumberBGImage.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(numberdata));
                tipText.text = string.Format(Singleton<TextManager>.Instance["TXT_01017"], Singleton<TextManager>.Instance["TXT_00909"]);
                jerseyNumbercounText.gameObject.SetActive(true);
                jerseyNumbercounText.text = count.ToString();
                break;
            // Coin reuses the diamond panel with the gold sprite; the Diamond case reloads its own
            // sprite each time, so switching back shows diamonds again.
            case Pk2Proto.ECSIndexes.Types.IndexType.Coin:
                diamondObject.SetActive(true);
                diamondImage.sprite = ResourceManager.Instance.Load<Sprite>(GOLD_ICON_PATH);
                tipText.text = string.Format(Singleton<TextManager>.Instance["TXT_01017"], Singleton<TextManager>.Instance["TXT_00618"]);
                currentRewardItem = diamondImage.transform;
                diamondcounText.text = count.ToString();
                break;
            // Skill reuses the red chest panel with a pooled skill icon; as with chests, count is
            // not displayed.
            case Pk2Proto.ECSIndexes.Types.IndexType.Skill:
                chestRedObject.SetActive(true);
                currentRewardItem = chestRedImage.transform;
                chestRedImage.sprite = Singleton<SpritePool>.Instance.GetSprite(Singleton<SkillManager>.Instance.GetSkillById((int)info.Index).getIconPath());
                tipText.text = string.Format(Singleton<TextManager>.Instance["TXT_01017"], Singleton<TextManager>.Instance["TXT_00617"]) + ":" + Singleton<SkillManager>.Instance.GetSkillById((int)info.Index).SkillName;
                break;
        }
        // The background returns to its start before the tween, so every reward slides from the
        // same place.
        bgTransform.transform.localPosition = new Vector3(0, -89, 0);

        ShowRaward();
    }

    /// <summary>
    /// Both tweens run for 0.5 s together: the item grows to full scale from its current scale (0.2
    /// after Reset), and the background slides to x = -my_width, for example from 0 to -1080 on a
    /// 1080-wide view.
    /// </summary>
    void ShowRaward()
    {
        currentRewardItem.transform.DOScale(new Vector3(1, 1, 1), 0.5f);

        bgTransform.transform.DOLocalMoveX(-my_width, 0.5f);
    }

    public void Reset()
    {
        gameObject.SetActive(false);
        if (currentRewardItem != null)
            currentRewardItem.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        bgTransform.transform.localPosition = new Vector3(0, -89, 0);
        myController.RoundReset();
        Effects.Instance.Stop(EffectID.Effect_Lottery_ColoBar);
    }
}

/*
 * Fills a chest detail panel for one chest id and level. Show reads the chest's card count, name,
 * icon and guaranteed rare and epic card counts from ChestManager, and the league bonus from
 * DataCenter. Child widgets are looked up once on the first Show, when the starting Y positions of
 * three texts are also cached. SetCard puts those texts back at the cached heights on every Show,
 * then moves them up when the chest has no guarantees. When a guarantee exists, it chooses which
 * of two count slots shows it and with which icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChestInfoShow2 : MonoBehaviour
{
    private Sprite rareSprite;
    private Sprite epicSprite;
    private Text stadiumLvText;
    private Text cardCountText;
    private Text cardCountDescText;
    private Text garenteeText;
    private Text leagueBuffText;
    private Image cardImage2;
    private Text cardCounText2;
    private Image cardImage1;
    private Text cardCountText1;
    private Button operateButton;
    private Text operateText;
    private Text nameText;
    private Image iconImage;
    private bool inited = false;

    private float cardCountTextYPos;
    private float stadiumTextYPos;
    private float cardCountDescTextYPos;

    private uint id;

    /// <summary>
    /// Read from TextManager on each access, so the current language's text is used every time.
    /// </summary>
    private string stadiumLvStr { get { return (string)TextManager.Instance["TXT_00105"]; } }
    private string cardCountDescStaticStr { get { return (string)TextManager.Instance["TXT_00107"]; } }

    /// <summary>
    /// Slot 2 only ever shows the rare icon. When disabled, the old text and sprite stay in place
    /// and only the text object is hidden.
    /// </summary>
    private void SetCardCountText2(bool enable, int count=0)
    {
        if (enable)
        {
            cardCounText2.text = "x" + count;
            cardImage2.sprite = rareSprite;
        }
        cardCounText2.gameObject.SetActive(enable);
    }
    
    /// <summary>
    /// Slot 1 serves either guarantee: rare picks the rare icon, false picks the epic icon.
    /// </summary>
    private void SetCardCountText1(bool enable, int count=0,bool rare=true)
    {
        if (enable)
        {
            cardCountText1.text = "x" + count;
            if (rare)
            {
                cardImage1.sprite = rareSprite;
            }
            else
            {
                cardImage1.sprite = epicSprite;
            }
        }
        cardCountText1.gameObject.SetActive(enable);
    }

    private void Init()
    {
        // Runs once per instance, so the close listener below is added only one time even though
        // Show calls Init on every open.
        if (!inited)
        {
            inited = true;
            if (operateButton == null)
            {
                operateButton = transform.FindChildRecursive("OperateButton", false).GetComponent<Button>();
            }
            operateButton.onClick.AddListener(() =>
            {
                this.gameObject.SetActive(false);
            });

            if (leagueBuffText == null)
            {
                // leagueBuffText is the "StadiumText" child; cardCounText2 gets its own lookup
                // further down.
                leagueBuffText = cardCounText2 = transform.FindChildRecursive("StadiumText", false).GetComponent<Text>();
            }

            rareSprite = ResourceManager.Instance.Load<Sprite>("UI/Chest/icon_rarecard");
            epicSprite = ResourceManager.Instance.Load<Sprite>("UI/Chest/icon_epiccard");

            operateText = transform.FindChildRecursive("OperateText", false).GetComponent<Text>();
            iconImage = transform.FindNextLayerChild("ChestIconImage").GetComponent<Image>();
            Transform chestBg = transform.FindChildRecursive("ChestBGImage", false);
            // Puts the chest background at the same world position as the chest icon.
            chestBg.transform.position = iconImage.transform.position;
            nameText = transform.FindNextLayerChild("ChestNameText").GetComponent<Text>();
            cardCountText = transform.FindChildRecursive("CardCountText", false).GetComponent<Text>();
            cardCountText1 = transform.FindChildRecursive("CardCountText1", false).GetComponent<Text>();
            cardImage1 = cardCountText1.transform.FindChildRecursive("CardImage", false).GetComponent<Image>();
            cardCounText2 = transform.FindChildRecursive("CardCountText2", false).GetComponent<Text>();
            cardImage2 = cardCounText2.transform.FindChildRecursive("CardImage", false).GetComponent<Image>();

            // Cached Y values are the layout heights that SetCard restores before each adjustment,
            // so repeated Shows do not shift the texts further each time.
            cardCountTextYPos = cardCountText.transform.position.y;

            garenteeText = transform.FindChildRecursive("GarenteeText", false).GetComponent<Text>();
            garenteeText.text = (string)TextManager.Instance["TXT_00134"];

            cardCountDescText = transform.FindChildRecursive("CardCountDescText", false).GetComponent<Text>();
            stadiumLvText = transform.FindNextLayerChild("ChestLvText").GetComponent<Text>();
            cardCountDescText.text = cardCountDescStaticStr;
            cardCountDescTextYPos = cardCountDescText.transform.position.y;
            stadiumTextYPos = leagueBuffText.transform.position.y;
        }
    }

    public void Show(uint id,int lv)
    {
        Init();
        // id must be stored before SetCard, which reads it to look up the guarantees.
        this.id = id;
        gameObject.SetActive(true);

        long remainTime = ChestManager.Instance.getUnlockTime(id);
        int cardNum = ChestManager.Instance.getCardNum(id,lv);
        string name = ChestManager.Instance.getChestName(id);

        string waitTime = TimeHelper.getTimeStr2(remainTime);

        cardCountText.text = "x" + cardNum;
        SetCard(lv);

        nameText.text = name;
        iconImage.sprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.getIcon(id));

        operateText.text = (string)TextManager.Instance["TXT_00116"];
        operateText.color = Color.white;
        stadiumLvText.text = stadiumLvStr + lv;
        // The benefit is a fraction turned into a whole percent by truncation, e.g. 0.155 * 100 =
        // 15.5 becomes 15.
        leagueBuffText.text = string.Format((string)TextManager.Instance["TXT_00301"],(string)TextManager.Instance[DataCenter.Instance.GetLeagueName()], (int)(DataCenter.Instance.GetLeagueRewardBenefit() * 100));
    }


    void SetCard(int lv)
    {
        // Both lookups return 0 when the level has no drop entry, which leads to the no-guarantee
        // layout.
        int cardCountRare = ChestManager.Instance.getRareGarenteeNum(id, lv);
        int cardCountEpic = ChestManager.Instance.getEpicGarenteeNum(id,lv);

        //还原初始位置
        cardCountText.transform.position = new Vector3(cardCountText.transform.position.x, cardCountTextYPos, cardCountText.transform.position.z);
        // All three texts go back to their cached heights first, so the branch below always starts
        // from the same layout.
        cardCountDescText.transform.position = new Vector3(cardCountDescText.transform.position.x, cardCountDescTextYPos, cardCountDescText.transform.position.z);
        leagueBuffText.transform.position = new Vector3(leagueBuffText.transform.position.x, stadiumTextYPos, leagueBuffText.transform.position.z);


        // Four cases: neither guarantee, epic only (slot 1, epic icon), rare only (slot 1, rare
        // icon), or both (slot 2 rare, slot 1 epic).
        if (cardCountRare == 0)
        {
            if (cardCountEpic == 0)//都为0,最常规的情况了
            {
                garenteeText.gameObject.SetActive(false);
                SetCardCountText2(false, 0);
                SetCardCountText1(false, 0);

                // The count text drops to the panel's own Y and the other two move by the same
                // distance. Example: cached count Y 120, panel Y 100 gives distance 20, so a
                // description at 80 moves to 60.
                float distance = cardCountTextYPos - transform.position.y;
                cardCountText.transform.position = new Vector3(cardCountText.transform.position.x, transform.position.y, cardCountText.transform.position.z);
                cardCountDescText.transform.position = new Vector3(cardCountDescText.transform.position.x, cardCountDescTextYPos-distance, cardCountDescText.transform.position.z);
                leagueBuffText.transform.position = new Vector3(leagueBuffText.transform.position.x, stadiumTextYPos - distance, leagueBuffText.transform.position.z);
            }
            else//史诗保底不为0，
            {
                garenteeText.gameObject.SetActive(true);
                SetCardCountText1(true, cardCountEpic, false);
                SetCardCountText2(false, 0);
            }
        }
        else
        {
            garenteeText.gameObject.SetActive(true);
            if (cardCountEpic == 0)//最常规情况
            {
                SetCardCountText1(true, cardCountRare,true);
                SetCardCountText2(false, 0);
            }
            else//两个保底都不为0
            {
                SetCardCountText2(true, cardCountRare);
                SetCardCountText1(true, cardCountEpic, false);
            }

        }
    }
}

/*
 * Info view for the league chest showing progress toward the goal-difference cost.
 * ToAccumulatingState fills a bar, a count label, the chest name, the remaining-count description
 * and a fixed chest icon from ChestManager's record; ToCoolDownState only sets a flag. Every
 * public entry calls Init first, which finds the widgets once, wires the operate button to close
 * the owning panel, and records the background bar's width for sizing the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeagueChestInfoShow : BaseChestInfoShow
{
    Transform operateTF;
    Button operateButton;
    Text operateText;
    Text nameText;
    Text descriptionText;

    const string EPIC_CARD_IMAGE = "EpicCardImage";
    Image epicCardImage;
    Text epicCardCountText;

    const string RARE_CARD_IMAGE = "RareCardImage";
    Image rareCardImage;
    Text rareCardCountText;

    const string STADIUM_TEXT = "StadiumText";
    Text stadiumText;


    Image iconImage;
    Text ballCountText;

    RectTransform frontImageRectTF;
    RectTransform bgRectTF;
    float bgWidth;
    string notOperateStr { get { return Singleton<TextManager>.Instance["TXT_00116"]; } }
    string descLeagueBallStr(int ballCount) { return string.Format(Singleton<TextManager>.Instance["TXT_00117"], ballCount); }

    bool inited = false;

    void Init()
    {
        if (!inited)
        {
            inited = true;
            operateTF = transform.FindChildRecursive("OperateButton");
            operateText = operateTF.GetComponentInChildren<Text>();
            operateButton = operateTF.GetComponent<Button>();
            operateButton.onClick.AddListener(onOperateClick);
            nameText = CoordinateSysExt.FindNextLayerChild(transform, "ChestNameText").GetComponent<Text>();
            descriptionText = CoordinateSysExt.FindNextLayerChild(transform, "DescriptionText").GetComponent<Text>();
            iconImage = CoordinateSysExt.FindNextLayerChild(transform, "ChestIconImage").GetComponent<Image>();
            ballCountText = transform.FindChildRecursive("BallCountText").GetComponent<Text>();
            frontImageRectTF = transform.FindChildRecursive("FrontImage") as RectTransform;

            bgRectTF = transform.FindChildRecursive("BGImage") as RectTransform;
            // The background width is read once and used as the full-bar width.
            bgWidth = bgRectTF.rect.width;
        }
    }

    void onOperateClick()
    {
        chestInfoShow.Close();
    }

    public void onSecondTick(long now)
    {
        Init();
        if (showing == false && isCoolDown)
        {
            return;
        }
    }

    bool isCoolDown = false;

    public override void Show()
    {
        base.Show();
        transform.parent.gameObject.SetActive(true);
    }


    public void ToAccumulatingState(uint chest_id)
    {
        Init();

        // Progress is count over cost as a float; 3 of 10 gives 0.3, so the front bar is 30% of
        // the background width at its current height. A count above cost makes it wider than the
        // background.
        float percentage = ((float)ChestManager.Instance.chestRecord.league_goal_diff_count) / ChestManager.league_goal_diff_cost;
        frontImageRectTF.sizeDelta = new Vector2(percentage * bgWidth, frontImageRectTF.rect.height);

        // The label reads like " 3/10", with a leading space.
        ballCountText.text = " " + ChestManager.Instance.chestRecord.league_goal_diff_count + "/" + ChestManager.league_goal_diff_cost;

        string ballCountStr = ChestManager.Instance.chestRecord.league_goal_diff_count + "/" + ChestManager.league_goal_diff_cost;
        string chestNameStr = ChestManager.Instance.getChestName(chest_id);
        var cardId = ChestManager.Instance.getCardNum(chest_id, -1);


        Sprite icon = ResourceManager.Instance.Load<Sprite>("UI/Icons/Icon_Chest02_2");
        isCoolDown = false;
        nameText.text = chestNameStr;
        // The description gets the remaining count, cost minus count, so 10 - 3 = 7.
        descriptionText.text = descLeagueBallStr(ChestManager.league_goal_diff_cost - ChestManager.Instance.chestRecord.league_goal_diff_count);
        descriptionText.text = descriptionText.text.Replace("\\n", "\n");


        iconImage.sprite = icon;


    }

    /// <summary>
    /// Only marks cool-down; the texts and bar keep whatever the last state set.
    /// </summary>
    public void ToCoolDownState()
    {
        Init();
        isCoolDown = true;
    }
}

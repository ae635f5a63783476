/*
 * Profile view component. Intial finds every control by child name and caches it. It then hides
 * the modify-data, replace-head and account-binding subpanels and wires the buttons. Three buttons
 * reveal those subpanels, and the back button asks ViewManager to switch to the main view. The
 * stat labels and their count Texts are cached with the rest, but nothing in this class writes
 * their text.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadContainer : ViewComponetBase
{
    /// <summary>
    /// All fields below are filled only in Intial, so no handler may run before it.
    /// </summary>
    Text characterName;
    Image characterHead;
    Button characterBack;

    Button modificationDataBtn;    
    Button replaceHeadeBtn;    
    Button achievementBtn;    
    Button BindingAccountBtn;

    /// <summary>
    /// Three subpanels that start hidden and are shown by their buttons. Nothing in this class
    /// hides them again.
    /// </summary>
    Image BingdingAccountImage;
    Image vC_modifiedData;
    Image replaceHeadeCPM;

    Text warningText;
    Text bindAccountText;
    Text achievementText;
    Text replaceHeadText;
    Text modificationDataText;


    /// <summary>
    /// Caption labels for the player's stats, each found by its own child name.
    /// </summary>
    Text totalGames;
    Text winsText;
    Text leaguePanelText;
    Text atoddsText;
    Text overwhenlmingVictory;
    Text championshipWin;
    Text maximumFans;
    Text winTheGold;


    /// <summary>
    /// Count Texts matching the captions above, one for each stat.
    /// </summary>
    Text tatalGameCountText;
    Text winsCountText;
    Text leaguePanelCountText;
    Text atoddsCountText;
    Text overwhenlmingVictoryCountText;
    Text championshipWinCountText;
    Text maximumFansCountText;
    Text winTheGoldCountText;
    // Use this for initialization
    public override void Intial(params object[] paras)
    {
        // FindChildRecursive searches all descendants by exact name, so renaming a child in the
        // hierarchy breaks this lookup.
        characterName = transform.FindChildRecursive("PlayerNameText").GetComponent<Text>();
        modificationDataBtn = transform.FindChildRecursive("modificationDataBtn").GetComponent<Button>();
        replaceHeadeBtn = transform.FindChildRecursive("replaceHeadeBtn").GetComponent<Button>();
        achievementBtn = transform.FindChildRecursive("achievementBtn").GetComponent<Button>();
        BindingAccountBtn = transform.FindChildRecursive("BindingAccountBtn").GetComponent<Button>();
        characterBack = transform.FindChildRecursive("characterBack").GetComponent<Button>();

        // The field is spelled BingdingAccountImage, but the child looked up is
        // "BindingAccountImage".
        BingdingAccountImage = transform.FindChildRecursive("BindingAccountImage").GetComponent<Image>();

        // These two panels are found under "VC_" names, not under their field names.
        vC_modifiedData = transform.FindChildRecursive("VC_modifiedData").GetComponent<Image>();
        replaceHeadeCPM = transform.FindChildRecursive("VC_replaceHeadeCPM").GetComponent<Image>();


        warningText = transform.FindChildRecursive("warningText").GetComponent<Text>();

        achievementText = transform.FindChildRecursive("achievementText").GetComponent<Text>();
        replaceHeadText = transform.FindChildRecursive("replaceHeadText").GetComponent<Text>();
        modificationDataText = transform.FindChildRecursive("modificationDataText").GetComponent<Text>();

        totalGames = transform.FindChildRecursive("TatalGameText").GetComponent<Text>();
        winsText = transform.FindChildRecursive("WinsText").GetComponent<Text>();
        leaguePanelText = transform.FindChildRecursive("LeaguePanelText").GetComponent<Text>();
        atoddsText = transform.FindChildRecursive("AtoddsText").GetComponent<Text>();
        overwhenlmingVictory = transform.FindChildRecursive("overwhenlmingVictoryText").GetComponent<Text>();
        championshipWin = transform.FindChildRecursive("championshipWinText").GetComponent<Text>();
        maximumFans = transform.FindChildRecursive("maximumFansText").GetComponent<Text>();
        winTheGold = transform.FindChildRecursive("winTheGoldText").GetComponent<Text>();

        tatalGameCountText = transform.FindChildRecursive("TatalGameCountText").GetComponent<Text>();
        winsCountText = transform.FindChildRecursive("WinsCountText").GetComponent<Text>();
        leaguePanelCountText = transform.FindChildRecursive("LeaguePanelCountText").GetComponent<Text>();
        atoddsCountText = transform.FindChildRecursive("AtoddsCountText").GetComponent<Text>();
        overwhenlmingVictoryCountText = transform.FindChildRecursive("overwhenlmingVictoryCountText").GetComponent<Text>();
        championshipWinCountText = transform.FindChildRecursive("championshipWinCountText").GetComponent<Text>();
        maximumFansCountText = transform.FindChildRecursive("maximumFansCountText").GetComponent<Text>();
        winTheGoldCountText = transform.FindChildRecursive("winTheGoldCountText").GetComponent<Text>();

        // Hiding the subpanels before wiring the buttons means the view opens with none of them
        // showing, even if they were left active in the scene.
        replaceHeadeCPM.gameObject.SetActive(false);
        vC_modifiedData.gameObject.SetActive(false);
        BingdingAccountImage.gameObject.SetActive(false);
        // Clearing script listeners first means that if Intial runs again, each button still calls
        // its handler only once.
        characterBack.onClick.RemoveAllListeners();
        characterBack.onClick.AddListener(OnCharacterBackClick);

        BindingAccountBtn.onClick.RemoveAllListeners();
        BindingAccountBtn.onClick.AddListener(OnBindingAccountBtnClick);

        replaceHeadeBtn.onClick.RemoveAllListeners();
        replaceHeadeBtn.onClick.AddListener(OnReplaceHeadeClick);

        achievementBtn.onClick.RemoveAllListeners();
        achievementBtn.onClick.AddListener(OnAchievementClick);

        modificationDataBtn.onClick.RemoveAllListeners();
        modificationDataBtn.onClick.AddListener(OnModificationData);

    }


    /// <summary>
    /// Only shows the panel; the panel itself or other code has to close it.
    /// </summary>
    void OnModificationData()
    {
        vC_modifiedData.gameObject.SetActive(true);
    }

    void OnAchievementClick()
    {

    }

    void OnReplaceHeadeClick()
    {
        replaceHeadeCPM.gameObject.SetActive(true);
    }

    void OnBindingAccountBtnClick()
    {
        // The panel stays active until something else hides it.
        BingdingAccountImage.gameObject.SetActive(true);
    }

    public void OnCharacterBackClick()
    {
        // The argument is the view path passed to ViewManager for the main screen.
        Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
    }
}

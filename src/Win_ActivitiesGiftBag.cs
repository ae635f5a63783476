/*
 * Builds and runs an activity window. On open it sets a blurred 3D camera view as the background,
 * prepares a daily-login panel and loads the tab sprites. It then builds a column of activity
 * tabs: one for each available gift pack, plus one daily-login tab. Each tab's click shows one of
 * four pack views, or the login panel, and highlights itself through SetButtonState, which relies
 * on the 1-based numbers that buttonIndex hands out as tabs are added. When the server reports a
 * bought gift package, the window shows the rewards, opens any chests one after another, refreshes
 * the store and rebuilds every tab through InitAllActivityPacks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
/// <summary>
/// 活動頁面
/// </summary>
public class Win_ActivitiesGiftBag : UIWindowBase
{
    private const string CHAMPION_PACK_PATH = "UI/Activity/ChampionSpreePack";
    private const string CHEST_PACK_PATH = "UI/Activity/ChestActivityPack";
    private const string ASSETS_PACK_PATH = "UI/Activity/FundsPack";
    private const string HAT_PACK_PATH = "UI/Activity/HatTrickPack";

    /// <summary>
    /// Setup order matters: the sprites and the two top labels must be assigned before
    /// SetLableState and SetButtonState use them, and the four pack views must be found before
    /// InitAllActivityPacks opens or hides them.
    /// </summary>
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        /*****************************************/
        //Blured
        blured = transform.FindChildRecursive("RawImage").GetComponent<RawImage>();
        // The back 3D camera's view is turned into a blurred RenderTexture and shown on the
        // window's RawImage as its background.
        Camera renderCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera);
        RenderTexture savedText = Tool.GetACameraViewBlurTexture(renderCamera);
        blured.texture = savedText;  
        /*****************************************/
        //初始化DailyLogin
        grid = transform.FindChildRecursive("Grid");
        win_DailyLogin = transform.FindChildRecursive("Win_DailyLogin");
        // The daily-login panel is opened so its reward grid is set up, then its last and next
        // reward items are marked, and the panel is hidden until its tab is clicked.
        win_DailyLogin.GetComponent<Win_DailyLoginInActivity>().OnOpen();
        int lastAwardIndex = (int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.DailyAwards.Loginlastawardindex;
        int nextAwardIndex = lastAwardIndex + 1;
        // Grid children are 0-based while the award index is 1-based. For example,
        // Loginlastawardindex = 3 marks child 2 as the last reward and child 3 as the next. This
        // needs an index of at least 1 and a next index no larger than the grid's child count.
        grid.GetChild(lastAwardIndex - 1).GetComponent<SignRewardItem>().SetLastRewardItemInfo();
        grid.GetChild(nextAwardIndex - 1).GetComponent<SignRewardItem>().SetNextRewardItemInfo();
        win_DailyLogin.gameObject.SetActive(false);
        /*****************************************/
        //Load資源
        unLockLableRight = Singleton<SpritePool>.Instance.GetSprite("UI/Common/lable_bottombg_right");
        unLockLableLeft = Singleton<SpritePool>.Instance.GetSprite("UI/Common/lable_bottombg_left");
        LockLableRight = Singleton<SpritePool>.Instance.GetSprite("UI/Common/lable_bottomright");
        LockLableLeft = Singleton<SpritePool>.Instance.GetSprite("UI/Common/lable_bottomleft");
        selectBtn = Singleton<SpritePool>.Instance.GetSprite("UI/Notice/activity_Button_Selection");
        unSelectBtn = Singleton<SpritePool>.Instance.GetSprite("UI/Notice/activity_Button_Unchecked");
        /*****************************************/
        //初始化
        activities = transform.FindChildRecursive("Activities");
        notice = transform.FindChildRecursive("Notice");


        activitiesLable = transform.FindChildRecursive("ActiviesLable").GetComponent<Button>();
        activitiesLable.GetComponentInChildren<Text>().text = Singleton<TextManager>.Instance["TXT_00911"];

        noticeLable = transform.FindChildRecursive("NoticeLable").GetComponent<Button>();
        noticeLable.GetComponentInChildren<Text>().text = Singleton<TextManager>.Instance["TXT_00912"];

        /*****************************************/
        SetLableState(true);
        // On a first open btnList is still empty, so this loop does nothing. InitAllActivityPacks
        // calls it again once the tabs exist.
        SetButtonState(1);

        // Init Packages
        hatActivityPack = transform.FindChildRecursive("VC_HatActivityPack").GetComponent<VC_HatActivityPack>();
        chestActivityPack = transform.FindChildRecursive("VC_ChestActivityPack").GetComponent<VC_ChestActivityPack>();
        fundsActivityPack = transform.FindChildRecursive("VC_FundsActivityPack").GetComponent<VC_FundsActivityPack>();
        championActivityPack = transform.FindChildRecursive("VC_ChampionActivityPack").GetComponent<VC_ChampionActivityPack>();

        // All four pack views start hidden; the pack initialisers and the tab clicks decide which
        // one becomes visible.
        hatActivityPack.gameObject.SetActive(false);
        chestActivityPack.gameObject.SetActive(false);
        fundsActivityPack.gameObject.SetActive(false);
        championActivityPack.gameObject.SetActive(false);

        //切換頁面
        activitiesLable.onClick.AddListener(() =>
        {
            activities.gameObject.SetActive(true);
            notice.gameObject.SetActive(false);
        });
        noticeLable.onClick.AddListener(() =>
        {
        });

        // Init ActivitiesButton
        activitiesContent = transform.FindChildRecursive("ActivitiesContent");
        // Template for the pack tabs; each pack initialiser instantiates a copy of it under
        // activitiesContent.
        activity = ResourceManager.Instance.Load<VC_Activity>("UIPrefab/Window/ActivitiesGiftBag/ActiviesButton");

        InitAllActivityPacks();


        // Close button
        closeButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.CloseWindow("ActivitiesGiftBag/Win_ActivitiesGiftBag");
        });
    }

    /// <summary>
    /// Rebuilds the whole tab column from the current store data. It runs on open and again after
    /// each successful gift-package purchase.
    /// </summary>
    private void InitAllActivityPacks(){
        // Clear old button
        for (int i = btnList.Count - 1; i >= 0; i--)
            Object.Destroy(btnList[i].gameObject);
        btnList.Clear();
        buttonIndex = 0;
        hatActivityPack.gameObject.SetActive(false);
        chestActivityPack.gameObject.SetActive(false);
        fundsActivityPack.gameObject.SetActive(false);
        championActivityPack.gameObject.SetActive(false);

        // The start-pack tab is offered only when the start-pack request succeeded and its new
        // pack has never been bought.
        if (StoreManager.Instance.StartPackData.Sucess
            && null != StoreManager.Instance.StartPackData
            && null != StoreManager.Instance.StartPackData.NewPack
            && 0 == StoreManager.Instance.StartPackData.NewPack.BoughtCount)     // 起始購買歷史為零→起始禮包
        {
            hatActivityPack.gameObject.SetActive(true);
            firstShowInital=true;
            InitialStartPack();
        }
        // The call order fixes the tab order and numbers: start pack (if shown), the two daily
        // packs, every unfinished cycle pack, then daily login. For example, with a start pack and
        // one cycle pack, the tabs are numbered 1 to 5 and daily login is 5.
        InitialDailyPack();
        InitialDailyPack2();
        InitialCyclePack();
        InitialDailyLogin();
        
        SetButtonState(1);
        // InitialDailyLogin always adds a tab, so btnList has at least one entry here. Invoking
        // the first tab's click selects it and shows only its view.
        btnList[0].onClick.Invoke();
    }

    /// <summary>
    /// Adds the start-pack tab and opens the hat view with that pack's data; otherwise it keeps the
    /// hat view hidden.
    /// </summary>
    private void InitialStartPack(){
        if (StoreManager.Instance.StartPackData.Sucess
            && null != StoreManager.Instance.StartPackData
            && null != StoreManager.Instance.StartPackData.NewPack
            && 0 == StoreManager.Instance.StartPackData.NewPack.BoughtCount)     // 起始購買歷史為零→起始禮包
        {
            // Instantiate activity tab button
            VC_Activity tempActivity = Instantiate<VC_Activity>(activity);
            // Setting transform.parent keeps the world transform, so scale and Z are reset to fit
            // the tab into the content layout.
            tempActivity.transform.parent = activitiesContent;
            tempActivity.transform.localScale = Vector3.one;
            tempActivity.transform.ResetZ();
            hatActivityPack.Open();  
            tempActivity.GetComponentInChildren<Text>().text = Singleton<TextManager>.Instance[StoreManager.Instance.StartPackData.NewPack.PackName];
            Button tempBut = tempActivity.GetComponent<Button>();
            btnList.Add(tempBut);
            buttonIndex++;
            // The number is copied into a local so each click handler keeps its own tab number
            // rather than the later value of buttonIndex.
            int index = buttonIndex;

            tempBut.onClick.AddListener(() =>
            {
                hatActivityPack.gameObject.SetActive(true);
                chestActivityPack.gameObject.SetActive(false);
                fundsActivityPack.gameObject.SetActive(false);
                championActivityPack.gameObject.SetActive(false);
                SetButtonState(index);
                win_DailyLogin.gameObject.SetActive(false);
            });

            tempActivity.GetComponent<VC_Activity>().Intial();
        }
        else
        {
            hatActivityPack.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Adds the first daily-pack tab, labelled from entry 0 of the daily pack list, and opens the
    /// chest view.
    /// </summary>
    private void InitialDailyPack(){
        if(null!=StoreManager.Instance.DailyPack.DailyPack){
            // Instantiate activity tab button
            VC_Activity tempActivity = Instantiate<VC_Activity>(activity);
            tempActivity.transform.parent = activitiesContent;
            tempActivity.transform.localScale = Vector3.one;
            tempActivity.transform.ResetZ();
            chestActivityPack.Open();
            chestActivityPack.gameObject.SetActive(true);
            
            if(false==firstShowInital){
                firstShowInital=true;
            }

            tempActivity.GetComponentInChildren<Text>().text = Singleton<TextManager>.Instance[StoreManager.Instance.DailyPack.DailyPack[0].PackName];
            Button tempBut = tempActivity.GetComponent<Button>();
            btnList.Add(tempBut);
            buttonIndex++;
            int index = buttonIndex;

            tempBut.onClick.AddListener(() =>
            {
                hatActivityPack.gameObject.SetActive(false);
                chestActivityPack.gameObject.SetActive(true);
                fundsActivityPack.gameObject.SetActive(false);
                championActivityPack.gameObject.SetActive(false);
                SetButtonState(index);
                win_DailyLogin.gameObject.SetActive(false);
            });

            tempActivity.GetComponent<VC_Activity>().Intial();
        }
    }

    /// <summary>
    /// Adds a second daily-pack tab backed by the funds view. Its label reads entry 1 of the same
    /// list, so that list must hold at least two packs.
    /// </summary>
    private void InitialDailyPack2(){
        if(null!=StoreManager.Instance.DailyPack.DailyPack){
            // Instantiate activity tab button
            VC_Activity tempActivity = Instantiate<VC_Activity>(activity);
            tempActivity.transform.parent = activitiesContent;
            tempActivity.transform.localScale = Vector3.one;
            tempActivity.transform.ResetZ();
            fundsActivityPack.gameObject.SetActive(true);
            
            if(false==firstShowInital){
                firstShowInital=true;
            }
            fundsActivityPack.Open();
            tempActivity.GetComponentInChildren<Text>().text = Singleton<TextManager>.Instance[StoreManager.Instance.DailyPack.DailyPack[1].PackName];

            Button tempBut = tempActivity.GetComponent<Button>();
            btnList.Add(tempBut);
            buttonIndex++;
            int index = buttonIndex;

            tempBut.onClick.AddListener(() =>
            {
                hatActivityPack.gameObject.SetActive(false);
                chestActivityPack.gameObject.SetActive(false);
                fundsActivityPack.gameObject.SetActive(true);
                championActivityPack.gameObject.SetActive(false);
                SetButtonState(index);
                win_DailyLogin.gameObject.SetActive(false);
            });

            tempActivity.GetComponent<VC_Activity>().Intial();
        }
    }

    /// <summary>
    /// Adds one tab per cycle-pack group that still has an unbought stage. All of these tabs share
    /// the single champion view.
    /// </summary>
    private void InitialCyclePack(){
        bool hasCyclePack = false;
        if(null!=StoreManager.Instance.AS_Cycle_packPData.ActivityPacks){
            for(int index=0;index<StoreManager.Instance.AS_Cycle_packPData.ActivityPacks.Count;index++){
                if(null!=StoreManager.Instance.AS_Cycle_packPData.ActivityPacks){
                    if(false==firstShowInital){
                        championActivityPack.gameObject.SetActive(true);
                        firstShowInital=true;
                    }
                    // Buy count
                    uint packageCount = StoreManager.Instance.AS_Cycle_packPData.ActivityPacks[index].BoughtCount;
                    if(packageCount < StoreManager.Instance.AS_Cycle_packPData.ActivityPacks[index].ActivityPack_.Count){
                        // Instantiate activity tab button
                        VC_Activity tempActivity = Instantiate<VC_Activity>(activity);
                        tempActivity.transform.parent = activitiesContent;
                        tempActivity.transform.localScale = Vector3.one;
                        tempActivity.transform.ResetZ();
                        hasCyclePack = true;

                        tempActivity.GetComponentInChildren<Text>().text = 
                            Singleton<TextManager>.Instance[StoreManager.Instance.AS_Cycle_packPData.ActivityPacks[index].ActivityPack_ [(int)packageCount].PackName];
                        Button tempBut = tempActivity.GetComponent<Button>();
                        btnList.Add(tempBut);
                        buttonIndex++;
                        // Named index1 because the loop variable already uses index; the copy
                        // gives each handler its own tab number.
                        int index1 = buttonIndex;

                        // The champion view is opened with the stage this tab offers, once per
                        // qualifying group.
                        championActivityPack.Open(StoreManager.Instance.AS_Cycle_packPData.ActivityPacks[index].ActivityPack_[(int)packageCount]);

                        tempBut.onClick.AddListener(() =>
                        {
                            hatActivityPack.gameObject.SetActive(false);
                            chestActivityPack.gameObject.SetActive(false);
                            fundsActivityPack.gameObject.SetActive(false);
                            championActivityPack.gameObject.SetActive(true);
                            SetButtonState(index1);
                            win_DailyLogin.gameObject.SetActive(false);
                        });

                        tempActivity.GetComponent<VC_Activity>().Intial();
                    }
                }
            }
        }
        // If no group had a stage left, the champion view stays hidden even if it was switched on
        // earlier in the loop.
        if(!hasCyclePack){
            championActivityPack.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Adds the daily-login tab from its own prefab; the label is set on the child named "Text".
    /// </summary>
    private void InitialDailyLogin()
    {
        // Load prefab
        GameObject dailyLoginButton = ResourceManager.Instance.Load<GameObject>("UIPrefab/Window/ActivitiesGiftBag/DailyLoginButton");
        
        // Instantiate activity tab button
        GameObject tempActivity = Instantiate<GameObject>(dailyLoginButton);
        tempActivity.transform.parent = activitiesContent;
        tempActivity.transform.localScale = Vector3.one;
        tempActivity.transform.ResetZ();
        //Input word
        tempActivity.transform.Find("Text").GetComponent<Text>().text =(Singleton<TextManager>.Instance["TXT_00979"]);
        Button tempBut = tempActivity.GetComponent<Button>();
        btnList.Add(tempBut);
        buttonIndex++;
        int index = buttonIndex;
        // Clicking shows the daily-login panel and hides all four pack views.
        tempActivity.GetComponent<Button>().onClick.AddListener(() =>
        {
            SetButtonState(index);
            win_DailyLogin.gameObject.SetActive(true);
            hatActivityPack.gameObject.SetActive(false);
            chestActivityPack.gameObject.SetActive(false);
            fundsActivityPack.gameObject.SetActive(false);
            championActivityPack.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Swaps the sprites and text colours of the two top labels. When the flag is true, the
    /// activities label gets the locked-left sprite with white text, and the notice label gets the
    /// unlocked-right sprite with the blue colour cor2.
    /// </summary>
    public void SetLableState(bool activites)
    {
        if (activites)
        {
            activitiesLable.GetComponent<Image>().sprite = LockLableLeft;
            noticeLable.GetComponent<Image>().sprite = unLockLableRight;
            activitiesLable.GetComponentInChildren<Text>().color = cor1;
            noticeLable.GetComponentInChildren<Text>().color = cor2;
        }
        else
        {
            activitiesLable.GetComponent<Image>().sprite = unLockLableLeft;
            noticeLable.GetComponent<Image>().sprite = LockLableRight;
            activitiesLable.GetComponentInChildren<Text>().color = cor2;
            noticeLable.GetComponentInChildren<Text>().color = cor1;
        }
    }
    /// <summary>
    /// The number is 1-based. Tab number n highlights btnList[n-1] with the selected sprite and
    /// black text, and all other tabs get the unchecked sprite and grey text. For example,
    /// SetButtonState(3) highlights btnList[2]. A number of 0 or above the count highlights
    /// nothing.
    /// </summary>
    public void SetButtonState(int number)
    {
        for (int i = 0; i < btnList.Count; i++)
        {
            if ((i + 1) == number)
            {
                btnList[i].GetComponentInChildren<Text>().color = Color.black;
                btnList[i].GetComponent<Image>().sprite = selectBtn;
            }
            else  
            {
                btnList[i].GetComponent<Image>().sprite = unSelectBtn;
                btnList[i].GetComponentInChildren<Text>().color = gryCol;
            }
        }
    }

    /// <summary>
    /// Formats a seconds count and drops the seconds. 3700 gives 0 days, 1 hour, 1 minute, so
    /// "01:01" (hours:minutes). 90000 gives 1 day, 1 hour, 0 minutes, so "01:01" (days:hours).
    /// 90060 gives "01:01:01". Zero or negative input gives two spaces.
    /// </summary>
    public string GetRemainTime(float time)
    {
        string remainTime;
        if (time > 0f)
        {   
            System.TimeSpan timespan = System.TimeSpan.FromSeconds((double)time);
            float day = timespan.Days;
            float hour = timespan.Hours;
            float min = timespan.Minutes;
            string d = ":";
            string m = ":";
            if ((int)day == 0)
            {
                remainTime = ((int)hour).ToString().PadLeft(2, '0') + m + ((int)min).ToString().PadLeft(2, '0');
            }
            else if((int)min == 0)
            {
                // With days present and no minutes, this two-part form shows days and hours, so it
                // reads the same as the hours:minutes form used when there are no days.
                remainTime = ((int)day).ToString().PadLeft(2, '0') + d + ((int)hour).ToString().PadLeft(2, '0');
            }
            else
            {
                remainTime = ((int)day).ToString().PadLeft(2, '0') + d + ((int)hour).ToString().PadLeft(2, '0') + m
                + ((int)min).ToString().PadLeft(2, '0');
            }
        }
        else { remainTime = "  "; }
        
        return remainTime;
    }

    //*******************************************************************************************************

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        // Only the new-gift-package message is handled here; every message is passed to the base
        // class first.
        OPCODE_GAME code = message.OpCode();
        switch (code)
        {
            case OPCODE_GAME.OpNewGiftpackageMsg:
                HandleGiftpackageReward(message);
                break;
        }
    }
    private void HandleGiftpackageReward(Google.Protobuf.IMessage message)
    {
        Pk2Proto.NewGiftPackageMsg msg = message as Pk2Proto.NewGiftPackageMsg;
        // A failed purchase returns early, so the tabs, the store and the chest queue stay
        // unchanged.
        if (!msg.Success)
        {
            return;
        }
        // chestList is refilled on each purchase, and OpenChest later walks through it in this
        // order.
        chestList.Clear();
        List<VC_GiftItem> items = new List<VC_GiftItem>();
        items.Clear();
        foreach (var item in msg.PackageContent)
        {
            // Each reward item keeps its id and count, plus the index type that ECSIndexHelper
            // looks up for that id.
            items.Add(new VC_GiftItem(
                (int)item.Id,
                (int)item.Count,
                Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo(item.Id).IndexType));
            if (item.Content != null)
            {
                chestList.Add(item.Content);
            }
        }
        if (chestList.Count != 0)
        {
            boxIndex = 0;
            // When chests are present, the reward window gets a callback that resets the counter
            // and starts the chest sequence; otherwise it gets no callback.
            Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", false, items,
                new System.Action(() =>
                {
                    openedChestCount = 0;
                    OpenChest();
                })
            );
        }
        else
        {
            Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", false,
                items,
                null);
        }

        // 刪除已領取獎勵GiftBag
        StoreManager.Instance.RefreshActivityStore(msg.PackageId);

        InitAllActivityPacks();
    }
    
    /// <summary>
    /// Each chest window receives a callback that calls this method again, so chests are shown one
    /// at a time in list order. The method stops once openedChestCount reaches chestList.Count. For
    /// example, with 2 chests it shows chest 0, then chest 1, then returns.
    /// </summary>
    private void OpenChest()
    {
        if (openedChestCount >= chestList.Count)
            return;
        var chest = chestList[openedChestCount];

        Singleton<ViewManager>.Instance.OpenWindow("Chest/OpenChestShow", false, (uint)chest.ChestLvId, chest, new System.Action(() => {
            OpenChest();
        }));
        openedChestCount++;
    }

    //*******************************************************************************************************

    #region Private Members

    UnityEngine.UI.Button activitiesLable;
    UnityEngine.UI.Button noticeLable;
    Transform activities;
    Transform notice;
    Transform activitiesContent;

    VC_Activity activity;
    Button closeButton;

    UnityEngine.Sprite unLockLableRight;
    UnityEngine.Sprite unLockLableLeft;
    UnityEngine.Sprite LockLableRight;
    UnityEngine.Sprite LockLableLeft;
    UnityEngine.UI.RawImage blured;
    Transform win_DailyLogin;
    UnityEngine.Sprite selectBtn;
    UnityEngine.Sprite unSelectBtn;
    /// <summary>
    /// Grid of daily-login reward items; OnOpen marks the last and next reward in it.
    /// </summary>
    public Transform grid;

    VC_HatActivityPack hatActivityPack;
    VC_ChestActivityPack chestActivityPack;
    VC_FundsActivityPack fundsActivityPack;
    VC_ChampionActivityPack championActivityPack;

    /// <summary>
    /// Set by the pack initialisers when they first make a view visible; InitAllActivityPacks does
    /// not reset it.
    /// </summary>
    bool firstShowInital = false;
    /// <summary>
    /// Holds the number of the most recently added tab, which equals btnList.Count once a rebuild
    /// has finished.
    /// </summary>
    int buttonIndex = 0;
    int boxIndex = 0;
    /// <summary>
    /// Position in chestList of the next chest that OpenChest will show.
    /// </summary>
    int openedChestCount = 0;
    
    Color cor1 = Color.white;
    /// <summary>
    /// Blue (18, 89, 157) text colour that SetLableState uses on the label not being highlighted.
    /// </summary>
    Color cor2 = new Color(18f / 255f, 89f / 255f, 157f / 255f, 1);
    /// <summary>
    /// Tabs in creation order; position i belongs to tab number i + 1.
    /// </summary>
    List<Button> btnList = new List<Button>();
    /// <summary>
    /// Mid-grey (150, 150, 150) text colour for tabs that are not selected.
    /// </summary>
    Color gryCol = new Color(150f / 255f, 150f / 255f, 150f / 255f, 1);
    List<Pk2Proto.ChestContent> chestList = new List<Pk2Proto.ChestContent>();

#endregion
}

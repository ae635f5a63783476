/*
 * Lottery window that drives the shared turntable and the lottery button controller. On open it
 * enables the lottery camera and the turntable. It picks ordinary or diamond mode from free draws
 * and chip count, creates the button controller if needed, and fills in player info. Two toggle
 * buttons switch the turntable mode. While a switch animates, both canCloseWindow and
 * LotteryManager.ViewCanClose stay false. The switch's completion callback restores them and
 * updates the background and the controller. ReciveMessage refreshes displayed values, forwards
 * lottery messages to the turntable and restores button states. OnClose reverses the opening
 * steps.
 */
using Pk2Proto;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Win_Lottery : UIWindowBase
{
    private Image bgImage;
    private Image headImage;
    private Text playerName;
    private Image nationImage;
    private Text coinCount;
    private Text diamondCount;
    private Text fansCount;
    private Text clubName;
    private Image flag1;
    private Image flag2;
    private Button plusCoinBtn;
    private Button plusDiamonBtn;
    private Button closeButton;
    private Button ordinaryLotteryButton; //前往普通抽奖
    private Button GemLotteryButton; // 前往钻石抽奖
    /// <summary>
    /// False only between a mode-switch click and its completion callback; the close button checks
    /// it.
    /// </summary>
    private bool canCloseWindow = true;
    /// <summary>
    /// Mode the turntable shows; set in Intial and in the switch callbacks, and read when button
    /// state is restored.
    /// </summary>
    private LotteryType CurrentType = LotteryType.Ordinary;
    /// <summary>
    /// Both background sprites are loaded in Intial and swapped on each mode switch.
    /// </summary>
    Sprite bluesprite;
    Sprite yellowsprite;

    private const string ORDINARY_BG_PATH = "UI/Roulette/bg_blue";
    private const string Gem_BG_PATH = "UI/Roulette/bg_yellow";

    TurntableController myTurntableController;
         
    /// <summary>
    /// paras may hold a LotteryType as its first element; Daimond opens straight into diamond mode.
    /// </summary>
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Intial(paras);
    }

    public void Intial(params object[] paras)
    {
        CameraManager.Instance.OpenCamera(CameraManager.CameraType.LotteryCamera);

        myTurntableController = LotteryManager.Instance.GetTurnTable();
        myTurntableController.gameObject.SetActive(true);

        #region 初始化数据
        bgImage = transform.Find("bg").GetComponent<Image>();
        bluesprite = ResourceManager.Instance.Load<Sprite>(ORDINARY_BG_PATH);
        yellowsprite = ResourceManager.Instance.Load<Sprite>(Gem_BG_PATH);
        // Chip count must be strictly above 100. Example: no free draws and chipCount 100 gives
        // Daimond; chipCount 101 gives Ordinary.
        if (LotteryManager.Instance.canFreeLottery >0 || LotteryManager.Instance.chipCount > 100 || LotteryManager.Instance.otherFreeLottery > 0)
        {
            CurrentType = LotteryType.Ordinary;
            bgImage.sprite = bluesprite;
        }
        else
        {
            CurrentType = LotteryType.Daimond;
            bgImage.sprite = yellowsprite;
        }
        //容错  防止直接重开的情况
        myTurntableController.Reset(CurrentType);
        if (paras.Length > 0)
        {
            LotteryType paramType = (LotteryType)paras[0];
             myTurntableController.Reset(CurrentType);
        }
        // The controller lives on LotteryManager and is built only when absent. OnClose destroys
        // its GameObject, so Unity's null check is true on the next open and a new one is
        // instantiated.
        if (LotteryManager.Instance.myLotteryButtonControler == null)
        {
            GameObject stone = ResourceManager.Instance.Load<GameObject>("UIPrefab/Window/Lottery/LotteryButtonControlerCanvas");
            GameObject go = GameObject.Instantiate(stone);
            LotteryManager.Instance.myLotteryButtonControler = go.GetComponent<LotteryButtonControler>();
        }

        LotteryManager.Instance.myLotteryButtonControler.gameObject.SetActive(true);
        // Free can only replace this in ordinary mode, because any free draw already forced
        // Ordinary above.
        LotteryManager.Instance.myLotteryButtonControler.SetParams(CurrentType);
        if (LotteryManager.Instance.canFreeLottery > 0 || LotteryManager.Instance.otherFreeLottery > 0)
        {
            LotteryManager.Instance.myLotteryButtonControler.SetParams(LotteryType.Free);
        }

        Transform headTransform = CoordinateSysExt.FindChildRecursive(transform, "HeadImage");
        headImage = headTransform.GetComponent<Image>();

        Transform plyerNameTransform = CoordinateSysExt.FindChildRecursive(transform, "PlayerNameText");
        playerName = plyerNameTransform.GetComponent<Text>();
        playerName.text = DataCenter.Instance.MyPlayerMsg.BasicData.Nickname;

        Transform nationTransform = CoordinateSysExt.FindChildRecursive(transform, "NationImage");
        nationImage = nationTransform.GetComponent<Image>();
        CountryInfo.Instance().SetNationImage(nationImage, DataCenter.Instance.MyPlayerMsg.BasicData.Nation);
        Transform coinTransform = CoordinateSysExt.FindChildRecursive(transform, "CoinCount");
        coinCount = coinTransform.GetComponent<Text>();
        Transform diamondTransform = CoordinateSysExt.FindChildRecursive(transform, "DiamondCount");
        diamondCount = diamondTransform.GetComponent<Text>();
        Transform fansTransform = CoordinateSysExt.FindChildRecursive(transform, "FansCount");
        fansCount = fansTransform.GetComponent<Text>();
        // The fans text starts out showing the chip count, and OpPlayerChipInfo messages later
        // update it.
        fansCount.text = LotteryManager.Instance.chipCount.ToString();
        Transform clubTransform = CoordinateSysExt.FindChildRecursive(transform, "ClubName");
        clubName = clubTransform.GetComponent<Text>();
        Transform flagTransform1 = CoordinateSysExt.FindChildRecursive(transform, "Flag1");
        flag1 = flagTransform1.GetComponent<Image>();
        Transform flagTransform2 = CoordinateSysExt.FindChildRecursive(transform, "Flag2");
        flag2 = flagTransform2.GetComponent<Image>();

        RefreshPlayerBaseInfo();

        Transform closeButtonTransform = CoordinateSysExt.FindChildRecursive(transform, "CloseButton");
        closeButton = closeButtonTransform.GetComponent<Button>();
        // Closing needs both the turntable's consent and no pending mode switch.
        closeButton.onClick.AddListener(() =>
            {
                if (!myTurntableController.GetIsCanClose())
                    return;
                if (!canCloseWindow)
                    return;
                CloseWindow();
            });

        headImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Icons/" + Player.GetMyPlayer().Profile.BasicData.HeadIcon);


        //判断按钮状态 1层UI
        Transform ordinaryLotteryButtonTransform = CoordinateSysExt.FindChildRecursive(transform, "OrdinaryButton");
        ordinaryLotteryButton = ordinaryLotteryButtonTransform.GetComponent<Button>();
        Transform GemLotteryButtonTransform = CoordinateSysExt.FindChildRecursive(transform, "GemButton");
        GemLotteryButton = GemLotteryButtonTransform.GetComponent<Button>();
        // Only the button that leads to the other mode is shown.
        if (CurrentType == LotteryType.Daimond)
        {
            GemLotteryButton.gameObject.SetActive(false);
            ordinaryLotteryButton.gameObject.SetActive(true);
        }
        else
        {
            GemLotteryButton.gameObject.SetActive(true);
            ordinaryLotteryButton.gameObject.SetActive(false);
        }

        // Clears old handlers so calling Intial again does not stack click handlers on this
        // button.
        ordinaryLotteryButton.onClick.RemoveAllListeners();
        ordinaryLotteryButton.onClick.AddListener(() =>
        {
            if (!myTurntableController.GetIsCanClose())
                return;
            // Hide the toggle and the spin buttons, and block closing (window and Esc) until the
            // turntable finishes switching.
            ordinaryLotteryButton.gameObject.SetActive(false);
            LotteryManager.Instance.myLotteryButtonControler.SetParams(LotteryType.None);
            canCloseWindow = false;
            LotteryManager.Instance.ViewCanClose = false;

            // The callback runs after the switch and restores closing, records the new mode, shows
            // the opposite toggle and picks Free or Ordinary for the controller.
            myTurntableController.SwithLotteryType(LotteryType.Ordinary, () =>
            {
                LotteryManager.Instance.ViewCanClose = true;
                canCloseWindow = true;
                CurrentType = LotteryType.Ordinary;
                if (GemLotteryButton == null && ordinaryLotteryButton == null)
                    return;
                GemLotteryButton.gameObject.SetActive(true);
                ordinaryLotteryButton.gameObject.SetActive(false);
                bgImage.sprite = bluesprite;
                if (LotteryManager.Instance.canFreeLottery > 0 || LotteryManager.Instance.otherFreeLottery > 0)
                {
                    LotteryManager.Instance.myLotteryButtonControler.SetParams(LotteryType.Free);
                }
                else
                {
                    LotteryManager.Instance.myLotteryButtonControler.SetParams(LotteryType.Ordinary);
                }

            });
        });

        GemLotteryButton.onClick.RemoveAllListeners();
        GemLotteryButton.onClick.AddListener(() =>
        {
            if (!myTurntableController.GetIsCanClose())
                return;
            GemLotteryButton.gameObject.SetActive(false);
            LotteryManager.Instance.myLotteryButtonControler.SetParams(LotteryType.None);
            canCloseWindow = false;
            LotteryManager.Instance.ViewCanClose = false;
            // Same sequence as the ordinary switch, except that the callback always sets Daimond
            // on the controller and also puts the turntable lights into the Enter state.
            myTurntableController.SwithLotteryType(LotteryType.Daimond, () =>
            {
                LotteryManager.Instance.ViewCanClose = true;
                canCloseWindow = true;
                CurrentType = LotteryType.Daimond;
                if (GemLotteryButton == null && ordinaryLotteryButton == null)
                    return;
                GemLotteryButton.gameObject.SetActive(false);
                ordinaryLotteryButton.gameObject.SetActive(true);
                LotteryManager.Instance.myLotteryButtonControler.SetParams(LotteryType.Daimond);
                myTurntableController.LightControler(LightState.Enter);
                bgImage.sprite = yellowsprite;

            });
        });

        // A Daimond request replays the Gem button click, so it runs the same guarded switch path
        // as a user tap.
        if (paras.Length != 0)
        {
            LotteryType type = (LotteryType)paras[0];
            if (type == LotteryType.Daimond)
            {
                GemLotteryButton.onClick.Invoke();
            }
        }


        #endregion
}


/// <summary>
/// Shows the club name and both flags, tinted from hex colours, for FirstJoin or HaveClub.
/// Otherwise it hides the front flag and shows the no-club icon at full size. In a club the back
/// flag is set to 0.5 and the front flag to 1.
/// </summary>
public void ClubIconFun()
    {
        clubName.gameObject.SetActive(true);
        //点击 测试是否是有俱乐部
        if (DataCenter.Instance.myClubDataMsg.State == ClubState.FirstJoin || DataCenter.Instance.myClubDataMsg.State == ClubState.HaveClub)
        {
            clubName.text = DataCenter.Instance.myClubDataMsg.Club.ClubName;
            flag1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Front/" + DataCenter.Instance.myClubDataMsg.Club.Flag1);
            flag2.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Back/" + DataCenter.Instance.myClubDataMsg.Club.Flag2);
            ClubIconInfo.Instance.SetIconSize(flag2, 0.5f);
            ClubIconInfo.Instance.SetIconSize(flag1, 1f);

            flag1.color = ClubIconInfo.Instance.HexToColor(DataCenter.Instance.myClubDataMsg.Club.Flag1Color);
            flag2.color = ClubIconInfo.Instance.HexToColor(DataCenter.Instance.myClubDataMsg.Club.Flag2Color);
        }
        else
        {
            flag1.gameObject.SetActive(false);
            flag2.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/NoClub/clubicon_noclub");
            ClubIconInfo.Instance.SetIconSize(flag2, 1f);
            clubName.text = Singleton<TextManager>.Instance["TXT_00428"];//"加入俱乐部";
        }
    }
    /// <summary>
    /// Values are cast to int before formatting, so counts beyond int range wrap.
    /// </summary>
    private void RefreshPlayerBaseInfo()
    {
        coinCount.text = GetValueHelper.Instance.GetValue((int)DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount);
        diamondCount.text = GetValueHelper.Instance.GetValue((int)DataCenter.Instance.MyPlayerMsg.BasicData.Diamond);
    }

    /// <summary>
    /// Dispatches on OpCode(), so client-internal messages route by their own opcode field and
    /// server messages by their type's attribute.
    /// </summary>
    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgMyPlayerDateChanged:
                ClientInnerMsg msg = message as ClientInnerMsg;
                // The list under "propties" names the fields that changed; each matching label is
                // refreshed from DataCenter. A null list updates nothing.
                List<PLAYER_DATA> properties = msg.Get<List<PLAYER_DATA>>("propties");
                if (properties != null && properties.Contains(PLAYER_DATA.PpNation))
                {
                    CountryInfo.Instance().SetNationImage(nationImage, DataCenter.Instance.MyPlayerMsg.BasicData.Nation);
                }
                if (properties != null && properties.Contains(PLAYER_DATA.PpFans))
                {
                    fansCount.text = GetValueHelper.Instance.GetValue((int)DataCenter.Instance.MyPlayerMsg.BasicData.Fans);
                }
                if (properties != null && properties.Contains(PLAYER_DATA.PpCoin))
                {
                    coinCount.text = GetValueHelper.Instance.GetValue((int)DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount);
                }
                if (properties != null && properties.Contains(PLAYER_DATA.PpDiamond))
                {
                    diamondCount.text = GetValueHelper.Instance.GetValue((int)DataCenter.Instance.MyPlayerMsg.BasicData.Diamond);
                }
                if (properties != null && properties.Contains(PLAYER_DATA.PpNickname))
                {
                    playerName.text = DataCenter.Instance.MyPlayerMsg.BasicData.Nickname;
                }
                // Energy changes are only logged; nothing on this window shows them.
                if (properties != null && properties.Contains(PLAYER_DATA.PpPveEnergy))
                {
                    Debug.LogError(DataCenter.Instance.MyPlayerMsg.BasicData.PveEnergy);
                }
                break;
            case OPCODE_GAME.OpLoteryMsg:
                // The turntable handles the lottery result first.
                myTurntableController.ReciveMessage(message);
                LoteryMsg loteryMsg = message as LoteryMsg;
                if(loteryMsg.LoteryType == LoteryType.GemLotery)
                {
                }
                break;
            case OPCODE_GAME.MsgLotteryButtonState:
                ClientInnerMsg stateMsg = message as ClientInnerMsg;
                // When isHide is false, the controller is restored with the same rule as after a
                // switch: Free or Ordinary in ordinary mode, Daimond in diamond mode.
                bool isHide = stateMsg.Get<bool>("isHide");
                if(isHide)
                    LotteryManager.Instance.myLotteryButtonControler.SetParams(LotteryType.None);
                else
                {
                    if (CurrentType == LotteryType.Ordinary)
                    {
                        if (LotteryManager.Instance.canFreeLottery > 0 || LotteryManager.Instance.otherFreeLottery > 0)
                        {
                            LotteryManager.Instance.myLotteryButtonControler.SetParams(LotteryType.Free);
                        }
                        else
                        {
                            LotteryManager.Instance.myLotteryButtonControler.SetParams(LotteryType.Ordinary);
                        }
                    }
                    if(CurrentType == LotteryType.Daimond)
                    {
                        LotteryManager.Instance.myLotteryButtonControler.SetParams(LotteryType.Daimond);
                    }
                }
                break;

            case OPCODE_GAME.OpPlayerChipInfo:
                PlayerChipInfo info = message as PlayerChipInfo;
               fansCount.text = info.Count.ToString();
                break;
        }
    }

    /// <summary>
    /// Ordinary-mode rule: Free while any free draw remains, otherwise Ordinary.
    /// </summary>
    private void RefreshButtonControlerView()
    {
        if (LotteryManager.Instance.canFreeLottery > 0 || LotteryManager.Instance.otherFreeLottery > 0)
        {
            LotteryManager.Instance.myLotteryButtonControler.SetParams(LotteryType.Free);
        }
        else
        {
            LotteryManager.Instance.myLotteryButtonControler.SetParams(LotteryType.Ordinary);
        }
    }

    private void PlusCoinBtn()
    {
        // Same store page as PlusDiamond, with true instead of false as the last argument.
        Singleton<ViewManager>.Instance.OpenView("Store/NewStoreView", StorePart.GemAndCoinStore,true);
    }

    /// <summary>
    /// Order: disconnect and reset the turntable round, hide it, close the lottery camera, destroy
    /// the button controller, then run the base close.
    /// </summary>
    public override void OnClose()
    {
        myTurntableController.OnDisconect();
        myTurntableController.RoundReset();
        myTurntableController.gameObject.SetActive(false);
        CameraManager.Instance.CloseCamera(CameraManager.CameraType.LotteryCamera);
        if (LotteryManager.Instance.myLotteryButtonControler != null)
        {
            GameObject.Destroy(LotteryManager.Instance.myLotteryButtonControler.gameObject);
        }
        base.OnClose();
    }


    public void PlusDiamond()
    {
        Singleton<ViewManager>.Instance.OpenView("Store/NewStoreView", StorePart.GemAndCoinStore, false);

    }

    /// <summary>
    /// Esc closing follows the manager flag, which is false during a mode switch.
    /// </summary>
    public override bool EscKeyBack
    {
        get
        {
            return LotteryManager.Instance.ViewCanClose;
        }
    }
}

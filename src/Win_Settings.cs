/*
 * Runs the settings window. On open, Initial finds its text and button children, fills the
 * localized labels, shows the stored music, sound, notification and graphics-quality choices, and
 * wires the click handlers. Each switch handler reads its current flag from Archive and passes the
 * opposite value to BgMusicFun, SoundEffectFun or NotificationFun, which redraw the switch and
 * write the new flag back. The Low, Middle and High handlers act as one radio group and apply the
 * choice through PK2.Application. Account rows show a linked or unlinked state; ReInitial
 * refreshes the labels when the language window reports it closed.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class Win_Settings : UIWindowBase
{
    private Text titleText;
    private Text bgMusicText;
    private Text soundEffectText;
    private Text notificationText;
    private Text lanuageText;
    private Text nationText;
    private Text graphicsQualityText;
    private Text lowText;
    private Text middleText;
    private Text highText;
    private Text googleText;
    private Text gameCenterText;
    private Text faceBookText;
    private Text connectUsText;
    private Text helpText;

    private Button bgMusicButton;
    private Button soundEffectButton;
    private Button notificationButton;
    private Button lanuageButton;
    private Button nationButton;
    private Button lowButton;
    private Button middleButton;
    private Button highButton;
    private Button gameCenterButton;
    private Button googleButton;
    private Button faceBookButton;
    private Button connectUsButton;
    private Button helpButton;
    private Button closeButton;

    /// <summary>
    /// Static, so each call to Initial overwrites them with the images of the window being opened,
    /// and code outside the instance can reach the latest ones.
    /// </summary>
    public static Image nationImage;
    public static Image lanuageImage;

    /// <summary>
    /// The two switch-board sprites are shared by the three on/off toggles, and the two button
    /// sprites mark which quality button is selected.
    /// </summary>
    private Sprite switchOffSprite;
    private Sprite switchOnSprite;
    private Sprite buttonOff;
    private Sprite buttonOn;

    private Image lowImage;
    private Image middleImage;
    private Image highImage;

    /// <summary>
    /// Zero is treated as no linked Facebook account; any other value greys the row out.
    /// </summary>
    private uint faceBookId;
    private string googlePlayId;
    /// <summary>
    /// The Game Center row is offered for linking only when this is non-empty and the login message
    /// carries no Game Center id.
    /// </summary>
    private string gameCenterId;

    /// <summary>
    /// Installed and logged in by Initial; ConnectUsFun and HelpFun call it directly, so they rely
    /// on Initial having run.
    /// </summary>
    private Helpshift.HelpshiftSdk helpshift;

    /// <summary>
    /// Base setup runs first, then Initial builds the whole window, so every field is filled only
    /// after the window is opened.
    /// </summary>
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Initial();
    }

    /// <summary>
    /// Re-reads every label in the current language. It does not re-read faceBookId or
    /// googlePlayId, so the linked state shown is the one captured when the window opened.
    /// </summary>
    public void ReInitial()
    {
        titleText.text = (string)TextManager.Instance["TXT_00609"];
        bgMusicText.text = (string)TextManager.Instance["TXT_00596"];
        soundEffectText.text = (string)TextManager.Instance["TXT_00598"];
        notificationText.text = (string)TextManager.Instance["TXT_00600"];
        lanuageText.text = (string)TextManager.Instance["TXT_00597"];
        nationText.text = (string)TextManager.Instance["TXT_00599"];
        graphicsQualityText.text = (string)TextManager.Instance["TXT_00601"];
        lowText.text = (string)TextManager.Instance["TXT_00602"];
        middleText.text = (string)TextManager.Instance["TXT_00603"];
        highText.text = (string)TextManager.Instance["TXT_00604"];
        // Unlinked rows get the TXT_00606 label in the fixed colour below; linked rows turn grey
        // with TXT_00605.
        if (faceBookId == 0)
        {
            faceBookText.text = (string)TextManager.Instance["TXT_00606"];
            faceBookText.color = new Color(18.0f/255, 89.0f/255, 157.0f/255, 255.0f/255);
        }
        else
        {
            faceBookText.color = Color.gray;
            faceBookText.text = (string)TextManager.Instance["TXT_00605"];
            // Turning off the Button component stops the row from taking further clicks once an
            // account is linked.
            faceBookButton.enabled = false;
        }

        if (string.IsNullOrEmpty(googlePlayId))
        {
            googleText.text = (string)TextManager.Instance["TXT_00606"];
            googleText.color = new Color(18.0f/255, 89.0f/255, 157.0f/255, 255.0f/255);
        }
        else
        {
            googleText.color = Color.gray;
            googleText.text = (string)TextManager.Instance["TXT_00605"];
            googleButton.enabled = false;
        }
        

        // Both conditions must hold: for example, an empty login Game Center id plus a non-empty
        // local id gives the linkable label and an enabled button; anything else gives the grey,
        // disabled state.
        if (string.IsNullOrEmpty(DataCenter.Instance.MyLoginMsg.GamecenterId) && !string.IsNullOrEmpty(gameCenterId))
        {
            gameCenterText.text = (string)TextManager.Instance["TXT_00606"];
            gameCenterText.color = new Color(18.0f/255, 89.0f/255, 157.0f/255, 255.0f/255);
            gameCenterButton.enabled = true;
        }
        else
        {
            gameCenterText.color = Color.gray;
            gameCenterText.text = (string)TextManager.Instance["TXT_00605"];
            gameCenterButton.enabled = false;
        }

        connectUsText.text = (string)TextManager.Instance["TXT_00607"];
        helpText.text = (string)TextManager.Instance["TXT_00608"];
    }
    
    public void Initial()
    {
        // The SDK is installed before login, and login passes the player's id as text and the
        // nickname, with an empty third argument.
        helpshift = Helpshift.HelpshiftSdk.getInstance();
        helpshift.install();
        PlayerData playerData = DataCenter.Instance.MyPlayerMsg.BasicData;
        // 帳號
        helpshift.login(playerData.Id.ToString(), playerData.Nickname, string.Empty);

        // Captured once here; the row states in Initial and ReInitial depend on these two values.
        faceBookId = DataCenter.Instance.MyPlayerMsg.BasicData.FacebookId;
        googlePlayId = GoogleGameLogin.Instance.serverGPG_id;
        
        // Loaded before the toggle and quality handlers are first called further down, since those
        // handlers assign these sprites.
        switchOffSprite = SpritePool.Instance.GetSprite("UI/Settings/board_switchoff");
        switchOnSprite = SpritePool.Instance.GetSprite("UI/Settings/board_switchon");
        buttonOff = SpritePool.Instance.GetSprite("UI/Settings/button_off");
        buttonOn = SpritePool.Instance.GetSprite("UI/Settings/button_on");

        // Each lookup calls GetComponent directly on the found child, so the prefab must contain
        // every named child.
        titleText = transform.FindChildRecursive("TitleText", false).GetComponent<Text>();
        bgMusicText = transform.FindChildRecursive("BgMusicText", false).GetComponent<Text>();
        soundEffectText = transform.FindChildRecursive("SoundEffectText", false).GetComponent<Text>();
        notificationText = transform.FindChildRecursive("NotificationText", false).GetComponent<Text>();
        lanuageText = transform.FindChildRecursive("LanuageText", false).GetComponent<Text>();
        nationText = transform.FindChildRecursive("NationText", false).GetComponent<Text>();
        graphicsQualityText = transform.FindChildRecursive("GraphicsQualityText", false).GetComponent<Text>();
        lowText = transform.FindChildRecursive("LowText", false).GetComponent<Text>();
        middleText = transform.FindChildRecursive("MiddleText", false).GetComponent<Text>();
        highText = transform.FindChildRecursive("HighText", false).GetComponent<Text>();
        googleText = transform.FindChildRecursive("GoogleText", false).GetComponent<Text>();
        gameCenterText = transform.FindChildRecursive("GameCenterText", false).GetComponent<Text>();
        faceBookText = transform.FindChildRecursive("FaceBookText", false).GetComponent<Text>();
        connectUsText = transform.FindChildRecursive("ConnectUsText", false).GetComponent<Text>();
        helpText = transform.FindChildRecursive("HelpText", false).GetComponent<Text>();
        
        bgMusicButton = transform.FindChildRecursive("BgMusicButton", false).GetComponent<Button>();
        soundEffectButton = transform.FindChildRecursive("SoundEffectButton", false).GetComponent<Button>();
        notificationButton = transform.FindChildRecursive("NotificationButton", false).GetComponent<Button>();
        lanuageButton = transform.FindChildRecursive("LanuageButton", false).GetComponent<Button>();
        nationButton = transform.FindChildRecursive("NationButton", false).GetComponent<Button>();
        lowButton = transform.FindChildRecursive("LowButton", false).GetComponent<Button>();
        middleButton = transform.FindChildRecursive("MiddleButton", false).GetComponent<Button>();
        highButton = transform.FindChildRecursive("HighButton", false).GetComponent<Button>();
        // Each quality button's own Image is kept so that LowFun, MiddleFun and HighFun can swap
        // its sprite.
        lowImage = lowButton.transform.GetComponent<Image>();
        middleImage = middleButton.transform.GetComponent<Image>();
        highImage = highButton.transform.GetComponent<Image>();
        googleButton = transform.FindChildRecursive("GoogleButton", false).GetComponent<Button>();

        // Sets the Google row state and, when an id exists, disables the button; the later block
        // only repeats the label and colour.
        if (string.IsNullOrEmpty(googlePlayId))
        {
            googleText.text = (string)TextManager.Instance["TXT_00606"];
            googleText.color = new Color(18.0f / 255, 89.0f / 255, 157.0f / 255, 255.0f / 255);
        }
        else
        {
            googleText.color = Color.gray;
            googleText.text = (string)TextManager.Instance["TXT_00605"];
            googleButton.enabled = false;
        }

        // Found only here, after the Google block, and used by the Game Center block that follows.
        gameCenterButton = transform.FindChildRecursive("GameCenterButton", false).GetComponent<Button>();
        faceBookButton = transform.FindChildRecursive("FaceBookButton", false).GetComponent<Button>();
        connectUsButton = transform.FindChildRecursive("ConnectUsButton", false).GetComponent<Button>();
        helpButton = transform.FindChildRecursive("HelpButton", false).GetComponent<Button>();
        closeButton = transform.FindChildRecursive("CloseButton", false).GetComponent<Button>();

        // The nation flag comes from the player's stored Nation value through CountryInfo.
        nationImage = nationButton.GetComponent<Image>();
        CountryInfo.Instance().SetNationImage(nationImage, DataCenter.Instance.MyPlayerMsg.BasicData.Nation);
        lanuageImage = lanuageButton.GetComponent<Image>();
        // The current language index picks an entry from GetLangTypes, and that entry is appended
        // to the sprite path, so each language needs a sprite of the same name under
        // UI/Settings/Language.
        string tmpNation = TextManager.Instance.GetLangTypes()[TextManager.Instance.currentLangType];
        lanuageImage.sprite = SpritePool.Instance.GetSprite("UI/Settings/Language/" + tmpNation);

        titleText.text = (string)TextManager.Instance["TXT_00609"];
        bgMusicText.text = (string)TextManager.Instance["TXT_00596"];
        soundEffectText.text = (string)TextManager.Instance["TXT_00598"];
        notificationText.text = (string)TextManager.Instance["TXT_00600"];
        lanuageText.text = (string)TextManager.Instance["TXT_00597"];
        nationText.text = (string)TextManager.Instance["TXT_00599"];
        graphicsQualityText.text = (string)TextManager.Instance["TXT_00601"];
        lowText.text = (string)TextManager.Instance["TXT_00602"];
        middleText.text = (string)TextManager.Instance["TXT_00603"];
        highText.text = (string)TextManager.Instance["TXT_00604"];
        // In this pass the Facebook button stays enabled in both states, and clicking it always
        // opens the Facebook binding window.
        if (faceBookId == 0)
        {
            faceBookText.text = (string)TextManager.Instance["TXT_00606"];
            faceBookText.color = new Color(18.0f / 255, 89.0f / 255, 157.0f / 255, 255.0f / 255);
        }
        else
        {
            faceBookText.color = Color.gray;
            faceBookText.text = (string)TextManager.Instance["TXT_00605"];
        }
        if (string.IsNullOrEmpty(googlePlayId))
        {
            googleText.text = (string)TextManager.Instance["TXT_00606"];
            googleText.color = new Color(18.0f / 255, 89.0f / 255, 157.0f / 255, 255.0f / 255);
        }
        else
        {
            googleText.color = Color.gray;
            googleText.text = (string)TextManager.Instance["TXT_00605"];
        }
        // Uses interactable rather than enabled, so the button keeps its component but shows its
        // disabled state.
        if (string.IsNullOrEmpty(DataCenter.Instance.MyLoginMsg.GamecenterId) && !string.IsNullOrEmpty(gameCenterId))
        {
            gameCenterText.text = (string)TextManager.Instance["TXT_00606"];
            gameCenterText.color = new Color(18.0f / 255, 89.0f / 255, 157.0f / 255, 255.0f / 255);
            gameCenterButton.interactable = true;
        }
        else
        {
            gameCenterText.color = Color.gray;
            gameCenterText.text = (string)TextManager.Instance["TXT_00605"];
            gameCenterButton.interactable = false;
        }
        // The Game Center row is hidden whatever state was just set, and the Google row is always
        // shown.
        gameCenterButton.gameObject.SetActive(false);
        googleButton.gameObject.SetActive(true);
        connectUsText.text = (string)TextManager.Instance["TXT_00607"];
        helpText.text = (string)TextManager.Instance["TXT_00608"];




        // The stored flag is applied first so the switch matches it. Because BgMusicFun also
        // writes Archive and starts or stops audio, a stored value of on plays Bg_Menu1 as soon as
        // the window opens.
        bool openBgMusic = Archive.GetOpenBgMusic();
        BgMusicFun(openBgMusic);
        
        bgMusicButton.onClick.AddListener(
            delegate
            {
                // Reads Archive at click time instead of the local captured above, so each click
                // flips the current value: on, then off, then on again.
                var newOpenBgMusic = Archive.GetOpenBgMusic();
                BgMusicFun(!newOpenBgMusic);
            });

        // Same pattern as the music switch, with no audio call.
        bool openSoundEffect = Archive.GetOpenSoundEffect();
        SoundEffectFun(openSoundEffect);

        soundEffectButton.onClick.AddListener(
            delegate
            {
                var newOpenSoundEffect = Archive.GetOpenSoundEffect();
                SoundEffectFun(!newOpenSoundEffect);
            });

        // Same pattern again for the notification flag.
        bool sendNotification = Archive.GetSendNotification();
        NotificationFun(sendNotification);

        notificationButton.onClick.AddListener(
            delegate
            {
                var newSendNotification = Archive.GetSendNotification();
                NotificationFun(!newSendNotification);
            });

        // Shows the stored quality by calling the matching handler, which also sets the quality
        // again to the same value. A value outside the three cases leaves all three buttons at
        // their prefab sprites.
        var graphicsQuality = PK2.Application.GetGraphicsQuality();
        switch (graphicsQuality)
        {
            case PK2.HardwareQuality.Low:
                LowFun();
                break;
            case PK2.HardwareQuality.Middle:
                MiddleFun();
                break;
            case PK2.HardwareQuality.High:
                HighFun();
                break;
        }

        // Language and nation open their own windows; the three quality buttons share the radio
        // logic below.
        lanuageButton.onClick.AddListener(LanuageFun);
        nationButton.onClick.AddListener(NationFun);
        lowButton.onClick.AddListener(LowFun);
        middleButton.onClick.AddListener(MiddleFun);
        highButton.onClick.AddListener(HighFun);

        // The click leads to GoogleBindCallBack through GoogleGameLoginBtn.
        googleButton.onClick.AddListener(
            delegate
            {
                GoogleGameLoginBtn();
            });

        faceBookButton.onClick.AddListener(
            delegate
            {
                // Opens the Facebook binding window whether or not an account is already linked.
                Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_BoundFacebook", false);
            });

        connectUsButton.onClick.AddListener(ConnectUsFun);
        helpButton.onClick.AddListener(HelpFun);
        closeButton.onClick.AddListener(CloseFun);
    }

    /// <summary>
    /// Signs out of any current Google session before starting a new sign-in, with
    /// GoogleBindCallBack receiving the result.
    /// </summary>
    private void GoogleGameLoginBtn()
    {
        GoogleGameLogin.Instance.SignOut();
        GoogleGameLogin.Instance.Signin(GoogleBindCallBack);
    }

    /// <summary>
    /// Sends a bind request with the Google id and this player's id only on a successful sign-in
    /// that also produced an id. Every other outcome opens the hint window with the TXT_00467
    /// entry. The Google row is not refreshed here.
    /// </summary>
    private void GoogleBindCallBack(bool success, string result)
    {
        if (success)
        {
            if (!string.IsNullOrEmpty(GoogleGameLogin.Instance.id))
            {
                BindGooglegameMsg bindGooglegameMsg = new BindGooglegameMsg();
                bindGooglegameMsg.GooglegameId = GoogleGameLogin.Instance.id;
                bindGooglegameMsg.PLayerId = DataCenter.Instance.MyId;
                Game.Instance.SendExternalMsg(bindGooglegameMsg);
            }
            else
            {
                // This text entry is cast to a string array and passed as the hint window's
                // parameters.
                string[] nonParas = (string[])TextManager.Instance["TXT_00467"];
                Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint",false,nonParas);
            } 



        }
        else
        {
            string[] nonParas = (string[])TextManager.Instance["TXT_00467"];
            Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_ChangeHint",false,nonParas);
        }
    }

    /// <summary>
    /// Handles both the visuals and the side effects. On shows the on-board sprite with only
    /// RightImage visible, stores 1 and plays Bg_Menu1. Off shows the off-board sprite with only
    /// LeftImage visible, stores 0 and stops the background sound.
    /// </summary>
    public void BgMusicFun(bool openBgMusic)
    {
        if (openBgMusic)
        {
            bgMusicButton.GetComponent<Image>().sprite = switchOnSprite;
            bgMusicButton.transform.FindChildRecursive("RightImage", false).gameObject.SetActive(true);
            bgMusicButton.transform.FindChildRecursive("LeftImage", false).gameObject.SetActive(false);
            Archive.SetOpenBgMusic(1);
            Singleton<SoundsManger>.Instance.Play(SoundID.Bg_Menu1, true, true);
        }
        else
        {
            bgMusicButton.GetComponent<Image>().sprite = switchOffSprite;
            bgMusicButton.transform.FindChildRecursive("RightImage", false).gameObject.SetActive(false);
            bgMusicButton.transform.FindChildRecursive("LeftImage", false).gameObject.SetActive(true);
            Archive.SetOpenBgMusic(0);
            Singleton<SoundsManger>.Instance.StopBgSound();
        }
    }

    /// <summary>
    /// Same visual rule as BgMusicFun; it only stores 1 or 0 in Archive and plays nothing.
    /// </summary>
    public void SoundEffectFun(bool openSoundEffect)
    {
        if (openSoundEffect)
        {
            soundEffectButton.GetComponent<Image>().sprite = switchOnSprite;
            soundEffectButton.transform.FindChildRecursive("RightImage", false).gameObject.SetActive(true);
            soundEffectButton.transform.FindChildRecursive("LeftImage", false).gameObject.SetActive(false);
            Archive.SetOpenSoundEffect(1);
        }
        else
        {
            soundEffectButton.GetComponent<Image>().sprite = switchOffSprite;
            soundEffectButton.transform.FindChildRecursive("RightImage", false).gameObject.SetActive(false);
            soundEffectButton.transform.FindChildRecursive("LeftImage", false).gameObject.SetActive(true);
            Archive.SetOpenSoundEffect(0);
        }
    }

    /// <summary>
    /// Same visual rule; only the stored notification flag changes, as 1 or 0.
    /// </summary>
    public void NotificationFun(bool sendNotification)
    {
        if (sendNotification)
        {
            notificationButton.GetComponent<Image>().sprite = switchOnSprite;
            notificationButton.transform.FindChildRecursive("RightImage", false).gameObject.SetActive(true);
            notificationButton.transform.FindChildRecursive("LeftImage", false).gameObject.SetActive(false);
            Archive.SetSendNotification(1);
        }
        else
        {
            notificationButton.GetComponent<Image>().sprite = switchOffSprite;
            notificationButton.transform.FindChildRecursive("RightImage", false).gameObject.SetActive(false);
            notificationButton.transform.FindChildRecursive("LeftImage", false).gameObject.SetActive(true);
            Archive.SetSendNotification(0);
        }
    }

    /// <summary>
    /// ReciveMessage reacts to MsgCloseLanuage by calling ReInitial, which redraws this window's
    /// labels.
    /// </summary>
    public void LanuageFun()
    {
        Singleton<ViewManager>.Instance.OpenWindow("Settings/Win_Lanuage", false);
    }

    public void NationFun()
    {
        Singleton<ViewManager>.Instance.OpenWindow("Settings/Win_Nation", false);
    }

    /// <summary>
    /// Radio rule: the chosen button gets buttonOn and black text, and the other two get buttonOff
    /// and white text, before the quality is applied.
    /// </summary>
    public void LowFun()
    {
        lowImage.sprite = buttonOn;
        middleImage.sprite = buttonOff;
        highImage.sprite = buttonOff;
        lowText.color = Color.black;
        middleText.color = Color.white;
        highText.color = Color.white;
        PK2.Application.SetGraphicsQuality(PK2.HardwareQuality.Low);
    }

    /// <summary>
    /// Same radio rule with Middle selected.
    /// </summary>
    public void MiddleFun()
    {
        lowImage.sprite = buttonOff;
        middleImage.sprite = buttonOn;
        highImage.sprite = buttonOff;
        lowText.color = Color.white;
        middleText.color = Color.black;
        highText.color = Color.white;
        PK2.Application.SetGraphicsQuality(PK2.HardwareQuality.Middle);
    }

    /// <summary>
    /// Same radio rule with High selected.
    /// </summary>
    public void HighFun()
    {
        lowImage.sprite = buttonOff;
        middleImage.sprite = buttonOff;
        highImage.sprite = buttonOn;
        lowText.color = Color.white;
        middleText.color = Color.white;
        highText.color = Color.black;
        PK2.Application.SetGraphicsQuality(PK2.HardwareQuality.High);
    }

    public void GoogleFun()
    {
    }

    private string status = "Ready";

    protected string Status
    {
        get
        {
            return this.status;
        }
        set
        {
            this.status = value;
        }
    }

    protected Texture2D LastResponseTexture
    {
        get;
        set;
    }
    private string lastResponse = string.Empty;

    protected string LastResponse
    {
        get
        {
            return this.lastResponse;
        }
        set
        {
            this.lastResponse = value;
        }
    }

    private string facebookId;
    private string facebookName;

    /// <summary>
    /// Opens the Helpshift conversation screen through the instance set up in Initial.
    /// </summary>
    public void ConnectUsFun()
    {
        helpshift.showConversation();
    }

    /// <summary>
    /// Opens the Helpshift FAQ screen through the same instance.
    /// </summary>
    public void HelpFun()
    {
        helpshift.showFAQs();
    }

    public void CloseFun()
    {
        CloseWindow();
    }

    /// <summary>
    /// Announces the closing with an inner MsgSettingWindowClosed message sent through the
    /// MessageDispatcher.
    /// </summary>
    public override void OnClose()
    {
        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgSettingWindowClosed);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
    }

    /// <summary>
    /// Base handling runs first. A language-close message redraws the labels, and a Google token
    /// reply stores its device token only when IsSuccessed is true; a failed reply changes nothing.
    /// </summary>
    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        OPCODE_GAME opCode = message.OpCode();
        switch (opCode)
        {
            case OPCODE_GAME.MsgCloseLanuage:
                ReInitial();
                break;
            case OPCODE_GAME.OpGetGooglegameToken:
                GetGoogleGameToken getGoogleGameToken = message as GetGoogleGameToken;
                if (getGoogleGameToken.IsSuccessed)
                {
                    Tool.SetDeviceToken(getGoogleGameToken.DeviceToken);
                }
                else
                {

                }
                break;
        }
    }
}

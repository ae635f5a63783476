/*
 * Lets the player pick a single-player mode and launches it. Each button, or a mode number taken
 * from pveLevelConfig.Base, calls a launcher that builds that mode's config, sets its game type
 * and options, and fills the shared settings in SetBaseConfig. The launcher then hands the config
 * to that mode's server singleton and switches to the shared game view with the same object.
 * SetBaseConfig also rolls a wind vector and moves to the stadium's art scene, which
 * WaitLoadSucess loads additively in a coroutine before it unloads the old one and announces the
 * change. Every launcher sets gameType before SetBaseConfig, because the game mode is chosen from
 * it there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using Pk2Proto;
using SGF.Unity;
using UnityEngine.SceneManagement;

public class PVESelectLevelView : ViewComponetBase
{
    /// <summary>
    /// Buttons looked up by child name in Intial; each one calls a launcher with a fixed game type
    /// and mode.
    /// </summary>
    Button target_Reguler;
    Button target_Limitless;
    Button integral;
    Button shoot_Reguler;
    Button shoot_Special;
    Button shoot_Limitless;
    Button keep_Reguler;
    Button keep_Special;
    Button keep_Limitless;
    Button match;
    Button backButton;

    /// <summary>
    /// Read only in Intial to pick a mode to start at once; while it is null no mode auto-starts.
    /// </summary>
    PveLevelConfig pveLevelConfig;

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);

        // All lookups run before any listener is added; the names must match the child objects
        // exactly, including the Reguler spelling.
        target_Reguler = CoordinateSysExt.FindChildRecursive(transform, "Target_Reguler", false).GetComponent<Button>();
        target_Limitless = CoordinateSysExt.FindChildRecursive(transform, "Target_Limitless", false).GetComponent<Button>();
        integral = CoordinateSysExt.FindChildRecursive(transform, "Integral", false).GetComponent<Button>();
        shoot_Reguler = CoordinateSysExt.FindChildRecursive(transform, "Shoot_Reguler", false).GetComponent<Button>();
        shoot_Special = CoordinateSysExt.FindChildRecursive(transform, "Shoot_Special", false).GetComponent<Button>();
        shoot_Limitless = CoordinateSysExt.FindChildRecursive(transform, "Shoot_Limitless", false).GetComponent<Button>();
        keep_Reguler = CoordinateSysExt.FindChildRecursive(transform, "Keep_Reguler", false).GetComponent<Button>();
        keep_Special = CoordinateSysExt.FindChildRecursive(transform, "Keep_Special", false).GetComponent<Button>();
        keep_Limitless = CoordinateSysExt.FindChildRecursive(transform, "Keep_Limitless", false).GetComponent<Button>();
        match = CoordinateSysExt.FindChildRecursive(transform, "Match", false).GetComponent<Button>();
        backButton = CoordinateSysExt.FindChildRecursive(transform, "BackButton", false).GetComponent<Button>();

        // Back returns to the main view without touching any PVE server or the art scene.
        backButton.onClick.AddListener(() => { Singleton<ViewManager>.Instance.SwitchView("Main/MainView"); });

        // Each lambda captures constant arguments, so a given button always launches the same mode
        // and variant.
        target_Reguler.onClick.AddListener(() => { TargetFun(GAME_TYPE.GAME_PVE_MODE_TARGET, TargetMode.Regular); });
        target_Limitless.onClick.AddListener(() => { TargetFun(GAME_TYPE.GAME_PVE_MODE_TARGET, TargetMode.LimitLess); });
        integral.onClick.AddListener(() => { IntegralFun(GAME_TYPE.GAME_PVE_MODE_INTEGRAL); });
        shoot_Reguler.onClick.AddListener(() => { ShootFun(GAME_TYPE.GAME_PVE_MODE_SHOOTING, ShootMode.Regular); });
        shoot_Special.onClick.AddListener(() => { ShootFun(GAME_TYPE.GAME_PVE_MODE_SHOOTING, ShootMode.Special); });
        shoot_Limitless.onClick.AddListener(() => { ShootFun(GAME_TYPE.GAME_PVE_MODE_SHOOTING, ShootMode.LimitLess); });
        keep_Reguler.onClick.AddListener(() => { KeepFun(GAME_TYPE.GAME_PVE_MODE_KEEPING, KeepMode.Regular); });
        keep_Special.onClick.AddListener(() => { KeepFun(GAME_TYPE.GAME_PVE_MODE_KEEPING, KeepMode.Special); });
        keep_Limitless.onClick.AddListener(() => { KeepFun(GAME_TYPE.GAME_PVE_MODE_KEEPING, KeepMode.LimitLess); });
        match.onClick.AddListener(() => { FightFun(GAME_TYPE.GAME_PVE_MODE_FIGHT); });
        // Auto-starts a mode when the config base is 1 to 10, in the same order as the buttons;
        // any other value, or no config, leaves the picker waiting for input.
        if (pveLevelConfig != null)
        switch ((int)pveLevelConfig.Base)
        {
            case 1:
                {
                    TargetFun(GAME_TYPE.GAME_PVE_MODE_TARGET, TargetMode.Regular);
                    break;
                }
            case 2:
                {
                    TargetFun(GAME_TYPE.GAME_PVE_MODE_TARGET, TargetMode.LimitLess);
                    break;
                }
            case 3:
                {
                    IntegralFun(GAME_TYPE.GAME_PVE_MODE_INTEGRAL);
                    break;
                }
            case 4:
                {
                    ShootFun(GAME_TYPE.GAME_PVE_MODE_SHOOTING, ShootMode.Regular);
                    break;
                }
            case 5:
                {
                    ShootFun(GAME_TYPE.GAME_PVE_MODE_SHOOTING, ShootMode.Special);
                    break;
                }
            case 6:
                {
                    ShootFun(GAME_TYPE.GAME_PVE_MODE_SHOOTING, ShootMode.LimitLess);
                    break;
                }
            case 7:
                {
                    KeepFun(GAME_TYPE.GAME_PVE_MODE_KEEPING, KeepMode.Regular);
                    break;
                }
            case 8:
                {
                    KeepFun(GAME_TYPE.GAME_PVE_MODE_KEEPING, KeepMode.Special);
                    break;
                }
            case 9:
                {
                    KeepFun(GAME_TYPE.GAME_PVE_MODE_KEEPING, KeepMode.LimitLess);
                    break;
                }
            case 10:
                {
                    FightFun(GAME_TYPE.GAME_PVE_MODE_FIGHT);
                    break;
                }
        }
    }

    Vector3 GetWindDir(PVEBaseConfig baseConfig)
    {
        // Each horizontal axis gets a magnitude from the inclusive float range minWind..maxWind
        // and a random sign. The int overload of Random.Range excludes its maximum, so Range(1, 3)
        // yields 1 or 2 and the value is negated half the time. With the limits from SetBaseConfig
        // (1 and 150), x might be 42 and z -117, while y stays 0.
        float x = Random.Range(baseConfig.minWind, baseConfig.maxWind);
        int xPositive = Random.Range(1, 3);
        if (xPositive == 1)
        {
            x = -x;
        }
        float z = Random.Range(baseConfig.minWind, baseConfig.maxWind);
        int zPositive = Random.Range(1, 3);
        if (zPositive == 1)
        {
            z = -z;
        }
        return new Vector3(x, 0f, z);
    }

    /// <summary>
    /// Fills the settings every mode shares with fixed values. The wind limits are written before
    /// GetWindDir runs because it reads them. The game mode is goalkeeping only for the keeping
    /// type and shooting for every other type, including target, integral and fight. It ends by
    /// switching to stadium 7's art scene, whose load may finish frames after the view has
    /// switched.
    /// </summary>
    void SetBaseConfig(PVEBaseConfig baseConfig)
    {
        baseConfig.robLevel = 1;
        baseConfig.BallIndex = 3;
        baseConfig.minWind = 1f;
        baseConfig.maxWind = 150f;
        baseConfig.wind = GetWindDir(baseConfig);
        baseConfig.totalNumber = 5;
        baseConfig.desWinNumber = 3;
        baseConfig.desLoseNumber = 3;
        baseConfig.stadiumId = 7;
        if (baseConfig.gameType == GAME_TYPE.GAME_PVE_MODE_KEEPING)
        {
            baseConfig.gameMode = E_GAME_MODE.EGM_GOALKEEPING;
        }
        else
        {
            baseConfig.gameMode = E_GAME_MODE.EGM_SHOOTING;
        }
        ChangeStadium(baseConfig.stadiumId);
    }

    void TargetFun(GAME_TYPE gameType, TargetMode targetMode)
    {
        // Clears the global game timer before the new session; FightFun is the only launcher that
        // does not do this.
        Singleton<Game>.Instance.totalGameTime = 0f;
        PVETargetConfig targetConfig = new PVETargetConfig();
        targetConfig.targetMode = targetMode;
        targetConfig.gameType = gameType;
        SetBaseConfig(targetConfig);
        // Set after SetBaseConfig, which does not write totalGameTime; the limitless target board
        // fills its mask over this many seconds.
        targetConfig.totalGameTime = 300f;

        targetConfig.totalAreaNum = new Vector2(3f, 3f);
        targetConfig.currentAreaNum = new Vector2(3f, 3f);
        targetConfig.goalScale = 1;
        targetConfig.baseBaziScale = 0.66f;
        targetConfig.baziType = BaZiType.MOVE;
        targetConfig.multipleBazi = false;
        Singleton<PveTargetSever>.Instance.SetConfig(targetConfig);

        // The server gets the config before StartGame, and the game view receives the same object
        // as its parameter.
        Singleton<PveTargetSever>.Instance.StartGame();
        Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", targetConfig);
    }

    void IntegralFun(GAME_TYPE gameType)
    {
        Singleton<Game>.Instance.totalGameTime = 0f;
        PVEIntgralConfig integralConfig = new PVEIntgralConfig();
        integralConfig.gameType = gameType;
        // moreArea selects a 4 by 3 area grid instead of 3 by 3; with it false here the 3 by 3
        // grid is used.
        integralConfig.moreArea = false;
        if (integralConfig.moreArea)
        {
            integralConfig.totalAreaNum = new Vector2(4f, 3f);
        }
        else
        {
            integralConfig.totalAreaNum = new Vector2(3f, 3f);
        }
        SetBaseConfig(integralConfig);
        integralConfig.totalGameTime = 30f;

        integralConfig.limitPoint = 2;
        integralConfig.hideArea = new Vector2(3f, 2f);
        integralConfig.desIntegral = 50;
        integralConfig.maxIntegral = 30;
        integralConfig.minIntegral = 10;

        Singleton<PveIntegralSever>.Instance.SetConfig(integralConfig);

        Singleton<PveIntegralSever>.Instance.StartGame();
        Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", integralConfig);
    }

    void ShootFun(GAME_TYPE gameType, ShootMode shootMode)
    {
        Singleton<Game>.Instance.totalGameTime = 0f;
        PVEShootConfig shootConfig = new PVEShootConfig();
        shootConfig.shootMode = shootMode;
        shootConfig.gameType = gameType;
        SetBaseConfig(shootConfig);
        shootConfig.totalGameTime = 30f;
        Singleton<PveShootingSever>.Instance.SetConfig(shootConfig);
        Singleton<PveShootingSever>.Instance.StartGame();
        Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", shootConfig);
    }

    void KeepFun(GAME_TYPE gameType, KeepMode keepMode)
    {
        Singleton<Game>.Instance.totalGameTime = 0f;
        PVEKeepConfig keepConfig = new PVEKeepConfig();
        keepConfig.gameType = gameType;
        keepConfig.keepMode = keepMode;
        SetBaseConfig(keepConfig);
        keepConfig.totalGameTime = 30f;
        Singleton<PveKeepingSever>.Instance.SetConfig(keepConfig);
        Singleton<PveKeepingSever>.Instance.StartGame();
        Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", keepConfig);
    }

    void FightFun(GAME_TYPE gameType)
    {
        // Fight skips the timer reset and StartGame that the other launchers perform; the config
        // is only stored on PveFightSever before the view switch.
        PVEFightConfig fightConfig = new PVEFightConfig();
        fightConfig.gameType = gameType;
        SetBaseConfig(fightConfig);
        Singleton<PveFightSever>.Instance.SetConfig(fightConfig);
        Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", fightConfig);
    }

    void ChangeStadium(int staNum)
    {
        GameSceneManager.SceneName sceneName;
        // Stadium numbers map to enum names by text, so 7 becomes Art07. Ten is handled apart
        // because the same concatenation would give Art010. A number with no matching name makes
        // Enum.Parse throw ArgumentException, and no load starts.
        if (staNum == 10)
        {
            sceneName = GameSceneManager.SceneName.Art10;
        }
        else
        {
            sceneName = (GameSceneManager.SceneName)System.Enum.Parse(typeof(GameSceneManager.SceneName), "Art0" + staNum);
        }
        SwitchScene(sceneName);
    }

    void SwitchScene(GameSceneManager.SceneName sceneName)
    {
        string artName = sceneName.ToString();
        // Nothing is loaded when the requested art scene is already the current one, so
        // relaunching in the same stadium skips the reload.
        if (artName == Constants.ArtSceneName)
        {
            return;
        }
        // The coroutine is started through MonoHelper, not on this component.
        MonoHelper.StartCoroutine(WaitLoadSucess(artName));
    }

    // asynchronous loading of the new art scene.
    IEnumerator WaitLoadSucess(string artName)
    {
        // Yields one frame and then waits for the additive load to finish; the old art scene stays
        // loaded until the new one is in.
        yield return null;
        AsyncOperation opertion = SceneManager.LoadSceneAsync(artName, LoadSceneMode.Additive);
        yield return opertion;
        // Called after the new scene has loaded and while the previous art scene is still loaded.
        Singleton<GameSceneManager>.Instance.MoveCurrentArtObjToLoic();

        //set current scene to activity.
        Scene currentArtScene = SceneManager.GetSceneByName(artName);
        // The previous name must be captured before Constants.ArtSceneName is overwritten, because
        // both the unload and the message need it.
        string preSceneName = Constants.ArtSceneName;
        Constants.ArtSceneName = artName;
        List<GameObject> rootObjs = new List<GameObject>();
        currentArtScene.GetRootGameObjects(rootObjs);
        // Root objects of the new scene are switched on explicitly before it becomes the active
        // scene.
        rootObjs.ForEach(r => r.gameObject.SetActive(true));
        SceneManager.SetActiveScene(currentArtScene);
        // The unload is asynchronous and not awaited, so the message below goes out while the old
        // scene may still be unloading.
        SceneManager.UnloadSceneAsync(preSceneName);

        // Tells listeners the art scene changed, with the old and new names under the keys
        // preSceneName and nowSceneName.
        ClientInnerMsg SwitchScene = new ClientInnerMsg(OPCODE_GAME.MsgSwitchScene);
        SwitchScene.Put("preSceneName", preSceneName);
        SwitchScene.Put("nowSceneName", Constants.ArtSceneName);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(SwitchScene);
    }
}

/*
 * Stores local flags and settings in PlayerPrefs as static getter and setter pairs over fixed
 * keys, plus a few values that are fixed in code. Most boolean getters read an int with default 0
 * and treat only 1 as true, so a missing key reads as false. The music, sound and notification
 * switches default to 1, so they start on. SetSwitchAccount marks the tutorial steps finished in
 * one call.
 */
using Pk2Proto;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;


public class Archive
{
    public static void SetRegisteredFlag(string newToken)
    {
        Tool.SetDeviceToken(newToken);
    }
    public static void RecordHavePlayOnce()
    {
    }

    public static void SetOpenBgMusic(int i = 1)
    {
        PlayerPrefs.SetInt("OpenBgMusic", i);
    }

    public static bool GetCompleteTask()
    {
        // Any value other than 1 that SetCompleteTask stores reads back as false.
        int result = PlayerPrefs.GetInt("CompleteTask", 0);
        return result == 1;
    }

    public static void SetCompleteTask(int com)
    {
        PlayerPrefs.SetInt("CompleteTask", com);
    }

    public static bool GetSkillGuideOver()
    {
        int result = PlayerPrefs.GetInt("SkillGuideOver", 0);
        return result == 1;
    }

    public static void SetSkillGuideOver()
    {
        PlayerPrefs.SetInt("SkillGuideOver", 1);
    }

    public static bool GetEquipGuideOver()
    {
        int result = PlayerPrefs.GetInt("EquipGuideOver", 0);
        return result == 1;
    }

    public static void SetEquipGuideOver()
    {
        PlayerPrefs.SetInt("EquipGuideOver", 1);
    }

    public static GuidLevel GetGuidLevel()
    {
        int result = PlayerPrefs.GetInt("GuidLevel", 0);
        // The stored int is cast straight to GuidLevel, giving the value for 0 when the key is
        // missing.
        return (GuidLevel)result;
    }

    public static void SetGuidLevel(GuidLevel level)
    {
        PlayerPrefs.SetInt("GuidLevel", (int)level);
    }

    public static bool GetUnlockStaEnd()
    {
        int result = PlayerPrefs.GetInt("UnlockStaEnd", 0);
        return (result == 1);
    }

    public static void SetUnlockStaEnd(int level)
    {
        PlayerPrefs.SetInt("UnlockStaEnd", level);
    }

	/// <summary>
	/// The argument is stored as given, but GetShowActivity reports true only for 1; SetShowTask
	/// works the same way.
	/// </summary>
	public static void SetShowActivity( int taskGuid ){
		PlayerPrefs.SetInt ("ShowActivity", taskGuid );
	}
	public static bool GetShowActivity(){
		int result = PlayerPrefs.GetInt("ShowActivity", 0);
		return result == 1;
	}

	public static void SetFansEnough( int fansEnough ){
		PlayerPrefs.SetInt ("FansEnough", fansEnough );
	}

	public static bool GetFansEnough(){
		int result = PlayerPrefs.GetInt("FansEnough", 0);
		return result == 1;
	}

	public static void SetShowTask( int taskGuid ){
		PlayerPrefs.SetInt ("ShowTask", taskGuid );
	}
	public static bool GetShowTask(){
		int result = PlayerPrefs.GetInt("ShowTask", 0);
		return result == 1;
	}

    public static void SetNextGuidLevel()
    {
        // This shares the key with SetGuidLevel and moves to the next enum value by adding one;
        // from a missing key it stores 1.
        int currLevel = PlayerPrefs.GetInt("GuidLevel", 0);
        currLevel++;
        PlayerPrefs.SetInt("GuidLevel", currLevel);
    }

    public static bool GetOpenBgMusic()
    {
        int result = PlayerPrefs.GetInt("OpenBgMusic", 1);
        return result == 1;
    }

    public static void SetOpenSoundEffect(int i = 1)
    {
        PlayerPrefs.SetInt("OpenSoundEffect", i);
    }
    public static bool GetOpenSoundEffect()
    {
        int result = PlayerPrefs.GetInt("OpenSoundEffect", 1);
        return result == 1;
    }

    public static void SetNeedShowLeagueImage(int i)
    {
        PlayerPrefs.SetInt("GetNeedShowLeagueImage", i);
    }

    public static int GetNeedShowLeagueImage()
    {
        int result = PlayerPrefs.GetInt("GetNeedShowLeagueImage", 0);
        return result;
    }

    public static void SetSendNotification(int i = 1)
    {
        PlayerPrefs.SetInt("SendNotification", i);
    }
    public static bool GetSendNotification()
    {
        int result = PlayerPrefs.GetInt("SendNotification", 1);
        return result == 1;
    }
    public static bool IsRegistered()
    {
        // Registration is judged only by Tool's device id being non-empty.
        bool isNew = Tool.GetDeviceID() != string.Empty;
        return isNew;
    }

    public static bool IsFirstEnterLeague()
    {
        // GetString returns an empty string for a missing key, so this stays true until
        // SetHaveEnterLeague stores any text.
        bool isFirstEnterLeague = PlayerPrefs.GetString("isFirstEnterLeague") == string.Empty;
        return isFirstEnterLeague;
    }


    public static void SetHaveEnterLeague()
    {
        PlayerPrefs.SetString("isFirstEnterLeague", "false");
    }


    public static void SetFirstEnterLeagueGroup()
    {
        PlayerPrefs.SetString("isFirstEnterLeagueGroup", "false");
    }
    public static bool IsFirstEnterLeagueGroup()
    {
        bool isFirstEnterLeague = PlayerPrefs.GetString("isFirstEnterLeagueGroup") == string.Empty;
        return isFirstEnterLeague;
    }

    public static void ClearRegisterInfo()
    {
        // Registration is cleared by writing an empty token through SetRegisteredFlag.
        SetRegisteredFlag(string.Empty);
    }

    public static void SetShootVersion(int version)
    {
        PlayerPrefs.SetInt("ShootVersion", version);
    }

    public static void SetEnergyLimit(bool val)
    {
        PlayerPrefs.SetInt("EnergyLimit", val ? 1 : 0);
    }

    public static bool HaveSetEnergyLimit()
    {
        // -1 is the missing-key default, and SetEnergyLimit writes only 0 or 1, so -1 means never
        // set.
        int value = PlayerPrefs.GetInt("EnergyLimit", -1);
        return value != -1;
    }

    public static bool NeedEnergyLimit()
    {
        return true;
    }

    public static int GetShootVersion()
    {
        return 7;
    }

    public static bool HaveSetShootVersion()
    {
        bool isEquals = GetShootVersion() == -1;
        return !isEquals;
    }

    public static int GetGraphicsQuality()
    {
        return PlayerPrefs.GetInt("GraphicsQuality", 2);
    }

    public static void SetGraphicsQuality(int q)
    {
        PlayerPrefs.SetInt("GraphicsQuality", q);
    }

    public static uint GetEquipConfigVersion()
    {
        // The uint goes through an unchecked int cast and is cast back, so large values survive:
        // 3000000000 is stored as -1294967296 and read back as 3000000000.
        return (uint)PlayerPrefs.GetInt("EquipConfigVersion", 0);
    }

    public static void SetEquipConfigVersion(uint version)
    {
        PlayerPrefs.SetInt("EquipConfigVersion", (int)version);
    }

        /// <summary>
        /// 引导轮数
        /// </summary>
    public static void SetGuideRound(int i = 0)
    {
        PlayerPrefs.SetInt("GuildRound", i);
    }

        /// <summary>
        /// 引导轮数
        /// </summary>
    public static int GetGuideRound()
    {
        return PlayerPrefs.GetInt("GuildRound", 0);
    }

        /// <summary>
        /// 引导看使用技能结束
        /// </summary>
    public static bool GetMainViewUseSkillOver()
    {
        return PlayerPrefs.GetInt("GetMainViewUseSkillOver", 0) == 1;
    }

        /// <summary>
        /// 设置引导看使用技能
        /// </summary>
    public static void SetMainViewUseSkillOver()
    {
        PlayerPrefs.SetInt("GetMainViewUseSkillOver", 1);
    }

    public static void ResetMainViewUseSkillOver()
    {
        // This puts the skill-use guide back to unfinished, so GetMainViewUseSkillOver reads false
        // again.
        PlayerPrefs.SetInt("GetMainViewUseSkillOver", 0);
    }

    public static bool GetGoogleHaveBind()
    {
       // Without a default argument, GetInt returns 0 for a missing key, so an unbound account
       // reads false.
       return PlayerPrefs.GetInt("GoogleBindOver") == 1;
    }

    public static void SetGoogleHaveBind()
    {
        PlayerPrefs.SetInt("GoogleBindOver", 1);
    }

    public static void SetIsShowBindView()
    {
        PlayerPrefs.SetInt("ShowBindView", 1);
    }

    public static bool GetIsShowBindView()
    {
        return PlayerPrefs.GetInt("ShowBindView") == 1;
    }

    public static void SetAdsABTestConfig(bool IsHave)
    {
        // The result is stored as 1 or 0, and GetIsHaveADS treats only 1 as true.
        if (IsHave)
        {
            PlayerPrefs.SetInt("IsHaveAds", 1);
        }
        else
        {
            PlayerPrefs.SetInt("IsHaveAds", 0);
        }
    }

    public static bool GetIsHaveADS()
    {
       return PlayerPrefs.GetInt("IsHaveAds") == 1;
    }

    public static void SetSwitchAccount()
    {
        // Every guide and popup flag is set to its done value so the account skips the tutorial;
        // the guide level jumps straight to GuidLevel.Over.
        Archive.SetCompleteTask(1);
        Archive.SetSkillGuideOver();
        Archive.SetEquipGuideOver();
        Archive.SetGuidLevel(GuidLevel.Over);
        Archive.SetShowActivity(1);
        Archive.SetShowTask(1);
    }
}

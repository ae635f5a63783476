/*
 * Sends account requests to the game's external channel: a guest login carrying the device ID, a
 * profile load, and player-data requests for given ids. It also tracks whether the local profile
 * has arrived. Setting that flag to true makes Game push its cached messages.
 */
using System.Collections.Generic;
public class ProfilerManager : Singleton<ProfilerManager>
{
    private bool haveGetProfile = false;
    public bool HaveGetMyProfile
    {
        get
        {
            return haveGetProfile;
        }
        // Every assignment of true calls PushCachedMsg, even when the flag was already true.
        set
        {
            haveGetProfile = value;
            if(haveGetProfile)
            {
                Singleton<Game>.Instance.PushCachedMsg();
            }
        }
    }

    public void RequestMyLoginMsg()
    {
        var msg = new Pk2Proto.LoginMsg();
        msg.Type = "guest";
        msg.DeviceToken = Tool.GetDeviceID();
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }

    public void RequestMyProfile()
    {
        var msg = new Pk2Proto.LoadProfileMsg();
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }

    /// <summary>
    /// Each requested PLAYER_DATA kind is folded into one mask through GenPPBitMask. With no kinds
    /// passed, the mask stays 0.
    /// </summary>
    public void RequestPlayerData(IEnumerable<uint> ids, params PLAYER_DATA[] playdata)
    {
        var msg = new Pk2Proto.RequestPlayerDataMsg();

        uint requestMask = 0;
        foreach (var p in playdata)
        {
            Pk2Proto.LoadProfileMsg.GenPPBitMask(ref requestMask, p);
        }
        msg.Ids.AddRange(ids);
        msg.RequestMask = requestMask;

        Singleton<Game>.Instance.SendExternalMsg(msg);
    }

    public void RequestMyPlayerData(params PLAYER_DATA[] playdata)
    {
        // Nothing is sent until a login message has been stored, because its Id names the local
        // player.
        if(Singleton<DataCenter>.Instance.MyLoginMsg == null)
        {
            return;
        }

        var ids = new uint[] { Singleton<DataCenter>.Instance.MyLoginMsg.Id };
        RequestPlayerData(ids, playdata);
    }


}

// Stand-in for the game's server: the login server's answers, login and registration, profile and heartbeat.
using System;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>Players by device token.</summary>
        readonly Dictionary<string, PlayerData> players = new Dictionary<string, PlayerData>();
        uint nextId = 1;

        /// <summary>The fields that a profile carries, as LoadProfileMsg.SetPlayerData reads them.</summary>
        static uint ProfileMask(params PLAYER_DATA[] fields)
        {
            uint mask = 0;
            foreach (var f in fields)
                LoadProfileMsg.GenPPBitMask(ref mask, f);
            return mask;
        }

        static readonly uint profileMask = ProfileMask(PLAYER_DATA.PpNickname, PLAYER_DATA.PpHeadicon, PLAYER_DATA.PpGender,
            PLAYER_DATA.PpEnergy, PLAYER_DATA.PpEnergyRemainTime, PLAYER_DATA.PpFans, PLAYER_DATA.PpCoin, PLAYER_DATA.PpDiamond,
            PLAYER_DATA.PpIsRobot, PLAYER_DATA.PpPingLevel, PLAYER_DATA.PpDailyAward, PLAYER_DATA.PpGooglegamesid,
            PLAYER_DATA.PpNation, PLAYER_DATA.PpFacebookid, PLAYER_DATA.PpInviteFightTimes, PLAYER_DATA.PpCurrentCartasLevelid,
            PLAYER_DATA.PpLastCartasLevelid);

        // The login server names the game server, with the maintenance and version state (Upkeep.cs).
        void On(Session s, RequestGameserverMsg m)
        {
            s.Send(GameserverFor(m));
        }

        /// <summary>
        /// A known device token gets its own player back. Otherwise a nickname registers a new player
        /// (with a new token when none came); an empty or taken name is refused with LsLoginFailed.
        /// </summary>
        void On(Session s, LoginMsg m)
        {
            var reply = new LoginMsg { Type = m.Type, DeviceToken = m.DeviceToken, Nickname = m.Nickname };
            PlayerData player;
            if (!(m.DeviceToken != "" && players.TryGetValue(m.DeviceToken, out player)))
            {
                player = null;
                if (string.IsNullOrWhiteSpace(m.Nickname))
                    reply.Error = E_LOGIN_ERROR.LeNeedNickname;
                else if (players.Values.Any(p => p.Nickname == m.Nickname))
                    reply.Error = E_LOGIN_ERROR.LeInvalidName;
                else
                {
                    player = new PlayerData
                    {
                        Id = nextId++,
                        Nickname = m.Nickname,
                        Gender = m.Gender,
                        HeadIcon = m.HeadIcon,
                        GooglegamesId = m.GooglegamesId,
                        Energy = Win_Energy.MaxEnergy,
                        CoinCount = StartCoins,
                        Diamond = StartDiamonds,
                        Fans = StartFans,
                        PingLevel = E_PING_LEVEL.Epl5,
                        DailyAwards = new DailyAward(),
                    };
                    if (reply.DeviceToken == "")
                        reply.DeviceToken = Guid.NewGuid().ToString("N");
                    players[reply.DeviceToken] = player;
                    reply.IsNewUser = true;
                }
            }
            if (player == null)
            {
                reply.State = E_LOGIN_STATES.LsLoginFailed;
                s.Send(reply);
                return;
            }
            Relogin(s, player);
            player.IsOnline = true;
            s.Player = player;
            reply.Id = player.Id;
            reply.Nickname = player.Nickname;
            reply.Gender = player.Gender;
            reply.HeadIcon = player.HeadIcon;
            reply.GooglegamesId = player.GooglegamesId;
            s.Send(reply);
        }

        // State 1 tells the client that this connection has no player yet.
        void On(Session s, LoadProfileMsg m)
        {
            if (s.Player == null)
                s.Send(new LoadProfileMsg { State = 1 });
            else
            {
                s.Send(new LoadProfileMsg { BasicData = s.Player, DataMask = profileMask });
                if (!s.StatePushed)
                    PushState(s);
                s.StatePushed = true;
            }
        }

        void On(Session s, RequestPlayerDataMsg m)
        {
            foreach (var id in m.Ids)
            {
                var player = players.Values.FirstOrDefault(p => p.Id == id);
                if (player != null)
                    s.Send(new PushPlayerDataMsg { Data = player, PushMask = m.RequestMask });
            }
        }

        // The name the registration window offers: "Player" + the id the next player gets.
        void On(Session s, RequestDefaultUserName m)
        {
            s.Send(new RequestDefaultUserName { UserName = nextId.ToString() });
        }

        void On(Session s, HeartBeat m)
        {
            s.Send(new HeartBeatBack());
        }

        // The client's acknowledgement of the server's HeartBeatBack; nothing to answer.
        void On(Session s, HeartBeatBack m)
        {
        }
    }
}

// Stand-in for the game's server: what the main menu asks for, the player's stadiums and league group.
using System;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        // The highest stadium reached and the one reported before it; a new player is in the first. The client has its
        // own stadium table, so AllStadiumData is left out.
        readonly Dictionary<uint, LoadStadiumsMsg> stadiumsOf = new Dictionary<uint, LoadStadiumsMsg>();

        LoadStadiumsMsg StadiumsOf(PlayerData player)
        {
            LoadStadiumsMsg stadiums;
            if (!stadiumsOf.TryGetValue(player.Id, out stadiums))
                stadiumsOf[player.Id] = stadiums = new LoadStadiumsMsg { MaxStaNum = 1, PreStaNum = 1 };
            return stadiums;
        }

        // A rise since the last report shows once (VC_MainMenu compares the two).
        void On(Session s, LoadStadiumsMsg m)
        {
            if (s.Player == null)
                return;
            var stadiums = StadiumsOf(s.Player);
            s.Send(stadiums.Clone());
            stadiums.PreStaNum = stadiums.MaxStaNum;
        }

        // Every player is in the first league, so the group is all players, placed by fans; it settles each Monday, UTC.
        void On(Session s, LeagueGroupMsg m)
        {
            if (s.Player == null)
                return;
            var now = DateTime.UtcNow;
            var settle = now.Date.AddDays(((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7 + (now.DayOfWeek == DayOfWeek.Monday ? 7 : 0));
            var reply = new LeagueGroupMsg { LeagueLv = 1, LastLeagueLv = 1, MaxLeagueLv = 1, RemainSettleTime = (int)(settle - now).TotalSeconds };
            int place = 0;
            foreach (var p in players.Values.OrderByDescending(p => p.Fans).ThenBy(p => p.Id))
            {
                reply.Players.Add(new LeagueSameOfGroupPlayerData { UserId = p.Id, Place = ++place, Fans = (int)p.Fans, HeadIcon = p.HeadIcon, Nickname = p.Nickname });
                if (p == s.Player)
                    reply.CurrentPlace = place;
            }
            s.Send(reply);
        }
    }
}

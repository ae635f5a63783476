// Stand-in for the game's server: what the main menu asks for, the player's stadiums.
using System;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        // The highest stadium reached and the one reported before it. The client has its own stadium table, so
        // AllStadiumData is left out.
        readonly Dictionary<uint, LoadStadiumsMsg> stadiumsOf = new Dictionary<uint, LoadStadiumsMsg>();

        /// <summary>The stadium that fans reach: the last one whose FansRequirement they meet (the first asks for none).</summary>
        static uint StadiumOfFans(uint fans)
        {
            return (uint)Math.Max(1, Stadiums().Count(s => s.FansRequirement <= fans));
        }

        /// <summary>A player's stadiums, the highest reached following the player's fans; a new player has seen the one it starts in.</summary>
        LoadStadiumsMsg StadiumsOf(PlayerData player)
        {
            LoadStadiumsMsg stadiums;
            if (!stadiumsOf.TryGetValue(player.Id, out stadiums))
                stadiumsOf[player.Id] = stadiums = new LoadStadiumsMsg { MaxStaNum = StadiumOfFans(player.Fans), PreStaNum = StadiumOfFans(player.Fans) };
            stadiums.MaxStaNum = Math.Max(stadiums.MaxStaNum, StadiumOfFans(player.Fans));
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
    }
}

// Stand-in for the game's server: what the main menu asks for, the player's stadiums.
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
    }
}

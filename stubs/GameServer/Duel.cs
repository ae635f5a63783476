// Stand-in for the game's server: a match between two players, started by an accepted invite (Chat.cs).
using System.Collections.Generic;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>A match between two players: the invite it came from, the stadium, both sides' sessions (0: the inviter, 1: the responder).</summary>
        public class Duel
        {
            public string InviteId;
            public StadiumItem Stadium;
            public Session[] Sides = new Session[2];
            public int[] Score = new int[2];
            public int[] Shots = new int[2];
        }

        readonly Dictionary<uint, Duel> duelOf = new Dictionary<uint, Duel>();

        // Both players are sent to the stadium that both have opened.
        void StartDuel(InviteFightMsg invite, Session inviter, Session responder)
        {
            uint stadiumId = System.Math.Min(StadiumsOf(inviter.Player).MaxStaNum, StadiumsOf(responder.Player).MaxStaNum);
            var duel = new Duel { InviteId = invite.MessageId, Stadium = Stadiums()[(int)stadiumId - 1], Sides = new[] { inviter, responder } };
            foreach (var side in duel.Sides)
            {
                duelOf[side.Player.Id] = duel;
                side.Send(new StartInviteMatch { StadiumId = stadiumId });
            }
        }
    }
}

// Stand-in for the game's server: the beginner tutorial's end. The tutorial's rounds are played on the client's own
// local server (GuidSever); when the player leaves them for the main menu, the client reports the end, which the server
// keeps as the player's state. The client waits for no answer.
using System.Collections.Generic;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>The players (by Id) who have finished the beginner tutorial.</summary>
        readonly HashSet<uint> tutorialOver = new HashSet<uint>();

        public bool TutorialOver(uint playerId)
        {
            return tutorialOver.Contains(playerId);
        }

        void On(Session s, BeginnerTutorialOver m)
        {
            if (s.Player != null)
            {
                tutorialOver.Add(s.Player.Id);
            }
        }
    }
}

// Stand-in for the game's server: what it pushes once a player's profile is loaded, and the other requests of the start.
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        // After the profile (the client's equipment handler reads its gender) come the owned equipment and the chests;
        // the client asks for its chest record before it is connected, so the server sends it here.
        void PushState(Session s)
        {
            if (s.EquipConfigSent)
                PushEquip(s);
            s.Send(ChestConfig());
            s.Send(ChestsOf(s.Player));
            LoginAreas(s);
        }

        // A device that had registered before tells so after registering again; no answer is expected.
        void On(Session s, OldPlayerMsg m)
        {
        }

        // The ping times that the client reports as it quits; nothing to answer.
        void On(Session s, Pings m)
        {
        }
    }
}

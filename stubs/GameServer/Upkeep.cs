// Stand-in for the game's server: connection upkeep. The login server's maintenance and version answer, and the notice
// to a session whose account logs in elsewhere.
using System;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>The maintenance notice (GameServer option --maintain TEXT); while it is set, every client is told so.</summary>
        public string Maintain = "";

        /// <summary>
        /// The newest client version and the oldest one that may still play (options --cur-version V, --min-version V),
        /// and where the new version is (--new-version-url U); empty: no such version.
        /// </summary>
        public string CurVersion = "", MinVersion = "", NewVersionUrl = "";

        /// <summary>
        /// The login server's answer: the game server's address, with the maintenance notice and the client's version
        /// state: -1 for a version older than MinVersion (it must update), Connection.compatible_version for one older
        /// than CurVersion (it may update, unless it asked not to be told: NotUpVersion), else 0.
        /// </summary>
        PushGameserverMsg GameserverFor(RequestGameserverMsg m)
        {
            int state = 0;
            if (Older(m.Version, MinVersion))
                state = -1;
            else if (Older(m.Version, CurVersion) && !m.NotUpVersion)
                state = Connection.compatible_version;
            return new PushGameserverMsg
            {
                Server = "127.0.0.1",
                Port = GamePort.ToString(),
                Maintain = Maintain,
                VersionState = state,
                CurVersion = CurVersion,
                MinVersion = MinVersion,
                NewVersionUrl = NewVersionUrl,
            };
        }

        static bool Older(string version, string than)
        {
            return than != "" && new Version(version) < new Version(than);
        }

        /// <summary>A player who logs in on s is told on any other connection that he had (OpRelogin), which then closes.</summary>
        void Relogin(Session s, PlayerData player)
        {
            foreach (var other in Online())
            {
                if (other != s && other.Player == player)
                {
                    other.Send(new ReloginMsg());
                    other.Player = null;
                    other.Close();
                }
            }
        }
    }
}

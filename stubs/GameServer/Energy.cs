// Stand-in for the game's server: energy comes back a point at a time up to Win_Energy.MaxEnergy, with the time to
// the next point pushed; a refill fills it for 2 diamonds a point (Win_Energy). Matches spend it (the match's part).
using System.Collections.Generic;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>Seconds for one point of energy to come back.</summary>
        public int EnergySeconds = 600;
        public const uint RefillDiamondsPerPoint = 2;

        // When the next point comes (seconds since 1970), by player, while energy is below its maximum.
        readonly Dictionary<uint, long> nextEnergyOf = new Dictionary<uint, long>();
        System.Threading.Timer energyTimer;

        void InitEnergy()
        {
            energyTimer = new System.Threading.Timer(_ => { lock (state) EnergyTick(); }, null, 1000, 1000);
        }

        // The client starts its countdown only from a push of the time to the next point (DataCenter), not the profile.
        void LoginEnergy(Session s)
        {
            EnergyOf(s);
            Push(s, PLAYER_DATA.PpEnergy, PLAYER_DATA.PpEnergyRemainTime);
        }

        void EnergyTick()
        {
            foreach (var s in Online())
            {
                if (s.StatePushed)
                    EnergyOf(s);
            }
        }

        // Brings a player's energy up to now: points that came back are added, and whenever the time to the next point
        // starts or changes it is pushed with the energy.
        void EnergyOf(Session s)
        {
            var p = s.Player;
            long now = Now();
            long next;
            bool counting = nextEnergyOf.TryGetValue(p.Id, out next);
            if (p.Energy >= Win_Energy.MaxEnergy)
            {
                if (counting)
                {
                    nextEnergyOf.Remove(p.Id);
                    p.EnergyRemainTime = 0;
                    Push(s, PLAYER_DATA.PpEnergy, PLAYER_DATA.PpEnergyRemainTime);
                }
                return;
            }
            if (counting && now < next)
            {
                p.EnergyRemainTime = (uint)(next - now);
                return;
            }
            if (counting)
            {
                long points = 1 + (now - next) / EnergySeconds;
                p.Energy = (uint)System.Math.Min(Win_Energy.MaxEnergy, p.Energy + points);
                next += points * EnergySeconds;
            }
            else
                next = now + EnergySeconds;
            if (p.Energy >= Win_Energy.MaxEnergy)
            {
                nextEnergyOf.Remove(p.Id);
                p.EnergyRemainTime = 0;
            }
            else
            {
                nextEnergyOf[p.Id] = next;
                p.EnergyRemainTime = (uint)(next - now);
            }
            Push(s, PLAYER_DATA.PpEnergy, PLAYER_DATA.PpEnergyRemainTime);
        }

        void On(Session s, RefillEnergy m)
        {
            if (s.Player == null)
                return;
            var p = s.Player;
            uint missing = Win_Energy.MaxEnergy > p.Energy ? (uint)(Win_Energy.MaxEnergy - p.Energy) : 0;
            if (missing == 0 || !Spend(s, PLAYER_DATA.PpDiamond, missing * RefillDiamondsPerPoint))
                return;
            p.Energy = Win_Energy.MaxEnergy;
            EnergyOf(s);
            Push(s, PLAYER_DATA.PpEnergy, PLAYER_DATA.PpEnergyRemainTime);
        }
    }
}

// Stand-in for the game's server: what every job area shares. The item ids (ECSIndexes), a player's balances and
// their pushes, and the hooks by which each area's file joins the start and the login.
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using IndexType = Pk2Proto.ECSIndexes.Types.IndexType;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>Every item id the client may meet, in the order given out.</summary>
        readonly ECSIndexes ecs = new ECSIndexes();
        readonly Dictionary<uint, ECSIndexes.Types.secondIndex> ecsById = new Dictionary<uint, ECSIndexes.Types.secondIndex>();

        /// <summary>How a gain of each kind of item is applied to a player (and pushed); the areas add theirs in their Init hook.</summary>
        readonly Dictionary<IndexType, System.Action<Session, uint, int>> gainers = new Dictionary<IndexType, System.Action<Session, uint, int>>();

        /// <summary>A new player's coins, diamonds and fans (GameServer options --coins, --diamonds, --fans).</summary>
        public uint StartCoins, StartDiamonds, StartFans;

        // Each job area's file implements its hooks: Init* once at the start, Login* after a player's first profile on a connection,
        // FansChanged after the player's fans change.
        partial void InitMatch();
        partial void InitChat();
        partial void InitUpkeep();
        partial void InitTutorial();
        partial void InitStore();
        partial void InitEquip();
        partial void InitClub();
        partial void InitInfo();
        partial void InitMail();
        partial void LoginMatch(Session s);
        partial void LoginChat(Session s);
        partial void LoginStore(Session s);
        partial void LoginEquip(Session s);
        partial void LoginClub(Session s);
        partial void LoginInfo(Session s);
        partial void LoginMail(Session s);
        partial void FansChanged(Session s);

        void InitAreas()
        {
            Ecs(IndexType.Energy, 0);
            Ecs(IndexType.Coin, 0);
            Ecs(IndexType.Diamond, 0);
            Ecs(IndexType.LotteryChip, 0);
            gainers[IndexType.Energy] = (s, index, count) => Add(s, PLAYER_DATA.PpEnergy, count);
            gainers[IndexType.Coin] = (s, index, count) => Add(s, PLAYER_DATA.PpCoin, count);
            gainers[IndexType.Diamond] = (s, index, count) => Add(s, PLAYER_DATA.PpDiamond, count);
            InitChests();
            InitMatch();
            InitChat();
            InitUpkeep();
            InitTutorial();
            InitStore();
            InitEquip();
            InitClub();
            InitInfo();
            InitMail();
        }

        void LoginAreas(Session s)
        {
            s.Send(ecs);
            LoginMatch(s);
            LoginChat(s);
            LoginStore(s);
            LoginEquip(s);
            LoginClub(s);
            LoginInfo(s);
            LoginMail(s);
        }

        /// <summary>
        /// The global id of an item: (kind + 1) * 100000 + its index in its own table; a chest's is 30000 + its index
        /// (chest id * 100 + level), as the client's fixed chest ids (30301, 30501, 31101) are; the counted ones (coins,
        /// diamonds, energy, lottery chips) are 10001 on in that order, as the client's fixed coins (10001, Win_LeagueReward)
        /// and diamonds (10002, Win_SecureAccount) are. An id met for the first time joins the list, which then goes again
        /// to every player online.
        /// </summary>
        public uint Ecs(IndexType type, uint index)
        {
            uint id = type == IndexType.ChestDrop ? 30000 + index
                : type >= IndexType.Coin && type <= IndexType.LotteryChip ? 10001 + (uint)(type - IndexType.Coin)
                : ((uint)type + 1) * 100000 + index;
            if (!ecsById.ContainsKey(id))
            {
                var entry = new ECSIndexes.Types.secondIndex { GlobalId = id, Index = index, IndexType = type };
                ecsById[id] = entry;
                ecs.Indexes.Add(entry);
                foreach (var online in Online())
                    online.Send(ecs);
            }
            return id;
        }

        /// <summary>The kind and index of a global id, or null.</summary>
        public ECSIndexes.Types.secondIndex EcsEntry(uint globalId)
        {
            ECSIndexes.Types.secondIndex entry;
            return ecsById.TryGetValue(globalId, out entry) ? entry : null;
        }

        /// <summary>Gives count of an item by its global id, through its kind's gainer.</summary>
        public void Give(Session s, uint globalId, int count)
        {
            var entry = EcsEntry(globalId);
            System.Action<Session, uint, int> gain;
            if (entry == null || !gainers.TryGetValue(entry.IndexType, out gain))
                Log("nothing gives item " + globalId);
            else
                gain(s, entry.Index, count);
        }

        /// <summary>Takes cost coins or diamonds when the player has them, and pushes the balance; false when too few.</summary>
        public bool Spend(Session s, PLAYER_DATA currency, uint cost)
        {
            var p = s.Player;
            uint have = currency == PLAYER_DATA.PpCoin ? p.CoinCount : currency == PLAYER_DATA.PpDiamond ? p.Diamond : p.Energy;
            if (have < cost)
                return false;
            Add(s, currency, -(int)cost);
            return true;
        }

        /// <summary>Adds to a counted field of the player (coins, diamonds, energy, fans) and pushes it.</summary>
        public void Add(Session s, PLAYER_DATA field, int count)
        {
            var p = s.Player;
            switch (field)
            {
                case PLAYER_DATA.PpCoin: p.CoinCount = (uint)System.Math.Max(0, p.CoinCount + count); break;
                case PLAYER_DATA.PpDiamond: p.Diamond = (uint)System.Math.Max(0, p.Diamond + count); break;
                case PLAYER_DATA.PpEnergy: p.Energy = (uint)System.Math.Max(0, p.Energy + count); break;
                case PLAYER_DATA.PpFans: p.Fans = (uint)System.Math.Max(0, p.Fans + count); break;
            }
            Push(s, field);
            if (field == PLAYER_DATA.PpFans)
                FansChanged(s);
        }

        /// <summary>Pushes the named fields of the session's player to its client, as PushPlayerDataMsg with their mask bits.</summary>
        public void Push(Session s, params PLAYER_DATA[] fields)
        {
            s.Send(new PushPlayerDataMsg { Data = s.Player, PushMask = ProfileMask(fields) });
        }

        /// <summary>The connections whose player is logged in.</summary>
        public IEnumerable<Session> Online()
        {
            lock (sessions)
                return sessions.Where(x => x.Player != null).ToArray();
        }

        /// <summary>The connection of a player who is online, or null.</summary>
        public Session SessionOf(uint playerId)
        {
            return Online().LastOrDefault(x => x.Player.Id == playerId);
        }

        /// <summary>Seconds since 1970, UTC, as TimeHelper.utcNow counts.</summary>
        public static long Now()
        {
            return (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
        }

        /// <summary>A player by id, or null.</summary>
        public PlayerData PlayerById(uint playerId)
        {
            return players.Values.FirstOrDefault(p => p.Id == playerId);
        }
    }
}

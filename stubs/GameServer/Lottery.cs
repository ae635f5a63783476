// Stand-in for the game's server: the prize wheels (ordinary: lottery chips, a free spin a day after a video, or a
// task wheel's spin; gem: diamonds) and each player's lottery chips.
using System;
using System.Collections.Generic;
using Pk2Proto;
using IndexType = Pk2Proto.ECSIndexes.Types.IndexType;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>A spin of the ordinary wheel costs 100 lottery chips, one of the gem wheel 10 diamonds (GemButtonScript).</summary>
        public const int OrdinarySpinChips = 100;
        public const uint GemSpinDiamonds = 10;

        // The ordinary wheel's slots are 1..8 and the gem wheel's 16..23, as TurntableController places them.
        readonly LoteryAllInfoMsg wheels = new LoteryAllInfoMsg { OridinaryLotery = new LoteryInfo(), GemLotery = new LoteryInfo() };
        readonly Dictionary<uint, PlayerChipInfo> chipsOf = new Dictionary<uint, PlayerChipInfo>();
        // The day (seconds since 1970, UTC, at midnight) whose free spin was last given, by player.
        readonly Dictionary<uint, long> freeSpinDayOf = new Dictionary<uint, long>();
        readonly Random wheelRandom = new Random();

        void InitLottery()
        {
            uint coin = Ecs(IndexType.Coin, 0), diamond = Ecs(IndexType.Diamond, 0);
            var ordinary = new[]
            {
                Tuple.Create("small_coin_pack", coin, 200), Tuple.Create("small_diamond_pack_1", diamond, 2),
                Tuple.Create("small_coin_pack", coin, 300), Tuple.Create("small_diamond_pack_2", diamond, 5),
                Tuple.Create("big_coin_pack", coin, 1000), Tuple.Create("small_diamond_pack_1", diamond, 3),
                Tuple.Create("small_coin_pack", coin, 500), Tuple.Create("big_diamond_pack", diamond, 10),
            };
            var gem = new[]
            {
                Tuple.Create("big_diamond_pack", diamond, 20), Tuple.Create("big_coin_pack", coin, 2000),
                Tuple.Create("small_diamond_pack_2", diamond, 12), Tuple.Create("big_coin_pack", coin, 5000),
                Tuple.Create("big_diamond_pack", diamond, 30), Tuple.Create("big_coin_pack", coin, 3000),
                Tuple.Create("big_diamond_pack", diamond, 50), Tuple.Create("big_coin_pack", coin, 10000),
            };
            for (int i = 0; i < 8; i++)
            {
                wheels.OridinaryLotery.Items.Add(new LoteryItem { Id = 1 + i, ItemType = ordinary[i].Item1, GlobalId = (int)ordinary[i].Item2, Count = ordinary[i].Item3 });
                wheels.GemLotery.Items.Add(new LoteryItem { Id = 16 + i, ItemType = gem[i].Item1, GlobalId = (int)gem[i].Item2, Count = gem[i].Item3 });
            }
            gainers[IndexType.LotteryChip] = (s, index, count) =>
            {
                var chips = LotteryOf(s.Player);
                chips.Count = Math.Max(0, chips.Count + count);
                s.Send(chips);
            };
        }

        PlayerChipInfo LotteryOf(PlayerData player)
        {
            PlayerChipInfo chips;
            if (!chipsOf.TryGetValue(player.Id, out chips))
                chipsOf[player.Id] = chips = new PlayerChipInfo { Id = (int)Ecs(IndexType.LotteryChip, 0) };
            long now = Now();
            long today = now - now % (24 * 3600);
            long day;
            if (!freeSpinDayOf.TryGetValue(player.Id, out day) || day < today)
            {
                freeSpinDayOf[player.Id] = today;
                chips.FreeTimes = 1;
            }
            return chips;
        }

        void LoginLottery(Session s)
        {
            s.Send(wheels);
            s.Send(LotteryOf(s.Player));
        }

        void On(Session s, PlayerChipInfo m)
        {
            if (s.Player != null)
                s.Send(LotteryOf(s.Player));
        }

        // The ordinary wheel takes the day's free spin first, then a task wheel's spin, then chips; the gem wheel
        // takes diamonds. The prize is drawn from the wheel's slots and given; too little refuses the spin.
        void On(Session s, LoteryMsg m)
        {
            if (s.Player == null)
                return;
            var chips = LotteryOf(s.Player);
            bool paid;
            LoteryInfo wheel;
            if (m.LoteryType == LoteryType.OridinaryLotery)
            {
                wheel = wheels.OridinaryLotery;
                paid = true;
                if (chips.FreeTimes > 0)
                    chips.FreeTimes--;
                else if (chips.OtherFreeTimes > 0)
                    chips.OtherFreeTimes--;
                else if (chips.Count >= OrdinarySpinChips)
                    chips.Count -= OrdinarySpinChips;
                else
                    paid = false;
            }
            else
            {
                wheel = wheels.GemLotery;
                paid = Spend(s, PLAYER_DATA.PpDiamond, GemSpinDiamonds);
            }
            if (!paid)
            {
                s.Send(new LoteryMsg { LoteryType = m.LoteryType, Success = false });
                return;
            }
            var prize = wheel.Items[wheelRandom.Next(wheel.Items.Count)];
            Give(s, (uint)prize.GlobalId, prize.Count);
            s.Send(new LoteryMsg { LoteryType = m.LoteryType, Success = true, Id = prize.GlobalId, Count = prize.Count, ShowID = prize.Id });
            s.Send(chips);
        }
    }
}

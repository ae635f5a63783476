// Stand-in for the game's server: each player's three tasks, their progress from the matches, their rewards (gold balls
// and task points) and the reward cubes that the gold balls open (GameRewardView), won by the match reward mail.
using System;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using IndexType = Pk2Proto.ECSIndexes.Types.IndexType;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>The task kinds whose progress the client reports (TaskOnCompleting); TaskId is the place + 1.</summary>
        static readonly TaskType[] taskKinds =
        {
            TaskType.InBallDeadSpace, TaskType.InBallHigh, TaskType.InBallPost,
            TaskType.WinOnlyDropBall, TaskType.WinOnlyCurveBall, TaskType.WinOnlyStraightBall,
        };

        /// <summary>Task points that turn the task wheel (Win_TaskReward's MaxToalEXP); a changed task costs 10 diamonds after the day's free one.</summary>
        const uint TaskWheelPoints = 300;
        const uint ChangeTaskDiamonds = 10;
        /// <summary>A task slot waits this long after its reward before the next task starts; a video ends the wait.</summary>
        public int TaskWaitSeconds = 1800;

        static AllTaskInfo TaskCatalogue()
        {
            var all = new AllTaskInfo();
            for (int i = 0; i < taskKinds.Length; i++)
            {
                // Title and detail are text keys; each task has three steps, harder and richer in turn.
                string key = taskKinds[i].ToString();
                var info = new TaskInfo { TaskId = i + 1, TextTitle = key, TextDetail = key, GuidType = i + 1 };
                for (int step = 1; step <= 3; step++)
                    info.Tasks.Add(new Tasks { Value = 2 * step - 1, GoldBall = step, TaskPoint = 50 + 50 * step });
                all.TaskInfo.Add(info);
            }
            return all;
        }

        readonly AllTaskInfo taskCatalogue = TaskCatalogue();
        readonly Dictionary<uint, UserTaskInfo> tasksOf = new Dictionary<uint, UserTaskInfo>();
        // When each slot's wait ends (seconds since 1970), by player.
        readonly Dictionary<uint, long[]> taskWaitOf = new Dictionary<uint, long[]>();
        readonly Random taskRandom = new Random();

        UserTaskInfo TasksOf(PlayerData player)
        {
            UserTaskInfo info;
            if (!tasksOf.TryGetValue(player.Id, out info))
            {
                info = new UserTaskInfo { UsesrId = player.Id, DailyFirst = true };
                for (int slot = 0; slot < 3; slot++)
                    info.AllTask.Add(new UserTask { TaskId = slot + 1, TaskIndex = 1 });
                tasksOf[player.Id] = info;
                taskWaitOf[player.Id] = new long[3];
            }
            // The day's free change comes back each day, UTC.
            long now = Now();
            if (info.LastChangeTaskTime < now - now % (24 * 3600))
                info.DailyFirst = true;
            var wait = taskWaitOf[player.Id];
            for (int slot = 0; slot < 3; slot++)
                info.AllTask[slot].RemainTime = (int)Math.Max(0, wait[slot] - now);
            return info;
        }

        void LoginTasks(Session s)
        {
            s.Send(taskCatalogue);
            s.Send(TasksOf(s.Player));
            s.Send(gameRewardConfig);
        }

        /// <summary>Adds count to each running task of this kind (the match calls it too), and sends the tasks.</summary>
        public void TaskProgress(Session s, TaskType kind, int count)
        {
            var info = TasksOf(s.Player);
            foreach (var task in info.AllTask)
            {
                if (task.RemainTime > 0 || taskKinds[task.TaskId - 1] != kind)
                    continue;
                int value = taskCatalogue.TaskInfo[task.TaskId - 1].Tasks[task.TaskIndex - 1].Value;
                task.CompleteTask = Math.Min(value, task.CompleteTask + count);
            }
            s.Send(info);
        }

        // The tasks open at 500 fans (VC_MainMenu shows their button from there); before, a match's report counts for none.
        void On(Session s, TaskOnCompleting m)
        {
            if (s.Player != null && m.Count > 0)
                TaskProgress(s, m.OnCompletingTask, s.Player.Fans >= 500 ? (int)m.Count : 0);
        }

        // A slot's task is replaced by another kind that no slot has: free while the slot waits (after a video) or
        // as the day's first change, else for diamonds.
        void On(Session s, ChangeTask m)
        {
            if (s.Player == null || m.ChangedIndex < 1 || m.ChangedIndex > 3)
                return;
            var info = TasksOf(s.Player);
            int slot = m.ChangedIndex - 1;
            var task = info.AllTask[slot];
            bool ok = task.RemainTime > 0 || info.DailyFirst || Spend(s, PLAYER_DATA.PpDiamond, ChangeTaskDiamonds);
            if (ok)
            {
                if (task.RemainTime <= 0)
                {
                    info.DailyFirst = false;
                    info.LastChangeTaskTime = (uint)Now();
                }
                taskWaitOf[s.Player.Id][slot] = 0;
                NewTask(info, slot);
                info = TasksOf(s.Player);
            }
            var reply = new ChangeTask { ChangedIndex = m.ChangedIndex, Success = ok };
            reply.AllTask.Add(info.AllTask);
            s.Send(reply);
            s.Send(info);
        }

        void NewTask(UserTaskInfo info, int slot)
        {
            var free = Enumerable.Range(1, taskKinds.Length).Where(id => info.AllTask.All(t => t.TaskId != id)).ToList();
            var task = info.AllTask[slot];
            task.TaskId = free[taskRandom.Next(free.Count)];
            task.TaskIndex = Math.Min(3, info.CompleteTotalCount / 3 + 1);
            task.CompleteTask = 0;
            task.GetReward = false;
        }

        // A slot's wait ran out on the client; the tasks go again with the times the server counts.
        void On(Session s, ReloadTaskMsg m)
        {
            if (s.Player != null)
                s.Send(TasksOf(s.Player));
        }

        /// <summary>Gold balls won by tasks and not yet kicked at the reward cubes, by player.</summary>
        readonly Dictionary<uint, GameRewardRound> rewardRoundOf = new Dictionary<uint, GameRewardRound>();

        class GameRewardRound
        {
            public int Balls;
            public int Extra;
            public bool Doubled;
            public readonly List<Attachment> Won = new List<Attachment>();
        }

        GameRewardRound RoundOf(PlayerData player)
        {
            GameRewardRound round;
            if (!rewardRoundOf.TryGetValue(player.Id, out round))
                rewardRoundOf[player.Id] = round = new GameRewardRound();
            return round;
        }

        // A finished task gives its gold balls (a new round of reward cubes) and its task points (the first three
        // tasks 100 each, as VC_Task shows), and the slot waits for its next task.
        void On(Session s, GetTaskReward m)
        {
            if (s.Player == null || m.TaskIndex < 1 || m.TaskIndex > 3)
                return;
            var info = TasksOf(s.Player);
            int slot = m.TaskIndex - 1;
            var task = info.AllTask[slot];
            var step = taskCatalogue.TaskInfo[task.TaskId - 1].Tasks[task.TaskIndex - 1];
            if (task.RemainTime > 0 || task.CompleteTask < step.Value)
                return;
            info.TotalEXP += (uint)(info.CompleteTotalCount >= 3 ? step.TaskPoint : 100);
            info.CompleteTotalCount++;
            rewardRoundOf[s.Player.Id] = new GameRewardRound { Balls = step.GoldBall };
            NewTask(info, slot);
            taskWaitOf[s.Player.Id][slot] = Now() + TaskWaitSeconds;
            s.Send(new GetTaskReward { GoldCount = step.GoldBall, MaxStadium = m.MaxStadium, TaskId = task.TaskId, TaskIndex = m.TaskIndex });
            s.Send(TasksOf(s.Player));
        }

        // The task wheel: its points turn into one free spin of the ordinary prize wheel, which LotteryGetFreeTimes
        // (sent right after) reports.
        void On(Session s, ZhuanPanReward m)
        {
            if (s.Player == null)
                return;
            var info = TasksOf(s.Player);
            if (info.TotalEXP < TaskWheelPoints)
                return;
            info.TotalEXP -= TaskWheelPoints;
            LotteryOf(s.Player).OtherFreeTimes = 1;
        }

        void On(Session s, LotteryGetFreeTimes m)
        {
            if (s.Player != null)
                s.Send(LotteryOf(s.Player));
        }

        // The reward cubes: doubling costs the same at every stadium; a kick after the balls run out costs more each time.
        readonly GameRewardConfig gameRewardConfig = RewardConfig();

        static GameRewardConfig RewardConfig()
        {
            var config = new GameRewardConfig();
            for (int stadium = 1; stadium <= 20; stadium++)
                config.NeedDiamond.Add(20);
            config.ExtraCostDiamond.Add(new uint[] { 5, 10, 20, 30, 40, 50 });
            return config;
        }

        // What a cube holds: coins, diamonds or an energy point, drawn.
        Attachment DrawCube()
        {
            int roll = taskRandom.Next(10);
            if (roll < 6)
                return new Attachment { GlobalId = Ecs(IndexType.Coin, 0), Count = 50 * (1 + taskRandom.Next(4)) };
            if (roll < 9)
                return new Attachment { GlobalId = Ecs(IndexType.Diamond, 0), Count = 2 + taskRandom.Next(4) };
            return new Attachment { GlobalId = Ecs(IndexType.Energy, 0), Count = 1 };
        }

        // A kick takes a gold ball, or the next extra price in diamonds, and wins what the cube holds. ShowReward only
        // shows what an unkicked cube held, as the view leaves.
        void On(Session s, GetGameReward m)
        {
            if (s.Player == null)
                return;
            var round = RoundOf(s.Player);
            var cube = DrawCube();
            var reply = new GetGameReward { ShowReward = m.ShowReward, RewardId = cube.GlobalId, RewardCount = cube.Count, ExtraGdCount = -1 };
            if (!m.ShowReward)
            {
                if (round.Balls > 0)
                    round.Balls--;
                else if (round.Extra < gameRewardConfig.ExtraCostDiamond.Count && Spend(s, PLAYER_DATA.PpDiamond, gameRewardConfig.ExtraCostDiamond[round.Extra]))
                    round.Extra++;
                else
                    return;
                reply.IsDouble = round.Doubled;
                round.Won.Add(cube);
                if (round.Balls == 0 && round.Extra < gameRewardConfig.ExtraCostDiamond.Count)
                    reply.ExtraGdCount = round.Extra;
            }
            reply.RemianGdCount = round.Balls;
            s.Send(reply);
        }

        // Doubling, once a round, doubles what the round wins.
        void On(Session s, DoubleGameRewardMsg m)
        {
            if (s.Player == null)
                return;
            var round = RoundOf(s.Player);
            bool ok = !round.Doubled && Spend(s, PLAYER_DATA.PpDiamond, gameRewardConfig.NeedDiamond[0]);
            if (ok)
                round.Doubled = true;
            s.Send(new DoubleGameRewardMsg { Succeeded = ok });
        }

        // Leaving the cubes: gold balls not kicked are kicked for the player, and what the round won comes as a match
        // reward mail (its title and content are the text keys of the kind); energy, which a mail can't show or report
        // (VC_EmailContent, EmailAttachContent), is given at once, as GameRewardView showed it.
        void On(Session s, SendGameRewardMail m)
        {
            if (s.Player == null)
                return;
            var round = RoundOf(s.Player);
            for (; round.Balls > 0; round.Balls--)
                round.Won.Add(DrawCube());
            var won = new List<Attachment>();
            foreach (var cube in round.Won)
            {
                int count = cube.Count * (round.Doubled ? 2 : 1);
                if (EcsEntry(cube.GlobalId).IndexType == IndexType.Energy)
                {
                    Give(s, cube.GlobalId, count);
                    continue;
                }
                var same = won.FirstOrDefault(c => c.GlobalId == cube.GlobalId);
                if (same != null)
                    same.Count += count;
                else
                    won.Add(new Attachment { GlobalId = cube.GlobalId, Count = count });
            }
            rewardRoundOf.Remove(s.Player.Id);
            if (won.Count > 0)
                SendMail(s.Player.Id, "match_reward", "match_reward", "match_reward", won);
        }
    }
}

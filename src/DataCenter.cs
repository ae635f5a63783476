/*
 * Holds the client's shared game state (own and opponent profiles, attributes, fatigue, stadium,
 * task, league and club data, and several countdowns) and keeps it current from incoming messages.
 * ReciveMessage switches on the opcode, stores or merges each payload, and often re-broadcasts a
 * ClientInnerMsg through MessageDispatcher so views can refresh. OnRenderUpdate must be called
 * every frame; it ticks the second-based countdowns once per accumulated second, while a Timer
 * drives the league-reward countdown separately. Initial must run before RecordEvent, because it
 * fills the event-to-token map and starts the Adjust SDK. The query helpers read the league
 * configuration and opponent profile that those messages filled in.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Pk2Proto;
using System.IO;
using System.Linq;
using com.adjust.sdk;
using DG.Tweening;
using UnityEngine;

public class DataCenter : Singleton<DataCenter>, IGameMessageReceiver
{
	public LoginMsg MyLoginMsg;

	/// <summary>
	/// Backing field for MyPlayerMsg; it is replaced with the profile object held by
	/// Player.GetMyPlayer() whenever a push or profile load arrives.
	/// </summary>
	private LoadProfileMsg myPlayerMsg;
	/// <summary>
	/// 自己的玩家信息
	/// </summary>
	public LoadProfileMsg MyPlayerMsg
	{
		get { return myPlayerMsg; }
		set { myPlayerMsg = value; }
	}
	public bool male
	{
		// Reads MyPlayerMsg without a null check, so it must only be used after a profile has been
		// loaded.
		get { return MyPlayerMsg.BasicData.Gender == "male"; }
	}
	/// <summary>
	/// 对手的是否是男人。
	/// </summary>
	public bool OppIsMale
	{
		get { return OppPlayerMsg.BasicData.Gender == "male"; }
	}

	/// <summary>
	/// Stored for other code to read; no opcode handled here assigns it.
	/// </summary>
	public LoadSkillMsg MyLoadSkillMsg;

	/// <summary>
	/// 对手的玩家信息
	/// </summary>
	public LoadProfileMsg OppPlayerMsg;

	/// <summary>
	/// 自己前一回合的疲劳值
	/// </summary>
	float preTurnMyTiredValue;
	/// <summary>
	/// Current fatigue, changed only through the MyTiredValue setter so that clamping and
	/// notifications happen together.
	/// </summary>
	float myTiredValue;

	/// <summary>
	/// Full energy level; a pushed Energy equal to this value stops the energy countdown.
	/// </summary>
	public int myTotalHealthPoint = 15;

	/// <summary>
	/// Seconds left until the next energy refill, set from pushed player data and reduced by one
	/// per second in OnRenderUpdate down to zero.
	/// </summary>
	public float countdown
	{
		get;
		set;
	}
	/// <summary>
	/// 对手前一回合的疲劳值
	/// </summary>
	float preTurnOppTiredValue;
	/// <summary>
	/// Opponent fatigue, changed only through the OppTiredValue setter, which clamps it and records
	/// it in the opponent configuration.
	/// </summary>
	float oppTiredValue;

	/// <summary>
	/// Starts at 1 and is used both as a stadium Id in GetCurrentStadiumInfo and, minus one, as a
	/// list position when a round finishes, so stadiums are expected to be listed in Id order from
	/// 1.
	/// </summary>
	public int enterStadiumId = 1;
	public bool IsHome = true;

	public bool isShowLeague;

	public int enterFee;
	public int awards;

	public bool isShowNotification = true;

	public int MaxStaNum;
	public int preStadium;

	public bool isOpenEmotion = false;

	public AllTaskInfo allTaskInfo;
	public UserTaskInfo userTaskInfo;

	/// <summary>
	/// One shared instance returned by both MyAttributes and OppAttributes whenever real data is
	/// missing; the LocalTest branches overwrite its fields in place, so both properties then hand
	/// back the same modified object.
	/// </summary>
	readonly FinalAttr defaultAttribility = new FinalAttr()
	{
		Power = 10,
		LeftCurl = 0,
		RightCurl = 0,
		BallHolding = 0,
		Diving = 0,
		Elevation = 0,
		Endurance = 0,
		InitialPassion = 0,
		PassionIncrease = 0,
		SideStep = 0,
	};

	/// <summary>
	/// Fixed attributes handed out for every beginner in place of the server's values.
	/// </summary>
	readonly FinalAttr beginnerAttribility = new FinalAttr()
	{
		Power = 15,
		Reaction = 0,
		Accuracy = 80,
		LeftCurl = 10,
		RightCurl = 0,
		Elevation = 0,
		SideStep = 0,
		Diving = 0,
		BallHolding = 80,
		Endurance = 0,
		PassionIncrease = 0,
		InitialPassion = 10
	};

	/// <summary>
	/// 我的属性
	/// </summary>
	public FinalAttr MyAttributes
	{
		get
		{
			// Beginners always get the fixed beginner set, whatever profile has loaded; the other
			// branches apply only to regular players.
			if (!Singleton<Game>.Instance.IsBeginner)
			{
				if (Constants.LocalTest)
				{
					defaultAttribility.Diving = 0;
					defaultAttribility.Power = 0;
					defaultAttribility.LeftCurl = 0;
					defaultAttribility.RightCurl = 0;
					defaultAttribility.Elevation = 0;

					defaultAttribility.Power = 0;
					defaultAttribility.Accuracy = 0;
					defaultAttribility.BallHolding = 0;
					defaultAttribility.LeftCurl = 0;
					defaultAttribility.RightCurl = 0;
					defaultAttribility.Elevation = 0;
					return defaultAttribility;
				}

				// Any missing link in the profile chain falls back to the shared default
				// attributes instead of throwing.
				if (myPlayerMsg == null || myPlayerMsg.BasicData == null || myPlayerMsg.BasicData.Attributes == null)
				{
					return defaultAttribility;
				}
				return myPlayerMsg.BasicData.Attributes;
			}
			else
			{
				return beginnerAttribility;
			}

		}

	}
	/// <summary>
	/// 对手的属性
	/// </summary>
	public FinalAttr OppAttributes
	{
		get
		{
			// A missing opponent profile yields the shared defaults; in local test mode those
			// defaults are first overwritten with the values below.
			if (OppPlayerMsg == null || OppPlayerMsg.BasicData == null || OppPlayerMsg.BasicData.Attributes == null)
			{
				if (Constants.LocalTest)
				{
					defaultAttribility.Diving = 1000;
					defaultAttribility.Power = 0;
					defaultAttribility.LeftCurl = 0;
					defaultAttribility.RightCurl = 0;
					defaultAttribility.Elevation = 0;

					defaultAttribility.Power = 0;
					defaultAttribility.Accuracy = 0;
					defaultAttribility.BallHolding = 0;
					defaultAttribility.LeftCurl = 0;
					defaultAttribility.RightCurl = 0;
					defaultAttribility.Elevation = 0;
				}
				return defaultAttribility;
			}
			return OppPlayerMsg.BasicData.Attributes;
		}
	}


	/// <summary>
	/// Linear search of the loaded stadium list by Id; returns null when enterStadiumId matches no
	/// entry or no stadium data has arrived yet.
	/// </summary>
	public StadiumItem GetCurrentStadiumInfo()
	{
		foreach (var info in AllStadiumsData.Stadiums)
		{
			if (info.Id == enterStadiumId) return info;
		}
		return null;
	}

	/// <summary>
	/// Looks up the configuration for the player's current league level; returns 0 when
	/// OpLeagueConfig has not arrived or the level is unknown.
	/// </summary>
	public float GetLeagueRewardBenefit()
	{
		LeagueData data = leagueInfoList.Find((o) =>
		{
			return o.LeagueLv == playerLeagueLevel;
		});
		if (data != null)
		{
			return data.ChestRewardBuff;
		}

		return 0;
	}

	/// <summary>
	/// Returns the configured name as stored, not a localized string, and string.Empty when the
	/// level is not found; the overload taking a level localizes and returns null instead.
	/// </summary>
	public string GetLeagueName()
	{
		LeagueData data = leagueInfoList.Find((o) =>
		{
			return o.LeagueLv == playerLeagueLevel;
		});
		if (data != null)
		{
			return data.Name;
		}

		return string.Empty;
	}

	/// <summary>
	/// Single entry point for server and internal messages; each case updates the matching fields
	/// and usually dispatches a client message so listeners can react after the state is already in
	/// place.
	/// </summary>
	public void ReciveMessage(IMessage message)
	{
		OPCODE_GAME opcode = message.OpCode();
		switch (opcode)
		{
			case OPCODE_GAME.OpAllTaskInfo:
				AllTaskInfo taskInfoMsg = message as AllTaskInfo;
				allTaskInfo = taskInfoMsg;
				break;


			case OPCODE_GAME.OpUserTaskInfo:
				UserTaskInfo userTaskMsg = message as UserTaskInfo;
				userTaskInfo = userTaskMsg;
				// allTaskInfo must already have arrived, because each user task is matched to its
				// definition by position TaskId - 1, and to a stage by TaskIndex - 1, so both ids
				// are 1-based.
				for (int i = 0; i < userTaskInfo.AllTask.Count; i++)
				{
					UserTask data = userTaskInfo.AllTask[i];
					TaskInfo taskinfo = allTaskInfo.TaskInfo[data.TaskId - 1];
					// On the first task message, tasks that are already complete are only
					// recorded, so no popup appears for progress made before this session.
					if (firstEnter)
					{
						if (data.RemainTime <= 0 && data.CompleteTask >= taskinfo.Tasks[data.TaskIndex - 1].Value)
						{
							completeTaskList.Add(taskinfo.TaskId);
						}

					}
					// A task counts as complete when its time is up and its progress meets the
					// current stage's target; for example RemainTime 0, CompleteTask 5 and a
					// target of 5 qualifies. completeTaskList makes each task trigger at most
					// once.
					if (data.RemainTime <= 0 && data.CompleteTask >= taskinfo.Tasks[data.TaskIndex - 1].Value && !completeTaskList.Contains(data.TaskId))
					{
						completeTaskList.Add(data.TaskId);
						// After the first message, the first newly completed task stores its title
						// in taskName and instantiates the TaskChallenge popup, then the loop
						// stops; later completions are picked up by the next task message.
						if (!firstEnter)
						{
							taskName = taskinfo.TextTitle;
							GameObject challengetask = ResourceManager.Instance.Load<GameObject>("TaskChallenge");
							GameObject challetask = GameObject.Instantiate(challengetask);
							break;
						}
					}
				}

				// Cleared after the first message is handled, so only that message takes the
				// silent recording path.
				firstEnter = false;
				break;
			case OPCODE_GAME.OpLeageCoinAward:
				LeagueCoinAward coinAwardMsg = message as LeagueCoinAward;
				LastGetLeagueRewardTime = coinAwardMsg.LastSettleTime;
				NextGetLeagueRewardRemainTime = coinAwardMsg.NextSettleRemainTime;
				// This repeating one-second timer counts NextGetLeagueRewardRemainTime down
				// through ShowLeagueReward. Any earlier timer is cancelled before a new one is
				// registered.
				if (timer != null)
					timer.Cancel();
				timer = Timer.Register(1f, () => { ShowLeagueReward(); }, null, null, true);
				break;
			// Same handling as OpLeageCoinAward, but the settle times come from the
			// LeagueCoinAward nested in the reward reply.
			case OPCODE_GAME.OpGetLeagueReward:
				GetLeagueReward msg4 = (GetLeagueReward)message as GetLeagueReward;
				LastGetLeagueRewardTime = msg4.LeagueCoinAward.LastSettleTime;
				NextGetLeagueRewardRemainTime = msg4.LeagueCoinAward.NextSettleRemainTime;
				if (timer != null)
					timer.Cancel();
				timer = Timer.Register(1f, () => { ShowLeagueReward(); }, null, null, true);
				break;

			case OPCODE_GAME.OpIntegralDatas:
				IntegralDatas integralMsg = message as IntegralDatas;
				// The list is rebuilt from each message rather than merged.
				IntegralDataList.Clear();
				IntegralDataList.AddRange(integralMsg.IntegralData);
				// Head images are requested for at most the first 20 entries; for example 35
				// entries request 20 and 8 entries request 8.
				int n = Mathf.Min(IntegralDataList.Count, 20);
				for (int i = 0; i < n; i++)
				{
					IntegralData integralData = Singleton<DataCenter>.Instance.IntegralDataList[i];

					HeadSculpture.Instance.RequestHeadSculpture(integralData.Appearances);
				}
				break;
			case OPCODE_GAME.OpGameRewardConfig:
				GameRewardConfig rewardConfigMsg = message as GameRewardConfig;
				myGameRewardConfig = rewardConfigMsg;
				break;

			case OPCODE_GAME.OpPushPlayerData:
				PushPlayerDataMsg data2 = (PushPlayerDataMsg)message;
				// A push for our own id updates our profile; any other id is treated as the
				// opponent.
				if (MyId == data2.Data.Id)
				{
					// When our profile still carries another id, it is corrected and nickname,
					// coin and diamond are requested for the login id.
					if (MyPlayerMsg.BasicData.Id != MyId)
					{
						MyPlayerMsg.BasicData.Id = MyId;
						Singleton<ProfilerManager>.Instance.RequestPlayerData(new uint[] { MyId },
							new PLAYER_DATA[] { PLAYER_DATA.PpNickname, PLAYER_DATA.PpCoin, PLAYER_DATA.PpDiamond });
					}

					// SetPlayerData applies only the fields flagged in PushMask and returns the
					// changed properties, which listeners receive under the "propties" key.
					var ppts = Player.GetMyPlayer().Profile.SetPlayerData(data2.Data, data2.PushMask);
					MyPlayerMsg = Player.GetMyPlayer().Profile;
					ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgMyPlayerDateChanged);
					msg.Put("propties", ppts);
					Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
					// The energy countdown is reset only when the remaining-time field was part of
					// this push: full energy stops it, otherwise it restarts from the profile's
					// remaining seconds, truncated to whole seconds.
					if (ppts != null && ppts.Contains(PLAYER_DATA.PpEnergyRemainTime))
					{
						if (data2.Data.Energy == myTotalHealthPoint)
						{
							countdown = 0;
						}
						else
						{
							countdown = (int)MyPlayerMsg.BasicData.EnergyRemainTime;
						}

					}
				}
				else
				{
					// The opponent profile is created on demand, so a push can arrive before any
					// opponent profile has loaded.
					if (Player.GetOppPlayer().Profile == null)
					{
						Player.GetOppPlayer().Profile = new LoadProfileMsg();
					}

					var ppts = Player.GetOppPlayer().Profile.SetPlayerData(data2.Data, data2.PushMask);
					OppPlayerMsg = Player.GetOppPlayer().Profile;


					ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgOppPlayerDataChanged);
					msg.Put("propties", ppts);
					Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
				}

				break;
			case OPCODE_GAME.OpLoadProfile:
				LoadProfileMsg profileMsg = (LoadProfileMsg)message;
				// Replies with State 1 or a zero player id are dropped without touching the
				// current profile or notifying anyone.
				if (profileMsg == null || profileMsg.State == 1 || profileMsg.BasicData.Id == 0)
				{
					return;
				}
				var propts = Player.GetMyPlayer().Profile.SetPlayerData(profileMsg.BasicData, profileMsg.DataMask);
				Singleton<DataCenter>.Instance.MyPlayerMsg = Player.GetMyPlayer().Profile;

				ClientInnerMsg msg1 = new ClientInnerMsg(OPCODE_GAME.MsgMyPlayerDateChanged);
				msg1.Put("propties", propts);
				Singleton<MessageDispatcher>.Instance.DispatchMessage(msg1);
				break;

			case OPCODE_GAME.OpLoadstadiums:
				LoadStadiumsMsg allStadiums = (LoadStadiumsMsg)message;
				MaxStaNum = (int)allStadiums.MaxStaNum;
				preStadium = (int)allStadiums.PreStaNum;
				// A reply without stadium data keeps the previously loaded stadiums, while the
				// counts above are always overwritten.
				if (allStadiums.AllStadiumData != null)
				{
					AllStadiumsData = allStadiums.AllStadiumData;
				}
				ClientInnerMsg msg3 = new ClientInnerMsg(OPCODE_GAME.MsgMyStadiums);
				Singleton<MessageDispatcher>.Instance.DispatchMessage(msg3);
				break;
			case OPCODE_GAME.MsgSkillUsed:
				ClientInnerMsg skillMsg = (ClientInnerMsg)message;
				int skillId = skillMsg.Get<int>("SkillId");
				if (Singleton<SkillManager>.Instance[skillId].IsItemSKill) { return; }
				break;
			case OPCODE_GAME.OpRoundFinished:

				// Fatigue gained this round is scaled by endurance: with previous 10, current 16,
				// endurance 50, needed 20 and max 100, the change 6 is multiplied by 1 - 30/100 =
				// 0.7, so 4.2 more is added, giving 20.2 before the setter clamps it.
				float tiredMapMax = GameConfigurations.Instance.GetMyConfig<float>("Global_TiredValueMax");

				//根据体力值计算疲劳值
				uint noNeedEndurance = AllStadiumsData.Stadiums[enterStadiumId - 1].EnduranceNeeded;
				float maxE = GameConfigurations.Instance.GetMyBaseConfig<float>("Stat_MaxEndurance");
				long currentEndurance = GameConfigurations.Instance.GetMyConfig<int>("Stat_Endurance");
				float mytiredChanges = MyTiredValue - preTurnMyTiredValue;
				// Going through the property means the setter clamps the result, sends it to the
				// server and dispatches MsgTiredValueChanged, so the saved config below holds the
				// clamped value.
				MyTiredValue += mytiredChanges * (1 - (currentEndurance - noNeedEndurance) / maxE);
				GameConfigurations.Instance.SetMyConfig("TiredValueMatch", myTiredValue);

				//记录到这回合疲劳。
				preTurnMyTiredValue = MyTiredValue;

				//不是机器人就不变，别人的疲劳度由玩家自己去掌控。
				if (Player.GetOppPlayer().IsRobot && !Constants.LocalTest)
				{
					float tiredOppChanges = OppTiredValue - preTurnOppTiredValue;
					// The gain is scaled the same way as the player's, and the opponent setter
					// clamps the result to [0, max].
					OppTiredValue += tiredOppChanges * (1 - ((float)OppAttributes.Endurance - noNeedEndurance) / maxE);
					preTurnOppTiredValue = OppTiredValue;
				}
				break;

			//胜利失败后
			case OPCODE_GAME.OpYouWin:
			case OPCODE_GAME.OpYouLost:
				// Baselines are cleared before the values so the next round measures its change
				// from zero; setting the properties also sends and dispatches the reset.
				preTurnMyTiredValue = 0;
				preTurnOppTiredValue = 0;
				MyTiredValue = 0;
				OppTiredValue = 0;
				break;
			case OPCODE_GAME.OpStartGame:
				preTurnMyTiredValue = 0;
				preTurnOppTiredValue = 0;
				MyTiredValue = 0;
				OppTiredValue = 0;
				break;
			case OPCODE_GAME.OpLeagueGroup:
				// Replaces the group snapshot and league fields with this message's values.
				LeagueGroupMsg msg6 = message as LeagueGroupMsg;
				MaxLeagueLv = msg6.MaxLeagueLv;
				currentLeagueLv = (int)msg6.LeagueLv;
				leagueRemainTime = (float)msg6.RemainSettleTime;
				lastLeagueLv = (int)msg6.LastLeagueLv;
				lastRank = msg6.LastPlace;
				if (leagueGroupDataList.Count != 0)
				{
					leagueGroupDataList.Clear();
				}

				for (int i = 0; i < msg6.Players.Count; i++)
				{
					leagueGroupDataList.Add(msg6.Players[i]);
				}

				playerLeagueLevel = (int)msg6.LeagueLv;
				CurrentPlayerRank = msg6.CurrentPlace;
				// While LastPlayerRank is 0 it becomes the current rank, and the group is copied
				// into lastResultDataList, so the first group message always reports an unchanged
				// rank.
				if (LastPlayerRank == 0)
				{
					if (leagueGroupDataList.Count != 0)
					{
						lastResultDataList.Clear();
						lastResultDataList.AddRange(leagueGroupDataList);
					}

					LastPlayerRank = CurrentPlayerRank;
				}



				// A smaller place number is a better rank: 1 means moved up, 2 means moved down, 3
				// means unchanged; the MsgShowLwagueArrow case turns these into the arrow flags.
				if (CurrentPlayerRank < LastPlayerRank)
				{
					ClientInnerMsg id = new ClientInnerMsg(OPCODE_GAME.MsgShowLwagueArrow);
					id.Put("IsUp", 1);
					Singleton<MessageDispatcher>.Instance.DispatchMessage(id);

				}
				else if (CurrentPlayerRank > LastPlayerRank)
				{
					ClientInnerMsg id = new ClientInnerMsg(OPCODE_GAME.MsgShowLwagueArrow);
					id.Put("IsUp", 2);
					Singleton<MessageDispatcher>.Instance.DispatchMessage(id);
				}
				else
				{
					ClientInnerMsg id = new ClientInnerMsg(OPCODE_GAME.MsgShowLwagueArrow);
					id.Put("IsUp", 3);
					Singleton<MessageDispatcher>.Instance.DispatchMessage(id);
				}
				break;
			case OPCODE_GAME.OpLeagueConfig:
				// Both collections are rebuilt from scratch on each configuration message.
				if (rewardInfoDic.Count != 0)
				{
					rewardInfoDic.Clear();
				}
				if (leagueInfoList.Count != 0)
				{
					leagueInfoList.Clear();
				}
				LeagueConfigsMsg msg8 = message as LeagueConfigsMsg;

				for (int i = 0; i < msg8.Configs.Count; i++)
				{
					leagueInfoList.Add(msg8.Configs[i]);
					for (int j = 0; j < msg8.Configs[i].Rewards.Count; j++)
					{
						// Each reward band is stored as a pair of league level and band, so one
						// level can hold several bands; this is a list, not a dictionary, so
						// repeated levels are allowed.
						KeyValuePair<int, LeagueRewardData> item = new KeyValuePair<int, LeagueRewardData>((int)msg8.Configs[i].LeagueLv, msg8.Configs[i].Rewards[j]);
						rewardInfoDic.Add(item);
					}
				}
				break;
			case OPCODE_GAME.OpLeaguePlaceChanged:

				LeagueGroupChangedMsg msg9 = message as LeagueGroupChangedMsg;
				playerLaterRank = msg9.Group.CurrentPlace;
				playerLeagueLevel = (int)msg9.Group.LeagueLv;

				if (leagueGroupDataList.Count != 0)
				{
					leagueGroupDataList.Clear();
				}

				for (int i = 0; i < msg9.Group.Players.Count; i++)
				{
					leagueGroupDataList.Add(msg9.Group.Players[i]);
				}
				// The rank-change flags are raised only when the new place differs from
				// playerBeforeRank, which this case does not set.
				if (playerBeforeRank != playerLaterRank)
				{
					isRankPlaced = true;
					isPlayRankPlacedAni = true;
				}

				break;
			case OPCODE_GAME.OpLeagueSettled:
				LeagueSettledMsg msg11 = message as LeagueSettledMsg;

				currentLeagueLv = (int)msg11.Group.LeagueLv;
				lastLeagueLv = (int)msg11.Group.LastLeagueLv;
				lastRank = msg11.Group.LastPlace;
				// After settlement the displayed rank becomes the final place of the settled
				// league.
				CurrentPlayerRank = lastRank;
				playerLeagueLevel = currentLeagueLv;

				isRecieveLeagueSettled = true;
				ClientInnerMsg msg12 = new ClientInnerMsg(OPCODE_GAME.MsgOpenWeekResult1);
				Singleton<MessageDispatcher>.Instance.DispatchMessage(msg12);

				break;
			case OPCODE_GAME.OpJoinClub:
				JoinClubMsg msg13 = message as JoinClubMsg;
				// Joining by ourselves only sets a flag; a join by anyone else tells listeners a
				// new member arrived.
				if (MyPlayerMsg.BasicData.Id == msg13.UserId)
				{
					isJoinClubSuccess = true;

				}
				else
				{
					ClientInnerMsg msg15 = new ClientInnerMsg(OPCODE_GAME.MsgHavaNewMember);
					Singleton<MessageDispatcher>.Instance.DispatchMessage(msg15);
				}
				break;
			case OPCODE_GAME.OpMyClub:
				MyClubDataMsg msg14 = message as MyClubDataMsg;
				myClubDataMsg = msg14;
				var memberList = Singleton<DataCenter>.Instance.myClubDataMsg.Members;
				// Our club role is taken from the member entry with our id; if no entry matches,
				// the previous role is kept.
				for (int i = 0; i < memberList.Count; i++)
				{
					if (memberList[i].UserId == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id)
					{
						myPlayerProperty = memberList[i].JobPos;
					}
				}

				// A commander asks once for pending join requests; isRequestHaveApplyer keeps
				// later club messages from asking again.
				if (myPlayerProperty == ClubJobPos.Cdr && !isRequestHaveApplyer)
				{
					AllJoinClubRequestsMsg msg20 = new AllJoinClubRequestsMsg();
					Singleton<Game>.Instance.SendExternalMsg(msg20);
					isRequestHaveApplyer = true;
				}

				ClientInnerMsg msg16 = new ClientInnerMsg(OPCODE_GAME.MsgNeverBefore);
				Singleton<MessageDispatcher>.Instance.DispatchMessage(msg16);

				ClientInnerMsg msg18 = new ClientInnerMsg(OPCODE_GAME.MsgMyClub);
				Singleton<MessageDispatcher>.Instance.DispatchMessage(msg18);
				break;
			case OPCODE_GAME.OpKickOutClubMember:
				KickOutClubMemberMsg msg17 = (KickOutClubMemberMsg)message as KickOutClubMemberMsg;
				// Only our own removal clears club state; kicks of other members change nothing
				// here.
				if (MyPlayerMsg.BasicData.Id == msg17.UserId)
				{
					myClubDataMsg.State = ClubState.NoClub;
					clubMatchGroupMsg = null;
					ClientInnerMsg msg19 = new ClientInnerMsg(OPCODE_GAME.MsgExitClubView);
					Singleton<MessageDispatcher>.Instance.DispatchMessage(msg19);
					ChatManager.Instance.ClearClubMsg();
				}
				break;
			case OPCODE_GAME.OpDissolveClub:
				DissolveClubMsg msg21 = message as DissolveClubMsg;
				// A failed dissolve leaves all club data as it was.
				if (msg21.Succeeded)
				{
					myClubDataMsg.Club = null;
					myClubDataMsg.Members.Clear();
					myClubDataMsg.State = ClubState.Dissolved;
					clubMatchGroupMsg = null;
					ClientInnerMsg msg22 = new ClientInnerMsg(OPCODE_GAME.MsgDissolveClub);
					Singleton<MessageDispatcher>.Instance.DispatchMessage(msg22);
					ChatManager.Instance.ClearClubMsg();
				}

				break;
			case OPCODE_GAME.OpClubMatchGroup:
				ClubMatchGroupMsg msg23 = message as ClubMatchGroupMsg;

				clubMatchGroupMsg = msg23;
				break;
			case OPCODE_GAME.OpFirstJoinClubAward:
				isFirstJoinCLub = true;
				break;
			case OPCODE_GAME.OpClubMatchAward:
				ClubMatchAwardsMsg msg24 = message as ClubMatchAwardsMsg;
				clubMatchAwardsMsg = msg24;

				break;
			case OPCODE_GAME.OpExitClub:
				ExitClubMsg msg25 = (ExitClubMsg)message as ExitClubMsg;
				// Club data is cleared only when we ourselves left successfully, but MsgMemberExit
				// is dispatched for every exit message.
				if (MyPlayerMsg.BasicData.Id == msg25.UserId)
				{
					if (msg25.Succeeded)
					{
						clubMatchGroupMsg = null;
						myClubDataMsg.Club = null;
						myClubDataMsg.Members.Clear();
						myClubDataMsg.State = ClubState.NoClub;
						ChatManager.Instance.ClearClubMsg();
					}

				}
				ClientInnerMsg msg26 = new ClientInnerMsg(OPCODE_GAME.MsgMemberExit);
				Singleton<MessageDispatcher>.Instance.DispatchMessage(msg26);
				break;
			case OPCODE_GAME.OpAllJoinClubRequests:
				AllJoinClubRequestsMsg msg27 = message as AllJoinClubRequestsMsg;
				allJoinClubRequestsMsg = msg27;

				// The red tip is dispatched only the first time a non-empty request list arrives;
				// isSendRedTipMsg is not cleared in this class, so later lists only update the
				// stored message.
				if (msg27.Requests.Count != 0)
				{

					allJoinClubRequestsMsg = msg27;
					Singleton<DataCenter>.Instance.allJoinClubRequestsMsg = msg27;
					if (!isSendRedTipMsg)
					{
						ClientInnerMsg redtipsg = new ClientInnerMsg(OPCODE_GAME.MsgShowRedTip);
						Singleton<MessageDispatcher>.Instance.DispatchMessage(redtipsg);
						isSendRedTipMsg = true;
						isShowApplyRedTip = true;
					}

				}


				break;
			case OPCODE_GAME.OpJoinClubRequest:
				JoinClubRequestMsg msg28 = message as JoinClubRequestMsg;
				isShowApplyRedTip = true;
				// Appends to the list from an earlier OpAllJoinClubRequests, so that message must
				// already have been received.
				allJoinClubRequestsMsg.Requests.Add(msg28);
				break;
			case OPCODE_GAME.OpChangeClubName:
			case OPCODE_GAME.OpChangeClubBaseSet:
				isShowChangeSettingRedTip = true;
				break;
			case OPCODE_GAME.OpOtherClubData:
				OtherClubDataMsg msg29 = message as OtherClubDataMsg;

				Singleton<ViewManager>.Instance.OpenWindow("Club/Win_OtherClubPart", false, new object[] { msg29 });
				break;
			case OPCODE_GAME.OpChangePlayerData:
				ChangePlayerDataMSg msg30 = (ChangePlayerDataMSg)message as ChangePlayerDataMSg;
				// A real gender change swaps the player model and idle animation; empty gender,
				// nickname or head icon fields leave the current values alone.
				if (!string.IsNullOrEmpty(msg30.Gender) && Singleton<DataCenter>.Instance.myPlayerMsg.BasicData.Gender != msg30.Gender)
				{
					Singleton<DataCenter>.Instance.myPlayerMsg.BasicData.Gender = msg30.Gender;

					Player.GetMyPlayer().ChangeModel(EntityGenerator.Instance.MyPlayer(Singleton<DataCenter>.Instance.male));


					Player.GetMyPlayer().SetAnimationClip(AnimationId.IdelMale1);
				}
				if (!string.IsNullOrEmpty(msg30.Nickname))
				{
					Singleton<DataCenter>.Instance.myPlayerMsg.BasicData.Nickname = msg30.Nickname;
				}

				if (!string.IsNullOrEmpty(msg30.HeadIcon))
				{
					Singleton<DataCenter>.Instance.myPlayerMsg.BasicData.HeadIcon = msg30.HeadIcon;
				}

				// The rename cooldown is always taken from the reply, and listeners are notified
				// even when nothing else changed.
				changeNameRemainTime = msg30.RemainTime;
				ClientInnerMsg msg31 = new ClientInnerMsg(OPCODE_GAME.MsgMyPlayerDateChanged);
				Singleton<MessageDispatcher>.Instance.DispatchMessage(msg31);
				break;
			case OPCODE_GAME.OpChangeNameRemainTime:
				ChangeNameRemainTime msg32 = message as ChangeNameRemainTime;

				changeNameRemainTime = msg32.RemainTime;
				break;
			case OPCODE_GAME.OpClubMatchSettled:
				ClubMatchSettledMsg msg33 = message as ClubMatchSettledMsg;
				// Restarts the local club-match countdown that OnRenderUpdate uses to ask for
				// settlement.
				clubRemainTime = msg33.MatchRemainSettleTime;

				Singleton<ViewManager>.Instance.OpenWindow("Club/Win_ClubResultView", false, msg33);
				break;
			case OPCODE_GAME.OpClubConfig:
				ClubConfigMsg msg34 = message as ClubConfigMsg;
				clubRemainTime = msg34.MatchRemainSettleTime;
				clubConfigMsg = msg34;
				break;
			case OPCODE_GAME.OpShowLoginReward:
				isShowLoginReward = true;
				break;

			case OPCODE_GAME.MsgDisconnected:
				Disconnect();
				break;
			case OPCODE_GAME.OpGainClubMatchFans:

				GainClubMatchFansMsg msg35 = message as GainClubMatchFansMsg;
				// Fan changes are ignored when we are not in a club.
				if (myClubDataMsg.Club == null)
				{
					return;
				}
				// The gain may be negative, and each total is clamped at zero after adding: a
				// total of 5 with a change of -8 becomes -3 and is then set to 0.
				myClubDataMsg.Club.TotalFans += msg35.Fans;

				if (myClubDataMsg.Club.TotalFans <= 0)
				{
					myClubDataMsg.Club.TotalFans = 0;
				}

				myClubDataMsg.Club.ClubMatchFans += msg35.Fans;

				if (myClubDataMsg.Club.ClubMatchFans <= 0)
				{
					myClubDataMsg.Club.ClubMatchFans = 0;
				}
				// Only our own member entry receives the fan change.
				for (int i = 0; i < myClubDataMsg.Members.Count; i++)
				{
					if (myClubDataMsg.Members[i].UserId == myPlayerMsg.BasicData.Id)
					{
						myClubDataMsg.Members[i].ClubLeagueFans += msg35.Fans;
						if (myClubDataMsg.Members[i].ClubLeagueFans <= 0)
						{
							myClubDataMsg.Members[i].ClubLeagueFans = 0;
						}
						myClubDataMsg.Members[i].CurrentFans += msg35.Fans;
						if (myClubDataMsg.Members[i].CurrentFans <= 0)
						{
							myClubDataMsg.Members[i].CurrentFans = 0;
						}
					}
				}
				break;
			case OPCODE_GAME.OpLetterfromfans:
				LetterFromFans msg36 = message as LetterFromFans;
				letterFromFans = msg36;
				isHaveLetterFromFans = true;
				break;
			case OPCODE_GAME.MsgBeforeSwitchAccount:
				// Before switching accounts, the saved fan-letter file is removed so the next
				// account does not see it, and the task display flag is reset.
				string path = Application.persistentDataPath;
				string filename = path + "/LetterFromFans.txt";
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
				if (File.Exists(filename))
				{
					File.Delete(filename);
				}

				Archive.SetShowTask(0);
				break;
			case OPCODE_GAME.MsgShowLwagueArrow:
				ClientInnerMsg msg37 = message as ClientInnerMsg;
				int isup = msg37.Get<int>("IsUp");
				// 1 shows only the up arrow, 2 only the down arrow, and anything else hides both.
				if (isup == 1)
				{
					showDownArrow = false;
					showUpArrow = true;
				}
				else if (isup == 2)
				{
					showUpArrow = false;
					showDownArrow = true;
				}
				else
				{
					showUpArrow = false;
					showDownArrow = false;
				}
				break;
			case OPCODE_GAME.OpLeagueLvReward:
				LeagueLvReward msg38 = message as LeagueLvReward;
				// Replaced entirely by each message.
				leagueLvRewardItems.Clear();
				for (int i = 0; i < msg38.Items.Count; i++)
				{
					leagueLvRewardItems.Add(msg38.Items[i]);
				}
				break;
			case OPCODE_GAME.OpGetLeagueLvReward:
				GetLeagueLvReward msg39 = message as GetLeagueLvReward;
				// The item is matched by league level; an unknown level or a failed claim leaves
				// every item unchanged.
				int indexOfLvReward = leagueLvRewardItems.FindIndex((o) => { return o.LeagueLv == msg39.LeagueLv; });
				if (indexOfLvReward != -1)
				{
					if (msg39.Succeeded)
					{
						LeagueLvRewardItem item = leagueLvRewardItems[indexOfLvReward];
						item.Getted = true;
					}
				}
				break;
		}
	}
	public uint MyId
	{
		// Requires MyLoginMsg to be set by login first.
		get { return MyLoginMsg.Id; }
	}

	public uint MaxLeagueLv { get; private set; }
	/// <summary>
	/// Our fatigue; reading is plain, but every assignment has side effects on the server and on
	/// listeners.
	/// </summary>
	public float MyTiredValue
	{
		get
		{
			return myTiredValue;
		}
		set
		{
			// The old value is kept so that the reported offset is the change actually applied
			// after clamping, not the requested one.
			float offset = myTiredValue;

			// Clamped to [0, Global_TiredValueMax]: with max 100, old 90 and a requested 120, the
			// stored value is 100 and the offset reported is 10.
			myTiredValue = Mathf.Clamp(value, 0, GameConfigurations.Instance.GetMyConfig<float>("Global_TiredValueMax"));

			UpdateTiredValueMsg msg = new UpdateTiredValueMsg();
			msg.UserId = MyId;
			msg.TiredValue = myTiredValue;

			// Every assignment, even one that changes nothing, sends an UpdateTiredValueMsg and
			// dispatches MsgTiredValueChanged with "me" set to true.
			Singleton<Game>.Instance.SendExternalMsg(msg);

			ClientInnerMsg inner = new ClientInnerMsg(OPCODE_GAME.MsgTiredValueChanged);
			inner.Put("me", true);
			inner.Put("offset", myTiredValue - offset);
			Singleton<MessageDispatcher>.Instance.DispatchMessage(inner);
		}
	}
	/// <summary>
	/// Opponent fatigue, clamped like ours; it is stored in the opponent configuration instead of
	/// being sent to the server.
	/// </summary>
	public float OppTiredValue
	{
		get
		{
			return oppTiredValue;
		}

		set
		{
			float offset = oppTiredValue;

			oppTiredValue = Mathf.Clamp(value, 0, GameConfigurations.Instance.GetMyConfig<float>("Global_TiredValueMax"));

			GameConfigurations.Instance.SetOppConfig("TiredValueMatch", oppTiredValue);

			ClientInnerMsg inner = new ClientInnerMsg(OPCODE_GAME.MsgTiredValueChanged);
			inner.Put("me", false);
			inner.Put("offset", oppTiredValue - offset);
			Singleton<MessageDispatcher>.Instance.DispatchMessage(inner);
		}


	}

	public bool isShowApplyRedTip;
	public bool isShowChangeSettingRedTip;
	public bool isShowLoginReward;
	public bool isHaveLetterFromFans;
	/// <summary>
	/// Makes the commander's join-request query a one-time request.
	/// </summary>
	bool isRequestHaveApplyer;
	/// <summary>
	/// Makes the join-request red tip a one-time notification.
	/// </summary>
	bool isSendRedTipMsg;
	public int ballCount;

	public MyDetailedInfo myDetailedInfo;
	public GameRewardConfig myGameRewardConfig;
	public List<string> HeadIconList = new List<string>();

	/// <summary>
	/// Maps each tracked event type to its Adjust event token; it is filled only by Initial.
	/// </summary>
	Dictionary<RecordEventType, string> recordEventType2Token = new Dictionary<RecordEventType, string>();

	/// <summary>
	/// Must be called once: Dictionary.Add throws on duplicate keys, so a second call fails at the
	/// first entry. It fills the token map, then sets up Adjust for manual start in the production
	/// environment without event buffering and starts it with the empty callbacks below.
	/// </summary>
	public void Initial()
	{

		recordEventType2Token.Add(RecordEventType.GameTutorialOver, "l8nmjz");//完成新手引导
		recordEventType2Token.Add(RecordEventType.RegisterOver, "bv27ob");//完成注册
		recordEventType2Token.Add(RecordEventType.EquipmentTutorialOver, "6lxp0b");//完成装备
		recordEventType2Token.Add(RecordEventType.BeforeResgister, "nqwjrw");//注册前的数据 

		recordEventType2Token.Add(RecordEventType.GuidRound1, "brfxz1"); //引导第1次
		recordEventType2Token.Add(RecordEventType.GuidRound2, "o6ofyr"); //引导第2次

		recordEventType2Token.Add(RecordEventType.GuidRound3, "961u3x");//引导第3
		recordEventType2Token.Add(RecordEventType.GuidRound4, "hmmln0");
		recordEventType2Token.Add(RecordEventType.GuidRound5, "27fue1");
		recordEventType2Token.Add(RecordEventType.GuidRound6, "65ulsw");
		recordEventType2Token.Add(RecordEventType.GuidRound7, "cdq3w1");

		recordEventType2Token.Add(RecordEventType.GuidRound8, "dyog0f");

		recordEventType2Token.Add(RecordEventType.LeagueGuid, "8b6q8p");//引导进入联赛

		recordEventType2Token.Add(RecordEventType.FirstMatch, "ia9bre");//进入体育场事件

		recordEventType2Token.Add(RecordEventType.SkillCartasGuid, "slsfyz");//技能卡牌的引导

		recordEventType2Token.Add(RecordEventType.GuideRound1Over, "d7fv1p");//第一轮结束
		recordEventType2Token.Add(RecordEventType.GuideRound2Over, "nhdtak");//第二轮结束
		recordEventType2Token.Add(RecordEventType.GuideRound3Over, "zgadj0");//第三轮结束
		recordEventType2Token.Add(RecordEventType.GuideRound4Over, "a0xzj7");//第四轮结束
		recordEventType2Token.Add(RecordEventType.GuideRound5Over, "lyxer4");//第五轮结束
		recordEventType2Token.Add(RecordEventType.GuideRound6Over, "c5wi8s");//第六轮结束
		recordEventType2Token.Add(RecordEventType.GuideRound7Over, "8j40wd");//第七轮结束
		recordEventType2Token.Add(RecordEventType.SecondMatchGuid, "r426sl");//第二场引导
		recordEventType2Token.Add(RecordEventType.SecondMatchOpen, "a2ky0e");//打开第二场比赛的事件。
		recordEventType2Token.Add(RecordEventType.SecondLetterGet, "kk83l4");//收到第二封信件
		recordEventType2Token.Add(RecordEventType.BoxOpenGuid, "qqvqv5");//开箱子的引导
		recordEventType2Token.Add(RecordEventType.EquippedFootballGuid, "ewc7cs");//装备足球的引导

		recordEventType2Token.Add(RecordEventType.ChallengeTasksguid, "j8uf7x");//挑战任务引导
		recordEventType2Token.Add(RecordEventType.ChallengeTasksguidOver, "uytvam");//挑战任务引导

		recordEventType2Token.Add(RecordEventType.TurnTableOpen, "ihzzgl");//打开转盘事件
		recordEventType2Token.Add(RecordEventType.ThirdMatchOpen, "rnf99c");//第三场开打事件

		GameObject eventCenter = ResourceManager.Instance.Load<GameObject>("SDKS/Ajust/Adjust");
		GameObject ev = GameObject.Instantiate(eventCenter);
		Adjust myAdjust = eventCenter.GetComponent<Adjust>();
		myAdjust.startManually = true;
		myAdjust.environment = AdjustEnvironment.Production;
		myAdjust.eventBuffering = false;

		AdjustConfig adjustConfig = new AdjustConfig("YOUR_ADJUST_APP_TOKEN", AdjustEnvironment.Production);
		adjustConfig.setLogLevel(AdjustLogLevel.Verbose);
		adjustConfig.setEventSuccessDelegate(EventSuccessCallback, "Adjust");
		adjustConfig.setEventFailureDelegate(EventFailureCallback, "Adjust");

		Adjust.start(adjustConfig);
	}

	/// <summary>
	/// Does nothing in the editor; otherwise the token lookup throws if Initial has not run or the
	/// type has no mapping.
	/// </summary>
	public void RecordEvent(RecordEventType type)
	{
		if (Application.isEditor)
			return;
		string token = recordEventType2Token[type];
		AdjustEvent eve = new AdjustEvent(token);
		Adjust.trackEvent(eve);
	}

	void EventFailureCallback(AdjustEventFailure obj)
	{
	}

	void EventSuccessCallback(AdjustEventSuccess obj)
	{
	}

	/// <summary>
	/// Converts the opponent's equipment, jerseys and base appearance into client-side records,
	/// returning new lists on each call; OppPlayerMsg must be loaded, and usingBaseAppearance is
	/// null when the profile has no base appearance.
	/// </summary>
	public void GetOppAppearance(out List<EquipingData> opp, out List<JerseyRecord> oppJerseys, out UsingBaseAppearance usingBaseAppearance)
	{
		opp = new List<EquipingData>();

		oppJerseys = new List<JerseyRecord>();

		var _equipList = Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.EquipDatas;
		for (int i = 0; i < _equipList.Count; i++)
		{
			opp.Add(new EquipingData { id = _equipList[i].Id, rank = _equipList[i].Rank });
		}

		var opJerseyList = Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.EquipedJersey;
		for (int i = 0; i < opJerseyList.Count; i++)
		{
			oppJerseys.Add(new JerseyRecord() { JerseyId = opJerseyList[i].JerseyId, NumberId = opJerseyList[i].NumberId });
		}

		var baseAppearance = Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.BaseAppearance;
		if (baseAppearance != null)
		{
			usingBaseAppearance = new UsingBaseAppearance()
			{
				beard_num = baseAppearance.Beard,
				eyesDecorate_num = baseAppearance.EyesDecorate,
				eyes_num = baseAppearance.Eyes,
				face_tattoo_num = baseAppearance.FaceTattoo,
				hair_num = baseAppearance.HairDecorate,
				mouth_num = baseAppearance.Mouth,
				skinColor_num = baseAppearance.SkinColor
			};
		}
		else
		{
			usingBaseAppearance = null;
		}

	}

	#region OldFormate
	public List<PveLevelConfig> pveLevelConfigs = new List<PveLevelConfig>();


	/// <summary>
	/// Starts empty so stadium lookups work before OpLoadstadiums arrives.
	/// </summary>
	public AllStadiums AllStadiumsData = new AllStadiums();
	public List<IntegralData> IntegralDataList = new List<IntegralData>();

	#endregion

	/// <summary>
	/// The task countdowns start at -1; OnRenderUpdate only decrements positive values, so they
	/// stay at -1 until set.
	/// </summary>
	public float task1RemainTime = -1f;
	public float task2RemainTime = -1f;
	public float task3RemainTime = -1f;

	public List<LeagueSameOfGroupPlayerData> leagueGroupDataList = new List<LeagueSameOfGroupPlayerData>();
	public List<LeagueSameOfGroupPlayerData> oldLeagueGroupDataList = new List<LeagueSameOfGroupPlayerData>();
	public List<LeagueSameOfGroupPlayerData> lastResultDataList = new List<LeagueSameOfGroupPlayerData>();

	public List<LeagueData> leagueInfoList = new List<LeagueData>();
	/// <summary>
	/// A list of (league level, reward band) pairs filled from OpLeagueConfig and searched by
	/// GetRewardId.
	/// </summary>
	public List<KeyValuePair<int, LeagueRewardData>> rewardInfoDic = new List<KeyValuePair<int, LeagueRewardData>>();

	public int playerLeagueLevel = 0;
	public int CurrentPlayerRank = 0;
	public int LastPlayerRank = 0;
	public int playerBeforeRank = 0;
	public int playerLaterRank = 0;
	public bool isRankPlaced = false;
	public bool isPlayRankPlacedAni = false;
	public bool isRequestLeagueMsg = false;

	public long LastGetLeagueRewardTime;
	public long NextGetLeagueRewardRemainTime;

	public int currentLeagueLv = 0;
	public int lastLeagueLv = 0;
	public int lastRank = 0;
	public bool isRecieveLeagueSettled = false;

	public DayOfWeek dayOfWeek;

	public double leagueRemainTime;
	public double changeNameRemainTime;


	public MyClubDataMsg myClubDataMsg;
	public ClubMatchGroupMsg clubMatchGroupMsg;
	public ClubMatchAwardsMsg clubMatchAwardsMsg;
	public NextCanJoinClubsMsg nextCanJoinClubsMsg;
	public AllJoinClubRequestsMsg allJoinClubRequestsMsg;
	public ClubJobPos myPlayerProperty = ClubJobPos.NormalMember;
	public bool isNewClub = false;
	public bool isJoinClubSuccess;
	public bool isFirstJoinCLub;
	public int viceCdrNum = 0;
	public ClubConfigMsg clubConfigMsg;


	/// <summary>
	/// Ids of tasks already reported complete, so each task triggers the popup at most once.
	/// </summary>
	List<int> completeTaskList = new List<int>();
	/// <summary>
	/// True until the first OpUserTaskInfo has been processed.
	/// </summary>
	bool firstEnter = true;
	/// <summary>
	/// The repeating one-second timer that drives ShowLeagueReward.
	/// </summary>
	private Timer timer; //倒计时

	/// <summary>
	/// Seconds accumulated since the last tick in OnRenderUpdate.
	/// </summary>
	private float deltaTime;
	private float checkInterVal = 1f;

	public string taskName;
	public bool showUpArrow;
	public bool showDownArrow;
	public bool canGetLeagueReward = false;//可领取联赛箱子

	/// <summary>
	/// Runs once per second from the timer: with 3 seconds left, three ticks bring it to 0 and the
	/// fourth raises the reward, dispatches MsgShowLeagueRewardIcon and cancels the timer.
	/// </summary>
	private void ShowLeagueReward()
	{
		if (NextGetLeagueRewardRemainTime > 0)
		{
			NextGetLeagueRewardRemainTime--;
		}
		else
		{
			// The claimable flag is left untouched while the reward window is already open, but
			// the icon message is still dispatched.
			if (!Singleton<ViewManager>.Instance.IsWindowOpen("LeagueReward/Win_LeagueReward"))
			{
				canGetLeagueReward = true;
			}

			ClientInnerMsg inner = new ClientInnerMsg(OPCODE_GAME.MsgShowLeagueRewardIcon);
			Singleton<MessageDispatcher>.Instance.DispatchMessage(inner);

			if (timer != null)
				timer.Cancel();
		}
	}
	/// <summary>
	/// 断开连接后的操作
	/// </summary>
	void Disconnect()
	{
		// Clears league, club, task and cooldown state so nothing from the old connection is shown
		// after reconnecting.
		playerLeagueLevel = 0;
		CurrentPlayerRank = 0;
		leagueGroupDataList.Clear();
		lastResultDataList.Clear();
		oldLeagueGroupDataList.Clear();
		leagueInfoList.Clear();
		rewardInfoDic.Clear();
		playerLaterRank = 0;
		isRankPlaced = false;
		isPlayRankPlacedAni = false;
		isRequestLeagueMsg = false;
		currentLeagueLv = 0;
		lastLeagueLv = 0;
		lastRank = 0;
		isRecieveLeagueSettled = false;
		leagueRemainTime = 0;
		task1RemainTime = 0;
		task2RemainTime = 0;
		task3RemainTime = 0;
		changeNameRemainTime = 0;
		myClubDataMsg = null;
		clubMatchGroupMsg = null;
		clubMatchAwardsMsg = null;
		nextCanJoinClubsMsg = null;
		allJoinClubRequestsMsg = null;
		isNewClub = false;
		isJoinClubSuccess = false;
		isFirstJoinCLub = false;
		viceCdrNum = 0;
		// Restored to double.MaxValue so no club settlement request is sent until new club timing
		// arrives.
		clubRemainTime = double.MaxValue;
		clubConfigMsg = null;
		isShowApplyRedTip = false;
		isShowChangeSettingRedTip = false;
		clubId.Clear();
		isShowLoginReward = false;
		

	}
	/// <summary>
	/// Call every frame; the work runs once deltaTime has accumulated at least one second, and the
	/// reset to 0 drops any extra, so frames of 0.4, 0.4 and 0.3 tick once and the spare 0.1 is
	/// lost.
	/// </summary>
	public void OnRenderUpdate()
	{
		deltaTime += Time.deltaTime;
		if (deltaTime < checkInterVal)
		{
			return;
		}
		deltaTime = 0;

		if (countdown > 0)
		{
			countdown -= 1;
		}

		if (leagueRemainTime > 0)
		{
			leagueRemainTime -= 1;
		}

		if (task1RemainTime > 0)
		{
			task1RemainTime -= 1;
		}

		// The daily award time is unsigned, so it is decremented only while positive, which keeps
		// it from wrapping below zero.
		if (MyPlayerMsg != null && MyPlayerMsg.BasicData.DailyAwards.StartAwardTime > 0)
		{
			MyPlayerMsg.BasicData.DailyAwards.StartAwardTime -= (uint)checkInterVal;
		}

		if (task2RemainTime > 0)
		{
			task2RemainTime -= 1;
		}
		if (task3RemainTime > 0)
		{
			task3RemainTime -= 1;
		}

		// clubRemainTime starts at double.MaxValue, so nothing happens until OpClubConfig or
		// OpClubMatchSettled gives a real time.
		if (clubRemainTime > 0)
		{
			clubRemainTime -= checkInterVal;
		}

		// isSendMsg limits the settlement request to one send instead of one every second while
		// the time stays at or below zero.
		if (clubRemainTime <= 0 && !isSendMsg)
		{
			ClubMatchSettledMsg matchmsg = new ClubMatchSettledMsg();
			Singleton<Game>.Instance.SendExternalMsg(matchmsg);
			isSendMsg = true;
		}

		if (myClubDataMsg != null && myClubDataMsg.Club != null && myClubDataMsg.Club.ChangeNameRemainTime > 0)
		{
			myClubDataMsg.Club.ChangeNameRemainTime -= (long)checkInterVal;
		}

		if (changeNameRemainTime > 0)
		{
			changeNameRemainTime -= (long)checkInterVal;
		}

	}

	/// <summary>
	/// 获取奖励
	/// </summary>
	public List<LeagueRewardContent> GetRewardId(int leagueLevel, int rank, VC_League.QualificationZoneType zoneType = VC_League.QualificationZoneType.QZUp)
	{
		// For the QZUp zone, rewardList takes the content of a band at this level whose StartPos
		// to EndPos range contains the rank, with later matches overriding earlier ones; for level
		// 2 and rank 5, bands 1-3 and 4-10 give the 4-10 content.
		List<LeagueRewardContent> rewardList = null;
		if (zoneType == VC_League.QualificationZoneType.QZUp)
		{
			for (int i = 0; i < Singleton<DataCenter>.Instance.rewardInfoDic.Count; i++)
			{
				if (leagueLevel == Singleton<DataCenter>.Instance.rewardInfoDic[i].Key)
				{
					if (rank >= Singleton<DataCenter>.Instance.rewardInfoDic[i].Value.StartPos)
					{
						if (rank <= Singleton<DataCenter>.Instance.rewardInfoDic[i].Value.EndPos)
						{
							rewardList = Singleton<DataCenter>.Instance.rewardInfoDic[i].Value.Content.ToList();
						}
					}
				}
			}
		}

		// With no matching band, or any other zone type, the consolation rewards are used, read
		// from leagueInfoList by position, so the list position must equal the league level.
		if (rewardList == null)
		{
			rewardList = new List<LeagueRewardContent>();
			rewardList.AddRange(leagueInfoList[leagueLevel].Consolation);
		}

		return rewardList;
	}

	public string GetLastLeagueName()
	{

		return GetLeagueName(lastLeagueLv);
	}

	/// <summary>
	/// Finds the configuration with this level and returns its name localized through TextManager,
	/// or null when the level is not configured.
	/// </summary>
	public string GetLeagueName(int leagueLv)
	{
		for (int i = 0; i < Singleton<DataCenter>.Instance.leagueInfoList.Count; i++)
		{
			if (leagueLv == Singleton<DataCenter>.Instance.leagueInfoList[i].LeagueLv)
			{
				return (string)Singleton<TextManager>.Instance[Singleton<DataCenter>.Instance.leagueInfoList[i].Name];
			}
		}
		return null;
	}

	/// <summary>
	/// Seconds until the club match settles; it starts at double.MaxValue so no settlement request
	/// goes out before real timing arrives.
	/// </summary>
	public double clubRemainTime = double.MaxValue;
	bool isSendMsg;

	public List<uint> clubId = new List<uint>();
	public LetterFromFans letterFromFans = new LetterFromFans();

	/// <summary>
	/// Starts empty with room for 12 items and is refilled from each OpLeagueLvReward message.
	/// </summary>
	public List<LeagueLvRewardItem> leagueLvRewardItems = new List<LeagueLvRewardItem>(12);

}

/*
 * Acts as a local server for a penalty match against a robot. ReceiveMsg switches on each client
 * message's opcode and answers by building reply messages and handing them to
 * Singleton<Game>.Instance.ReciveMessage. Match state lives in m_currShooter, m_score and
 * m_ShootTimes, where slot 0 is reported as MyScore and slot 1 as OppScore. OpPlayerIntroFinished
 * resets that state and starts the first turn. After that, each result opcode scores the finished
 * turn, and each OpReadyForNextTurn calls tryTurnToNextTurn, which either starts the next turn or
 * calls onMatchOver.
 */
using Pk2Proto;
using Google.Protobuf;

public class SinglePlayerSever
{
    private const int PLAYRER_COUNT = 2;

    /// <summary>
    /// Regulation shots per side. It is static, and tryTurnToNextTurn overwrites it only when
    /// stadium data exists or the player is a beginner; otherwise the previous match's value, or 5
    /// at first, stays.
    /// </summary>
    private static int m_RoundCount = 5;
    /// <summary>
    /// 0 while the player shoots and 1 while the robot shoots; tryTurnToNextTurn flips it before
    /// each turn.
    /// </summary>
    private int m_currShooter;

    private int[] m_score = new int[PLAYRER_COUNT];
    /// <summary>
    /// Turns started per side, counted when a turn begins rather than when its result arrives. In
    /// sudden death the counts keep climbing past m_RoundCount.
    /// </summary>
    private int[] m_ShootTimes = new int[PLAYRER_COUNT];


    public SinglePlayerSever()
    {
        
    }

    /// <summary>
    /// Opcodes without a case fall out of the switch and get no reply.
    /// </summary>
    public void ReceiveMsg(IMessage msg)
    {
        OPCODE_GAME op = msg.OpCode();

		switch (op)
		{
		case OPCODE_GAME.OpLogin:
			break;

		case OPCODE_GAME.OpLoadProfile:
			// Echoes the stored local profile back as if it had been loaded, copying each field
			// from DataCenter's MyPlayerMsg.
			Pk2Proto.LoadProfileMsg msg_load = new Pk2Proto.LoadProfileMsg();
			msg_load.BasicData = new PlayerData ();
            msg_load.BasicData = new PlayerData();
            msg_load.BasicData.IsRobot = false;
            msg_load.BasicData.Energy = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy;
            msg_load.BasicData.EnergyRemainTime = 0;
            msg_load.BasicData.Fans = 0;
            msg_load.BasicData.Gender = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Gender;
            msg_load.BasicData.HeadIcon = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.HeadIcon;
            msg_load.BasicData.Id = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id;
            msg_load.BasicData.Nickname = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nickname;
            msg_load.BasicData.CoinCount = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount;
            msg_load.BasicData.Diamond = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond;
            msg_load.TutorialType = E_TUTORIAL_TYPE.TT_BASE;
            msg_load.BasicData.PingLevel = E_PING_LEVEL.Epl5;
            
            // Each GenPPBitMask call updates dataMask by reference for one PLAYER_DATA field, and
            // the combined value goes into DataMask.
            uint dataMask = 0;
			LoadProfileMsg.GenPPBitMask (ref dataMask, PLAYER_DATA.PpIsRobot);
			LoadProfileMsg.GenPPBitMask (ref dataMask, PLAYER_DATA.PpEnergy);
			LoadProfileMsg.GenPPBitMask (ref dataMask, PLAYER_DATA.PpEnergyRemainTime);
			LoadProfileMsg.GenPPBitMask (ref dataMask, PLAYER_DATA.PpFans);
			LoadProfileMsg.GenPPBitMask (ref dataMask, PLAYER_DATA.PpGender);
			LoadProfileMsg.GenPPBitMask (ref dataMask, PLAYER_DATA.PpHeadicon);
			LoadProfileMsg.GenPPBitMask (ref dataMask, PLAYER_DATA.PpNickname);
            LoadProfileMsg.GenPPBitMask(ref dataMask, PLAYER_DATA.PpCoin);
            LoadProfileMsg.GenPPBitMask(ref dataMask, PLAYER_DATA.PpDiamond);
            LoadProfileMsg.GenPPBitMask(ref dataMask, PLAYER_DATA.PpPingLevel);
            msg_load.DataMask = dataMask;

			Singleton<Game>.Instance.ReciveMessage(msg_load);
			break;
        case OPCODE_GAME.OpPlayerIntroFinished:

            // Starting at 1 makes the flip in tryTurnToNextTurn open with shooter 0, so the first
            // turn is a StartShootingMsg and m_ShootTimes[0] becomes 1.
            m_currShooter = 1;

            for (var i = 0; i < m_score.Length; i++)
            {
                m_score[i] = 0;
            }

            for (int i = 0; i < m_ShootTimes.Length; i++)
            {
                m_ShootTimes[i] = 0;
            }
            tryTurnToNextTurn();

            break;
        case OPCODE_GAME.OpShootingResult:
            
            ShootingResultMsg shootResultMsg = msg as ShootingResultMsg;
            // Scored only during the player's shooting turn; a result arriving in any other turn
            // is dropped without a reply. A goal adds to m_score[0].
            if (m_currShooter == 0)
            {
                RoundFinishedMsg rfm = new RoundFinishedMsg();
                rfm.RoundRet = new RoundResult();
                rfm.RoundRet.IsGoal = shootResultMsg.IsGoal;
                if (rfm.RoundRet.IsGoal)
                {
                    m_score[m_currShooter]++;
                }
                rfm.RoundRet.MyScore = (uint)m_score[0];
                rfm.RoundRet.OppScore = (uint)m_score[1];
                Singleton<Game>.Instance.ReciveMessage(rfm);
            }
            break;
        case OPCODE_GAME.OpGkeepingResult:
            
            KeepingResultMsg keepingResultMsg = msg as KeepingResultMsg;
            // Scored only during the robot's turn. Here IsGoal means the robot scored, so the goal
            // adds to m_score[1].
            if (m_currShooter == 1)
            {
                RoundFinishedMsg rfm = new RoundFinishedMsg();
                rfm.RoundRet = new RoundResult();
                rfm.RoundRet.IsGoal = keepingResultMsg.IsGoal;
                if (rfm.RoundRet.IsGoal)
                {
                    m_score[m_currShooter]++;
                }
                rfm.RoundRet.MyScore = (uint)m_score[0];
                rfm.RoundRet.OppScore = (uint)m_score[1];
                Singleton<Game>.Instance.ReciveMessage(rfm);
            }
            break;
        case OPCODE_GAME.OpReadyForNextTurn:
            // Scoring a result never starts the next turn; only this opcode advances the match.
            tryTurnToNextTurn();
            break;
        case OPCODE_GAME.OpChallenge:
         
                // Pushes the robot opponent's profile with IsRobot set and an empty FinalAttr,
                // then a second push that carries only attribute values.
                PushPlayerDataMsg newMsg = new PushPlayerDataMsg();
                newMsg.Data = new PlayerData();
                newMsg.Data.IsRobot = true;
                newMsg.Data.Energy = 0;
                newMsg.Data.EnergyRemainTime = 2000;
                newMsg.Data.Fans =10000;
                newMsg.Data.Gender = "female";
                newMsg.Data.HeadIcon = "Icon_AvatarFemale2";
                newMsg.Data.Id = 0;
                newMsg.Data.Nickname = "Christina";
                newMsg.Data.RobotGrade = 1;
                newMsg.Data.Attributes = new FinalAttr();
                // This is the local declared in the OpLoadProfile case. Switch sections share one
                // scope in C#, so the variable is visible here, but it must be assigned before
                // use, which this line does.
                dataMask = 0;
                LoadProfileMsg.GenPPBitMask(ref dataMask, PLAYER_DATA.PpIsRobot);
                LoadProfileMsg.GenPPBitMask(ref dataMask, PLAYER_DATA.PpEnergy);
                LoadProfileMsg.GenPPBitMask(ref dataMask, PLAYER_DATA.PpEnergyRemainTime);
                LoadProfileMsg.GenPPBitMask(ref dataMask, PLAYER_DATA.PpFans);
                LoadProfileMsg.GenPPBitMask(ref dataMask, PLAYER_DATA.PpGender);
                LoadProfileMsg.GenPPBitMask(ref dataMask, PLAYER_DATA.PpHeadicon);
                LoadProfileMsg.GenPPBitMask(ref dataMask, PLAYER_DATA.PpNickname);
                LoadProfileMsg.GenPPBitMask(ref dataMask, PLAYER_DATA.PpAttributes);
                newMsg.PushMask = dataMask;
                Singleton<Game>.Instance.ReciveMessage(newMsg);

                uint dataMask1 = 0;

				// The second push, for Id 1, fills only Attributes, so its mask gets just the
				// PpAttributes bit.
				PushPlayerDataMsg newMsg1 = new PushPlayerDataMsg();

                newMsg1.Data = new PlayerData();
                newMsg1.Data.Id = 1;

                FinalAttr finalAar = new FinalAttr();
                finalAar.Power = 10;
                finalAar.Reaction = 50;
                finalAar.Accuracy = 80;
                finalAar.LeftCurl = 50;
                finalAar.RightCurl = 50;
                finalAar.Elevation = 20;
                finalAar.SideStep = 0;
                finalAar.Diving = 30;
                finalAar.BallHolding = 50;
                finalAar.Endurance = 70;
                finalAar.PassionIncrease = 5;
				newMsg1.Data.Attributes = finalAar;
                LoadProfileMsg.GenPPBitMask(ref dataMask1, PLAYER_DATA.PpAttributes);
				newMsg1.PushMask = dataMask1;
				Singleton<Game>.Instance.ReciveMessage(newMsg1);

            StartGameMsg startGameMsg = new StartGameMsg();
            startGameMsg.HomeType = HomeType.Home;
            // StartGameMsg is delivered through Timer.Register with a delay of 2, after both
            // profile pushes, rather than at once.
            Timer.Register(2, () =>
            {
                Singleton<Game>.Instance.ReciveMessage(startGameMsg);
            });

            break;
        case OPCODE_GAME.OpLoadstadiums:

            LoadStadiumsMsg newMsgLoad = new LoadStadiumsMsg();
            newMsgLoad.MaxStaNum = 1;
            newMsgLoad.PreStaNum = 1;
           
            Singleton<Game>.Instance.ReciveMessage(newMsgLoad);
            break;

		}
    }



    private void tryTurnToNextTurn()
    {
       
        
        // Stadium ids are one above list positions: enterStadiumId 1 reads Stadiums[0].
        if (Singleton<DataCenter>.Instance.AllStadiumsData != null)
        {
            StadiumItem itemData = Singleton<DataCenter>.Instance.AllStadiumsData.Stadiums[Singleton<DataCenter>.Instance.enterStadiumId - 1];
            m_RoundCount = (int)itemData.RoundCount;
        }

        //教学次数为5次
        if (Singleton<Game>.Instance.IsBeginner)
        {
            m_RoundCount = 5;
        }

        // Shots each side can still take. Below m_RoundCount this is the remaining regulation
        // shots. Past it, in sudden death, it is 1 if the other side has shot once more, else 0.
        // For example, with m_RoundCount 5, the player on 6 shots and the robot on 5 give
        // playerRestTimes 0 and robotRestTimes 1.
        var playerRestTimes = (m_RoundCount > m_ShootTimes[0]) ? m_RoundCount - m_ShootTimes[0] : (m_ShootTimes[1] > m_ShootTimes[0]) ? 1 : 0;
        var robotRestTimes = (m_RoundCount > m_ShootTimes[1]) ? m_RoundCount - m_ShootTimes[1] : (m_ShootTimes[0] > m_ShootTimes[1]) ? 1 : 0;
        
        // Ends the match once one side leads by more than the other can still score. A score of
        // 3-1 with robotRestTimes 1 gives 3 > 2, so the match ends. A tie fails both strict tests
        // and goes on.
        if (m_score[0] > m_score[1] + robotRestTimes || m_score[1] > m_score[0] + playerRestTimes)
        {
            onMatchOver();
        }
        else
        {
            // Flip, then count, so m_ShootTimes includes the turn being started.
            m_currShooter = m_currShooter == 0? 1: 0;
            m_ShootTimes[m_currShooter]++;

            if (m_currShooter == 0)
            {
                
                StartShootingMsg newMsg = new StartShootingMsg();
                // Unity's int Random.Range excludes the upper bound, so the position is 1 to 5.
                newMsg.ShooterPos = UnityEngine.Random.Range(1, 6);
                Singleton<Game>.Instance.ReciveMessage(newMsg);
            }
            else
            {
                StartKeepingMsg newMsg = new StartKeepingMsg();
                newMsg.ShooterPos = UnityEngine.Random.Range(1, 6);
                Singleton<Game>.Instance.ReciveMessage(newMsg);
            }
            
        }

        

    }

    private void onMatchOver()
    {
        // Both end tests in tryTurnToNextTurn need a strict lead, so reaching the else branch
        // means the robot leads.
        if (m_score[0] > m_score[1])
        {
            
            YouWinMsg newMsg = new YouWinMsg();
            newMsg.WinerFans = 50;
            Singleton<Game>.Instance.ReciveMessage(newMsg);
        }
        else
        {
            YouLoseMsg newMsg = new YouLoseMsg();
            Singleton<Game>.Instance.ReciveMessage(newMsg);
        }
    }
}

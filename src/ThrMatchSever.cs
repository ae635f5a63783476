/*
 * Runs a fixed match of three shots per side as a Singleton, handling only the intro, result and
 * ready opcodes. OpPlayerIntroFinished resets state, and each result opcode scores the finished
 * turn. Each OpReadyForNextTurn calls tryTurnToNextTurn, which starts the next shooting or keeping
 * turn or calls onMatchOver. A static call counter caps the match at six turns, and onMatchOver
 * sends YouWinMsg whatever the score.
 */
using System;
using Pk2Proto;
using Google.Protobuf;

public class ThrMatchSever : Singleton<ThrMatchSever>
{
    private const int PLAYRER_COUNT = 2;

    /// <summary>
    /// Never reassigned here, so every match uses three regulation shots per side.
    /// </summary>
    private static int m_RoundCount = 3;
    /// <summary>
    /// Static, and reset by OpPlayerIntroFinished at the start of each match. Once it reaches 6, every later call
    /// to tryTurnToNextTurn ends the match straight away.
    /// </summary>
    private static int m_RoundCount1 = 0;
    private int m_currShooter;

    private int[] m_score = new int[PLAYRER_COUNT];
    private int[] m_ShootTimes = new int[PLAYRER_COUNT];


    public ThrMatchSever()
    {
        
    }

    public void ReceiveMsg(IMessage msg)
    {
        OPCODE_GAME op = msg.OpCode();


        switch (op)
        {
            case OPCODE_GAME.OpPlayerIntroFinished:

                // Starting at 1 makes the first flip in tryTurnToNextTurn open with a player
                // shooting turn.
                m_currShooter = 1;
                m_RoundCount1 = 0;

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
                // Only the player's shooting turn is scored here, and a goal adds to m_score[0].
                // During the robot's turn the message is ignored.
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
                // Robot's turn only: IsGoal credits m_score[1].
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
                tryTurnToNextTurn();
                break;

        }
    }



    private void tryTurnToNextTurn()
    {
        var playerRestTimes = (m_RoundCount > m_ShootTimes[0]) ? m_RoundCount - m_ShootTimes[0] : (m_ShootTimes[1] > m_ShootTimes[0]) ? 1 : 0;
        var robotRestTimes = (m_RoundCount > m_ShootTimes[1]) ? m_RoundCount - m_ShootTimes[1] : (m_ShootTimes[0] > m_ShootTimes[1]) ? 1 : 0;

        // Calls made with m_RoundCount1 at 0 to 5 start turns, and the seventh call ends the
        // match. Six turns is three shots each, so a tie after regulation ends the match instead
        // of going to sudden death. For example, 2-0 after two shots each gives robotRestTimes 1
        // and 2 > 1, so the match ends at the fifth call.
        if (m_score[0] > m_score[1] + robotRestTimes || m_score[1] > m_score[0] + playerRestTimes || m_RoundCount1>= 6)
        {
            onMatchOver();
        }
        else
        {
            m_currShooter = m_currShooter == 0 ? 1 : 0;
            m_ShootTimes[m_currShooter]++;

            if (m_currShooter == 0)
            {

                StartShootingMsg newMsg = new StartShootingMsg();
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

        // Incremented on every call, including the one that ends the match.
        m_RoundCount1++;

    }

    private void onMatchOver()
    {

        // Always a win message, with no score comparison and no WinerFans set.
        YouWinMsg newMsg = new YouWinMsg();
        Singleton<Game>.Instance.ReciveMessage(newMsg);

		if (!Win_FAQ.isFAQ)
		{
			Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuidRound8);
		}
    }
}

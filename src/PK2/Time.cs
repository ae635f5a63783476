/*
 * Game clock facade: frame time and frame count come from PK2.Application, frame length is cached
 * in milliseconds and seconds, and Unity's timeScale is passed through. It also measures elapsed
 * time from two origins, the ball's last shot and the start of a small round, returning null when
 * no origin is set. MessageDispatcher hands every message to ReciveMessage, which starts or clears
 * the round origin by opcode.
 */
using Google.Protobuf;
using UnityEngine;

namespace PK2
{
    public class Time
    {

        public static uint GetFrameTime
        {
            get
            {
                return Application.Instance.GetFrameTime;
            }
        }
        /// <summary>
        /// Zero doubles as "not computed", so the value is read on first use and recomputed only
        /// while it stays zero; with FrameLength 0.02 and SecondToMs 1000 this caches 20.
        /// </summary>
        static uint deltaTimems = 0;

        public static uint DeltaTimeMs
        {
            get
            {
                if(deltaTimems == 0)
                {
                    deltaTimems = (uint)(Application.Instance.FrameLength * Constants.SecondToMs);
                }
                return deltaTimems;
            }
        }

        static float deltaTimes = 0;

        public static float DeltaTimeS
        {
            get
            {
                if (deltaTimes == 0)
                {
                    deltaTimes = Application.Instance.FrameLength;
                }
                return deltaTimes;
            }
        }
        public static uint OneFrameTime
        {
            get
            {
                return DeltaTimeMs;
            }
        }

        public static uint FrameCount
        {
            get
            {
                return Application.Instance.FrameCount;
            }
        }

        public static float TimeScale
        {
            get
            {
                return UnityEngine.Time.timeScale;
            }
            set
            {
                UnityEngine.Time.timeScale = value;
            }
        }

        public static uint? DeltaTimeBaseOnBallShoot
        {
            get
            {
                var ball = Ball.GetBall();
                if(ball == null)
                {
                    return null;
                }
                if(ball.LastShootTime == null)
                {
                    return null;
                }
                // Elapsed time since the shot, in the same units as GetFrameTime.
                return Time.GetFrameTime - ball.LastShootTime.Value;
            }
        }

        public static uint DeltaTimeToDeltaFrame(uint deltaTime)
        {

            // Integer division truncates: 45 ms with 20 ms frames gives 2 frames.
            var returnValue = deltaTime / Time.OneFrameTime;

            return returnValue;
        }


        static uint? lastSmallRoundStartTime;

        public static uint? DeltaTimeBaseOnSmallRound
        {
            get
            {
                if (lastSmallRoundStartTime == null)
                {
                    return null;
                }
                return GetFrameTime - lastSmallRoundStartTime;
            }
        }

        public static void RestartRoundTime()
        {
            lastSmallRoundStartTime = GetFrameTime;
        }

        /// <summary>
        /// MsgGotoFightView starts the round clock; the four start and turn opcodes clear it, so
        /// DeltaTimeBaseOnSmallRound yields null until the next MsgGotoFightView or
        /// RestartRoundTime.
        /// </summary>
        public static void ReciveMessage(IMessage message)
        {
            switch (message.OpCode())
            {
                case OPCODE_GAME.MsgGotoFightView:
                    lastSmallRoundStartTime = GetFrameTime;
                    break;
                case OPCODE_GAME.OpStartGame:
                case OPCODE_GAME.OpStartGoalkeeping:
                case OPCODE_GAME.MsgStartShooting:
                case OPCODE_GAME.OpReadyForNextTurn:
                    lastSmallRoundStartTime = null;
                    break;
            }
        }

    }
}

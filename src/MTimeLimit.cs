/*
 * Extends MUpdateOPPData so that, when triggered, the expression is written into the other side's
 * config and that side's TimeDuration is then read. A TimeDuration above zero schedules a
 * logic-frame task that posts MsgSkillTimeOut to the game as an inner client message. IsOver is
 * set right after scheduling, and Revert only clears it.
 */
using Pk2Proto;
using UnityEngine;

public class MTimeLimit : MUpdateOPPData
{
    public MTimeLimit()
    {}


    public override MechanismBase DeepCopy()
    {
        var m = base.DeepCopy();
        return m;
    }
    /// <summary>
    /// base.Apply writes the expression into the other side's config before TimeDuration is read
    /// from that same config.
    /// </summary>
    protected override void Apply()
    {
        base.Apply();
        var time = belongedSkill.SkillUser == SkillUser.MyPlayer ? Player.GetOppConfig<uint>("TimeDuration") : Player.GetMyConfig<uint>("TimeDuration");

        // A zero TimeDuration schedules no timeout.
        if (time > 0)
        {
            Singleton<LogicTickTaskManager>.Instance.AddTask(new LogicFrameTask()
            {
                Duration = time,
                Task = () =>
                {
                    Pk2Proto.ClientInnerMsg msg = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgSkillTimeOut);
                    Singleton<Game>.Instance.ReciveMessage(msg);
                }
            }
            );
        }
        IsOver = true;
    }

    protected override void ChangeConfig(string expression)
    {
        base.ChangeConfig(expression);
    }
    public override void OnFixedUpdate()
    {
        base.OnFixedUpdate();
    }

    /// <summary>
    /// Same opcode check as the base, and Apply dispatches to this class's override.
    /// </summary>
    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        var opCode = message.OpCode();
        if (opCode == TriggerMsg)
        {
            Apply();
        }
    }

    /// <summary>
    /// The written config and any scheduled timeout task stay in place, and only IsOver is reset.
    /// </summary>
    public override void Revert()
    {
        if (!IsOver) return;
        IsOver = false;
    }
}

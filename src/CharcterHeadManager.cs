/*
 * A lazily created singleton that receives game messages. Its switch has no cases, so every
 * message passes through unhandled.
 */
using Google.Protobuf;
using UnityEngine;

public class CharcterHeadManager : IGameMessageReceiver
{
    public static CharcterHeadManager instace;

    public static CharcterHeadManager Instace
    {
        get
        {
            // Creates the instance on first access; the public static field can also be set or
            // read directly.
            if(instace == null)
            {
                instace = new CharcterHeadManager();
            }
            return instace;
        }
    }

    public void ReciveMessage(IMessage message)
    {
        var opcode = message.OpCode();
        switch (opcode)
        {
            
        }
    }
}

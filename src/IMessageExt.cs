/*
 * Extension methods that give a protobuf message its game opcode and clone a message by
 * serializing and reparsing it. A ClientInnerMsg carries its opcode in a field. Other messages get
 * their opcode from MessageMetaInfoPool, which reads the type's MessageIdAttribute. DeepCopy uses
 * that opcode to pick the parser.
 */
using echoserver.Attributes;
using echoserver.Tool;
using Google.Protobuf;
using Pk2Proto;
using System;

public static class IMessageExt
{
    public static OPCODE_GAME OpCode(this IMessage message)
    {
        if (message is ClientInnerMsg)
        {
            ClientInnerMsg innerMsg = message as ClientInnerMsg;
            return innerMsg.Opcode;
        }
        else
        {
            // Types without a MessageIdAttribute yield -1 here, cast to OPCODE_GAME.
            return (OPCODE_GAME)MessageMetaInfoPool.Instance.GetMessageCode(message.GetType());
        }
    }

    public static IMessage DeepCopy(this IMessage message)
    {
        if (message == null)
            return null;

        byte[] bytes = message.ToByteArray();

        // Returns null when no parser is registered for the opcode.
        IMessage tempMsg = DecodeBody((short)message.OpCode(), bytes, 0, bytes.Length);
        return tempMsg;
    }

    private static IMessage DecodeBody(short messageId, byte[] array, int offset, int readableLen)
    {
        Google.Protobuf.MessageParser meesageParser;
        if ((meesageParser = MessageMetaInfoPool.Instance.GetMessageParser(messageId)) != null)
        {
            using (Google.Protobuf.CodedInputStream input = new Google.Protobuf.CodedInputStream(array, offset, readableLen))
            {
                Google.Protobuf.IMessage data = null;
                try
                {
                    // A parse exception is swallowed, so a malformed body gives null rather than
                    // throwing.
                    data = meesageParser.ParseFrom(input);
                }
                catch (Exception)
                {
                }
                return data;
            }
        }
        return null;
    }
}

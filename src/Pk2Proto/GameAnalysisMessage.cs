/*
 * Tags two empty classes with message ids taken from OPCODE_GAME.
 */
using Google.Protobuf;
using echoserver.Attributes;
namespace Pk2Proto
{
    [MessageId(OPCODE_GAME.OpEquipCostedItem)]
    public class CostedItemMsg
    {
        
    }

    [MessageId(OPCODE_GAME.OpGainItem)]
    public class GainedEquipContentMsg
    {

    }
}

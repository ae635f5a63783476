/*
 * Encodes protobuf messages the way the client sends them, reads them back, and checks that the
 * message, its length and its code all survive the trip, both through NetClient's frame and
 * through the code-to-parser lookup.
 */
using System;
using echoserver.Tool;
using Google.Protobuf;
using Pk2Proto;
using Xunit;

/// <summary>
/// Messages written and read back the way the client's wire code does it.
/// </summary>
public class ProtocolTests
{
    [Fact]
    public void KeeperMoveSurvivesTheClientFrame()
    {
        var move = new SyncMovingCmdMsg
        {
            FrameId = 42,
            Direction = SyncMovingCmdMsg.Types.Direction.Right,
            StepCount = 1,
            NowKeeperPos = new MsgVector3 { X = 1.5f, Y = 0f, Z = -3.25f },
        };

        byte[] frame = NetClient.Encode(move);

        // The header is an int16 length, which counts the code and body but not itself, followed
        // by the int16 code.
        short length = BitConverter.ToInt16(frame, 0);
        short code = BitConverter.ToInt16(frame, 2);
        Assert.Equal(frame.Length - 2, length);
        Assert.Equal((short)OPCODE_GAME.OpSyncMovingCmd, code);
        // The body starts after the 4 header bytes and is length - 2 long. For example, a 20-byte
        // body gives a 24-byte frame with length 22.
        var back = NetClient.DecodeBody(code, frame, 4, length - 2) as SyncMovingCmdMsg;
        Assert.Equal(move, back);
        Assert.Equal(-3.25f, back.NowKeeperPos.Z);
    }

    [Fact]
    public void LoginFindsItsParserByItsMessageId()
    {
        var login = new LoginMsg { Id = 7, Nickname = "Keeper", DeviceToken = "device-1" };

        short code = MessageMetaInfoPool.Instance.GetMessageCode(typeof(LoginMsg));
        // The code is found from the type and the parser from that code, so both lookups must
        // agree for the message to parse back equal.
        IMessage back = MessageMetaInfoPool.Instance.GetMessageParser(code).ParseFrom(login.ToByteArray());

        Assert.Equal((short)OPCODE_GAME.OpLogin, code);
        Assert.Equal(login, back);
    }
}

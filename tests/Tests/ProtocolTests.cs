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
    public void LoginFindsItsParserByItsMessageId()
    {
        var login = new LoginMsg { Id = 7, Nickname = "Keeper", DeviceToken = "device-1" };

        short code = MessageMetaInfoPool.Instance.GetMessageCode(typeof(LoginMsg));
        IMessage back = MessageMetaInfoPool.Instance.GetMessageParser(code).ParseFrom(login.ToByteArray());

        Assert.Equal((short)OPCODE_GAME.OpLogin, code);
        Assert.Equal(login, back);
    }
}

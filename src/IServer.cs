/*
 * Contract for handling an incoming protobuf message through ReceiveOppMsg.
 */
using Google.Protobuf;

public interface IServer
{
	void ReceiveOppMsg(IMessage msg);
}

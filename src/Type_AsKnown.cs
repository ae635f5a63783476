/*
 * Shared types: BoundBox pairs a start position and length with Unity Bounds and a CullRet result
 * of all in, all out or partly in, and ConnectionDelegate receives protobuf messages and
 * disconnects. The file also holds purchase, chat and text-encoding enums.
 */
using UnityEngine;
using Google.Protobuf;

public struct BoundBox
{
    public int startPos;
    public int length;
    public Bounds bounds;
    public CullRet state;
}
public enum BuyKey
{
    HandFul_Of_Gem,
    Trophy_Of_Gem,
    Sack_Of_Gem,
    Bag_Of_Gem,
    Locker_Of_Gem,
    Goal_Of_Gem,
    Package_1
}
public enum ChatType
{
    World = 1,

    Club,
}
public enum CodingType
{
    UTF8 = 1,   // UTF-8编码
    ASCII,      // ASCII编码
    Unicode,    // Unicode编码
    GB          // GB2312编码
}

public interface ConnectionDelegate
{
    void DidReceiveMessage(IMessage message);
    void DidDisconnect();
}
public enum CullRet { AllIn, AllOut, PartIn }

/*
 * Contract for scroll cells that get and set an index, hold a prefab, and receive protobuf
 * messages.
 */
using UnityEngine;
using Google.Protobuf;

public interface IScrollRectExCallBack1
{
    void ScrollCellIndex(int idx);
    int GetCellIndex();
    void OnPoolDispose();

    Transform transform { get; }
    GameObject prefab { set; get; }
    
    void ReceiveMsg(IMessage message);
}

/*
 * Small carriers: ThreadEvent wraps one protobuf message, and NotiData pairs an event name with an
 * untyped parameter.
 */
using Google.Protobuf;
using UnityEngine;

public class ThreadEvent
{
    public IMessage msg;

    public ThreadEvent(IMessage msg)
    {
        this.msg = msg;
    }

    

}

public class NotiData
{
    public string evName;
    public object evParam;
    public NotiData(string name,object param)
    {
        this.evName = name;
        this.evParam = param;
    }
}

/*
 * Keeps one TCP connection to a game server and turns its byte stream into protobuf messages for
 * the main thread. ConnectAsync first tears down any previous connection on a pool thread, then
 * OnCloseOver starts a connect thread, a receive thread and an idle daemon thread. The connect
 * thread resolves the host, connects, and reports connected or disconnected through
 * MessageDispatcher. The receive thread waits for that socket, splits frames and queues decoded
 * messages under messageLock, and OnFixedUpdate drains them to GetMessage. The shared flags close
 * and IsClosing stop the thread loops and block Send during a reconnect.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using echoserver.Tool;
using System.Net.Sockets;
using echoserver.Attributes;
using System.Net;
using Pk2Proto;
using Google.Protobuf;


/// <summary>
/// Frames on the wire are a two-byte length, a two-byte message id and the protobuf body, where the
/// length counts the id and body but not itself.
/// </summary>
public class NetClient : ConnectionDelegate ,IFixedUpdate
{
    private string serviceIp;
    private int servicePort;
    private Socket socket;
    private static NetClient instance;
    private Thread connectThread;
    private Thread analysisDataThread;
    private Thread daemonThread;
    /// <summary>
    /// Holds received bytes that are not yet parsed, always starting at index 0; offset is how many
    /// of them are valid.
    /// </summary>
    private byte[] receiveBuffer = new byte[1024 * 1024];
    private int offset;
    private static short dataTypeLength = sizeof(short);
    /// <summary>
    /// Filled by the receive thread and emptied by OnFixedUpdate, both under messageLock;
    /// takedMessages is touched only by OnFixedUpdate.
    /// </summary>
    private Queue<IMessage> messages = new Queue<IMessage>();
    private System.Object messageLock = new System.Object();
    private Queue<IMessage> takedMessages = new Queue<IMessage>();
    private bool close;
    /// <summary>
    /// True while CloseAsync is tearing down; Send and ConnectAsync do nothing while it is set.
    /// </summary>
    private bool IsClosing;

    public NetClient()
    {

    }

    public event System.Action<IMessage> GetMessage;

    public static NetClient Instance
    {
        get
        {
            return instance ?? (instance = new NetClient());
        }
    }

    private void DeamonThread(System.Object obj)
    {
        // Only sleeps in five-second steps until close is set.
        while(!close)
        {
            Thread.Sleep(5000);
        }
    }

    public void ConnectAsync(string ip, int port)
    {
        // A reconnect already in progress wins and this request is dropped; otherwise the old
        // connection is closed and OnCloseOver starts new threads for ip and port.
        if (IsClosing)
            return;
        CloseAsync(OnCloseOver, ip, port);
    }

    /// <summary>
    /// Runs after CloseAsync has joined the old threads. close must be false before the threads
    /// start, or their loops exit at once. IsClosing is cleared before the connect thread starts,
    /// so a message sent on its connect event is not dropped by Send.
    /// </summary>
    private void OnCloseOver(IAsyncResult ar)
    {
        var uiTask = ar.AsyncState as Action;
        uiTask.EndInvoke(ar);
        close = false;
        analysisDataThread = new Thread(ReceiveData);
        analysisDataThread.Name = "analysisData";
        analysisDataThread.Start();
        daemonThread = new Thread(DeamonThread);
        daemonThread.Name = "daemon";
        daemonThread.Start();
        IsClosing = false;
        connectThread = new Thread(ConnectToServer);
        connectThread.Name = "connect";
        connectThread.Start();
    }

    private void BoradCastShutdownMsg()
    {
        var innerMessage =
            new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgConnectShutdown);
        innerMessage.Put("serverIp", serviceIp);
        innerMessage.Put("serverPort", servicePort);
        MessageDispatcher.Instance.DispatchAsyncMessage(innerMessage);
    }

    private bool SocketReceive()
    {
        int count = 0;
        try
        {
            // Appends after the bytes already held, at most 10000 at a time and never past the end
            // of the buffer.
            int size = Math.Min(10000, receiveBuffer.Length - this.offset);
            count = socket.Receive(receiveBuffer, this.offset, size, SocketFlags.None);
        }
        catch (Exception)
        {
            // A socket error returns false without setting close, so ReceiveData simply calls
            // again.
            return false;
        }
        // Receive returning zero means the peer closed the connection, so the loops are stopped
        // and the shutdown is broadcast.
        if (count == 0)
        {
            close = true;
            BoradCastShutdownMsg();
            return false;
        }
        this.offset += count;
        // With fewer than two bytes the length prefix cannot be read yet, so another receive is
        // made; its result is not checked.
        if (offset < sizeof(short))
        {
            SocketReceive();
        }
        return true;
    }

    private void ReceiveData()
    {
        // Polls every 200 ms until the connect thread has a connected socket, since Receive needs
        // one.
        while (socket == null || (socket != null && !socket.Connected))
        {
            Thread.Sleep(200);
        }
        while (!close)
        {
            SocketReceive();
            while (offset >= sizeof(short))
            {
                short bodyLength = BitConverter.ToInt16(receiveBuffer, 0);
                // A length below two cannot even hold the message id, so the stream is treated as
                // broken: the socket is closed and the shutdown broadcast.
                if (bodyLength < dataTypeLength)
                {
                    close = true;
                    try
                    {
                        socket.Close();
                    }
                    catch (Exception)
                    { }
                    BoradCastShutdownMsg();
                    return;
                }
                // The frame is not complete yet; its bytes are kept and more are received.
                if (offset < bodyLength + sizeof(short))
                    break;
                short messageId = BitConverter.ToInt16(receiveBuffer, sizeof(short));
                // For a length of 12 the id is at bytes 2 and 3 and the body is the 10 bytes from
                // index 4.
                IMessage message = DecodeBody(messageId, receiveBuffer, sizeof(short) + dataTypeLength, bodyLength - dataTypeLength);
                lock (messageLock)
                {
                    // Unknown ids and bodies that fail to parse decode to null and are skipped,
                    // but their bytes are still consumed below.
                    if (message != null)
                        messages.Enqueue(message);
                }
                // Removes the frame and moves the following bytes to the front: with 20 bytes held
                // and a length of 12, 14 go and the last 6 move to index 0.
                offset -= bodyLength + sizeof(short);
                Buffer.BlockCopy(receiveBuffer, bodyLength + sizeof(short), receiveBuffer, 0, offset);
            }
        }
    }

    public static IMessage DecodeBody(short messageId, byte[] array, int offset, int readableLen)
    {
        // Looks up the parser registered for the id; with none, or if parsing throws, the result
        // is null.
        MessageParser parser = null;
        if ((parser = MessageMetaInfoPool.Instance.GetMessageParser(messageId)) != null)
        {
            using (var codedIn = new CodedInputStream(array, offset, readableLen))
            {
                IMessage messageBody = null;
                try
                {
                    messageBody = parser.ParseFrom(codedIn);
                }
                catch (Exception)
                {
                }
                return messageBody;
            }
        }
        return null;
    }

    public void Send(IMessage message)
    {
        var datas = Encode(message);
        // Nothing is queued for later: when the socket is missing, disconnected or closing the
        // frame is discarded, and send errors are ignored.
        if (socket != null && socket.Connected && !IsClosing)
        {
            try
            {
                socket.BeginSend(datas, 0, datas.Length, SocketFlags.None, EndSend, null);
            }
            catch (Exception)
            {
            }
        }
    }

    private void EndSend(IAsyncResult ar)
    {
        try
        {
            socket.EndSend(ar);
        }
        catch (Exception)
        {
        }
    }

    public static byte[] Encode(IMessage message)
    {
        // The body length is stored in a short, and the header carries the code registered for the
        // message's type.
        var bodyData = message.ToByteArray();
        var messageHeader = EncodeHeader(message, (short)bodyData.Length);
        byte[] datas = new byte[messageHeader.Length + bodyData.Length];
        Buffer.BlockCopy(messageHeader, 0, datas, 0, messageHeader.Length);
        Buffer.BlockCopy(bodyData, 0, datas, messageHeader.Length, bodyData.Length);
        return datas;
    }

    private static byte[] EncodeHeader(IMessage message, short bodyLength)
    {
        short code = MessageMetaInfoPool.Instance.GetMessageCode(message.GetType());
        var datas = new byte[sizeof(short) + dataTypeLength];
        // For a 10-byte body the prefix is 12: two for the code plus the body.
        short len = (short)(dataTypeLength + bodyLength);
        var lenBuffer = BitConverter.GetBytes(len);
        var codeBuffer = BitConverter.GetBytes(code);
        Buffer.BlockCopy(lenBuffer, 0, datas, 0, sizeof(short));
        Buffer.BlockCopy(codeBuffer, 0, datas, sizeof(short), sizeof(short));
        return datas;
    }

    private void ConnectToServer()
    {
        while (!close)
        {
            try
            {
                if (socket == null)
                {
                    var hostAddress = Dns.GetHostAddresses(serviceIp);
                    var connectSuccess = false;
                    IAsyncResult result = null;
                    // IPv6 addresses are tried first, then those of the first other address family
                    // found.
                    var ipGroup = hostAddress.GroupBy(i => i.AddressFamily);
                    List<IPAddress> usingAddresses = new List<IPAddress>();
                    if (ipGroup.Any(g => g.Key == AddressFamily.InterNetworkV6))
                    {
                        var ipV6Group = ipGroup.First(g => g.Key == AddressFamily.InterNetworkV6);
                        foreach (var address in ipV6Group)
                        {
                            usingAddresses.Add(address);
                        }
                    }
                    if (ipGroup.Any(g => g.Key != AddressFamily.InterNetworkV6))
                    {
                        var ipGroup1 = ipGroup.First(g => g.Key != AddressFamily.InterNetworkV6);
                        foreach (var address in ipGroup1)
                        {
                            usingAddresses.Add(address);
                        }
                    }
                    foreach (var address in usingAddresses)
                    {
                        socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                        result = socket.BeginConnect(address, servicePort, null, null);
                        // Each address gets up to five seconds; Connected then decides success
                        // rather than the wait's result.
                        result.AsyncWaitHandle.WaitOne(5000, true);
                        connectSuccess = socket.Connected;
                        if (connectSuccess)
                            break;
                        else
                        {
                            try
                            {
                                // Completes the failed attempt; its exception is ignored. A pending
                                // attempt is closed first so that it ends at once.
                                if (!result.IsCompleted)
                                    socket.Close();
                                socket.EndConnect(result);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    socket.NoDelay = true;

                    if (connectSuccess)
                    {
                        socket.EndConnect(result);
                        var innerMessage = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgConnected);
                        innerMessage.Put("serverIp", serviceIp);
                        innerMessage.Put("serverPort", servicePort);
                        MessageDispatcher.Instance.DispatchAsyncMessage(innerMessage);
                    }
                    else
                    {
                        // No address connected, so the loop stops and MsgDisconnected is
                        // dispatched.
                        close = true;
                        var innerMessage = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgDisconnected);
                        innerMessage.Put("serverIp", serviceIp);
                        innerMessage.Put("serverPort", servicePort);
                        MessageDispatcher.Instance.DispatchAsyncMessage(innerMessage);
                    }
                }
                else if (!socket.Connected)
                {
                    close = true;
                    var innerMessage = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgDisconnected);
                    innerMessage.Put("serverIp", serviceIp);
                    innerMessage.Put("serverPort", servicePort);
                    MessageDispatcher.Instance.DispatchAsyncMessage(innerMessage);
                }
            }
            catch (Exception)
            {
                // Any exception, such as a failed DNS lookup, restarts the loop after the
                // one-second pause in finally.
                continue;
            }
            finally
            {
                if (!close)
                    Thread.Sleep(1000);
            }
        }
    }

    public void OnFixedUpdate()
    {
        // The lock only covers moving messages to takedMessages, so the receive thread is not held
        // up while handlers run.
        lock (messageLock)
        {
            while (messages.Count > 0)
            {
                takedMessages.Enqueue(messages.Dequeue());
            }
        }
        while (takedMessages.Count > 0)
        {
            var message = takedMessages.Dequeue();
            if (GetMessage != null)
                GetMessage(message);
        }
    }

    public void CloseAsync(AsyncCallback callback,string ip,int port)
    {
        // Set first so Send and ConnectAsync stop at once; OnCloseOver clears it.
        IsClosing = true;
        lock (messageLock)
        {
            messages.Clear();
        }
        close = true;
        try
        {
            if (socket != null && socket.Connected)
            {
                socket.Shutdown(SocketShutdown.Both);
                socket.Close();
            }
        }
        catch (Exception)
        { }
        // Aborting and joining the threads runs on a pool thread through BeginInvoke, so the
        // caller is not blocked; the new endpoint is stored only after the old threads have ended.
        Action uiTask = delegate ()
        {
            if (analysisDataThread != null)
            {
                analysisDataThread.Abort();
                analysisDataThread.Join();
                analysisDataThread = null;
            }

            if (connectThread != null)
            {
                connectThread.Abort();
                connectThread.Join();
                connectThread = null;
            }

            if (daemonThread != null)
            {
                daemonThread.Abort();
                daemonThread.Join();
                daemonThread = null;
            }
            offset = 0;
            socket = null;
            serviceIp = ip;
            servicePort = port;
        };
        // The delegate itself is passed as the state, which OnCloseOver uses to call EndInvoke.
        uiTask.BeginInvoke(callback, uiTask);
    }

    /// <summary>
    /// Same teardown as CloseAsync but run on the calling thread, which waits for every join;
    /// IsClosing is not touched and no new endpoint is stored.
    /// </summary>
    public void Close()
    {
        lock (messageLock)
        {
            messages.Clear();
        }
        close = true;
        try
        {
            if (socket != null && socket.Connected)
            {
                socket.Shutdown(SocketShutdown.Both);
                socket.Close();
            }
        }
        catch (Exception)
        { }
        if (analysisDataThread != null)
        {
            analysisDataThread.Abort();
            analysisDataThread.Join();
            analysisDataThread = null;
        }

        if (connectThread != null)
        {
            connectThread.Abort();
            connectThread.Join();
            connectThread = null;
        }

        if (daemonThread != null)
        {
            daemonThread.Abort();
            daemonThread.Join();
        }
        offset = 0;
        socket = null;
    }

    /// <summary>
    /// Adds a message from another source to the same queue; it is raised on the next
    /// OnFixedUpdate.
    /// </summary>
    public void DidReceiveMessage(IMessage message)
    {
        lock (messageLock)
        {
            messages.Enqueue(message);
        }
    }

    public void DidDisconnect()
    {
        Close();
    }
}

// Stand-in for the game's server: login and game server on 127.0.0.1, speaking the client's frames (int16 length, int16 code, protobuf body).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using echoserver.Attributes;
using echoserver.Tool;
using Google.Protobuf;
using Pk2Proto;

namespace GameServer
{
    /// <summary>
    /// Listens twice: the login server on Port and the game server on GamePort (a free port), as the
    /// client must see two addresses. A handler is a method "On(Session, TMessage)" in any part of
    /// this partial class; it runs under one lock, so handlers share the state freely.
    /// </summary>
    public partial class Server
    {
        readonly Dictionary<Type, MethodInfo> handlers = new Dictionary<Type, MethodInfo>();
        readonly List<Session> sessions = new List<Session>();
        readonly object state = new object();
        TcpListener login, game;

        public int Port { get; private set; }
        public int GamePort { get; private set; }

        public Server(int port)
        {
            Port = port;
            foreach (var m in typeof(Server).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (m.Name == "On")
                    handlers[m.GetParameters()[1].ParameterType] = m;
            }
            InitAreas();
        }

        public void Start()
        {
            // Fills the client's parser cache before any client thread reads it; the cache has no lock.
            foreach (var t in typeof(NetClient).Assembly.GetTypes())
            {
                foreach (MessageIdAttribute a in t.GetCustomAttributes(typeof(MessageIdAttribute), false))
                    MessageMetaInfoPool.Instance.GetMessageParser(a.MessageId);
            }
            login = Listen(Port);
            Port = ((IPEndPoint)login.LocalEndpoint).Port;
            game = Listen(0);
            GamePort = ((IPEndPoint)game.LocalEndpoint).Port;
        }

        public void Stop()
        {
            login.Stop();
            game.Stop();
            lock (sessions)
            {
                foreach (var s in sessions.ToArray())
                    s.Close();
            }
        }

        TcpListener Listen(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() => Accept(listener)) { IsBackground = true, Name = "accept" }.Start();
            return listener;
        }

        void Accept(TcpListener listener)
        {
            try
            {
                while (true)
                {
                    var socket = listener.AcceptSocket();
                    socket.NoDelay = true;
                    var session = new Session(this, socket);
                    lock (sessions)
                        sessions.Add(session);
                    new Thread(session.Run) { IsBackground = true, Name = "session" }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        internal void Dispatch(Session session, short code, IMessage message)
        {
            MethodInfo handler;
            if (message == null || !handlers.TryGetValue(message.GetType(), out handler))
            {
                Log("no handler for " + (message == null ? "code " + code : message.GetType().Name));
                return;
            }
            lock (state)
            {
                try
                {
                    handler.Invoke(this, new object[] { session, message });
                }
                catch (TargetInvocationException e)
                {
                    Log(message.GetType().Name + ": " + e.InnerException);
                }
            }
        }

        internal void Dropped(Session session)
        {
            lock (sessions)
                sessions.Remove(session);
            lock (state)
            {
                if (session.Player != null)
                    session.Player.IsOnline = false;
            }
        }

        /// <summary>A file under the repository's Assets/Resources, found from the working directory or this program's folder upwards.</summary>
        internal static string ResourcePath(string path)
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppDomain.CurrentDomain.BaseDirectory })
            {
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    var file = Path.Combine(d.FullName, "Assets/Resources", path);
                    if (File.Exists(file))
                        return file;
                }
            }
            throw new FileNotFoundException("no Assets/Resources/" + path);
        }

        internal static void Log(string text)
        {
            Console.WriteLine("[GameServer] " + text);
        }
    }

    /// <summary>One client connection: reads frames on its own thread and hands each message to the server.</summary>
    public class Session
    {
        readonly Server server;
        readonly Socket socket;

        /// <summary>The player logged in on this connection, or null.</summary>
        public PlayerData Player;

        /// <summary>Whether the player's state followed the first profile on this connection.</summary>
        public bool StatePushed;

        /// <summary>Whether the equipment catalogue exchange took place on this connection.</summary>
        public bool EquipConfigSent;

        internal Session(Server server, Socket socket)
        {
            this.server = server;
            this.socket = socket;
        }

        public void Send(IMessage message)
        {
            var data = NetClient.Encode(message);
            lock (socket)
            {
                try
                {
                    socket.Send(data);
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }
        }

        internal void Close()
        {
            socket.Close();
        }

        internal void Run()
        {
            // A frame is at most 2 + 32767 bytes, as its length is an int16.
            var buffer = new byte[1 << 16];
            int count = 0;
            try
            {
                while (true)
                {
                    int read = socket.Receive(buffer, count, buffer.Length - count, SocketFlags.None);
                    if (read == 0)
                        break;
                    count += read;
                    int pos = 0;
                    while (count - pos >= 2)
                    {
                        short length = BitConverter.ToInt16(buffer, pos);
                        if (length < 2)
                            return;
                        if (count - pos < length + 2)
                            break;
                        short code = BitConverter.ToInt16(buffer, pos + 2);
                        server.Dispatch(this, code, NetClient.DecodeBody(code, buffer, pos + 4, length - 2));
                        pos += length + 2;
                    }
                    count -= pos;
                    Buffer.BlockCopy(buffer, pos, buffer, 0, count);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                socket.Close();
                server.Dropped(this);
            }
        }
    }
}

/*
 * Keeps the client's link to the servers: it connects to the login server taken from
 * configuration, asks it for a game server address, then connects to that game server and keeps
 * the link alive with heartbeats. Network events reach it through ReciveMessage, which routes the
 * game server push, connect, disconnect, shutdown, relogin, heartbeat reply and ignore-version
 * messages to the private handlers. While IsConnected is true, OnFixedUpdate drives the heartbeat,
 * and reply delays become ping levels pushed to DataCenter. A drop schedules RetryConnect, which
 * calls Connect again until needReconnect is cleared or the retry count passes ten, when an alert
 * offers a manual retry.
 */
using Google.Protobuf;
using Pk2Proto;
using PK2;

public class Connection : IGameMessageReceiver, IFixedUpdate
{
    /// <summary>
    /// Minimum gap, in GetFrameTime units (milliseconds, going by the ping thresholds), between two
    /// heartbeats sent by OnHeadBeat.
    /// </summary>
    private const int HEART_BEAT_INTERVAL = 3000;
    private const int CLIENT_TIMEOUT_TIME = 10000;

    /// <summary>
    /// Delay bounds for E_PING_LEVEL, checked from 10 s downward: a delay above a bound takes that
    /// level, so 750 ms is not above 10000, 2000 or 1000 but is above 500, giving Epl3.
    /// </summary>
    enum EPLLEVEL
    {
        EPL_THRESHOLD_0 = 10000,//10s
        EPL_THRESHOLD_1 = 2000,//2s
        EPL_THRESHOLD_2 = 1000,//1s
        EPL_THRESHOLD_3 = 500,//500ms
        EPL_THRESHOLD_4 = 200,//200ms
        EPL_THRESHOLD_5 = 0,
    }

    private static Connection instance;

    /// <summary>
    /// Counts every Connect call and is not reset by this class; from the second call on, Connect
    /// shows the connecting icon.
    /// </summary>
    public uint connectAllTimes = 0;
    /// <summary>
    /// Set true only when the game server connects and cleared by RetryConnect before reconnecting;
    /// it gates the heartbeat in OnFixedUpdate.
    /// </summary>
    public bool IsConnected
    {
        get;
        set;
    }

    PushGameserverMsg gameServerInfo = null;   // 业务服务器的IP与端口相关信息.
    bool gameServerIsMaintainMode= false ;     // 业务服务器是否维护中
    // 上次发送心跳包的时间
    uint m_lastHeartBeat = 0;

    // 是否需要重连
    public bool needReconnect = true;

    // 是否忽略新版本
    private bool ignoreNewVersion;

    /// <summary>
    /// A push whose VersionState equals this value shows the update screen unless new versions are
    /// ignored; its negated value counts as maintenance.
    /// </summary>
    public const int compatible_version = 875;

    // 登录服务器地址与端口
    string loginServerIp;
    /// <summary>
    /// loginServerIp and loginPort are filled by Connect and used only to recognise a shutdown of
    /// the login server; OnConnected reads the configuration again into locals of the same names.
    /// </summary>
    int loginPort;

    // 是否已获取业务服务器地址
    private bool getGameServer;
    // 检查是否获取业务服务器地址的定时器
    private Timer checkGetGameServerTimer;
    // 重连次数,超过10次则告知用户网络失败.
    private int retryConnectTime = 0;
    // 断线定时器,断线后一秒开始重新连接
    private Timer retryConnect;

    /// <summary>
    /// Created on first access and then reused, so all connection state lives on one object.
    /// </summary>
    public static Connection Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Connection();
            }
            return instance;
        }
    }

    /// <summary>
    /// Handles both server protobuf messages and client-side ClientInnerMsg events; opcodes not
    /// listed here are ignored.
    /// </summary>
    public void ReciveMessage(Google.Protobuf.IMessage message)
    {
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpPushGameServer: // 收到业务服务器信息
                PushGameserverMsg pushPayInfo = message as PushGameserverMsg;
                // 获取业务服务器地址
                gameServerInfo = pushPayInfo;
                // Setting this flag makes the pending CheckIsGetGameServer timer do nothing, even
                // when one of the branches below stops the connection.
                getGameServer = true;

                // Maintenance applies when Maintain is non-empty or VersionState is the negated
                // compatible_version.
                if (!string.IsNullOrEmpty(pushPayInfo.Maintain) || (pushPayInfo.VersionState) == -875)
                {
                    //需要更新 或 服务器维护
                    DisConnect();
                    // RetryConnect reads this flag when its timer fires, so clearing it right
                    // after DisConnect still stops the drop from being retried.
                    needReconnect = false;
                    // 弹出维护界面
                    Pk2Proto.ClientInnerMsg data1 = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgServerMaintain);
                    data1.Put("Maintain", pushPayInfo.Maintain);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(data1);

                }
                else if (pushPayInfo.VersionState == compatible_version && !ignoreNewVersion)
                {
                    //需要更新
                    DisConnect();
                    needReconnect = false;
                    // 显示更新界面
                    Pk2Proto.ClientInnerMsg data1 = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgHaveNewVersion);
                    data1.Put("VersionState", pushPayInfo.VersionState);
                    data1.Put("CurVersion", pushPayInfo.CurVersion);
                    data1.Put("MinVersion", pushPayInfo.MinVersion);
                    data1.Put("NewVersionUrl", pushPayInfo.NewVersionUrl);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(data1);

                }
                else if (pushPayInfo.VersionState == -1)
                {
                    // VersionState -1 shows the same update screen as the branch above, but
                    // without checking ignoreNewVersion.
                    DisConnect();
                    needReconnect = false;
                    // 显示更新界面
                    Pk2Proto.ClientInnerMsg data1 = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgHaveNewVersion);
                    data1.Put("VersionState", pushPayInfo.VersionState);
                    data1.Put("CurVersion", pushPayInfo.CurVersion);
                    data1.Put("MinVersion", pushPayInfo.MinVersion);
                    data1.Put("NewVersionUrl", pushPayInfo.NewVersionUrl);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(data1);

                }
                else// 可以连接业务服务器
                {
                    // An empty server address ends handling without connecting anywhere.
                    if (string.IsNullOrEmpty(pushPayInfo.Server))
                    {
                        return;
                    }

                    // Port arrives as a string; int.Parse throws FormatException if it is not
                    // numeric.
                    NetClient.Instance.ConnectAsync(pushPayInfo.Server, int.Parse(pushPayInfo.Port));

                }
                break;
            case OPCODE_GAME.MsgConnected://连接成功
                Pk2Proto.ClientInnerMsg msg = message as Pk2Proto.ClientInnerMsg;
                // NetClient reports which endpoint connected, so OnConnected can tell the login
                // server from the game server.
                string serverIp = msg.Get<string>("serverIp");
                int serverPort = msg.Get<int>("serverPort");

                OnConnected(serverIp, serverPort);
                break;
            case OPCODE_GAME.MsgDisconnected:// 连接断了
                // 一秒后调用RetryConnect()
                OnDisConnected();
                break;
            case OPCODE_GAME.MsgConnectShutdown:// 连接关闭
                Pk2Proto.ClientInnerMsg msg1 = message as Pk2Proto.ClientInnerMsg;
                string serverIp1 = msg1.Get<string>("serverIp");
                int serverPort1 = msg1.Get<int>("serverPort");
                // The login server closing is ignored; only a game server shutdown leads to a
                // reconnect.
                if (serverIp1 == loginServerIp && serverPort1 == loginPort)//登录服关闭
                {
                    //donothing
                    return;
                }
                OnDisConnected();//游戏服关闭
                break;
            case OPCODE_GAME.OpRelogin://顶号
                // Logged in elsewhere: later drops are not retried, and the alert is shown without
                // a callback.
                needReconnect = false;//不重连
                MessageBox.ShowAlertBox(
                 Singleton<TextManager>.Instance["TXT_00033"][0],
                 Singleton<TextManager>.Instance["TXT_00032"][0],
                 false,
                 null);
                break;
            case OPCODE_GAME.OpHeartBeatBack://心跳包
                OnhertBeatBack();
                break;
            case OPCODE_GAME.MsgIgnoreNewVersion://有新版本，选择忽略
                // This flag is sent as NotUpVersion in the next game server request and skips the
                // compatible_version branch before reconnecting.
                ignoreNewVersion = true;//忽略新版本
                needReconnect = true;// 需要重连
                Connect();
                break;
        }
    }
    // 收到心跳包回应
    private void OnhertBeatBack()
    {

        // Round-trip time, since m_lastHeartBeat holds the frame time when the heartbeat was sent.
        uint diff = Application.Instance.GetFrameTime - m_lastHeartBeat;
        if (PK2.Application.Instance != null)
        {
            PK2.Application.Instance.SetPing(diff);
        }

        if (Player.GetMyPlayer() == null)
        {
            return;
        }
        LoadProfileMsg profile = Player.GetMyPlayer().Profile;
        if (profile != null && profile.BasicData != null)
        {
            E_PING_LEVEL level;
            // Same mapping as EPLLEVEL: for example a 1500 ms delay is above 1000 but not 2000,
            // giving Epl2.
            if (diff > (uint)EPLLEVEL.EPL_THRESHOLD_0)
            {
                level = E_PING_LEVEL.Epl0;
            }
            else if (diff > (uint)EPLLEVEL.EPL_THRESHOLD_1)
            {
                level = E_PING_LEVEL.Epl1;
            }
            else if (diff > (uint)EPLLEVEL.EPL_THRESHOLD_2)
            {
                level = E_PING_LEVEL.Epl2;
            }
            else if (diff > (uint)EPLLEVEL.EPL_THRESHOLD_3)
            {
                level = E_PING_LEVEL.Epl3;
            }
            else if (diff > (uint)EPLLEVEL.EPL_THRESHOLD_4)
            {
                level = E_PING_LEVEL.Epl4;
            }
            else
            {
                level = E_PING_LEVEL.Epl5;
            }

            PushPlayerDataMsg pushMsg = new PushPlayerDataMsg();
            pushMsg.Data = new PlayerData();
            pushMsg.Data.PingLevel = level;
            pushMsg.Data.IsOnline = true;
            pushMsg.Data.Id = Player.GetMyPlayer().Profile.BasicData.Id;
            // The mask marks PingLevel as the only field this push changes.
            uint mask = 0;
            LoadProfileMsg.GenPPBitMask(ref mask, PLAYER_DATA.PpPingLevel);
            pushMsg.PushMask = mask;
            Singleton<DataCenter>.Instance.ReciveMessage(pushMsg);
        }

        // Allows OnHeadBeat to send the next heartbeat.
        m_lastHeartBeatBack = true;
        //回应心跳包
        HeartBeatBack response = new HeartBeatBack();
        // The server gets an acknowledgement of its reply.
        NetClient.Instance.Send(response);

    }
    //--------------------
    // 连接服务器
    public void Connect()
    {
        // Because gameServerInfo is cleared first, every call connects to the login server from
        // configuration and relearns the game server address from its push.
        gameServerInfo = null;

        //判断是否登录过，如果没登陆过就链接登陆服务器，否则链接游戏服务器
        if (gameServerInfo == null)
        {
            loginServerIp = GameConfigurations.Instance.GetMyConfig<string>("ServerIP");
            loginPort = GameConfigurations.Instance.GetMyConfig<int>("Port");
            NetClient.Instance.ConnectAsync(loginServerIp, loginPort);
            connectAllTimes += 1;
            if (connectAllTimes > 1)
            {
                ShowConnectIcon();
            }
        }
        else
        {
            NetClient.Instance.ConnectAsync(gameServerInfo.Server, int.Parse(gameServerInfo.Port));
            connectAllTimes += 1;
            if (connectAllTimes > 1)
            {
                ShowConnectIcon();
            }

        }
    }

    // 连接成功
    private void OnConnected(string serverIp, int serverPort)
    {
        //连接登陆服务器,发送游戏服务器信息请求协议       
        string loginServerIp = GameConfigurations.Instance.GetMyConfig<string>("ServerIP");
        int loginPort = GameConfigurations.Instance.GetMyConfig<int>("Port");
        // Login server: request the game server address, sending the app version and the
        // ignore-version choice.
        if (serverIp.Equals(loginServerIp) && serverPort.Equals(loginPort))
        {
            RequestGameserverMsg req = new RequestGameserverMsg
            {
                Version = UnityEngine.Application.version,
                Lang = "en",
                NotUpVersion = ignoreNewVersion
            };
            NetClient.Instance.Send(req);
            getGameServer = false;
            // Any earlier check timer is cancelled so only one is pending, then a new one is
            // registered with a delay of 5.
            if (checkGetGameServerTimer != null)
            {
                Timer.Cancel(checkGetGameServerTimer);
            }

            //检查是否获取业务服务器地址,如果没获取就重新连接
            checkGetGameServerTimer = Timer.Register(5, CheckIsGetGameServer);
        }
        //连接游戏服务器
        if (gameServerInfo != null && serverIp.Equals(gameServerInfo.Server) && serverPort.Equals(int.Parse(gameServerInfo.Port)))
        {
            
            // Game server: the connection counts as up only here, once the address learned from
            // the push matches.
            IsConnected = true;
            Pk2Proto.ClientInnerMsg data = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgGameServerConnectSucess);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(data);
            // 在业务服务器连接成功的时候刷新一下断线时的重连次数
            retryConnectTime = 0;
            // 这个时候指定为可以发送心跳包了
            m_lastHeartBeatBack = true;
        }

    }
    private void CheckIsGetGameServer()
    {
        // No push arrived before the timer fired, so the attempt counts as a retry.
        if (!getGameServer)
        {
            RetryConnect();//重新连接
        }
    }
    /// <summary>
    /// 断开连接
    /// </summary>
    public void DisConnect()
    {
        // Closing the client can lead to MsgDisconnected, so callers that want no retry also clear
        // needReconnect.
        NetClient.Instance.Close();
    }

    private void OnDisConnected()
    {
        // Cancelling the earlier timer means several disconnect events in a row still give one
        // retry.
        if (retryConnect != null)
        {
            Timer.Cancel(retryConnect);
        }

        retryConnect = Timer.Register(1, RetryConnect);//掉线一秒后重新连接
    }
    private void RetryConnect()
    {
        //允许重连
        if (!needReconnect)
        {
            // Retries are suppressed after maintenance, a required update or a relogin.
            return;
        }

        // Reset to 0 by a game server connect or the alert's retry; the eleventh consecutive call
        // shows the alert instead of reconnecting.
        retryConnectTime++;
        if (retryConnectTime > 10)//10 次后不再重连
        {
            HideConnectIcon(); // 取消正在重连图标
            NetClient.Instance.Close();
            MessageBox.ShowAlertBox(
                Singleton<TextManager>.Instance["TXT_00031"][0],
                Singleton<TextManager>.Instance["TXT_00032"][0],
                true,
                OnReconnet);
        }
        else if (Archive.IsRegistered()) // 玩家以前登录过
        {
            // Players with a saved registration see a loading screen tagged with the disconnect
            // reason.
            Pk2Proto.ClientInnerMsg data = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgLoading);
            data.Put("reason", "disconnect");
            data.Put("isload", true);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(data);


            IsConnected = false;
            Connect();
        }
        else
        {
            IsConnected = false;
            Connect();
        }
    }
    private void OnReconnet()
    {
        // The user chose to retry, so the count starts again and up to ten automatic retries are
        // allowed.
        retryConnectTime = 0;
        ShowConnectIcon();
        Connect();
    }
    private void ShowConnectIcon()
    {
        // MsgLoading with isload true shows the connecting icon; HideConnectIcon sends false.
        Pk2Proto.ClientInnerMsg data = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgLoading);      
        data.Put("isload", true);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(data);
    }

    public void HideConnectIcon()
    {
        Pk2Proto.ClientInnerMsg data = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgLoading);
        data.Put("isload", false);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(data);
    }

    public void OnFixedUpdate()
    {
        // No heartbeats are sent while only the login server is connected.
        if (IsConnected)
        {
            OnHeadBeat();
        }
    }
    //---------------------------------
    //发送心跳包
    //---------------------------------
    bool m_lastHeartBeatBack = true;
    private void OnHeadBeat()
    {
        //每三秒发送一次心跳包
        uint now = Application.Instance.GetFrameTime;
        // At most one heartbeat is outstanding; a new one goes out only after the reply to the
        // previous one.
        if (m_lastHeartBeatBack)
        {
            // With the last heartbeat sent at 5000 and its reply received, the next one goes out
            // on the first frame whose time is above 8000.
            if (now > (m_lastHeartBeat + HEART_BEAT_INTERVAL))
            {
                m_lastHeartBeat = now;
                m_lastHeartBeatBack = false;
                Pk2Proto.HeartBeat request = new Pk2Proto.HeartBeat();
                request.CurrentFrameTime = Application.Instance.GetFrameTime;
                NetClient.Instance.Send(request);
            }
        }
        else // 这个时候是心跳包没有返回哟
        {
            if (Player.GetOppPlayer() == null)
            {
                return;
            }
            LoadProfileMsg profile = Player.GetMyPlayer().Profile;
            if (profile != null && profile.BasicData != null)
            {
                //下边是处理心跳没响应的逻辑
                E_PING_LEVEL curLevel = profile.BasicData.PingLevel;
                // With no reply yet, the shown ping level is lowered from the time waited so far;
                // at Epl0 there is nothing lower.
                if (curLevel > E_PING_LEVEL.Epl0)
                {
                    uint span = now - m_lastHeartBeat;
                    E_PING_LEVEL level = curLevel;
                    // Each branch requires the current level to compare above its target, so the
                    // level never rises here; a 2500 ms wait lowers a level above Epl1 to Epl1.
                    if (span > (uint)EPLLEVEL.EPL_THRESHOLD_0 && curLevel > E_PING_LEVEL.Epl0)
                    {
                        level = E_PING_LEVEL.Epl0;
                    }
                    else if (span > (uint)EPLLEVEL.EPL_THRESHOLD_1 && curLevel > E_PING_LEVEL.Epl1)
                    {
                        level = E_PING_LEVEL.Epl1;
                    }
                    else if (span > (uint)EPLLEVEL.EPL_THRESHOLD_2 && curLevel > E_PING_LEVEL.Epl2)
                    {
                        level = E_PING_LEVEL.Epl2;
                    }
                    else if (span > (uint)EPLLEVEL.EPL_THRESHOLD_3 && curLevel > E_PING_LEVEL.Epl3)
                    {
                        level = E_PING_LEVEL.Epl3;
                    }
                    else if (span > (uint)EPLLEVEL.EPL_THRESHOLD_4 && curLevel > E_PING_LEVEL.Epl4)
                    {
                        level = E_PING_LEVEL.Epl4;
                    }

                    // DataCenter only gets a push when the level actually changes, not on every
                    // frame without a reply.
                    if (level != curLevel)
                    {
                        PushPlayerDataMsg pushMsg = new PushPlayerDataMsg();
                        pushMsg.Data = new PlayerData();
                        pushMsg.Data.PingLevel = level;
                        pushMsg.Data.IsOnline = true;
                        pushMsg.Data.Id = Player.GetMyPlayer().Profile.BasicData.Id;
                        uint mask = 0;
                        LoadProfileMsg.GenPPBitMask(ref mask, PLAYER_DATA.PpPingLevel);
                        pushMsg.PushMask = mask;
                        Singleton<DataCenter>.Instance.ReciveMessage(pushMsg);
                    }
                }

            }
        }
    }
}

// Plain stand-in for the balancer and game server: the server logic, usable in-process by tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SimpleJson;

namespace GameServer
{
    /// <summary>
    /// The plain stand-in for the balancer and the game server. It listens on 127.0.0.1 only, on
    /// two ports, and handles any number of clients, each on its own thread. Messages are framed
    /// as in MessageFraming; each is a JSON array of objects keyed by "e". It computes no game
    /// rules: everything it sends comes from its data file, read once by Start.
    /// Balancer: "bal.atn" is answered with "bal.lgn" (user from the data file; "srv" points at
    /// this host's game port); any other request gets the reply {"e":key}.
    /// Game server: "usr.atn" is answered with the pushes usr.sid, srv.tim (now, Unix seconds),
    /// usr.vsc, every push of the data file's "state" array, then gam.stt. "usr.png" gets the
    /// reply {"e":"usr.png"}. Any other request gets the pushes listed for its key in the data
    /// file's "actions" object, then the reply {"e":key}, which ends the client's wait.
    /// In those pushes a string value "+N" or "-N" stands for a time N seconds from now and is
    /// sent as that Unix time (seconds), so timers in the data file are current at every login.
    /// Each push or reply is sent as its own message. Every message is logged to Log. Push sends a
    /// push of the caller's to every game client.
    /// </summary>
    public class GameServerHost : IDisposable
    {
        public const int DefaultBalancerPort = 7000;
        public const int DefaultGamePort = 7001;

        public const string BalancerLoginRequest = "bal.atn";
        public const string BalancerLoginAnswer = "bal.lgn";
        public const string GameLogin = "usr.atn";
        public const string Ping = "usr.png";

        private const string LoopbackHost = "127.0.0.1";

        private readonly object _sync = new object();
        private readonly List<ClientSession> _sessions = new List<ClientSession>();
        private readonly List<Thread> _threads = new List<Thread>();
        private TcpListener _balancerListener;
        private TcpListener _gameListener;
        private JSONNode _data;
        private int _lastClientId;
        private volatile bool _running;

        public GameServerHost()
        {
            Log = Console.Out;
        }

        /// <summary>
        /// Where messages and connections are logged; null logs nothing.
        /// </summary>
        public TextWriter Log { get; set; }

        /// <summary>
        /// The balancer's actual port (useful when Start was given 0).
        /// </summary>
        public int BalancerPort { get; private set; }

        /// <summary>
        /// The game server's actual port (useful when Start was given 0).
        /// </summary>
        public int GamePort { get; private set; }

        public bool IsRunning
        {
            get
            {
                return _running;
            }
        }

        /// <summary>
        /// Reads the data file and starts listening on 127.0.0.1. A port of 0 takes a free port;
        /// read the actual ports from BalancerPort and GamePort. Throws when the data file cannot
        /// be read or parsed, or a port cannot be bound.
        /// </summary>
        public void Start(int balancerPort, int gamePort, string dataPath)
        {
            lock (_sync)
            {
                if (_running)
                {
                    throw new InvalidOperationException("The stand-in server is already running.");
                }

                _data = LoadData(dataPath);

                TcpListener balancerListener = new TcpListener(IPAddress.Loopback, balancerPort);
                TcpListener gameListener = new TcpListener(IPAddress.Loopback, gamePort);
                balancerListener.Start();
                try
                {
                    gameListener.Start();
                }
                catch
                {
                    balancerListener.Stop();
                    throw;
                }

                _balancerListener = balancerListener;
                _gameListener = gameListener;
                BalancerPort = ((IPEndPoint)balancerListener.LocalEndpoint).Port;
                GamePort = ((IPEndPoint)gameListener.LocalEndpoint).Port;
                _running = true;

                StartThread("Balancer accept", () => AcceptLoop(balancerListener, false));
                StartThread("Game accept", () => AcceptLoop(gameListener, true));
            }

            WriteLog("Listening: balancer {0}:{1}, game {0}:{2}, data {3}", LoopbackHost, BalancerPort, GamePort, dataPath);
        }

        /// <summary>
        /// Stops listening and closes every client connection.
        /// </summary>
        public void Stop()
        {
            List<ClientSession> sessions;
            List<Thread> threads;
            lock (_sync)
            {
                if (!_running)
                {
                    return;
                }

                _running = false;
                sessions = new List<ClientSession>(_sessions);
                _sessions.Clear();
                threads = new List<Thread>(_threads);
                _threads.Clear();
            }

            _balancerListener.Stop();
            _gameListener.Stop();
            foreach (ClientSession session in sessions)
            {
                session.Close();
            }

            foreach (Thread thread in threads)
            {
                if (thread != Thread.CurrentThread)
                {
                    thread.Join(2000);
                }
            }

            WriteLog("Stopped");
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Sends a push (a JSON object with its "e") to every game client, as the server does when
        /// something happens while the game runs.
        /// </summary>
        public void Push(string push)
        {
            List<ClientSession> sessions;
            lock (_sync)
            {
                sessions = _sessions.FindAll(session => session.IsGame);
            }

            JSONNode message = JSON.Parse(push);
            foreach (ClientSession session in sessions)
            {
                Send(session, message);
            }
        }

        private static JSONNode LoadData(string dataPath)
        {
            if (string.IsNullOrEmpty(dataPath))
            {
                throw new ArgumentException("No data file given.", "dataPath");
            }

            JSONNode data = JSON.Parse(File.ReadAllText(dataPath));
            if (data == null || data.AsArray != null || data.Count == 0)
            {
                throw new InvalidDataException("The data file " + dataPath + " holds no JSON object.");
            }

            return data;
        }

        private void StartThread(string name, ThreadStart body)
        {
            Thread thread = new Thread(body);
            thread.IsBackground = true;
            thread.Name = name;
            lock (_sync)
            {
                _threads.Add(thread);
            }

            thread.Start();
        }

        private void AcceptLoop(TcpListener listener, bool isGame)
        {
            while (_running)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    // Stop closes the listener, which ends a pending accept.
                    if (!_running)
                    {
                        return;
                    }

                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }

                ClientSession session = new ClientSession(Interlocked.Increment(ref _lastClientId), isGame, client);
                lock (_sync)
                {
                    if (!_running)
                    {
                        client.Close();
                        return;
                    }

                    _sessions.Add(session);
                }

                StartThread(session.Name, () => RunSession(session));
            }
        }

        private void RunSession(ClientSession session)
        {
            WriteLog("[{0}] connected from {1}", session.Name, session.Client.Client.RemoteEndPoint);
            try
            {
                while (true)
                {
                    string text = MessageFraming.Read(session.Stream);
                    if (text == null)
                    {
                        WriteLog("[{0}] closed by the client", session.Name);
                        break;
                    }

                    WriteLog("[{0}] <- {1}", session.Name, text);
                    HandleMessage(session, text);
                }
            }
            catch (Exception exception)
            {
                if (_running && !session.IsClosed)
                {
                    WriteLog("[{0}] connection error: {1}", session.Name, exception.Message);
                }
            }
            finally
            {
                session.Close();
                lock (_sync)
                {
                    _sessions.Remove(session);
                    _threads.Remove(Thread.CurrentThread);
                }
            }
        }

        private void HandleMessage(ClientSession session, string text)
        {
            JSONNode root;
            try
            {
                root = JSON.Parse(text);
            }
            catch (FormatException exception)
            {
                WriteLog("[{0}] not JSON, ignored: {1}", session.Name, exception.Message);
                return;
            }

            if (root == null)
            {
                return;
            }

            JSONArray requests = root.AsArray;
            if (requests == null)
            {
                HandleRequest(session, root);
                return;
            }

            foreach (JSONNode request in requests)
            {
                HandleRequest(session, request);
            }
        }

        private void HandleRequest(ClientSession session, JSONNode request)
        {
            string key = request["e"].Value;
            if (string.IsNullOrEmpty(key))
            {
                WriteLog("[{0}] request without \"e\", ignored", session.Name);
                return;
            }

            if (!session.IsGame)
            {
                if (key == BalancerLoginRequest)
                {
                    SendBalancerLogin(session, request);
                }
                else
                {
                    Send(session, Reply(key));
                }

                return;
            }

            if (key == GameLogin)
            {
                SendGameLogin(session);
            }
            else if (key == Ping)
            {
                Send(session, Reply(key));
            }
            else
            {
                SendPushes(session, _data["actions"][key]);
                Send(session, Reply(key));
            }
        }

        private void SendBalancerLogin(ClientSession session, JSONNode request)
        {
            JSONNode user = _data["user"];
            int serverId = user["sid"].AsInt;

            // A Facebook id sent by the client wins over the data file's one.
            string facebookId = request["fid"].Value;
            if (string.IsNullOrEmpty(facebookId))
            {
                facebookId = user["fb"].Value;
            }

            JSONClass server = new JSONClass();
            server["id"] = serverId;
            server["h"] = LoopbackHost;
            server["p"] = GamePort;
            JSONArray servers = new JSONArray();
            servers.Add(server);

            JSONClass answer = new JSONClass();
            answer["e"] = BalancerLoginAnswer;
            answer["uid"] = user["uid"].AsInt;
            answer["tn"] = user["tn"].Value;
            answer["sid"] = serverId;
            answer["fb"] = facebookId;
            answer["ufa"] = user["ufa"].AsBool;
            answer["srv"] = servers;
            Send(session, answer);
        }

        private void SendGameLogin(ClientSession session)
        {
            JSONNode sessionData = _data["session"];

            JSONClass sessionId = new JSONClass();
            sessionId["e"] = "usr.sid";
            sessionId["sid"] = sessionData["sid"].Value;
            Send(session, sessionId);

            JSONClass serverTime = new JSONClass();
            serverTime["e"] = "srv.tim";
            serverTime["t"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Send(session, serverTime);

            JSONClass sessionsCount = new JSONClass();
            sessionsCount["e"] = "usr.vsc";
            sessionsCount["c"] = sessionData["c"].AsInt;
            Send(session, sessionsCount);

            SendPushes(session, _data["state"]);
            Send(session, Reply("gam.stt"));
        }

        /// <summary>
        /// Sends each object of the list as its own message, with its times resolved; a single
        /// object is sent alone.
        /// </summary>
        private void SendPushes(ClientSession session, JSONNode pushes)
        {
            if (pushes == null)
            {
                return;
            }

            JSONArray list = pushes.AsArray;
            if (list == null)
            {
                if (pushes.ContainsKey("e"))
                {
                    Send(session, WithTimes(pushes));
                }

                return;
            }

            foreach (JSONNode push in list)
            {
                Send(session, WithTimes(push));
            }
        }

        /// <summary>
        /// A copy of the push in which every string value "+N" or "-N" is the Unix time now + N.
        /// </summary>
        private static JSONNode WithTimes(JSONNode push)
        {
            JSONNode copy = JSON.Parse(push.ToString());
            ResolveTimes(copy, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            return copy;
        }

        private static void ResolveTimes(JSONNode node, long now)
        {
            JSONArray array = node.AsArray;
            if (array != null)
            {
                for (int i = 0; i < array.Count; i++)
                {
                    array[i] = ResolveTime(array[i], now);
                }

                return;
            }

            foreach (string key in node.Keys)
            {
                node[key] = ResolveTime(node[key], now);
            }
        }

        private static JSONNode ResolveTime(JSONNode value, long now)
        {
            string text = value.Value;
            long seconds;
            // Only quoted values count: a JSON number such as -5 stays as it is.
            if (value is JSONData && text.Length > 1 && (text[0] == '+' || text[0] == '-') && value.ToString()[0] == '"'
                && long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out seconds))
            {
                return now + seconds;
            }

            ResolveTimes(value, now);
            return value;
        }

        private static JSONClass Reply(string key)
        {
            JSONClass reply = new JSONClass();
            reply["e"] = key;
            return reply;
        }

        private void Send(ClientSession session, JSONNode item)
        {
            string text = "[" + item.ToString() + "]";
            session.Send(text);
            WriteLog("[{0}] -> {1}", session.Name, text);
        }

        private void WriteLog(string format, params object[] args)
        {
            TextWriter log = Log;
            if (log == null)
            {
                return;
            }

            // Locked on the writer itself, so a reader that locks it sees whole lines.
            lock (log)
            {
                log.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + string.Format(format, args));
                log.Flush();
            }
        }

        /// <summary>
        /// One client connection, on either port.
        /// </summary>
        private sealed class ClientSession
        {
            private readonly object _writeLock = new object();
            private volatile bool _closed;

            public ClientSession(int id, bool isGame, TcpClient client)
            {
                IsGame = isGame;
                Client = client;
                Client.NoDelay = true;
                Stream = client.GetStream();
                Name = (isGame ? "game #" : "balancer #") + id;
            }

            public string Name { get; private set; }
            public bool IsGame { get; private set; }
            public TcpClient Client { get; private set; }
            public NetworkStream Stream { get; private set; }

            public bool IsClosed
            {
                get
                {
                    return _closed;
                }
            }

            public void Send(string text)
            {
                lock (_writeLock)
                {
                    MessageFraming.Write(Stream, text);
                }
            }

            public void Close()
            {
                _closed = true;
                Client.Close();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading;
using ConnectServer;
using SimpleJson;

namespace Server
{
    /// <summary>
    /// Turns the socket's messages into SocketEventData and hands each one to the handlers
    /// registered for its action key ("e"), in the order received. A message is a JSON array of
    /// objects (a single object is accepted too); each object is one event.
    /// It also ends the waits of BasePlugin: an object whose key is a pending request's key is
    /// that request's reply and ends its wait with End, after that key's handlers have run; an
    /// act.err ends the oldest pending wait as an error before the error handlers run (so a
    /// warning dialog they open is not closed by a waiting handler going back). A lost game
    /// connection drops any pending wait.
    /// The plugins are created in CreatePlugins and exposed as properties.
    /// </summary>
    public class ServerController
    {
        private readonly SocketManager _socket;
        private readonly Dictionary<string, List<ParameterHandler<SocketEventData>>> _listeners =
            new Dictionary<string, List<ParameterHandler<SocketEventData>>>(StringComparer.Ordinal);
        private long _lastMessageTicks;

        public ServerController(SocketManager socket)
        {
            if (socket == null)
            {
                throw new ArgumentNullException("socket");
            }

            _socket = socket;
            _lastMessageTicks = DateTime.Now.Ticks;
            _socket.MessageReceived += MessageReceivedHandler;
            _socket.GameDisconnected += GameDisconnectedHandler;
            CreatePlugins();
        }

        public BalancerPlugin Balancer { get; private set; }

        public ErrorPlugin Error { get; private set; }

        public GamePlugin Game { get; private set; }

        public UserPlugin User { get; private set; }

        public CityPlugin City { get; private set; }

        public BuildingPlugin Building { get; private set; }

        public UnitPlugin Unit { get; private set; }

        public RecoveryPlugin Recovery { get; private set; }

        public ResurrectionPlugin Resurrection { get; private set; }

        public ResearchPlugin Research { get; private set; }

        public CraftPlugin Craft { get; private set; }

        public HeroPlugin Hero { get; private set; }

        public ItemPlugin Item { get; private set; }

        public MarchPlugin March { get; private set; }

        public TaskPlugin Task { get; private set; }

        public QuestPlugin Quest { get; private set; }

        public AlliancePlugin Alliance { get; private set; }

        public KingdomPlugin Kingdom { get; private set; }

        public NotificationPlugin Notification { get; private set; }

        public CompetitionsPlugin Competitions { get; private set; }

        public BankPlugin Bank { get; private set; }

        public MailPlugin Mail { get; private set; }

        public EnemyPlugin Enemy { get; private set; }

        public FacebookPlugin Facebook { get; private set; }

        public AchievementPlugin Achievement { get; private set; }

        public GlobalEventPlugin GlobalEvent { get; private set; }

        /// <summary>
        /// The local time of the last message received or sent on either connection. The ping
        /// keeps the game connection alive when it is 30 s old. Safe to read from any thread.
        /// </summary>
        public DateTime LastMessageTime
        {
            get
            {
                return new DateTime(Interlocked.Read(ref _lastMessageTicks));
            }
            set
            {
                Interlocked.Exchange(ref _lastMessageTicks, value.Ticks);
            }
        }

        /// <summary>
        /// Creates every plugin. Each plugin registers its handlers in its constructor.
        /// </summary>
        private void CreatePlugins()
        {
            Balancer = new BalancerPlugin(this);
            Error = new ErrorPlugin(this);
            Game = new GamePlugin(this);
            User = new UserPlugin(this);
            City = new CityPlugin(this);
            Building = new BuildingPlugin(this);
            Unit = new UnitPlugin(this);
            Recovery = new RecoveryPlugin(this);
            Resurrection = new ResurrectionPlugin(this);
            Research = new ResearchPlugin(this);
            Craft = new CraftPlugin(this);
            Hero = new HeroPlugin(this);
            Item = new ItemPlugin(this);
            March = new MarchPlugin(this);
            Task = new TaskPlugin(this);
            Quest = new QuestPlugin(this);
            Alliance = new AlliancePlugin(this);
            Kingdom = new KingdomPlugin(this);
            Notification = new NotificationPlugin(this);
            Competitions = new CompetitionsPlugin(this);
            Bank = new BankPlugin(this);
            Mail = new MailPlugin(this);
            Enemy = new EnemyPlugin(this);
            Facebook = new FacebookPlugin(this);
            Achievement = new AchievementPlugin(this);
            GlobalEvent = new GlobalEventPlugin(this);
        }

        /// <summary>
        /// Registers a handler for the events whose "e" is the key. A key may have several
        /// handlers; they run in the order they were added.
        /// </summary>
        public void AddServerEventListener(string key, ParameterHandler<SocketEventData> handler)
        {
            if (key == null || handler == null)
            {
                return;
            }

            List<ParameterHandler<SocketEventData>> handlers;
            if (!_listeners.TryGetValue(key, out handlers))
            {
                handlers = new List<ParameterHandler<SocketEventData>>();
                _listeners.Add(key, handlers);
            }

            handlers.Add(handler);
        }

        public void RemoveServerEventListener(string key, ParameterHandler<SocketEventData> handler)
        {
            List<ParameterHandler<SocketEventData>> handlers;
            if (key != null && _listeners.TryGetValue(key, out handlers))
            {
                handlers.Remove(handler);
            }
        }

        /// <summary>
        /// Sends a message on the game connection (channel 0). Safe to call from any thread.
        /// </summary>
        public void SendGameMessage(string message)
        {
            Touch();
            _socket.Send(SocketManager.GameChannel, message);
        }

        /// <summary>
        /// Sends a message on the balancer connection (channel 1).
        /// </summary>
        public void SendBalancerMessage(string message)
        {
            Touch();
            _socket.Send(SocketManager.BalancerChannel, message);
        }

        /// <summary>
        /// Runs every frame: raises the notice of a slow wait.
        /// </summary>
        public void Update()
        {
            BasePlugin.NoticeSlowWait();
        }

        /// <summary>
        /// Parses one message and dispatches its events. Text that is not JSON is logged and
        /// dropped.
        /// </summary>
        public void ProcessMessage(string message)
        {
            Touch();

            JSONNode root;
            try
            {
                root = JSON.Parse(message);
            }
            catch (FormatException exception)
            {
                UnityEngine.Debug.LogWarning("Server: message dropped, " + exception.Message + " " + message);
                return;
            }

            if (root == null)
            {
                return;
            }

            JSONArray items = root.AsArray;
            if (items == null)
            {
                Dispatch(root);
                return;
            }

            foreach (JSONNode item in items)
            {
                Dispatch(item);
            }
        }

        private void Dispatch(JSONNode item)
        {
            SocketEventData data = new SocketEventData();
            data.Type = SocketEventType.Event;
            data.Data = item;
            string key = data.ActionField;
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            if (key == ErrorPlugin.ErrorKey)
            {
                BasePlugin.FailWait(data.GetInt("eid"));
                RaiseListeners(key, data);
                return;
            }

            RaiseListeners(key, data);
            BasePlugin.EndWait(key);
        }

        private void RaiseListeners(string key, SocketEventData data)
        {
            List<ParameterHandler<SocketEventData>> handlers;
            if (!_listeners.TryGetValue(key, out handlers) || handlers.Count == 0)
            {
                return;
            }

            // A copy, so a handler may add or remove listeners. A failing handler is logged and
            // does not keep the others, or the end of a wait, from running.
            foreach (ParameterHandler<SocketEventData> handler in handlers.ToArray())
            {
                try
                {
                    handler(data);
                }
                catch (Exception exception)
                {
                    UnityEngine.Debug.LogException(exception);
                }
            }
        }

        private void MessageReceivedHandler(string message)
        {
            ProcessMessage(message);
        }

        private void GameDisconnectedHandler()
        {
            BasePlugin.DropWaits();
        }

        private void Touch()
        {
            Interlocked.Exchange(ref _lastMessageTicks, DateTime.Now.Ticks);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GameServer;
using SimpleJson;

namespace Client.Tests
{
    /// <summary>
    /// The base of the tests run on the program against the stand-in server: starts the server on
    /// free ports and the game (in the constructor, or later through StartGame), keeps the server's
    /// log, finds controls on the screens, pushes messages, and closes the panels and stops the
    /// server after each test.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        private readonly GameServerHost _host = new GameServerHost();
        private readonly StringWriter _serverLog = new StringWriter();

        /// <summary>
        /// Starts the stand-in server and the game, unless startGame is false (the test then calls
        /// StartGame itself).
        /// </summary>
        protected GameTest(bool startGame = true)
        {
            _host.Log = _serverLog;
            if (startGame)
            {
                StartGame();
            }
        }

        public virtual void Dispose()
        {
            PanelManager.CloseAll();
            _host.Stop();
        }

        protected GameServerHost Host => _host;

        protected string ServerLog
        {
            get { lock (_serverLog) { return _serverLog.ToString(); } }
        }

        protected static DynamicPanel Active => PanelManager.Instance.ActivePanel;

        /// <summary>
        /// Starts the stand-in server with data.json, changed by editData if given, and waits for
        /// the game to start.
        /// </summary>
        protected void StartGame(Action<JSONNode> editData = null)
        {
            string dataPath = Path.Combine(AppContext.BaseDirectory, "data.json");
            if (editData != null)
            {
                JSONNode data = JSON.Parse(File.ReadAllText(dataPath));
                editData(data);
                dataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
                File.WriteAllText(dataPath, data.ToString());
            }
            _host.Start(0, 0, dataPath);
            EngineFixture.StartGame(_host.BalancerPort);
        }

        /// <summary>
        /// The controls of type T under control, depth first, each before its own children.
        /// </summary>
        protected static List<T> FindAll<T>(DynamicControl control) where T : DynamicControl
        {
            List<T> found = new List<T>();
            foreach (DynamicControl child in control.GetChilds<DynamicControl>())
            {
                if (child is T typed)
                {
                    found.Add(typed);
                }
                found.AddRange(FindAll<T>(child));
            }
            return found;
        }

        /// <summary>
        /// The first of FindAll, or null.
        /// </summary>
        protected static T Find<T>(DynamicControl control) where T : DynamicControl => FindAll<T>(control).FirstOrDefault();

        /// <summary>
        /// Hands the client one pushed message, as the server sends it, and runs two frames.
        /// </summary>
        protected static void Push(string json)
        {
            CoreBase.Server.ProcessMessage("[" + json + "]");
            EngineFixture.RunFrames(2);
        }

        /// <summary>
        /// JSON written with ' for ", and @+N / @-N for the server time N seconds from now.
        /// </summary>
        protected static string Json(string text)
        {
            return Regex.Replace(text.Replace('\'', '"'), "@([+-][0-9]+)", m => ((long)CoreBase.Game.ServerTime + int.Parse(m.Groups[1].Value)).ToString());
        }

        /// <summary>
        /// Pushes JSON written as Json reads it.
        /// </summary>
        protected static void PushQuoted(string json)
        {
            Push(Json(json));
        }

        /// <summary>
        /// Waits for the request with this key and its reply; returns what the server received.
        /// </summary>
        protected string Request(string key)
        {
            Func<string> line = () => ServerLog.Split('\n').LastOrDefault(l => l.Contains("<- [{\"e\":\"" + key + "\""));
            EngineFixture.RunUntil(() => line() != null);
            EngineFixture.RunUntil(() => !Server.BasePlugin.IsWaitCommand);
            EngineFixture.RunFrames(2);
            return line();
        }
    }
}

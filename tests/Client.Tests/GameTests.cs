/*
 * Runs the client's real start-up and connection handling against a GameServerHost without the
 * GameTest base, so each test chooses when the player starts, which balancer port it gets and
 * which persistent folder it uses. A test starts the host, starts the player, runs two frames and
 * then sets CoreBase.Params.Port, after which the client goes through the balancer and the game
 * server. Assertions read the client's state and the host's log. Dispose closes every panel and
 * stops the host after each test.
 */
using System;
using System.IO;
using Braredex.Vikings.Server.API;
using GameServer;
using Server;
using SimpleJson;
using UnityEngine;
using Xunit;
using static Client.Tests.EngineFixture;

namespace Client.Tests
{
    /// <summary>
    /// The start and the connection jobs, run by the client's own Game against the stand-in
    /// GameServer on free loopback ports.
    /// </summary>
    public class GameTests : IDisposable
    {
        private readonly GameServerHost _host = new GameServerHost();
        private readonly StringWriter _serverLog = new StringWriter();
        /// <summary>
        /// data.json next to the test binaries is the server data whenever StartGame gets no
        /// editData.
        /// </summary>
        private readonly string _dataPath = Path.Combine(AppContext.BaseDirectory, "data.json");

        public GameTests()
        {
            _host.Log = _serverLog;
        }

        public void Dispose()
        {
            PanelManager.CloseAll();
            _host.Stop();
        }

        private string ServerLog
        {
            get { lock (_serverLog) { return _serverLog.ToString(); } }
        }

        /// <summary>
        /// A null persistentDataPath keeps the current Application.persistentDataPath. editData
        /// changes a parsed copy, which goes to a new temp file, so the shared data.json is left as
        /// it is.
        /// </summary>
        private void StartGame(string persistentDataPath = null, Action<JSONNode> editData = null)
        {
            string dataPath = _dataPath;
            if (editData != null)
            {
                JSONNode data = JSON.Parse(File.ReadAllText(_dataPath));
                editData(data);
                dataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
                File.WriteAllText(dataPath, data.ToString());
            }
            _host.Start(0, 0, dataPath);
            EngineFixture.StartPlayer();
            Application.persistentDataPath = persistentDataPath ?? Application.persistentDataPath;
            EngineFixture.RunFrames(2);
            // The port is set only after two frames have run; RunUntil then waits for the whole
            // balancer-to-game-server login to finish.
            CoreBase.Params.Port = _host.BalancerPort;
            RunUntil(() => CoreBase.Game.IsStarted);
        }

        [Fact]
        public void StartGoesThroughBalancerAndGameServerToGameStarted()
        {
            StartGame();

            Assert.Equal(1, CoreBase.Game.User.Id);
            Assert.Equal("stand-in-token", CoreBase.Game.BalancerData.Token);
            // Both keys in the log show that the request went through the balancer step and then
            // the game-server step.
            Assert.Contains("\"e\":\"bal.atn\"", ServerLog);
            Assert.Contains("\"e\":\"usr.atn\"", ServerLog);
            Assert.False(CoreBase.Instance.IsPreloading);
        }

        [Fact]
        public void LoginPushesReachGameAndManagers()
        {
            int loginBonus = 0;
            StartGame();
            // The handler is added after start, so only the dlo.add pushed on the next line can
            // set loginBonus. ProcessMessage takes a JSON array, as the server sends it.
            CoreBase.Server.Game.DailyLoginBonusAdded += id => loginBonus = id;
            CoreBase.Server.ProcessMessage("[{\"e\":\"dlo.add\",\"bid\":3}]");

            Assert.Equal("stand-in-session-1", CoreBase.Game.SessionId);
            Assert.Equal(1, CoreBase.Game.SessionsCount);
            Assert.Equal(100, CoreBase.Game.StudyLocationPoint.X);
            // The server time must be within five seconds of the local UTC clock.
            Assert.InRange(CoreBase.Game.ServerTime - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -5, 5);
            Assert.Equal(2, CoreBase.Game.DailyBonusManager.DailyBonus.Day);
            Assert.Equal(3, loginBonus);
        }

        [Fact]
        public void ServerErrorsStopTheGameAndWarningsOnlyWarn()
        {
            StartGame(editData: data =>
            {
                // The edit makes the act.crk and act.dlo replies act.err messages with eid 1001
                // and eid 2.
                data["actions"]["act.crk"] = JSON.Parse("[{\"e\":\"act.err\",\"eid\":1001}]");
                data["actions"]["act.dlo"] = JSON.Parse("[{\"e\":\"act.err\",\"eid\":2}]");
            });
            CommandWaitingType last = CommandWaitingType.None;
            BasePlugin.Waiting += (key, type, error) => last = type;

            // The eid 1001 reply leaves the game started and shows an AlertDialog. The eid 2 reply
            // later stops the game with a ConnectionErrorDialog.
            CoreBase.Server.City.ReturnKingdomCityBattle(1, 1, false);
            RunUntil(() => !BasePlugin.IsWaitCommand);

            Assert.True(CoreBase.Game.IsStarted);
            Assert.IsType<AlertDialog>(PanelManager.Instance.ActivePanel);

            CoreBase.Server.Game.DailyLognBonusGetAward();
            RunUntil(() => ConnectionErrorDialog.IsExist);

            Assert.False(CoreBase.Game.IsStarted);
            Assert.Equal(CommandWaitingType.Start, last);
        }

        [Fact]
        public void NoBalancerGivesConnectionErrorAfterAllTries()
        {
            // The host is started only to get a port and is then stopped, so nothing listens at
            // closedPort.
            _host.Start(0, 0, _dataPath);
            int closedPort = _host.BalancerPort;
            _host.Stop();
            EngineFixture.StartPlayer();
            EngineFixture.RunFrames(2);
            CoreBase.Params.Port = closedPort;

            // The longer limit of 5f gives the client time to finish its retries before the dialog
            // appears.
            RunUntil(() => ConnectionErrorDialog.IsExist, 5f);

            Assert.False(CoreBase.Game.IsStarted);
            Assert.False(CoreBase.Socket.IsBalancerConnected);
        }

        [Fact]
        public void ServerStopShowsConnectionError()
        {
            StartGame();

            _host.Stop();

            RunUntil(() => ConnectionErrorDialog.IsExist);
            Assert.False(CoreBase.Game.IsStarted);
        }

        [Fact]
        public void PingIsSentAfterThirtySecondsOfSilence()
        {
            StartGame();
            Assert.DoesNotContain("\"e\":\"usr.png\"", ServerLog);

            // Moving LastMessageTime 31 seconds back puts it past the thirty seconds of silence,
            // so a later frame sends usr.png.
            CoreBase.Server.LastMessageTime = DateTime.Now.AddSeconds(-31);

            RunUntil(() => ServerLog.Contains("\"e\":\"usr.png\""));
        }

        [Fact]
        public void PauseSchedulesRemindersAndResumeKeepsTheGame()
        {
            StartGame();

            // Pausing schedules local notifications, and resuming clears them while the session
            // stays up.
            Engine.SendApplicationPause(true);
            Assert.NotEmpty(LocalNotificationsAndroid.Scheduled);

            Engine.SendApplicationPause(false);
            Assert.Empty(LocalNotificationsAndroid.Scheduled);
            Assert.True(CoreBase.Game.IsStarted);
        }

        [Fact]
        public void BeginGameRestartsAndLogsInAgain()
        {
            StartGame();

            // BeginGame clears IsStarted at once. The second login adds another usr.atn, so its
            // first and last indexes in the log differ.
            CoreBase.Instance.BeginGame();
            Assert.False(CoreBase.Game.IsStarted);
            RunUntil(() => CoreBase.Game.IsStarted);

            string log = ServerLog;
            Assert.NotEqual(log.IndexOf("\"e\":\"usr.atn\""), log.LastIndexOf("\"e\":\"usr.atn\""));
        }

        [Fact]
        public void ProfileIsWrittenOnFirstStartAndReadOnTheNext()
        {
            // A new temp folder makes sure no earlier profile.json is there.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            StartGame(folder);
            string loginId = CoreBase.Params.LoginId;
            Assert.Contains(loginId, StorageHelper.ReadFile("profile.json"));
            // The host is stopped here because the second StartGame starts it again.
            _host.Stop();

            StartGame(folder);

            Assert.Equal(loginId, CoreBase.Params.LoginId);
        }
    }
}

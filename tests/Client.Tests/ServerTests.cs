using System;
using System.IO;
using GameServer;
using Braredex.Vikings.Server.API;
using Server;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class ServerTests : IDisposable
    {
        private readonly GameServerHost _host = new GameServerHost();
        private readonly string _dataPath = Path.Combine(AppContext.BaseDirectory, "data.json");

        public ServerTests()
        {
            EngineFixture.StartPlayer();
            EngineFixture.RunFrames(2);
            _host.Start(0, 0, _dataPath);
        }

        public void Dispose()
        {
            CoreBase.Socket.DisconnectBalancer(true);
            CoreBase.Socket.DisconnectGame(true);
            _host.Stop();
        }

        private static void RunUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Engine.RunFrame(0.02f);
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(done());
        }

        private void LogInToGame()
        {
            BalancerLoginData login = null;
            CoreBase.Server.Balancer.LoginSuccess += data => login = data;
            Assert.True(CoreBase.Socket.BalanserConnect("127.0.0.1", _host.BalancerPort));
            Assert.True(CoreBase.Server.Balancer.Authenticate());
            RunUntil(() => login != null);

            bool connected = false;
            CoreBase.Socket.GameConnected += () => connected = true;
            CoreBase.Socket.GameConnect(login.GetServer(login.ServerId).Host, login.GetServer(login.ServerId).Port);
            RunUntil(() => connected);
            CoreBase.Socket.Send(0, "[{\"e\":\"usr.atn\",\"uid\":" + login.UserId + ",\"tn\":\"" + login.Token + "\"}]");
        }

        [Fact]
        public void BalancerLoginLeadsToGameServerAndGameStart()
        {
            bool started = false;
            string session = null;
            CoreBase.Server.AddServerEventListener("usr.sid", data => session = data.GetString("sid"));
            CoreBase.Server.AddServerEventListener("gam.stt", data => started = true);

            LogInToGame();

            RunUntil(() => started);
            Assert.Equal("stand-in-session-1", session);
        }

        [Fact]
        public void NoBalancerListeningFailsTheConnect()
        {
            int port = _host.BalancerPort;
            _host.Stop();

            Assert.False(CoreBase.Socket.BalanserConnect("127.0.0.1", port));
            Assert.False(CoreBase.Socket.IsBalancerConnected);
        }

        [Fact]
        public void ServerStopRaisesGameDisconnected()
        {
            bool started = false;
            bool disconnected = false;
            CoreBase.Server.AddServerEventListener("gam.stt", data => started = true);
            CoreBase.Socket.GameDisconnected += () => disconnected = true;
            LogInToGame();
            RunUntil(() => started);

            _host.Stop();

            RunUntil(() => disconnected);
            Assert.False(CoreBase.Socket.IsGameConnected);
        }

        [Fact]
        public void WaitEndsOnReplyAndAsErrorOnActErr()
        {
            bool started = false;
            int errorId = 0;
            CoreBase.Server.AddServerEventListener("gam.stt", data => started = true);
            CoreBase.Server.Error.Error += id => errorId = id;
            LogInToGame();
            RunUntil(() => started);
            RequestPlugin plugin = new RequestPlugin();
            CommandWaitingType last = CommandWaitingType.None;
            BasePlugin.Waiting += (key, type, error) => last = type;

            plugin.Request("act.tst");
            Assert.True(BasePlugin.IsWaitCommand);
            RunUntil(() => !BasePlugin.IsWaitCommand);
            Assert.Equal(CommandWaitingType.End, last);

            CoreBase.Server.ProcessMessage("[{\"e\":\"act.err\",\"eid\":1050}]");
            plugin.Request("act.tst");
            CoreBase.Server.ProcessMessage("[{\"e\":\"act.err\",\"eid\":1050}]");
            Assert.False(BasePlugin.IsWaitCommand);
            Assert.Equal(CommandWaitingType.Start, last);
            Assert.Equal(1050, errorId);
        }

        private class RequestPlugin : BasePlugin
        {
            public void Request(string key)
            {
                SendAndWait(RequestBuilder.Build(key).AddParam("cid", 1).AddParam("m", true));
            }
        }
    }
}

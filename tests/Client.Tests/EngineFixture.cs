using System;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Starts the program as the Player does: a fresh engine, the first scene, and frames.
    /// </summary>
    public static class EngineFixture
    {
        public static void StartPlayer()
        {
            // A new process: no control of the test before lies in the pool, and no request of it
            // still waits for a reply (both are static, and the old game's disconnect is never
            // processed once its engine is gone).
            PoolManager.Instance.Clear();
            Engine.Reset();
            Server.BasePlugin.DropWaits();
            Player.SceneTable.StartFirstScene();
        }

        public static void RunFrames(int count, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < count; i++)
            {
                Engine.RunFrame(deltaTime);
            }
        }

        /// <summary>
        /// Runs frames (with a little real time between them, for the sockets) until done holds,
        /// for 15 s at most, and fails the test if it never does.
        /// </summary>
        public static void RunUntil(Func<bool> done, float deltaTime = 0.02f)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done() && DateTime.Now < end)
            {
                Engine.RunFrame(deltaTime);
                System.Threading.Thread.Sleep(5);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Starts the program against a stand-in balancer on balancerPort and waits for the game to
        /// start.
        /// </summary>
        public static void StartGame(int balancerPort)
        {
            StartPlayer();
            RunFrames(2);
            CoreBase.Params.Port = balancerPort;
            RunUntil(() => CoreBase.Game.IsStarted);
        }

        /// <summary>
        /// Starts the program with no server (port 1 refuses) and waits until the texts, the tables
        /// and the profile are loaded.
        /// </summary>
        public static void StartWithoutServer()
        {
            StartPlayer();
            RunFrames(2);
            CoreBase.Params.Port = 1;
            RunUntil(() => !CoreBase.Instance.IsPreloading);
        }
    }
}

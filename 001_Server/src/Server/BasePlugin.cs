using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API;

namespace Server
{
    /// <summary>
    /// Base of the server plugins. A plugin registers its push handlers with the ServerController
    /// in its own constructor and sends requests through Send (fire and forget) or SendAndWait.
    /// SendAndWait marks the client busy: IsWaitCommand turns true, and Waiting raises Start once
    /// the wait has lasted WaitNoticeDelay (most handlers subscribe right after sending and stay
    /// attached through Start). The
    /// ServerController ends the wait when the reply (an object whose "e" is the request's key)
    /// arrives: IsWaitCommand turns false and Waiting raises End. If the server answers with
    /// act.err first, the wait ends as an error: Waiting raises Start again, with the error id.
    /// Start is used for the error because it is the state that ends the wait in every UI
    /// handler: BuyableItem, HeroSetActivateDialogContent and AllianceMarketOrderBlock ignore
    /// None, and BuyJewerlyExtractionItemPanel ignores Waiting although it must close on an error
    /// too. Only SimpleResourcesShopPanel ignores Start; its handler does nothing but unsubscribe,
    /// so after an error it merely stays subscribed until the next End.
    /// The wait state is static: one client, one list of pending requests, oldest first.
    /// </summary>
    public abstract class BasePlugin
    {
        private static readonly object _waitLock = new object();
        private static readonly List<string> _pendingKeys = new List<string>();
        private static volatile bool _isWaitCommand;
        private static DateTime _waitBegan;
        private static bool _startRaised;

        /// <summary>
        /// How long a wait lasts before Waiting raises Start.
        /// </summary>
        public static readonly TimeSpan WaitNoticeDelay = TimeSpan.FromSeconds(1);

        protected BasePlugin()
        {
        }

        /// <summary>
        /// True while a request sent with SendAndWait has not been answered.
        /// </summary>
        public static bool IsWaitCommand
        {
            get
            {
                return _isWaitCommand;
            }
        }

        /// <summary>
        /// Raised on the main thread with the request's key: Start when it is slow, End when its
        /// reply arrives, and Start with the server's error id when it fails.
        /// </summary>
        public static event CommandWaitingHandler Waiting;

        /// <summary>
        /// Drops any pending wait without raising Waiting. Called when the game stops.
        /// </summary>
        public virtual void Cleanup()
        {
            DropWaits();
        }

        /// <summary>
        /// Sends the request on the game connection and expects no reply.
        /// </summary>
        protected void Send(RequestBuilder request)
        {
            CoreBase.Server.SendGameMessage(request.ToMessage());
        }

        /// <summary>
        /// Sends the request on the game connection and waits for its reply (see the class notes).
        /// </summary>
        protected void SendAndWait(RequestBuilder request)
        {
            lock (_waitLock)
            {
                if (_pendingKeys.Count == 0)
                {
                    _waitBegan = DateTime.Now;
                    _startRaised = false;
                }
                _pendingKeys.Add(request.Key);
                _isWaitCommand = true;
            }

            CoreBase.Server.SendGameMessage(request.ToMessage());
        }

        /// <summary>
        /// Raises Start once for a wait that has lasted WaitNoticeDelay. Called every frame.
        /// </summary>
        internal static void NoticeSlowWait()
        {
            string key;
            lock (_waitLock)
            {
                if (_pendingKeys.Count == 0 || _startRaised || DateTime.Now - _waitBegan < WaitNoticeDelay)
                {
                    return;
                }
                _startRaised = true;
                key = _pendingKeys[0];
            }

            RaiseWaiting(key, CommandWaitingType.Start, 0);
        }

        /// <summary>
        /// Ends the oldest pending wait for this key, if any, and raises End. Returns whether one
        /// was pending.
        /// </summary>
        internal static bool EndWait(string key)
        {
            lock (_waitLock)
            {
                if (key == null || !_pendingKeys.Remove(key))
                {
                    return false;
                }

                _isWaitCommand = _pendingKeys.Count > 0;
            }

            RaiseWaiting(key, CommandWaitingType.End, 0);
            return true;
        }

        /// <summary>
        /// Ends the oldest pending wait as failed: Waiting raises Start with the error id. Returns
        /// whether a wait was pending.
        /// </summary>
        internal static bool FailWait(int error)
        {
            string key;
            lock (_waitLock)
            {
                if (_pendingKeys.Count == 0)
                {
                    return false;
                }

                key = _pendingKeys[0];
                _pendingKeys.RemoveAt(0);
                _isWaitCommand = _pendingKeys.Count > 0;
            }

            RaiseWaiting(key, CommandWaitingType.Start, error);
            return true;
        }

        /// <summary>
        /// Forgets every pending wait without raising Waiting.
        /// </summary>
        internal static void DropWaits()
        {
            lock (_waitLock)
            {
                _pendingKeys.Clear();
                _isWaitCommand = false;
            }
        }

        private static void RaiseWaiting(string key, CommandWaitingType type, int error)
        {
            CommandWaitingHandler handler = Waiting;
            if (handler != null)
            {
                handler(key, type, error);
            }
        }
    }
}

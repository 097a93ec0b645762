/*
 * Carries one SocketEventData to handlers; Event is set only by the constructor.
 */
namespace Server
{
    using System;

    public class SocketMessageEventArgs : EventArgs
    {
        public SocketMessageEventArgs(SocketEventData jo)
        {
            this.Event = jo;
        }

        public SocketEventData Event { get; private set; }
    }
}

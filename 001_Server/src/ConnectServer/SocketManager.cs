using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ConnectServer
{
    /// <summary>
    /// Owns the two TCP connections of the client: the balancer (channel 1) and the game server
    /// (channel 0). Every message on either socket is a 4-byte big-endian length followed by that
    /// many bytes of UTF-8 JSON text.
    /// Reader threads never raise events themselves. They put connect, disconnect, error and
    /// message events into a queue, and Update (called every frame by CoreBase) raises them on
    /// the main thread, in the order they happened. A remote close raises Disconnected; an I/O
    /// error raises Error and then Disconnected. A silent local disconnect raises nothing, and
    /// events of that connection still in the queue are dropped.
    /// </summary>
    public class SocketManager
    {
        public const int GameChannel = 0;
        public const int BalancerChannel = 1;

        /// <summary>
        /// BalanserConnect blocks the main thread, so its connect attempt is kept short.
        /// </summary>
        public const int BalancerConnectTimeoutMilliseconds = 3000;

        /// <summary>
        /// The game connect runs on its own thread and may take longer.
        /// </summary>
        public const int GameConnectTimeoutMilliseconds = 10000;

        /// <summary>
        /// A length prefix above this is taken as a broken stream rather than a real message.
        /// </summary>
        public const int MaxMessageLength = 64 * 1024 * 1024;

        private readonly ConcurrentQueue<SocketEvent> _events = new ConcurrentQueue<SocketEvent>();
        private volatile Connection _balancer;
        private volatile Connection _game;

        public event EmptyHandler BalancerConnected;
        public event EmptyHandler BalancerDisconnected;
        public event ParameterHandler<HSErrorEventArgs> BalancerError;
        public event EmptyHandler GameConnected;
        public event EmptyHandler GameDisconnected;
        public event ParameterHandler<HSErrorEventArgs> GameError;

        /// <summary>
        /// The text of each message received on either socket, raised on the main thread by
        /// Update. The ServerController parses and dispatches it.
        /// </summary>
        public event ParameterHandler<string> MessageReceived;

        public bool IsBalancerConnected
        {
            get
            {
                Connection connection = _balancer;
                return connection != null && connection.IsOpen;
            }
        }

        public bool IsGameConnected
        {
            get
            {
                Connection connection = _game;
                return connection != null && connection.IsOpen;
            }
        }

        /// <summary>
        /// The game server's TcpClient while that connection is open; null otherwise.
        /// </summary>
        public object GameSocket
        {
            get
            {
                Connection connection = _game;
                return connection != null && connection.IsOpen ? connection.Client : null;
            }
        }

        /// <summary>
        /// Connects to the balancer and waits for the result (at most
        /// BalancerConnectTimeoutMilliseconds). On success BalancerConnected follows on the next
        /// Update. A failed attempt only returns false, so the caller can retry without an error
        /// being raised. An open balancer connection is first closed silently.
        /// </summary>
        public bool BalanserConnect(string ip, int port)
        {
            DisconnectBalancer(true);

            Connection connection = new Connection(BalancerChannel, ip, port);
            TcpClient client = new TcpClient();
            try
            {
                client.NoDelay = true;
                Task task = client.ConnectAsync(ip, port);
                if (!task.Wait(BalancerConnectTimeoutMilliseconds))
                {
                    // Observes the late failure caused by closing the client.
                    task.ContinueWith(t => { Exception ignored = t.Exception; });
                    client.Close();
                    return false;
                }
            }
            catch (Exception)
            {
                client.Close();
                return false;
            }

            connection.Attach(client);
            _balancer = connection;
            Post(connection, SocketEventKind.Connected, null);
            StartThread(connection, "Balancer socket", () => ReadLoop(connection));
            return true;
        }

        /// <summary>
        /// Starts connecting to the game server on a background thread and returns at once.
        /// GameConnected follows when the connection is open; a failure raises GameError and
        /// then GameDisconnected. An open game connection is first closed silently.
        /// </summary>
        public void GameConnect(string host, int port)
        {
            DisconnectGame(true);

            Connection connection = new Connection(GameChannel, host, port);
            _game = connection;
            StartThread(connection, "Game socket", () => ConnectAndRead(connection));
        }

        /// <summary>
        /// Closes the balancer connection. Unless silent, BalancerDisconnected follows on the next
        /// Update.
        /// </summary>
        public void DisconnectBalancer(bool silent = false)
        {
            Connection connection = _balancer;
            _balancer = null;
            if (connection != null)
            {
                Close(connection, silent);
            }
        }

        /// <summary>
        /// Closes the game connection, or stops a connect still in progress. Unless silent,
        /// GameDisconnected follows on the next Update.
        /// </summary>
        public void DisconnectGame(bool silent)
        {
            Connection connection = _game;
            _game = null;
            if (connection != null)
            {
                Close(connection, silent);
            }
        }

        /// <summary>
        /// Sends one framed message on channel 0 (game) or 1 (balancer). A message for a channel
        /// that is not connected is dropped. Safe to call from any thread; a write failure is
        /// reported as an error and a disconnect.
        /// </summary>
        public void Send(int channel, string message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            Connection connection;
            if (channel == GameChannel)
            {
                connection = _game;
            }
            else if (channel == BalancerChannel)
            {
                connection = _balancer;
            }
            else
            {
                throw new ArgumentOutOfRangeException("channel", channel, "0 is the game server, 1 the balancer.");
            }

            if (connection == null || !connection.IsOpen)
            {
                return;
            }

            byte[] body = Encoding.UTF8.GetBytes(message);
            byte[] frame = new byte[4 + body.Length];
            frame[0] = (byte)(body.Length >> 24);
            frame[1] = (byte)(body.Length >> 16);
            frame[2] = (byte)(body.Length >> 8);
            frame[3] = (byte)body.Length;
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);

            try
            {
                lock (connection.WriteLock)
                {
                    connection.Stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception exception)
            {
                Fail(connection, exception);
            }
        }

        /// <summary>
        /// Raises the queued events on the calling (main) thread, in order. An exception in a
        /// handler is logged and does not stop the remaining events.
        /// </summary>
        public void Update()
        {
            SocketEvent socketEvent;
            while (_events.TryDequeue(out socketEvent))
            {
                if (socketEvent.Source.Silenced)
                {
                    continue;
                }

                try
                {
                    Raise(socketEvent);
                }
                catch (Exception exception)
                {
                    UnityEngine.Debug.LogException(exception);
                }
            }
        }

        private void Raise(SocketEvent socketEvent)
        {
            bool isGame = socketEvent.Source.Channel == GameChannel;
            switch (socketEvent.Kind)
            {
                case SocketEventKind.Connected:
                    Invoke(isGame ? GameConnected : BalancerConnected);
                    break;
                case SocketEventKind.Disconnected:
                    Invoke(isGame ? GameDisconnected : BalancerDisconnected);
                    break;
                case SocketEventKind.Error:
                    ParameterHandler<HSErrorEventArgs> errorHandler = isGame ? GameError : BalancerError;
                    if (errorHandler != null)
                    {
                        errorHandler(new HSErrorEventArgs(socketEvent.Text));
                    }
                    break;
                case SocketEventKind.Message:
                    ParameterHandler<string> messageHandler = MessageReceived;
                    if (messageHandler != null)
                    {
                        messageHandler(socketEvent.Text);
                    }
                    break;
            }
        }

        private static void Invoke(EmptyHandler handler)
        {
            if (handler != null)
            {
                handler();
            }
        }

        private static void StartThread(Connection connection, string name, ThreadStart body)
        {
            Thread thread = new Thread(body);
            thread.IsBackground = true;
            thread.Name = name + " " + connection.Address;
            thread.Start();
        }

        private void ConnectAndRead(Connection connection)
        {
            TcpClient client = new TcpClient();
            try
            {
                client.NoDelay = true;
                Task task = client.ConnectAsync(connection.Host, connection.Port);
                if (!task.Wait(GameConnectTimeoutMilliseconds))
                {
                    task.ContinueWith(t => { Exception ignored = t.Exception; });
                    throw new TimeoutException("Connect timed out");
                }
            }
            catch (Exception exception)
            {
                client.Close();
                Fail(connection, exception);
                return;
            }

            lock (connection)
            {
                if (connection.Closed)
                {
                    // Disconnected while the connect was in progress.
                    client.Close();
                    return;
                }

                connection.Attach(client);
                _events.Enqueue(new SocketEvent(connection, SocketEventKind.Connected, null));
            }

            ReadLoop(connection);
        }

        private void ReadLoop(Connection connection)
        {
            NetworkStream stream = connection.Stream;
            byte[] header = new byte[4];
            try
            {
                while (true)
                {
                    if (!ReadFully(stream, header))
                    {
                        RemoteClosed(connection);
                        return;
                    }

                    int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
                    if (length < 0 || length > MaxMessageLength)
                    {
                        throw new InvalidDataException("Bad message length " + length);
                    }

                    byte[] body = new byte[length];
                    if (length > 0 && !ReadFully(stream, body))
                    {
                        throw new EndOfStreamException("Connection closed inside a message");
                    }

                    Post(connection, SocketEventKind.Message, Encoding.UTF8.GetString(body));
                }
            }
            catch (Exception exception)
            {
                Fail(connection, exception);
            }
        }

        /// <summary>
        /// Fills the buffer. Returns false when the stream ends before the first byte; an end
        /// part-way through throws.
        /// </summary>
        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0)
                {
                    if (offset == 0)
                    {
                        return false;
                    }

                    throw new EndOfStreamException("Connection closed inside a message");
                }

                offset += read;
            }

            return true;
        }

        private void Post(Connection connection, SocketEventKind kind, string text)
        {
            lock (connection)
            {
                // Nothing read after a local close is delivered.
                if (connection.Closed && kind == SocketEventKind.Message)
                {
                    return;
                }

                _events.Enqueue(new SocketEvent(connection, kind, text));
            }
        }

        private void RemoteClosed(Connection connection)
        {
            lock (connection)
            {
                if (connection.Closed)
                {
                    return;
                }

                connection.Closed = true;
                connection.IsOpen = false;
                _events.Enqueue(new SocketEvent(connection, SocketEventKind.Disconnected, null));
            }

            connection.CloseSocket();
        }

        /// <summary>
        /// Reports an I/O failure once: Error, then Disconnected. Failures that follow a local
        /// close are expected and reported as nothing.
        /// </summary>
        private void Fail(Connection connection, Exception exception)
        {
            lock (connection)
            {
                if (connection.Closed)
                {
                    return;
                }

                connection.Closed = true;
                connection.IsOpen = false;
                string message = "+" + connection.Address + ";" + Describe(exception);
                _events.Enqueue(new SocketEvent(connection, SocketEventKind.Error, message));
                _events.Enqueue(new SocketEvent(connection, SocketEventKind.Disconnected, null));
            }

            connection.CloseSocket();
        }

        private void Close(Connection connection, bool silent)
        {
            lock (connection)
            {
                if (silent)
                {
                    connection.Silenced = true;
                }

                if (!connection.Closed)
                {
                    connection.Closed = true;
                    connection.IsOpen = false;
                    if (!silent)
                    {
                        _events.Enqueue(new SocketEvent(connection, SocketEventKind.Disconnected, null));
                    }
                }
            }

            connection.CloseSocket();
        }

        private static string Describe(Exception exception)
        {
            while (exception is AggregateException && exception.InnerException != null)
            {
                exception = exception.InnerException;
            }

            return exception.Message;
        }

        private enum SocketEventKind
        {
            Connected,
            Disconnected,
            Error,
            Message,
        }

        private sealed class SocketEvent
        {
            public SocketEvent(Connection source, SocketEventKind kind, string text)
            {
                Source = source;
                Kind = kind;
                Text = text;
            }

            public Connection Source { get; private set; }
            public SocketEventKind Kind { get; private set; }
            public string Text { get; private set; }
        }

        /// <summary>
        /// One connection attempt and its socket. Closed is set once, by whichever side ends the
        /// connection first; Silenced drops its queued events.
        /// </summary>
        private sealed class Connection
        {
            public readonly object WriteLock = new object();

            public volatile bool IsOpen;
            public volatile bool Closed;
            public volatile bool Silenced;

            public Connection(int channel, string host, int port)
            {
                Channel = channel;
                Host = host;
                Port = port;
            }

            public int Channel { get; private set; }
            public string Host { get; private set; }
            public int Port { get; private set; }
            public TcpClient Client { get; private set; }
            public NetworkStream Stream { get; private set; }

            public string Address
            {
                get
                {
                    return Host + ":" + Port;
                }
            }

            public void Attach(TcpClient client)
            {
                Client = client;
                Stream = client.GetStream();
                IsOpen = true;
            }

            public void CloseSocket()
            {
                TcpClient client = Client;
                if (client != null)
                {
                    client.Close();
                }
            }
        }
    }
}

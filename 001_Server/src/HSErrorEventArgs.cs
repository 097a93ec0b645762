using System;

/// <summary>
/// Describes a socket failure, raised by ConnectServer.SocketManager as BalancerError or
/// GameError. The message has the form "+host:port;reason", so the game can add the address (the
/// text between '+' and the first ';') to the error code it shows. It sits in the global
/// namespace because Game.cs names it without importing ConnectServer.
/// </summary>
public class HSErrorEventArgs : EventArgs
{
    public HSErrorEventArgs(string message)
    {
        Message = message ?? string.Empty;
    }

    public string Message { get; private set; }

    public override string ToString()
    {
        return Message;
    }
}

/// <summary>
/// A callback with one value: plugin events that hand over a payload (an id, a parsed data
/// object or the raw SocketEventData), socket errors and UI callbacks.
/// </summary>
public delegate void ParameterHandler<T>(T value);

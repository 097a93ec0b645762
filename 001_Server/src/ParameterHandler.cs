/// <summary>
/// A callback with one value: plugin events that hand over a payload (an id, a parsed data
/// object or the raw SocketEventData), socket errors and UI callbacks.
/// </summary>
public delegate void ParameterHandler<T>(T value);

/// <summary>
/// A callback with two values, such as a kind of change and the city it happened in.
/// </summary>
public delegate void Parameter2Handler<T1, T2>(T1 value1, T2 value2);

/// <summary>
/// A callback with three values, such as a kind of change, a city and the ids that changed.
/// </summary>
public delegate void Parameter3Handler<T1, T2, T3>(T1 value1, T2 value2, T3 value3);

/// <summary>
/// A callback with no arguments: socket connect and disconnect events, plugin events without a
/// payload, and UI actions stored in fields or panel data.
/// </summary>
public delegate void EmptyHandler();

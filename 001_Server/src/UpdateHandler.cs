/// <summary>
/// A change notification: what happened to the value (added, updated or removed) and the value
/// itself. The plugins raise it for hero, hero set and item pushes.
/// </summary>
public delegate void UpdateHandler<T>(UpdateTypes type, T value);

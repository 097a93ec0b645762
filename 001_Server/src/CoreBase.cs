using UnityEngine;

/// <summary>
/// The client's root component. Main's object tagged "Core" holds it (as Core), and it sets the
/// rest of the game going.
/// </summary>
public class CoreBase : MonoBehaviour
{
    public static CoreBase Instance { get; private set; }

    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogWarning(object message)
    {
        Debug.LogWarning(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    protected virtual void Awake()
    {
        Instance = this;
        Log("Core awake");
    }
}

using System;
using ConnectServer;
using Server;
using SimpleJson;
using UnityEngine;

/// <summary>
/// The client's root component. Main's object tagged "Core" holds it (as Core), and it sets the
/// rest of the game going.
/// </summary>
public class CoreBase : MonoBehaviour
{
    private const string SettingsPath = "settings";

    public static CoreBase Instance { get; private set; }

    public static Parameters Params { get; private set; }

    public static SocketManager Socket { get; private set; }

    public static ServerController Server { get; private set; }

    /// <summary>
    /// The folder for the player's own files; the machine's local application data by default.
    /// </summary>
    public static string PersistentDataPath { get; set; } = System.IO.Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Client");

    public bool IsPreloading { get; set; }

    public static void Log(string format, params object[] args)
    {
        Debug.Log(Format(format, args));
    }

    public static void LogVerbose(string format, params object[] args)
    {
        if (Params != null && Params.IsDebug)
        {
            Debug.Log(Format(format, args));
        }
    }

    public static void LogWarning(string format, params object[] args)
    {
        Debug.LogWarning(Format(format, args));
    }

    public static void LogError(string format, params object[] args)
    {
        Debug.LogError(Format(format, args));
    }

    public static void GCCollect()
    {
        GC.Collect();
    }

    public static void UnloadUnusedAssets()
    {
        Resources.UnloadUnusedAssets();
    }

    protected virtual void Awake()
    {
        Instance = this;
        Params = new Parameters(JSON.Parse(Resources.Load<TextAsset>(SettingsPath).text));
        Socket = new SocketManager();
        Server = new ServerController(Socket);
        Log("Core awake");
    }

    protected virtual void Update()
    {
        Socket.Update();
        Server.Update();
    }

    private static string Format(string format, object[] args)
    {
        return args == null || args.Length == 0 ? format : string.Format(format, args);
    }
}

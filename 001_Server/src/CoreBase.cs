using System;
using System.Collections.Generic;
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

    public static Game Game { get; private set; }

    /// <summary>
    /// The folder for the player's own files: the engine's persistent data folder.
    /// </summary>
    public static string PersistentDataPath
    {
        get { return Application.persistentDataPath; }
    }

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
        Bundles.IsLocalLoading = true;
        Bundles.Files = new Dictionary<string, FileDefinition>();
        Bundles.AllowLoad = true;
        Socket = new SocketManager();
        Server = new ServerController(Socket);
        Game = gameObject.AddComponent<Game>();
        Game.InitStage1();
        Ngui.gui.Common.Init();
        StartCoroutine(Game.InitStage2());
        Log("Core awake");
    }

    protected virtual void Start()
    {
        BeginGame();
    }

    /// <summary>
    /// Closes the open panels, loads the chosen language's startup and full texts, then (re)starts
    /// the game from the dictionary onwards.
    /// </summary>
    public void BeginGame()
    {
        PanelManager.CloseAll();
        IsPreloading = true;
        LanguageInitializer.InitDefaults();
        LanguageInitializer.Init(Game.RestartGame);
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

/*
 * Runs the client's startup, connection and pause cycle and owns every game manager. InitStage1
 * builds the managers, and the InitStage2 coroutine starts some of them, subscribes to socket and
 * server events and sets IsReady once Google sign-in ends or is skipped. StartGame creates User
 * and Dictionary and loads the dictionary bundle; its callback loads the profile and starts the
 * balancer connection. A successful balancer login disconnects the balancer with action Connect,
 * which leads on to the game server, authentication and the ping coroutine. The two
 * disconnect-action fields are the shared state that tells each disconnect handler to ignore a
 * drop, report it through ConnectionError, or continue to the game server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BundleCaching;
using DictionaryInfo;
using Data;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;
using UnityEngine;

/// <summary>
/// A MonoBehaviour so it can run coroutines and receive Unity's Awake, focus, pause and quit
/// callbacks.
/// </summary>
public class Game : MonoBehaviour {
  /// <summary>
  /// Set to true in OnApplicationQuit and never reset in this class.
  /// </summary>
  public static bool ClosingGame = false;

  #region Constants

  // Constants
  private const string PROFILE_FILE = "profile.json";

  /// <summary>
  /// Tells a disconnect handler what to do with the next drop. Skip ignores it, Normal reports it
  /// through ConnectionError, and Connect, which is set only for the balancer, moves on to the game
  /// server after a one-second delay.
  /// </summary>
  private enum ServerDisconnectAction {
    Skip = 0,
    Normal = 1,
    Connect = 2
  }

  /// <summary>
  /// One pending local notification, gathered by CreateLocalNotifications and then sorted by time.
  /// Every call shown passes null as the title, so only time and content vary.
  /// </summary>
  private struct NotificationData {
    public DateTime time;
    public string title;
    public string content;
  }

  #endregion

  #region Events

  /// <summary>
  /// GameStarted is raised from GameStartedHandler. GameStopped is raised by StopGame and
  /// RestartGame before CleanupData, so handlers run while the server game data is still in place.
  /// </summary>
  public event EmptyHandler GameStarted;
  public event EmptyHandler GameStopped;
  /// <summary>
  /// Forwards Unity's focus flag to subscribers before this class reacts to it.
  /// </summary>
  public event ParameterHandler<bool> ApplicationFocus;

  #endregion

  #region Static properties

  #endregion

  #region Properties

  /// <summary>
  /// Extrapolates the last server timestamp by the local time elapsed since it arrived. For
  /// example, if the server sent 1000 and five local seconds have passed, the result is 1005.
  /// Before the first ServerTimeHandler call, _localDateTime holds its default value, so the delta
  /// and the result are very large.
  /// </summary>
  public double ServerTime {
    get {
      var delta = DateTime.Now - _localDateTime;
      return _serverTime + delta.TotalSeconds;
    }
  }

  /// <summary>
  /// Set to false at the start of InitStage2 and back to true by SignInSuccess, or right away when
  /// Google sign-in is skipped.
  /// </summary>
  public bool IsReady { get; private set; }

  /// <summary>
  /// True from the server's GameStarted event until StopGame or RestartGame.
  /// </summary>
  public bool IsStarted { get; private set; }

  /// <summary>
  /// Taken from the "sid" field of the UserSession event.
  /// </summary>
  public string SessionId { get; private set; }

  /// <summary>
  /// Taken from the "c" field of the sessions-count event.
  /// </summary>
  public int SessionsCount { get; private set; }

  public Point StudyLocationPoint { get; private set; }

  /// <summary>
  /// Set on balancer login. It supplies the user id, the Facebook fields and the server list that
  /// ConnectToGameServer picks the game host from.
  /// </summary>
  public BalancerLoginData BalancerData { get; private set; }

  /// <summary>
  /// Created in StartGame before any connection starts. LoginSuccessHandler, RegisterTimeHandler
  /// and GameConnectedHandler write into it, so they depend on StartGame having run first.
  /// </summary>
  public User User { get; private set; }
  public AllianceManager AllianceManager { get; private set; }
  public UserManager UserManager { get; private set; }
  public CityManager CityManager { get; private set; }
  public ChatManager ChatManager { get; private set; }
  public MailManager MailManager { get; private set; }
  public ContactsManager ContactsManager { get; private set; }
  public EnemyManager EnemyManager { get; private set; }
  public BuildingManager BuildingManager { get; private set; }
  public KingdomManager KingdomManager { get; private set; }
  public ResearchManager ResearchManager { get; private set; }
  public ItemManager ItemManager { get; private set; }
  public UnitsManager UnitsManager { get; private set; }
  public HeroManager HeroManager { get; private set; }
  public FacebookManager FacebookManager { get; private set; }
  public Social.SocialManager SocialManager { get; private set; }
  public MarchManager MarchManager { get; private set; }
  public QuestManager QuestManager { get; private set; }
  public TaskManager TaskManager { get; private set; }
  public CompetitionsManager CompetitionsManager { get; private set; }
  public BankManager BankManager { get; private set; }
  public VipStatusManager VipStatusManager { get; private set; }
  public CraftManager CraftManager { get; private set; }
  public BlacklistManager BlacklistManager { get; private set; }
  public DailyBonusManager DailyBonusManager { get; private set; }
  public AssaultManager AssaultManager { get; private set; }
  public GoogleAchievementManager AchievementManager { get; private set; }

  public NewsManager NewsManager { get; private set; }
  /// <summary>
  /// Created empty in StartGame and filled later by the background parse in DownloadDictionary.
  /// </summary>
  public Dictionary Dictionary { get; private set; }
  /// <summary>
  /// The only manager-level property with a public setter; nothing in this class reads or writes
  /// it.
  /// </summary>
  public NewsStatusData NewsStatusData { get; set; }

  #endregion

  #region Variables

  /// <summary>
  /// Both actions start as Normal. Every connection step rewrites them just before it connects or
  /// disconnects, so each handler reads the intent of the most recent step.
  /// </summary>
  private ServerDisconnectAction _balancerDisconnectAction = ServerDisconnectAction.Normal;
  private ServerDisconnectAction _gameDisconnectAction = ServerDisconnectAction.Normal;
  /// <summary>
  /// Moment of the last pause. The resume branch uses it to measure the pause, and the Android
  /// background ping thread uses it to stop after MaxPauseTime.
  /// </summary>
  private DateTime _pauseTime;
  /// <summary>
  /// Volatile because the background ping thread polls it every 100 ms to learn that the app has
  /// resumed.
  /// </summary>
  private volatile bool _paused;
  /// <summary>
  /// Incremented by the background ping thread and reset on each pause; it is only logged.
  /// </summary>
  private volatile int _pingCount;

  /// <summary>
  /// The exact coroutine instances are kept so StopCoroutine can stop them; null means none is
  /// running.
  /// </summary>
  private IEnumerator _pingCoroutine;
  private IEnumerator _balancerConnectCoroutine;
  private IEnumerator _connectoToGameDelayCoroutine;

  /// <summary>
  /// Set together in ServerTimeHandler; ServerTime reads the pair.
  /// </summary>
  private double _serverTime;
  private DateTime _localDateTime;

  #endregion

  /// <summary>
  /// UserWarning codes that ErrorHandler's default branch logs without opening a warning dialog.
  /// </summary>
  public List<int> WarningsToIgnore = new List<int>();

  #region Methods

  #region Control methods

  /// <summary>
  /// Constructs every manager and must run before InitStage2, which calls UserManager,
  /// KingdomManager and CityManager. SocialManager is the one manager resolved from the IoC
  /// container rather than constructed here.
  /// </summary>
  public void InitStage1() {
    AllianceManager = new AllianceManager();
    UserManager = new UserManager();
    CityManager = new CityManager();
    MailManager = new MailManager();
    ContactsManager = new ContactsManager();
    ChatManager = new ChatManager();
    EnemyManager = new EnemyManager();
    BuildingManager = new BuildingManager();
    KingdomManager = new KingdomManager();
    ResearchManager = new ResearchManager();
    ItemManager = new ItemManager();
    UnitsManager = new UnitsManager();
    HeroManager = new HeroManager();
    HeroManager.HeroLevelChanged += HeroLevelChangedHandler;
    FacebookManager = new FacebookManager();

    MarchManager = new MarchManager();
    QuestManager = new QuestManager();
    CraftManager = new CraftManager();
    TaskManager = new TaskManager();
    CompetitionsManager = new CompetitionsManager();
    BankManager = new BankManager();
    VipStatusManager = new VipStatusManager();
    BlacklistManager = new BlacklistManager();
    DailyBonusManager = new DailyBonusManager();
    AssaultManager = new AssaultManager();
    NewsManager = new NewsManager();

    AchievementManager = new GoogleAchievementManager();
    SocialManager = IoCSetup.Resolve<Social.SocialManager>();
  }

  /// <summary>
  /// The yields spread the manager start-ups over separate frames. The event handlers are added
  /// with += and never removed in this class, so each run of this method adds another subscription
  /// to every event.
  /// </summary>
  public IEnumerator InitStage2() {
    IsReady = false;
    UserManager.StartUpdatedQueueCoroutine();
    yield return null;
    KingdomManager.StartCoroutine();
    yield return null;
    CityManager.Init();
    yield return null;

    // Register game events
    CoreBase.Socket.BalancerConnected += BalancerConnectedHandler;
    CoreBase.Socket.BalancerDisconnected += BalancerDisconnectedHandler;
    CoreBase.Socket.BalancerError += BalancerErrorHandler;
    CoreBase.Socket.GameConnected += GameConnectedHandler;
    CoreBase.Socket.GameDisconnected += GameDisconnectedHandler;
    CoreBase.Socket.GameError += GameErrorHandler;
    CoreBase.Server.Balancer.LoginSuccess += LoginSuccessHandler;
    CoreBase.Server.Error.Error += ErrorHandler;
    CoreBase.Server.Game.GameStarted += GameStartedHandler;
    CoreBase.Server.Game.UserSession += UserSessionHandler;
    CoreBase.Server.Game.ServerTimeRecieved += ServerTimeHandler;
    CoreBase.Server.Game.StudyLocationPointRecieved += StudyLocationPointHandler;
    CoreBase.Server.Game.UserSessionsCountRecieved += UserSessionsCountHandler;
    CoreBase.Server.Game.PromoRewardRecieved += PromoRecievedHandler;
    CoreBase.Server.Notification.NotificationReceived += NotificationHandler;
    CoreBase.Server.User.RegisterTime += RegisterTimeHandler;

    // The tracker's listeners are set up only when its instance exists.
    if (BackofficeTracker.instance)
      BackofficeTracker.instance.InitListeners();

    // Sets up the Google Play Games platform with a default configuration and verbose logging,
    // then makes it the active social platform.
    PlayGamesClientConfiguration.Builder configBuilder = new PlayGamesClientConfiguration.Builder();
    PlayGamesClientConfiguration config = configBuilder.Build();
    GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
    GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
    GooglePlayGames.PlayGamesPlatform.Activate();
    CoreBase.Server.Achievement.AchievenentUpdate += AchievementUpdated;

    // Sign-in is tried outside the editor when skipGoogleSignIn was never stored or the saved
    // GoogleSignIn string is "ok". Because SignInSuccess stores skipGoogleSignIn after a failure,
    // later launches skip sign-in unless GoogleSignIn is "ok". When sign-in is skipped, IsReady is
    // set at once; otherwise SignInSuccess sets it.
    var s = PlayerPrefs.GetString("GoogleSignIn");
    if (!UnityEngine.Application.isEditor &&
      (!PlayerPrefs.HasKey("skipGoogleSignIn") ||
      s == "ok")) {
      GoogleAchievementManager.TryToSignIn(SignInSuccess);
    } else
      IsReady = true;
  }

  /// <summary>
  /// The promo reward panel opens immediately when the tutorial is already finished. Otherwise it
  /// is deferred through a handler that runs when the tutorial finishes.
  /// </summary>
  private void PromoRecievedHandler(Server.SocketEventData v) {
    if (TutorialManager.Instance.ForceTutorialFinished)
      PanelManager.OpenPromoReward();
    else
      TutorialManager.TutorialFinished += ShopPromoOntutorialFinish;
  }

  /// <summary>
  /// Removes itself after opening the panel, so it fires once per subscription.
  /// </summary>
  private void ShopPromoOntutorialFinish() {
    PanelManager.OpenPromoReward();
    TutorialManager.TutorialFinished -= ShopPromoOntutorialFinish;
  }

  /// <summary>
  /// A server notification: its text and presents in an alert dialog, with its sound.
  /// </summary>
  private void NotificationHandler(Server.PopupEventData data) {
    PanelManager.OpenAlertDialog(Language.Message.Attention, data.NotificationText, PanelManager.Back, Language.Common.Close,
      presents: data.NotificationPresents);
    // A sound is played only when the notification names one.
    if (!string.IsNullOrEmpty(data.sound))
      SoundManager.Instance.PlaySoundByName(data.sound);
  }

  /// <summary>
  /// Logs the server and client step counts and forwards only the server step count to Google Play.
  /// </summary>
  public void AchievementUpdated(AchievementData data) {
    CoreBase.Log("SAVE ACHIEVEMENT: " + data.GoogleAchievementID +
      "server steps: " +
      data.ServerSteps +
      "client steps:" +
      data.ClientSteps +
      " value:" +
      data.Value);
    GoogleAchievementManager.SetAchivement(data.GoogleAchievementID, data.ServerSteps);
  }

  /// <summary>
  /// A failed sign-in is stored as skipGoogleSignIn so later launches do not try again. IsReady is
  /// set in both cases so startup can continue.
  /// </summary>
  private void SignInSuccess(bool success) {
    if (!success)
      CoreBase.Log("Cant connect google services");
    else
      CoreBase.Log("Google services connected");
    if (!success) {
      PlayerPrefs.SetInt("skipGoogleSignIn", 1);
      PlayerPrefs.Save();
    }
    IsReady = true;
  }

  /// <summary>
  /// Creates User before Dictionary and the dictionary download, because the download callback
  /// updates User.Quests and the connection flow writes User.Id. DownloadDictionary returns at
  /// once, and the rest of startup continues from its callback.
  /// </summary>
  public IEnumerator StartGame() {
    CoreBase.Log("Starting Game");
    yield return null;
    FacebookManager.Init();
    yield return null;
    User = new User();
    yield return null;
    User.GetCity(1);
    yield return null;
    Dictionary = new Dictionary();
    yield return null;

    DownloadDictionary();

    if (InAppBilling.instance != null)
      InAppBilling.instance.Init();
  }

  /// <summary>
  /// Reads User.Id, which is why it is called at the end of LoginSuccessHandler after the id has
  /// been copied from the login data.
  /// </summary>
  public void InitBugsnag() {
    Bugsnag.UserId = User.Id.ToString();
    Bugsnag.AddToTab("user", "lid", CoreBase.Params.LoginId);
  }

  /// <summary>
  /// The ping coroutine is stopped first so no ping is sent during teardown. GameStopped fires
  /// before CleanupData. SilentDisconnect sets both actions to Skip, so the resulting disconnects
  /// do not call ConnectionError again.
  /// </summary>
  public void StopGame() {
    IsStarted = false;
    StopPingCoroutine();
    PanelManager.CloseAll();
    TutorialScreenManager.Show(TutorialScreenManager.EmptyTutorialScreen);
    if (GameStopped != null)
      GameStopped();
    CleanupData();
    SilentDisconnect();
    BundleCache.Instance.Flush();
    Bundles.Clean();
  }

  /// <summary>
  /// Same teardown as StopGame but without stopping pings, closing panels or cleaning Bundles. It
  /// then runs StartGame again, which replaces User and Dictionary.
  /// </summary>
  public void RestartGame() {
    IsStarted = false;
    if (GameStopped != null)
      GameStopped();
    CleanupData();
    SilentDisconnect();
    BundleCache.Instance.Flush();
    StartCoroutine(StartGame());
  }

  /// <summary>
  /// Returns early while an error dialog is already shown, so only the first error of a burst stops
  /// the game and shows a dialog. Localized texts are used when Language.Message is loaded, and the
  /// built-in defaults otherwise.
  /// </summary>
  public void ConnectionError(string code, string message = "") {
    CoreBase.LogWarning("ConnectionError: code={0}, is dialog visible={1}\nmessage={2}", code, ConnectionErrorDialog.IsExist, message);
    if (ConnectionErrorDialog.IsExist)
      return;
    Ngui.gui.LoadScreenPanel.Visible = true;
    Ngui.gui.LoadScreenPanel.ProgressVisible = false;
    StopGame();
    if (Language.Message != null) {
      PanelManager.ShowError(Language.Message.ErrorConnection,
        Language.Message.ThereWasErrorOfConnectingToServerUnfortunatelyGameCantFunctionWithoutActiveConnection +
          "\n\n" +
          Language.Message.TryToRestartItInAFewMinutesOrContactSupport,
        code,
        null,
        null,
        message);
    } else {
      PanelManager.ShowError(LanguageDefaults.Common.ConnectionError,
        LanguageDefaults.Common.DefaultConnectionErrorDescription1 + "\n\n" + LanguageDefaults.Common.DefaultConnectionErrorDescription2,
        code,
        null,
        null,
        message);
    }
  }

  /// <summary>
  /// Has the same early return as ConnectionError. A null or empty caption or text falls back to
  /// the default strings.
  /// </summary>
  public void GameError(string code, string caption = null, string text = null, string buttonText = null, Action buttonAction = null) {
    CoreBase.LogWarning("GameError: code={0}, is dialog visible={1}", code, ConnectionErrorDialog.IsExist);
    if (ConnectionErrorDialog.IsExist)
      return;
    Ngui.gui.LoadScreenPanel.Visible = true;
    Ngui.gui.LoadScreenPanel.ProgressVisible = false;
    StopGame();
    if (string.IsNullOrEmpty(caption))
      caption = LanguageDefaults.Common.GameError;
    if (string.IsNullOrEmpty(text))
      text = LanguageDefaults.Common.DefaultGameErrorDescription;
    PanelManager.ShowError(caption, text, code, buttonText, buttonAction);
  }

  /// <summary>
  /// Rounds the requested megabytes up to a multiple of ten. For example, 23 becomes 23/10f = 2.3,
  /// rounded up to 3, then 30; 100 stays 100. A value of zero selects the description without a
  /// number.
  /// </summary>
  public void FreeSpaceError(ulong mb) {
    CoreBase.LogWarning("Not enough free disk space: {0}", BundleCache.GetDiskFreeSpace());
    string text;
    if (mb == 0)
      text = LanguageDefaults.FreeSpace.Description;
    else {
      mb = (ulong)(Mathf.CeilToInt(mb / 10f) * 10);
      text = string.Format(LanguageDefaults.FreeSpace.DescriptionWithMb, mb);
    }
    CoreBase.Game.GameError(LanguageDefaults.FreeSpace.Code, LanguageDefaults.FreeSpace.Attention, text);
  }

  // Profile section
  public void LoadProfile() {
    // Loads bid, lid and fid from the saved profile. When the file is missing or empty, it creates
    // a login id and saves it at once so the same id is reused on the next launch. The ftn value
    // that SaveProfile writes is not read back here.
    CoreBase.Log("3. Load profile.json");
    if (CoreBase.Params.IsDebug)
      Ngui.gui.LoadScreenPanel.DebugText = "3. Load profile.json";
    // Create profile if it not exists
    string profileString = StorageHelper.ReadFile(PROFILE_FILE);
    if (!string.IsNullOrEmpty(profileString))
    {
      JSONNode profileJSON = JSON.Parse(profileString);
      CoreBase.Params.BaseLoginId = profileJSON["bid"].Value;
      CoreBase.Params.LoginId = profileJSON["lid"].Value;
      CoreBase.Params.FacebookUID = profileJSON["fid"].Value;
    }
    else
    {
      CoreBase.Log("Generate new profile ID");

      // Android release builds use the device identifier; other builds get a fresh GUID.
      if (Application.platform == RuntimePlatform.Android && !Debug.isDebugBuild)
        CoreBase.Params.BaseLoginId = CoreBase.Params.LoginId = GetAndroidLoginId();
      else
        CoreBase.Params.BaseLoginId = CoreBase.Params.LoginId = Guid.NewGuid().ToString();

      SaveProfile();
    }
    Ngui.gui.LoadScreenPanel.IncrementStep(0.75f);
    Ngui.gui.LoadScreenPanel.UserID = CoreBase.Params.LoginId;
    CoreBase.LogWarning("UserID:" + CoreBase.Params.LoginId);
  }

  /// <summary>
  /// Returns the device's unique identifier unless it matches a value in BrokenProfiles, in which
  /// case a random GUID is returned. When Params or the list is null, the identifier is returned
  /// without that check.
  /// </summary>
  private string GetAndroidLoginId() {
    string lid = SystemInfo.deviceUniqueIdentifier;

    // skip checking broken profiles at first Awake (during CoreBase.Awake)
    if (CoreBase.Params == null || CoreBase.Params.BrokenProfiles == null)
      return lid;

    foreach (JSONNode brokenProfile in CoreBase.Params.BrokenProfiles)
      if (lid == brokenProfile.Value)
        return Guid.NewGuid().ToString();

    return lid;
  }

  /// <summary>
  /// Doubled braces are literal braces in string.Format. The four values are inserted as they are,
  /// inside single quotes.
  /// </summary>
  public void SaveProfile() {
    string profileString = string.Format("{{'bid':'{0}','lid':'{1}', 'ftn':'{2}', 'fid':'{3}'}}",
      CoreBase.Params.BaseLoginId,
      CoreBase.Params.LoginId,
      CoreBase.Params.FacebookToken,
      CoreBase.Params.FacebookUID);
    CoreBase.Log("Save profile.json");
    StorageHelper.WriteFile(PROFILE_FILE, profileString);
  }

  /// <summary>
  /// Advances city resource timers by the elapsed seconds. When BaseManager.UpdateTime returns
  /// false, a ping is sent to the server.
  /// </summary>
  public void UpdateTime(float seconds) {
    CoreBase.LogWarning("Game.UpdateTime: {0}", seconds);
    CoreBase.Game.CityManager.UpdateResourceTime(seconds);
    if (!BaseManager.UpdateTime())
      CoreBase.Server.Game.Ping();
  }

  #endregion

  #region Stop game methods

  /// <summary>
  /// The null checks let this run at any point during startup, including before the server or
  /// TaskManager exists.
  /// </summary>
  private void CleanupData() {
    if (CoreBase.Server != null && CoreBase.Server.Game != null)
      CoreBase.Server.Game.Cleanup();
    if (TaskManager != null)
      TaskManager.Clear();
  }

  /// <summary>
  /// PauseStopDisconnect resets the game action to Normal, so both actions are set to Skip after
  /// it. This makes the disconnects below ignored by the handlers. The pending balancer and
  /// delayed-game coroutines are stopped so neither can reconnect afterwards.
  /// </summary>
  private void SilentDisconnect() {
    if (CoreBase.Socket == null)
      return;
    PauseStopDisconnect();
    _balancerDisconnectAction = ServerDisconnectAction.Skip;
    _gameDisconnectAction = ServerDisconnectAction.Skip;
    if (_balancerConnectCoroutine != null)
      StopCoroutine(_balancerConnectCoroutine);
    _balancerConnectCoroutine = null;
    if (_connectoToGameDelayCoroutine != null)
      StopCoroutine(_connectoToGameDelayCoroutine);
    _connectoToGameDelayCoroutine = null;
    if (CoreBase.Socket.IsBalancerConnected)
      CoreBase.Socket.DisconnectBalancer(true);
    if (CoreBase.Socket.IsGameConnected)
      CoreBase.Socket.DisconnectGame(true);
  }

  #endregion

  #region Connection methods

  /// <summary>
  /// Both actions are set to Skip first, so dropping an old connection here causes no error. When a
  /// game socket is still connected, it is only disconnected and no balancer connection is started
  /// from this method.
  /// </summary>
  private void StartConnections() {
    CoreBase.Instance.IsPreloading = false;
    _gameDisconnectAction = ServerDisconnectAction.Skip;
    _balancerDisconnectAction = ServerDisconnectAction.Skip;
    CoreBase.Log("Starting connections");
    if (CoreBase.Params.IsDebug)
      Ngui.gui.LoadScreenPanel.DebugText = "Starting connections";
    if (CoreBase.Socket.IsGameConnected)
      CoreBase.Socket.DisconnectGame(true);
    else
      ConnectToBalancerServer();
  }

  private void ConnectToBalancerServer() {
    CoreBase.Log("ConnectToBalancerServer: is connected={0}", CoreBase.Socket.IsBalancerConnected);
    if (CoreBase.Params.IsDebug)
      Ngui.gui.LoadScreenPanel.DebugText = string.Format("4. Connect to balancer server: is connected={0}", CoreBase.Socket.IsBalancerConnected);
    // The handle is stored so SilentDisconnect can stop a connection attempt that is still in
    // progress.
    StartCoroutine((_balancerConnectCoroutine = ConnectToBalancerServerCoroutine()));
  }

  /// <summary>
  /// After a 0.4 s wait, it makes up to seven attempts, logged as numbers 1 to 7. After each
  /// failure it waits 3 + 2 * (6 - numberOfTry) seconds: 5, 7, 9, 11, 13 and 15, then 17 after the
  /// seventh failure before ConnectionError. That adds up to 77 seconds of waiting. On success the
  /// action becomes Normal, so a later drop is reported as an error.
  /// </summary>
  private IEnumerator ConnectToBalancerServerCoroutine() {
    yield return new WaitForSeconds(0.4f);
    int numberOfTry = 6;
    while (numberOfTry >= 0) {
      CoreBase.Log("ConnectToBalancerServer: attempt {0}", 7 - numberOfTry);
      if (CoreBase.Params.IsDebug)
        Ngui.gui.LoadScreenPanel.DebugText = string.Format("4. Connect to balancer server: attempt {0}", 7 - numberOfTry);
      if (CoreBase.Socket.BalanserConnect(CoreBase.Params.Ip, CoreBase.Params.Port)) {
        CoreBase.Log("ConnectToBalacnerServer: success");
        if (CoreBase.Params.IsDebug)
          Ngui.gui.LoadScreenPanel.DebugText = "4. Connect to balancer server: success";
        _balancerConnectCoroutine = null;
        _balancerDisconnectAction = ServerDisconnectAction.Normal;
        yield break;
      } else {
        numberOfTry--;
        yield return new WaitForSeconds(3 + 2 * (6 - numberOfTry));
      }
    }
    _balancerConnectCoroutine = null;
    ConnectionError("Problem with Internet connection", "ConnectToBalancerServerCoroutine");
  }

  /// <summary>
  /// Authenticates as soon as the balancer socket connects. A false result from Authenticate is
  /// reported through ConnectionError.
  /// </summary>
  private void BalancerConnectedHandler() {
    Ngui.gui.LoadScreenPanel.IncrementStep(0.8f);
    CoreBase.Log("Game: handling Socket_BalancerConnected");
    if (!CoreBase.Server.Balancer.Authenticate())
      ConnectionError("Internal problem", "handling Socket_BalancerConnected");
  }

  /// <summary>
  /// Copies the user id and Facebook fields, then saves them to the profile. The action is set to
  /// Connect before DisconnectBalancer, so BalancerDisconnectedHandler continues to the game server
  /// instead of reporting a lost connection.
  /// </summary>
  private void LoginSuccessHandler(BalancerLoginData data) {
    BalancerData = data;
    User.Id = BalancerData.UserId;
    User.UseFbAvatar = BalancerData.UseFbAvatar;
    CoreBase.Params.FacebookUID = BalancerData.FbConnect;
    CoreBase.Game.SaveProfile();
    if (CoreBase.Params.IsDebug)
      Ngui.gui.LoadScreenPanel.DebugText = "6. Disconect from balancer server";
    _balancerDisconnectAction = ServerDisconnectAction.Connect;
    CoreBase.Socket.DisconnectBalancer();
    InitBugsnag();
  }

  /// <summary>
  /// Checks CommonError, CityError, UserError and UserWarning in that order, and the first enum
  /// that defines the code supplies the error name. UserError 102 gets the localized not-permitted
  /// text. Warnings are only logged; most also open a dialog whose text is indexed at code minus
  /// 1000, so 1050 reads Warnings[50]. Codes outside all four enums are reported by their number.
  /// </summary>
  private void ErrorHandler(int error) {
    if (Enum.IsDefined(typeof(CommonError), error))
      GameError(((CommonError)error).ToString());
    else if (Enum.IsDefined(typeof(CityError), error))
      GameError(((CityError)error).ToString());
    else if (Enum.IsDefined(typeof(UserError), error)) {
      if (error == 102) {
        var msg = Language.Message.YouAreNotPermittedAccessGame;
        GameError(((UserError)error).ToString(), null, msg);
      } else
        GameError(((UserError)error).ToString());
    } else if (Enum.IsDefined(typeof(UserWarning), error)) {
      // Every warning is logged before the switch decides whether a dialog is shown.
      CoreBase.LogWarning(string.Format("Server warning({0}): {1}", error, ((UserWarning)error).ToString()));
      switch (error) {
      case 1073: // You have exceeded the maximum number of cities
        break;
      case 1103: // Not enough space
        break;
      case 1102: // Not enough space
        break;
      // Like the cases above it, 1007 is logged without a dialog.
      case 1007:
        break;
      default:
        if (WarningsToIgnore.Contains(error))
          break;
        PanelManager.OpenWarningDialog((string)Language.Message.Warnings[error - 1000]);
        break;
      }
    } else
      GameError(((int)error).ToString());
  }

  private void UserSessionHandler(Server.SocketEventData data) {
    SessionId = data.GetString("sid");
  }

  private void UserSessionsCountHandler(Server.SocketEventData data) {
    SessionsCount = data.GetInt("c");
  }

  private void StudyLocationPointHandler(Point p) {
    StudyLocationPoint = p;
  }

  private void GameStartedHandler() {
    IsStarted = true;
    if (GameStarted != null)
      GameStarted();
  }

  /// <summary>
  /// Saves the server time together with the local time at arrival, which is the pair ServerTime
  /// works from.
  /// </summary>
  private void ServerTimeHandler(int time) {
    _localDateTime = DateTime.Now;
    _serverTime = time;
  }

  /// <summary>
  /// Converts the unsigned Unix timestamp to local time.
  /// </summary>
  private void RegisterTimeHandler(uint v) {
    User.RegisterTime = v.ConvertUnixTimeToLocalDateTime();
  }

  /// <summary>
  /// Skip ignores the drop, Connect starts the delayed game connection, and Normal reports a lost
  /// login connection. The action is not reset here; the next step that writes it, such as
  /// StartConnections, SilentDisconnect, a pause or a new balancer connection, changes it.
  /// </summary>
  private void BalancerDisconnectedHandler() {
    if (_balancerDisconnectAction == ServerDisconnectAction.Skip) {
      CoreBase.Log("Game: Balancer disconnected: skipping");
      return;
    }
    CoreBase.Log("Game: Balancer disconnected, action={0}", _balancerDisconnectAction);
    if (_balancerDisconnectAction == ServerDisconnectAction.Connect) {
      Ngui.gui.LoadScreenPanel.IncrementStep(0.85f);
      StartCoroutine(_connectoToGameDelayCoroutine = ConnectToGameDelay());
    } else
      ConnectionError("Login server connection lost");
  }

  /// <summary>
  /// The handle is cleared before connecting, so SilentDisconnect will not try to stop a coroutine
  /// that has already finished.
  /// </summary>
  private IEnumerator ConnectToGameDelay() {
    yield return new WaitForSeconds(1f);
    _connectoToGameDelayCoroutine = null;
    ConnectToGameServer();
  }

  /// <summary>
  /// The game action stays Skip while any old game socket is dropped and the login data is checked,
  /// so that drop is ignored. It becomes Normal only just before the new connection, so any later
  /// drop counts as an error.
  /// </summary>
  private void ConnectToGameServer() {
    CoreBase.Log("ConnectToGameServer");
    if (CoreBase.Params.IsDebug)
      Ngui.gui.LoadScreenPanel.DebugText = "7. Connect to game server";
    _gameDisconnectAction = ServerDisconnectAction.Skip;
    if (CoreBase.Socket.IsGameConnected)
      CoreBase.Socket.DisconnectGame(true);
    if (BalancerData == null) {
      CoreBase.LogWarning("No login data found");
      GameError(LanguageDefaults.Common.ExceptionErrorCode);
      return;
    }
    // The game server is chosen by the ServerId in the login data; a missing entry ends in
    // GameError.
    var server = BalancerData.GetServer(BalancerData.ServerId);
    if (server == null) {
      CoreBase.LogWarning("No sever fount found: {0}", BalancerData.ServerId);
      GameError(LanguageDefaults.Common.ExceptionErrorCode);
      return;
    }
    _gameDisconnectAction = ServerDisconnectAction.Normal;
    CoreBase.Socket.GameConnect(server.Host, server.Port);
  }

  /// <summary>
  /// Authenticates, records the connect time and starts the ping coroutine, which does nothing if
  /// it is already running.
  /// </summary>
  private void GameConnectedHandler() {
    Ngui.gui.LoadScreenPanel.IncrementStep(0.9f);
    CoreBase.Log("GameConnectedHandler");
    if (CoreBase.Params.IsDebug)
      Ngui.gui.LoadScreenPanel.DebugText = "8. Authentication to game server";
    CoreBase.Server.Game.Authenticate();
    User.ConnectTime = DateTime.Now;
    StartPingCoroutine();
  }

  /// <summary>
  /// Only Skip is ignored; both Normal and Connect lead to ConnectionError.
  /// </summary>
  private void GameDisconnectedHandler() {
    if (_gameDisconnectAction == ServerDisconnectAction.Skip) {
      return;
    }
    ConnectionError("Connection lost");
  }

  /// <summary>
  /// When the message starts with "+", the text between the "+" and the first ";" is taken as the
  /// host. For example, "+abc;xyz" gives "abc" and the code "Problem with Internet connection
  /// 'abc'".
  /// </summary>
  private void BalancerErrorHandler(HSErrorEventArgs e) {
    string host = string.Empty;
    if (e.Message.StartsWith("+")) {
      int colonIndex = e.Message.IndexOf(";", StringComparison.InvariantCultureIgnoreCase);
      host = e.Message.Substring(1, colonIndex - 1);
    }
    if (!string.IsNullOrEmpty(host))
      host = string.Format(" '{0}'", host);
    ConnectionError("Problem with Internet connection" + host);
  }

  /// <summary>
  /// Same host extraction as the balancer handler, but first sets the game action to Normal, so a
  /// disconnect that follows is handled as an error too. ConnectionError's early return then keeps
  /// a second dialog from opening.
  /// </summary>
  private void GameErrorHandler(HSErrorEventArgs e) {
    _gameDisconnectAction = ServerDisconnectAction.Normal;
    string host = string.Empty;
    if (e.Message.StartsWith("+")) {
      int colonIndex = e.Message.IndexOf(";", StringComparison.InvariantCultureIgnoreCase);
      host = e.Message.Substring(1, colonIndex - 1);
    }
    if (!string.IsNullOrEmpty(host))
      host = string.Format(" '{0}'", host);
    ConnectionError("Problem with Internet connection" + host);
  }

  #endregion

  #region IEnumerator region

  /// <summary>
  /// Loads the dictionary asset from the config bundle. The callback parses it in a ThreadHelper
  /// job and then loads the profile and starts connections. If Dictionary is null, parsing and the
  /// quest update are skipped, but LoadProfile and StartConnections still run.
  /// </summary>
  private void DownloadDictionary() {
    CoreBase.Log("Download Dictionary");
    if (CoreBase.Params.IsDebug)
      Ngui.gui.LoadScreenPanel.DebugText = "Download Dictionary";

    const string path = "dictionary/vikings.dictionary.export.unity3d";

    ConfigsLoader configLoader = Bundles.Configs;
    var waiter = new LoadWaiter<TextAsset>() {
      Preload = false,
      sender = this,
      Callback = (dictionary) => {
        Ngui.gui.LoadScreenPanel.IncrementStep(0.65f);

        CoreBase.Log("2. Parsing dictionary");
        Ngui.gui.LoadScreenPanel.DebugText = "2. Parsing dictionary";

        // The bytes are read out before the asset is unloaded from the bundle and handed to the
        // job.
        byte[] jsonDictionaryBytes = dictionary.bytes;
        Bundles.Configs.UnloadAsset(path, false);

        ThreadHelper.WaitJob(() => {
          if (Dictionary == null) {
            return;
          }
          Dictionary.Parse(jsonDictionaryBytes);

          // The quest update runs after the parse in the same job, so quests see the new
          // dictionary data.
          if (CoreBase.Game.User != null) {
            CoreBase.Game.User.Quests.Update();
          }
        }, () => {
          Ngui.gui.LoadScreenPanel.IncrementStep(0.7f);

          LoadProfile();
          StartConnections();
        });
      }
    };
    configLoader.Load(waiter, path);
  }

  /// <summary>
  /// Downloads the dictionary from DictionaryUrl and stops with ConnectionError on a download
  /// error. The parse and the quest update run as separate jobs, each polled until done. It then
  /// waits for any view switch to end before loading the profile and starting connections.
  /// </summary>
  private IEnumerator DownloadDictionaryCoroutine() {
    yield return null;
    CoreBase.Log(@"Downloading dictionary: {0}", CoreBase.Params.DictionaryUrl);
    using (WWW www = new WWW(CoreBase.Params.DictionaryUrl)) {
      yield return www;
      if (www.error != null) {
        CoreBase.LogError("WWW download:'{0}'.\nDictionary JSON: '{1}'", www.error, www.url);
        CoreBase.Game.ConnectionError("Failed to load resources", string.Format("'{0}'.\nDictionary JSON: '{1}'", www.error, www.url));
        yield break;
      }
      Ngui.gui.LoadScreenPanel.IncrementStep(0.65f);
      CoreBase.Log("Parsing dictionary");
      if (CoreBase.Params.IsDebug)
        Ngui.gui.LoadScreenPanel.DebugText = "2. Parsing dictionary";
      yield return null;

      bool isZip = CoreBase.Params.DictionaryUrl.EndsWith(".zip");
      // Names the zip entry after the URL's file name. For example, a URL ending in dict.zip
      // extracts dict.json.
      var zippedFileName = Path.GetFileNameWithoutExtension(CoreBase.Params.DictionaryUrl) + ".json";
      var bytes = www.bytes;
      ThreadObject thread = ThreadHelper.CreateJob(() => {
        if (isZip)
          bytes = Helper.GetZipFile(bytes, zippedFileName);
        Dictionary.Parse(bytes);
      });
      // Checks the worker every 0.2 s instead of every frame.
      while (!thread.IsDone)
        yield return new WaitForSeconds(0.2f);
      CoreBase.GCCollect();
      CoreBase.Log("Dictionary parsed");
      Ngui.gui.LoadScreenPanel.IncrementStep(0.7f);
      yield return null;
      thread = ThreadHelper.CreateJob(() => CoreBase.Game.User.Quests.Update());

      while (!thread.IsDone)
        yield return null;

      LoadProfile();

      yield return null;

      // Connections start only after any view switch has finished.
      while (ViewSwitcher.Instance.IsSwitching)
        yield return null;

      StartConnections();
    }
  }

  /// <summary>
  /// Checks every frame and sends a ping only when the game socket is connected and no server
  /// message has arrived for 30 seconds or more.
  /// </summary>
  private IEnumerator PingCoroutine() {
    while (true) {
      yield return null;
      if (CoreBase.Socket == null)
        continue;
      if (CoreBase.Socket.GameSocket == null)
        continue;
      if (!CoreBase.Socket.IsGameConnected)
        continue;
      double delta = (DateTime.Now - CoreBase.Server.LastMessageTime).TotalSeconds;
      if (delta < 30) // may be ping has been already send from game logic
        continue;
      CoreBase.Server.Game.Ping();
    }
  }

  #endregion

  #region Game events

  /// <summary>
  /// Clears any local notifications scheduled before the last pause as the component starts.
  /// </summary>
  private void Awake() {
    CancelAllNotifications();
  }

  /// <summary>
  /// Regaining focus cancels in-app billing processing. Losing focus flushes the bundle cache, and
  /// a failed flush is reported as a lack of space with a 100 MB figure.
  /// </summary>
  private void OnApplicationFocus(bool focus) {
    CoreBase.Log(string.Format("OnApplicationFocus: focus={0}", focus));
    if (ApplicationFocus != null)
      ApplicationFocus(focus);
    if (focus) {
      InAppBilling.CancelProcessing();
    } else {
      if (BundleCache.HasInstance && BundleCache.Instance.IsReady) {
        if (!BundleCache.Instance.Flush())
          FreeSpaceError(100);
      }
    }
  }

  private void OnApplicationQuit() {
    ClosingGame = true;
  }
    /// <summary>
    /// Clears any pending post-resume watch first. Pausing schedules notifications, stops pings,
    /// sets both actions to Skip and records the time. Resuming restarts the game through BeginGame
    /// when no socket is connected or the pause was too long: more than 45 s on iPhone, or more
    /// than MaxPauseTime on Android. Otherwise it watches for a drop for five seconds and applies
    /// the elapsed time. Nothing further happens on resume while preloading or without a socket.
    /// </summary>
    private void OnApplicationPause(bool pause) {
        CoreBase.Log(string.Format("OnApplicationPause: pause={0}, ping count={1}, isPreloading={2}", pause, _pingCount, CoreBase.Instance.IsPreloading));
        PauseStopDisconnect();
        _paused = pause;
        if (pause) {
            CreateLocalNotifications();

            StopPingCoroutine();
            _balancerDisconnectAction = ServerDisconnectAction.Skip;
            _gameDisconnectAction = ServerDisconnectAction.Skip;
            _pingCount = 0;
            _pauseTime = DateTime.Now;
            // Saves PlayerPrefs while the app is still running, before it goes to the background.
            PlayerPrefs.Save();
            if (Application.platform != RuntimePlatform.Android)
                return;
            if (CoreBase.Instance.IsPreloading ||
              CoreBase.Socket == null)
                return;
            if (CoreBase.Server == null || CoreBase.Server.Game == null)
                return;
            // The background thread checks _paused every 100 ms and sends a ping after every 20
            // seconds of pause. It ends when the app resumes or, after a ping, once the pause
            // exceeds MaxPauseTime. With MaxPauseTime set to 120, that is roughly six pings.
            ThreadHelper.CreateJob(() => {
                while (true) {
                    DateTime endTime = DateTime.Now;
                    while (true) {
                        if (!_paused)
                            return;
                        if ((DateTime.Now - endTime).TotalSeconds > 20)
                            break;
                        Thread.Sleep(100);
                    }
                    CoreBase.Server.Game.Ping();
                    _pingCount++;
                    if ((DateTime.Now - _pauseTime).TotalSeconds > CoreBase.Params.MaxPauseTime)
                        break;
                }
            });
        } else {
            CancelAllNotifications();

            if (CoreBase.Instance.IsPreloading ||
              CoreBase.Socket == null)
                return;
            StartPingCoroutine();
            // Measured before PauseCheckDisconnect; either socket still being connected counts as
            // connected.
            bool wasConnected = CoreBase.Socket.IsGameConnected || CoreBase.Socket.IsBalancerConnected;
            var timeDiff = DateTime.Now - _pauseTime;
            CoreBase.Log("OnApplicationPause: seconds={0}, maxPauseTime={1}", timeDiff.TotalSeconds, CoreBase.Params.MaxPauseTime);

            if (!wasConnected ||
              (Application.platform == RuntimePlatform.IPhonePlayer && timeDiff.TotalSeconds > 45) ||
              (Application.platform == RuntimePlatform.Android && timeDiff.TotalSeconds > CoreBase.Params.MaxPauseTime)) {
                CoreBase.Instance.BeginGame();
                return;
            }
            PauseCheckDisconnect();
            UpdateTime((float)timeDiff.TotalSeconds);
        }
    }

    /// <summary>
    /// Collects the end times of the current queues, tasks, daily bonus and boosts, keeping only
    /// times still in the future. It sorts them and schedules each one with a badge number that
    /// counts up from 1, so the earliest gets badge 1. Each kind uses its own entry in
    /// PushNotifications. Nothing is collected when there is no Game or User.
    /// </summary>
    private void CreateLocalNotifications() {
        List<NotificationData> notifications = new List<NotificationData>();

        //берем данные и время
        if (CoreBase.Game != null && CoreBase.Game.User != null) {
            //Строительство
            if (PushNotificationManager.IsCityEventsOn) {
                foreach (KeyValuePair<int, CityData> city in CoreBase.Game.User.Cities) {
                    foreach (KeyValuePair<string, BuildingData> building in city.Value.BuildingsQueue) {
                        // Each queued building gets a notification formatted with the building's
                        // name and level.
                        DateTime endTime = building.Value.EndTime;

                        if (endTime > DateTime.Now) {
                            CreateData(notifications, endTime, null,
                              string.Format((string)
                                Language.Message.PushNotifications[1],
                                Language.Buildings.Name[building.Value.Building.Id].Value,
                                building.Value.Level));
                        }
                    }
                    //Производство юнитов
                    foreach (KeyValuePair<string, UnitData> uq in city.Value.UnitsQueue) {
                        DateTime endTime = uq.Value.EndTime;
                        if (endTime > DateTime.Now) {
                            CreateData(notifications, endTime, null,
                              Language.Message.PushNotifications[3]);
                        }
                    }
                }
                //Лечение 
                foreach (KeyValuePair<string, RecoveryData> rq in CoreBase.Game.User.RecoveryQueue) {
                    DateTime endTime = rq.Value.EndTime;
                    if (endTime > DateTime.Now) {
                        CreateData(notifications, endTime, null,
                          Language.Message.PushNotifications[4]);
                    }
                }
                //Крафт
                foreach (KeyValuePair<string, CraftData> cq in CoreBase.Game.User.CraftQueue) {
                    DateTime endTime = cq.Value.EndTime;
                    if (endTime > DateTime.Now) {
                        CreateData(notifications, endTime, null,
                          string.Format((string)
                            Language.Message.PushNotifications[5],
                            Language.Armors.Armors_Name[cq.Value.Id].Value, string.Empty));
                    }
                }
                //Исследование
                foreach (KeyValuePair<string, ResearchData> rq in CoreBase.Game.User.ResearchQueue) {

                    DateTime endTime = rq.Value.EndTime;
                    if (endTime > DateTime.Now) {
                        CreateData(notifications, endTime, null,
                              string.Format((string)
                                Language.Message.PushNotifications[2],
                                Language.Researches.Name[(int)rq.Value.Research.Type].Value,
                                rq.Value.Level));
                    }
                }
                //задания алиансов 
                {
                    // All three active task slots share one text. When tasksTime is above zero, a
                    // notification is also scheduled that many seconds from now; for example, 3600
                    // gives one hour.
                    TaskManager tm = CoreBase.Game.TaskManager;
                    if (tm != null) {
                        TaskData td = tm.activeTaskAlliance;
                        if (td != null) {
                            DateTime endTime = td.EndTime; ;
                            if (endTime > DateTime.Now) {
                                CreateData(notifications, endTime, null,
                                  Language.Message.PushNotifications[6]);
                            }
                        }
                        td = tm.activeTaskSimple;
                        if (td != null) {
                            DateTime endTime = td.EndTime; ;
                            if (endTime > DateTime.Now) {
                                CreateData(notifications, endTime, null,
                                  Language.Message.PushNotifications[6]);
                            }
                        }
                        td = tm.activeTaskVip;
                        if (td != null) {
                            DateTime endTime = td.EndTime; ;
                            if (endTime > DateTime.Now) {
                                CreateData(notifications, endTime, null,
                                  Language.Message.PushNotifications[6]);
                            }

                        }
                        // New tasks
                        if (tm.tasksTime > 0) {
                            CreateData(notifications, DateTime.Now.AddSeconds(tm.tasksTime), null,
                              Language.Message.PushNotifications[7]);
                        }

                    }
                }
                //таймер ежедневных подарков
                {
                    DailyBonusManager dm = CoreBase.Game.DailyBonusManager;
                    if (dm != null) {
                        DailyBonusData db = dm.DailyBonus;
                        if (db != null) {
                            DateTime endTime = db.EndTime;
                            if (endTime > DateTime.Now) {
                              CreateData(notifications, endTime, null, Language.Message.PushNotifications[8]);
                            }

                        }
                    }
                }
                //Остались деньги на счету 24,48,72,168,336
                {
                    // These five reminders, at 1, 2, 3, 7 and 14 days, are added whenever city
                    // events are on, whatever the queues hold.
                    JSONNode content = Language.Message.PushNotifications[9];

                    CreateData(notifications, DateTime.Now.AddHours(24), null, content);
                    CreateData(notifications, DateTime.Now.AddHours(48), null, content);
                    CreateData(notifications, DateTime.Now.AddHours(72), null, content);
                    CreateData(notifications, DateTime.Now.AddHours(168), null, content);
                    CreateData(notifications, DateTime.Now.AddHours(336), null, content);
                }
            }//end code for праздники

            //Бусты
            if (PushNotificationManager.IsBoostsOn) {
                // Each active VIP status and each eligible boost gets three reminders: 15 minutes
                // before its end, then 1 hour and 6 hours after it. Past times are dropped. For
                // example, with an end at 10:00 and the time now 09:50, 09:45 is dropped and 11:00
                // and 16:00 are kept.
                if (CoreBase.Game.User.VipStatus == VipStatusType.Active) {
                    JSONNode content = Language.Message.PushNotifications[10]; ;
                    {
                        var endTime = CoreBase.Game.User.VipStatusData.EndTime;
                        DateTime time = endTime.AddMinutes(-15);
                        if (time > DateTime.Now) {
                          CreateData(notifications, time, null, content);
                        }
                        time = endTime.AddHours(1);
                        if (time > DateTime.Now) {
                          CreateData(notifications, time, null, content);
                        }
                        time = endTime.AddHours(6);
                        if (time > DateTime.Now) {
                          CreateData(notifications, time, null, content);
                        }
                    }
                }
                // Druids boosts have their own text. Other boosts get a shared text with the
                // boost's name unless their category is Military, in which case no notification is
                // made.
                foreach (KeyValuePair<BoostType, BoostData> bd in CoreBase.Game.User.Boosts) {
                    if (bd.Value.Id == BoostType.Druids) {
                        JSONNode content = Language.Message.PushNotifications[12];

                        var endTime = bd.Value.EndTime;
                        DateTime time = endTime.AddMinutes(-15);
                        if (time > DateTime.Now) {
                          CreateData(notifications, time, null, content);
                        }
                        time = endTime.AddHours(1);
                        if (time > DateTime.Now) {
                          CreateData(notifications, time, null, content);
                        }
                        time = endTime.AddHours(6);
                        if (time > DateTime.Now) {
                          CreateData(notifications, time, null, content);
                        }
                    } else if (Dictionary.BoostCategories[bd.Value.Id] != BoostCategory.Military) {
                        JSONNode contentBase = Language.Message.PushNotifications[11];
                        string bName = Language.Boosts.BoostsName[(int)bd.Value.Id].Value;

                        var endTime = bd.Value.EndTime;
                        DateTime time = endTime.AddMinutes(-15);
                        if (time > DateTime.Now) {
                          CreateData(notifications, time, null, string.Format((string)contentBase, bName));
                        }
                        time = endTime.AddHours(1);
                        if (time > DateTime.Now) {
                          CreateData(notifications, time, null, string.Format((string)contentBase, bName));
                        }
                        time = endTime.AddHours(6);
                        if (time > DateTime.Now) {
                          CreateData(notifications, time, null, string.Format((string)contentBase, bName));
                        }
                    }
                }
            }//end code for Бусты            
        }//end to get time

        // Sorting by time makes the badge numbers below rise in time order.
        notifications.Sort((nd1, nd2) => { return nd1.time.CompareTo(nd2.time); });

        int notificationId = 0;
        // Advances by one for each scheduled notification, starting at 1.
        int bagesNum = 1; //bagesNum is not equal the notificationId
        while (notificationId < notifications.Count) {
            SheduleNotification(notifications[notificationId].time, bagesNum,
              notifications[notificationId].title, notifications[notificationId].content);
            notificationId++;
            bagesNum++;
        }
    }

    private static void CreateData(List<NotificationData> notifications, DateTime time, string title, string content) {
        notifications.Add(new NotificationData() { time = time, content = content, title = title });
    }

    private static void SheduleNotification(DateTime time, int bagesNum, string title, string content) {
        // The icon is passed by its name, "popup_icon".
        LocalNotificationsAndroid.SheduleNotification(time, bagesNum, title, content, null, "popup_icon");
    }

    private void CancelAllNotifications() {
        LocalNotificationsAndroid.CancelAllNotifications();
    }

    #endregion

    #region Helper methods

    /// <summary>
    /// Ends the five-second watch after a resume by unsubscribing, setting the game action back to
    /// Normal and cancelling the named wait. Callers that want Skip, such as SilentDisconnect, must
    /// set it after this call.
    /// </summary>
    private void PauseStopDisconnect() {
        if (CoreBase.Socket == null)
            return;
        CoreBase.Socket.GameDisconnected -= PauseGameDisconnected;
        _gameDisconnectAction = ServerDisconnectAction.Normal;
        Helper.StopWait("PauseGameDisconnect");
    }

    /// <summary>
    /// For five seconds after a resume, the game action is Skip, so GameDisconnectedHandler ignores
    /// a drop and PauseGameDisconnected calls BeginGame instead. The named wait then calls
    /// PauseStopDisconnect, which StopWait can cancel by that name.
    /// </summary>
    private void PauseCheckDisconnect() {
        _gameDisconnectAction = ServerDisconnectAction.Skip;
        CoreBase.Socket.GameDisconnected += PauseGameDisconnected;
        Helper.Wait(5f, PauseStopDisconnect, "PauseGameDisconnect");
    }

    /// <summary>
    /// Clears the watch before BeginGame so it cannot fire a second time.
    /// </summary>
    private void PauseGameDisconnected() {
        PauseStopDisconnect();
        CoreBase.Instance.BeginGame();
    }

    /// <summary>
    /// When HeroLevels has no entry under level + 2 (level 9 looks up 11), it moves to a panel
    /// before showing the new level. With the hero XP panel open it goes back; otherwise it closes
    /// all panels and opens the first PalaceWarrior building in the current city. The popup waits
    /// two frames so it appears after the panel change; when an entry exists, it shows at once.
    /// </summary>
    private void HeroLevelChangedHandler(int level) {
        HeroLevel heroLevel;
        if (!CoreBase.Game.Dictionary.HeroLevels.TryGetValue(level + 2, out heroLevel))
        {
            if (PanelManager.Instance.ActivePanel is HeroXpItemsPanel)
            {
                PanelManager.Back();
                Helper.WaitFrame(2, () =>
                {
                    Ngui.gui.NewHeroLevel.Show(level);
                });
            }
            else
            {
                PanelManager.CloseAll();
                var buildingListPalace = DataHelper.GetBuildingsByType(BuildingType.PalaceWarrior, CoreBase.Game.User.CurrentCityId);
                PanelManager.OpenBuildingPanel(buildingListPalace[0], 1, 0, -1f);
                Helper.WaitFrame(2, () =>
                {
                    Ngui.gui.NewHeroLevel.Show(level);
                });
            }
        }
        else
        {
            Ngui.gui.NewHeroLevel.Show(level);
        }
    }

    /// <summary>
    /// Does nothing when a ping coroutine is already running, so repeated connects never start a
    /// second one.
    /// </summary>
    private void StartPingCoroutine() {
        if (_pingCoroutine != null)
            return;
        _pingCoroutine = PingCoroutine();
        StartCoroutine(_pingCoroutine);
    }

    /// <summary>
    /// Clearing the handle lets StartPingCoroutine start a fresh instance later.
    /// </summary>
    private void StopPingCoroutine() {
        if (_pingCoroutine != null)
            StopCoroutine(_pingCoroutine);
        _pingCoroutine = null;
    }

    #endregion

    #endregion
}

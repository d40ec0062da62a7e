/*
 * Runs the in-game menu for one scene as a small state machine whose private state setter sets
 * Time.timeScale and shows the matching set of buttons and labels for Normal, Pause, Win, Loss or
 * Loading. The first instance to wake becomes the static Instance and subscribes to ad and app
 * pause events. Those events queue a delayed ForcePause, which asks interfaceController to pause
 * and then blocks further forced pauses for a short window. Public click handlers, OnWon and
 * OnLost move the state and hand scene loads to CustomLevelLoader. Start must run before any state
 * change, because it resolves the widgets and enters Normal.
 */
using UnityEngine;
using AMEvents;
using AMSDKAnalytics;

/// <summary>
/// In-Game Menu this module contain different states of menus
/// This controller must be one per scene
/// </summary>
public class NGameMenu : MonoBehaviour
{
    /// <summary>
    /// Loading sets the time scale to 0 and hides every control; OnEscapeClick ignores it, so
    /// Escape cannot leave it.
    /// </summary>
    public enum NGameMenuState
    {
        Normal,
        Pause,
        Win,
        Loss,
        Loading
    }

    /// <summary>
    /// Backing field for state; its default is Normal, but Start assigns Normal again so that the
    /// setter's side effects run once.
    /// </summary>
    NGameMenuState st;
    /// <summary>
    /// Every assignment runs the switch below, even when the value is unchanged, so assigning a
    /// state re-applies its time scale and layout.
    /// </summary>
    NGameMenuState state
    {
        get
        {
            return st;
        }
        set
        {
            // Kept because the Normal case needs to know whether it is leaving Pause.
            NGameMenuState cachedST = st;
            
            if (DebugMode)
            {
                CDebug.Log("Change NGameMenu State to " + value + " (from " + st + ")");
            }
            
            st = value;
            
            switch (st)
            {
                case NGameMenuState.Normal:
                    if (cachedST == NGameMenuState.Pause)
                    {
                        // Drops a ForcePause still waiting from Invoke, so that a queued event
                        // does not pause the game again right after the player resumes.
                        CancelInvoke("ForcePause");
                    }
                    // Restores the scale saved on entering Pause, or the initial 1 when Pause was
                    // never entered; leaving Win (scale 0.6) this way yields that saved value, not
                    // 0.6.
                    Time.timeScale = cachedTimeScale;
                    if (DebugMode) CDebug.Log("TimeScale changed to " + Time.timeScale);
                    ShowNormal();
                    break;

                case NGameMenuState.Pause:
                    // Saved only here, so entering Pause while already in Pause would save 0 and
                    // the next resume would stay frozen; the callers check for that before
                    // switching.
                    cachedTimeScale = Time.timeScale;
                    Time.timeScale = 0;
                    if (DebugMode) CDebug.Log("TimeScale changed to " + Time.timeScale);
                    ShowPause();
                    break;

                case NGameMenuState.Win:
                    // Win and Loss do not save the current scale, so a later Normal restores
                    // whatever the last Pause stored.
                    Time.timeScale = winTimeScale;
                    ShowWin();
                    break;

                case NGameMenuState.Loss:
                    Time.timeScale = lossTimeScale;
                    ShowLoss();
                    break;

                case NGameMenuState.Loading:
                    Time.timeScale = 0;
                    ShowLoading();
                    break;
            }
        }
    }
    /// <summary>
    /// Return current state (read only)
    /// </summary>
    public NGameMenuState State
    {
        get
        {
            return state;
        }
    }
    
    /// <summary>
    /// Singletone of NGameMenu
    /// </summary>
    public static NGameMenu Instance;
    
    /// <summary>
    /// Show debug messaged
    /// </summary>
    public bool DebugMode;
    
    [Header("Basic")]
    /// <summary>
    /// User UI instead of NGUI UI
    /// </summary>
    public bool CustomUI;
    /// <summary>
    /// Auto resume after event is handled
    /// </summary>
    public bool AutoResume;
    
    [Header("Widgets")]
    public UIRoot TemplateRoot;
    public UIWidget TemplateWidget;
    public UIWidget UserWidget;
    public BannerSetup BannerSetter;
    
    public GameObject miniGamesUI;
    
    [Header("Components")]
    /// <summary>
    /// On Pause Button
    /// </summary>
    public GameObject pauseButton;
    public GameObject menuButton;
    public GameObject restartButton;
    public GameObject playBackButton;
    public GameObject nextLevelButton;
    public GameObject loadingLabel;
    public GameObject winLabel;
    public GameObject lossLabel;
    public GameObject controlWidget;
    public GameObject notifyWidget;
    public GameObject buttonBGSprite;

    public bool ShowPauseButtonInEditor = true;

    /// <summary>
    /// Build index of the next scene; -1 means none until Start or the NextLevel setter assigns
    /// one.
    /// </summary>
    int _nextLevel = -1;
    string _nextLevelName = string.Empty;

    /// <summary>
    /// Set by Hide and HideAll; while true, CheckEscape ignores the Escape key.
    /// </summary>
    bool hidden;

    /// <summary>
    /// Set once in Awake: in the editor it comes from ShowPauseButtonInEditor, and on other
    /// IsStandalone platforms it is false.
    /// </summary>
    bool showPauseButton = true;

    public bool UseKeyboardEvents = true;

    [Header("Parameters")]
    public float winTimeScale = 0.6f;
    public float lossTimeScale = 0.6f;

    #region PAUSE EVENTS
    /// <summary>
    /// True from the moment ForcePause fires until UpdateForcePause counts past force_pause_time or
    /// ForceResume runs; while set, new pause events are ignored.
    /// </summary>
    bool force_pause = false;
    /// <summary>
    /// Advances by Time.deltaTime, which is 0 while the time scale is 0, so the 1.5 s window only
    /// runs while the game is unpaused; at 60 fps that is about 90 frames.
    /// </summary>
    float force_pause_timer = 0f;
    float force_pause_time = 1.5f;
    /// <summary>
    /// Copied from CustomLevelLoader.AppPause in CheckBannerFromLoading and cleared when the
    /// force-pause window ends.
    /// </summary>
    bool app_pause = false;
    
    [Header("Pause Events")]
    public bool EventAppPause = true;
    public bool UnityAppPause = true;
    public bool EditorPause = true;
    public bool BannerClickPause = true;
    public bool FullscreenShowPause = true;
    #endregion
    
    void Awake()
    {
        // Destroy(this) removes only this component, not its GameObject; its OnDestroy still calls
        // Unsubscribe, and removing a handler that was never added is a no-op for C# events.
        if (Instance == null) 
        {
            Instance = this;

            // The editor check comes first because IsStandalone is also true for the Windows and
            // OSX editors.
            if (Application.isEditor)
            {
                showPauseButton = ShowPauseButtonInEditor;
            }
            else if (IsStandalone)
            {
                showPauseButton = false;
            }

            Subscribe();
    
            // Picks up a pause request left by CustomLevelLoader while the scene was loading.
            CheckBannerFromLoading();
        } 
        else 
        {
            Destroy(this);
        }
    }

    void OnDestroy()
    {
        Unsubscribe();    
    }

    /// <summary>
    /// Unity passes true when the application is being paused; resuming, with false, does nothing
    /// here.
    /// </summary>
    void OnApplicationPause(bool status)
    {
        if (status)
        {
            if (UnityAppPause || (Application.isEditor && EditorPause))
            {
                interfaceController.getInstance().PauseClick();
            }
        }
    }

    /// <summary>
    /// The same inspector flags decide removal in Unsubscribe, so they must not change between
    /// Awake and OnDestroy or a handler stays attached.
    /// </summary>
    void Subscribe()
    {
        if (DebugMode) CDebug.Log("Set Handlers");
        // PAUSE
        if (EventAppPause)
        {
            AMEvents.AMEvents.PauseEvent += HandlePauseEvent;
            if (DebugMode) CDebug.Log("Set Pause Event Handler");
        }
        // Resume handling depends on AutoResume, not on a pause-event flag of its own.
        if (AutoResume)
        {
            AMEvents.AMEvents.ResumeEvent += HandleResumeEvent;
            if (DebugMode) CDebug.Log("Set Resume Event Handler");
        }
        if (BannerClickPause)
        {
            AMEvents.Ad.CrossClicked += HandleBannerClick;
            if (DebugMode) CDebug.Log("Set Banner Click Handler");
        }
        if (FullscreenShowPause)
        {
            AMEvents.Ad.Interstitial.Impression += HandleInterstitialImpression;
            if (DebugMode) CDebug.Log("Set Fullscreen Handler");
        }
    }
    void Unsubscribe()
    {
        if (EventAppPause)
        {
            AMEvents.AMEvents.PauseEvent -= HandlePauseEvent;
            if (DebugMode) CDebug.Log("Disable Pause Event Handler");
        }
        if (AutoResume)
        {
            AMEvents.AMEvents.ResumeEvent -= HandleResumeEvent;
            if (DebugMode) CDebug.Log("Disable Resume Event Handler");
        }
        if (BannerClickPause)
        {
            AMEvents.Ad.CrossClicked -= HandleBannerClick;
            if (DebugMode) CDebug.Log("Disable Banner Click Handler");
        }
        if (FullscreenShowPause)
        {
            AMEvents.Ad.Interstitial.Impression -= HandleInterstitialImpression;
            if (DebugMode) CDebug.Log("Disable Fullscreen Handler");
        }
    }

    /// <summary>
    /// Each pause source delays ForcePause by 0.1 s instead of pausing inside the event callback;
    /// ForcePause checks the state again when it fires.
    /// </summary>
    void HandlePauseEvent()
    {
        if (DebugMode) CDebug.Log("Handle Pause Event");
        
        if (!force_pause)
        {
            Invoke("ForcePause", 0.1f);
        }
    }
    void HandleResumeEvent()
    {
        if (DebugMode) CDebug.Log("Handle Resume Event");
        
        // Only a pause that ForcePause started is undone here; a pause the player chose is left
        // alone.
        if (force_pause)
        {
            ForceResume();
        }
    }

    void CheckBannerFromLoading()
    {
        app_pause = CustomLevelLoader.AppPause;
        if (CustomLevelLoader.NeedPause)
        {
            HandleBannerFromLoading();
        }
    }
    void HandleBannerFromLoading()
    {
        // Cleared first so that the request is handled only once, even if another instance runs
        // this later.
        CustomLevelLoader.NeedPause = false;

        if (DebugMode) CDebug.Log("HandleBannerFromLoading");
        
        if (!force_pause)
        {
            Invoke("ForcePause", 0.1f);
        }
    }
    void HandleBannerClick()
    {
        if (DebugMode) CDebug.Log("HandleBannerClick");
        
        if (!force_pause)
        {
            Invoke("ForcePause", 0.1f);
        }
    }
    void HandleInterstitialImpression()
    {
        if (DebugMode) CDebug.Log("HandleInterstitialImpression");
        
        if (!force_pause)
        {
            Invoke("ForcePause", 0.1f);
        }
    }
    /// <summary>
    /// Forces the pause anywhere
    /// </summary>
    void ForcePause()
    {
        if (DebugMode) CDebug.Log("ForcePause try call");
        
        // Only pauses from Normal, so events during Win, Loss, Loading or an existing Pause are
        // ignored.
        if (state == NGameMenuState.Normal && !force_pause)
        {
            if (DebugMode) CDebug.Log("ForcePause called");

            force_pause = true;
            force_pause_timer = 0f;
            // The pause goes through interfaceController instead of setting state directly, the
            // same route that Escape and OnApplicationPause use.
            interfaceController.getInstance().PauseClick();
        }
    }
    void ForceResume()
    {
        if (DebugMode) CDebug.Log("ForceResume try call");
        
        if (state == NGameMenuState.Pause && force_pause)
        {
            if (DebugMode) CDebug.Log("ForceResume called");
            
            app_pause = false;
            force_pause = false;
            force_pause_timer = 0f;
            // OnEscapeClick toggles Pause back to Normal, which restores the saved time scale.
            OnEscapeClick();
        }
    }

    void Start()
    {
        SetWidgets();
        // Activates every control first; the state assignment below then hides them again through
        // ShowNormal and turns back on the Normal set.
        DisableAllControls(false);
    
        // Portrait screens size menu sprites by width and landscape screens by height.
        if (Screen.height > Screen.width)
        {
            UISprite[] sprites = BannerSetter.menuWidget.GetComponentsInChildren<UISprite>();
    
            for (int i = 0; i < sprites.Length; ++i)
            {
                sprites[i].keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
            }
        }
        else
        {
            UISprite[] sprites = BannerSetter.menuWidget.GetComponentsInChildren<UISprite>();           

            for (int i = 0; i < sprites.Length; ++i)
            {
                sprites[i].keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
            }
        }

        // Keeps the device screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        
        if (NMenu.AutoUnlock)
        {
            // Example: with build index 3 loaded, NextLevel becomes 4; this skips the check in the
            // NextLevel setter.
            _nextLevel = Application.loadedLevel + 1;
        }

        state = NGameMenuState.Normal;

        BannerSetter.SetBanner();

        if (CustomUI)
        {
            TemplateWidget.gameObject.SetActive(false);
        }
    }

    private void SetWidgets()
    {
        if (!TemplateRoot)
        {
            // With several roots none is chosen and TemplateRoot stays unset; with one, that root
            // is used.
            if (UIRoot.list.Count > 1)
            {
                CDebug.LogError("Several UI Root found! Set TemplateRoot in Inspector.");
            }
            else
            {
                TemplateRoot = UIRoot.list[0];
            }
        }

        if (!TemplateWidget)
        {
            TemplateWidget = LoadChildWidget("TemplateWidget");
        }

        if (!UserWidget)
        {
            UserWidget = LoadChildWidget("UserWidget");
        }

        if (!BannerSetter)
        {
            BannerSetter = GetComponent<BannerSetup>();
        }
        
    }
    private UIWidget LoadChildWidget(string name)
    {
        // Transform.Find looks below TemplateRoot by name or path; a missing child gives null.
        Transform child = TemplateRoot.transform.Find(name);
        return child ? child.GetComponent<UIWidget>() : null;
    }

    void Update()
    {
        UpdateForcePause();
        CheckEscape();
        CheckMusic();
    }
    /// <summary>
    /// Once force_pause_timer reaches force_pause_time, force_pause is cleared so new pause events
    /// can pause again.
    /// </summary>
    void UpdateForcePause()
    {
        if (force_pause)
        {
            if (force_pause_timer < force_pause_time)
            {
                force_pause_timer += Time.deltaTime;
            }
            else
            {
                app_pause = false;
                force_pause = false;
            }
        }
    }

    void CheckMusic()
    {
    }

    void CheckEscape()
    {
        if (hidden)
            return;

        if (UseKeyboardEvents && Input.GetKeyDown(KeyCode.Escape))
            interfaceController.getInstance().PauseClick();
    }

    /// <summary>
    /// Toggles between Normal and Pause; from Win or Loss it returns to the menu scene, and in
    /// Loading it does nothing.
    /// </summary>
    void OnEscapeClick()
    {
        if (state == NGameMenuState.Normal)
            state = NGameMenuState.Pause;
        else if (state == NGameMenuState.Pause)
            state = NGameMenuState.Normal;
        else if (state == NGameMenuState.Loss || state == NGameMenuState.Win)
            OnMenuButton_Click();
    }

    void ShowNormal()
    {
        // The music calls are skipped when no MusicPlayer exists.
        if (MusicPlayer.Instance)
            MusicPlayer.Instance.Volume = 1f;

        if (MusicPlayer.Instance != null)
            MusicPlayer.Instance.Resume();

        // Gameplay hides and locks the cursor; every menu state below unlocks it again.
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        DisableAllControls();
        if (showPauseButton)
            pauseButton.SetActive(true);

        controlWidget.SetActive(true);
        notifyWidget.SetActive(true);

        if (miniGamesUI)
            miniGamesUI.SetActive(true);
    }

    void ShowPause()
    {
        Debug.LogError("SHOW PAUSHE");
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        DisableAllControls();

        menuButton.SetActive(true);
        restartButton.SetActive(true);
        playBackButton.SetActive(true);
        notifyWidget.SetActive(true);
        buttonBGSprite.SetActive(true);
    }

    void ShowWin()
    {
        Debug.LogError("SHOWIN");
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        DisableAllControls();

        menuButton.SetActive(true);
        restartButton.SetActive(true);
        winLabel.SetActive(true);
        notifyWidget.SetActive(true);
        buttonBGSprite.SetActive(true);
    }

    void ShowLoss()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        
        DisableAllControls();

        menuButton.SetActive(true);
        restartButton.SetActive(true);
        lossLabel.SetActive(true);
        notifyWidget.SetActive(true);
        buttonBGSprite.SetActive(true);
    }

    void ShowLoading()
    {
        DisableAllControls();
    }

    void DisableAllControls(bool disable = true)
    {
        // When showPauseButton is false the pause button stays hidden, even if this call is meant
        // to enable controls.
        if (showPauseButton)
            pauseButton.SetActive(!disable);
        else
            pauseButton.SetActive(false);

        menuButton.SetActive(!disable);
        restartButton.SetActive(!disable);
        playBackButton.SetActive(!disable);
        winLabel.SetActive(!disable);
        nextLevelButton.SetActive(!disable);
        lossLabel.SetActive(!disable);
        controlWidget.SetActive(!disable);
        notifyWidget.SetActive(!disable);
        buttonBGSprite.SetActive(!disable);

        if (miniGamesUI)
            miniGamesUI.SetActive(!disable);
    }

    void LoadNewLevel(string levelName)
    {
        CustomLevelLoader.LoadLevel(levelName);
    }

    public void LoadNextLevel(string levelName)
    {
        // Loading is entered before the load starts, so the time scale is 0 and the controls are
        // hidden while it runs.
        state = NGameMenuState.Loading;
        LoadNewLevel(levelName);
    }

    public void OnPauseButton_Click()
    {
        // The guard keeps a second press from saving 0 as the time scale to restore.
        if (state != NGameMenuState.Pause)
        {
            SafeAnalytics.ButtonClick(pauseButton.name);

            state = NGameMenuState.Pause;
        }
    }

    public void OnMenuButton_Click()
    {
        SafeAnalytics.ButtonClick(menuButton.name);

        state = NGameMenuState.Loading;
        // The scene named "menu" is loaded through CustomLevelLoader like every other scene change
        // here.
        LoadNewLevel("menu");
    }

    public void OnRestartButton_Click()
    {
        // Lets the resources manager react before the current scene reloads, but only when it
        // exists.
        if (CustomCode.CustomResourcesManager.Instance != null)
        {
            CustomCode.CustomResourcesManager.Instance.OnApplicationInactive();
        }
        SafeAnalytics.ButtonClick(restartButton.name);

        state = NGameMenuState.Loading;
        CustomLevelLoader.LoadLevel(Application.loadedLevelName);
    }

    public void OnPlayBackButton_Click()
    {
        if (state != NGameMenuState.Normal)
        {
            SafeAnalytics.ButtonClick(playBackButton.name);
            state = NGameMenuState.Normal;
            // Overrides the scale restored by the Normal case, so resuming this way always plays
            // at 1 even after Win or Loss at 0.6.
            Time.timeScale = 1f;
        }
    }

    public void OnNextLevelButton_Click()
    {
        SafeAnalytics.ButtonClick(nextLevelButton.name);

        state = NGameMenuState.Loading;
        // A name set through NextLevelName takes priority over the NextLevel build index.
        if (NextLevelName != string.Empty)
        {
            CustomLevelLoader.LoadLevel(NextLevelName);
        }
        else
        {
            CustomLevelLoader.LoadLevel(NextLevel);
        }
    }

    public void OnWon()
    {
        // Analytics are sent before the state change; the last build index, for example 9 of 10
        // scenes, also reports GameOver.
        SafeAnalytics.LevelWin(Application.loadedLevelName, LevelMode);

        if (Application.loadedLevel == Application.levelCount - 1)
        {
            SafeAnalytics.GameOver(LevelMode);
        }

        state = NGameMenuState.Win;
    }

    public void OnLost()
    {
        state = NGameMenuState.Loss;
    }

    /// <summary>
    /// Hides only the template UI; UserWidget stays visible.
    /// </summary>
    public void Hide()
    {
        TemplateWidget.gameObject.SetActive(false);
        hidden = true;
    }

    public void HideAll()
    {
        TemplateWidget.gameObject.SetActive(false);
        UserWidget.gameObject.SetActive(false);
        hidden = true;
    }

    public void Show()
    {
        // With CustomUI the template widget stays off, matching Start, which turned it off.
        if (!CustomUI)
        {
            TemplateWidget.gameObject.SetActive(true);
        }
        hidden = false;
    }

    public void ShowAll()
    {
        if (!CustomUI)
        {
            TemplateWidget.gameObject.SetActive(true);
        }
        UserWidget.gameObject.SetActive(true);
        hidden = false;
    }

    /// <summary>
    /// The mode string sent with the win and game-over analytics.
    /// </summary>
    public string LevelMode = "Standard";

    public int NextLevel
    {
        get
        {
            return _nextLevel;
        }
        set
        {
            // An unloadable index is logged and the previous value is kept.
            if (!Application.CanStreamedLevelBeLoaded(value))
            {
                CDebug.LogError("Level " + value + " not found!");
            }
            else
            {
                _nextLevel = value;
            }
        }
    }
    public string NextLevelName
    {
        get
        {
            if (_nextLevelName != string.Empty)
                return _nextLevelName;
            else
                return string.Empty;
        }
        set
        {
            // An empty string clears the name, so OnNextLevelButton_Click falls back to the
            // NextLevel index.
            if (value != string.Empty)
            {
                if (!Application.CanStreamedLevelBeLoaded(value))
                {
                    CDebug.LogError("Level " + value + " not found!");
                }
                else
                {
                    _nextLevelName = value;
                }
            }
            else
            {
                _nextLevelName = string.Empty;
            }
        }
    }

    /// <summary>
    /// The scale to restore when leaving Pause; written only on entering Pause.
    /// </summary>
    float cachedTimeScale = 1f;

    public bool IsStandalone
    {
        get
        {
            // Counts the Windows and OSX editors, players and web players as standalone, but Awake
            // tests the editor first.
            bool standalone = (Application.platform == RuntimePlatform.WindowsEditor || 
                Application.platform == RuntimePlatform.WindowsPlayer || 
                Application.platform == RuntimePlatform.OSXEditor || 
                Application.platform == RuntimePlatform.OSXPlayer || 
                Application.platform == RuntimePlatform.OSXWebPlayer || 
                Application.platform == RuntimePlatform.WindowsWebPlayer);

            return standalone;
        }
    }
}

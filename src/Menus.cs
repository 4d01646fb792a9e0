/*
 * Runs the menu flow as a fade-driven state machine and holds settings and shared static state for
 * the rest of the game. A Show method only records the target in currentStateID and starts the
 * cover fading in. The active screen calls FadeHandler from its OnGUI, and once the cover is
 * opaque the matching do method destroys the current screen object, instantiates the next prefab
 * and calls its Setup with this object, before the cover fades out again. Awake does first-run
 * setup once per run, and Update advances an optional registration timer that ends by saving and
 * loading another level.
 */
using UnityEngine;

public class Menus : MonoBehaviour
{
    // Play area mode
    private const int m_nPLAY_NORMAL = 0;
    private const int m_nPLAY_IF = 1;
    private const int m_nPLAY_BUCCANEER = 2;
    
    public const int ticksNeeded = 100;

    public GameObject prefabBuccaneeriPad;
    public GameObject prefabBuccaneerNormal;
    public GameObject prefabSolitaireiPad;
    public GameObject prefabSolitaireNormal;
    
	public GameObject prefabIntro;
	public GameObject prefabMrIntro;
    public GameObject prefabMainMenu;
    public GameObject prefabSelectGame;
    public GameObject prefabSelectLevel;
	public GameObject prefabSettings;
    public GameObject prefabHighScores;
    public GameObject prefabHelp;
    public GameObject prefabCredits;
    public GameObject prefabChangePlayer;
	public GameObject prefabPause;
	
	public GUISkin menuiPadSkin;
	public GUISkin menuNormalSkin;
	
	public GUISkin settingsiPadSkin;
	public GUISkin settingsNormalSkin;
	
    public AudioSource audioBeep;
    public AudioSource audioBeepClick;
    public AudioSource audioBeepMedium;
    public AudioSource audioBeepLargeBeep;
    public Texture2D spriteBackground;

    private GUISkin m_objCurrentSkin;
	private GUISkin m_objCurrentSettingsSkin;
	private LocaleHandler m_locale;

    /// <summary>
    /// Opacity of the cover texture drawn by FadeHandler, kept between 0 and 1; starting at 1 means
    /// the first screen begins fully covered and is revealed as the cover fades out.
    /// </summary>
    private float m_fAlpha = 1.0f;

    private GameObject m_currentBuccaneerPrefab = null;
    private GameObject m_currentSolitairePrefab = null;
    /// <summary>
    /// The one screen object currently shown; each do method destroys it before creating its
    /// replacement, so only one screen is alive at a time.
    /// </summary>
    private GameObject m_currentState = null;
    private GameObject m_pauseScreen = null;
    private Rect m_rectFade;

    private bool m_bMobile = true;
    private int m_nPlatform = 0;
    /// <summary>
    /// Fade phase read by FadeHandler: 2 raises the cover to opaque, 0 lowers it, and 1 means done.
    /// It starts at 0, so the first screen's calls lower the initially opaque cover.
    /// </summary>
    private int m_nFade;

    public static GameObject messageBoxPrefab = null;
    /// <summary>
    /// Target screen of the pending or last fade; 1 to 12 select the screens in FadeHandler's
    /// switch, and MenuUI and LogicRegistration read 10 and 11 to find the running game.
    /// </summary>
    public static int currentStateID = 0;
    public static GameObject currentState = null;
    public static GameObject preview = null;
    /// <summary>
    /// Static so it survives scene loads; it is created only in Awake for build type B and cleared
    /// when it completes.
    /// </summary>
    public static Timer timerRegistration = null;
    public static bool registrationTimeUp = false;
    public static bool isRetrying = false;
    public static GameObject mainMenu = null;

    /// <summary>
    /// Both start true; Awake clears them only when the stored int under bz.aj() is 0, and the
    /// first-run default written there is 1.
    /// </summary>
    public static bool audioMuted = true;
    public static bool effectsMuted = true;
    /// <summary>
    /// MenuUI's buttons do nothing while any of these is set, except its reset button, which
    /// ignores completedState.
    /// </summary>
    public static bool pausedState;
    public static bool boundState;
    public static bool completedState;

    public UnityEngine.GameObject button;
    /// <summary>
    /// Static and not assigned here; both game screens call ChangeBackground on it, so it must be
    /// set before either is shown.
    /// </summary>
    public static Backgrounds bgTileset;
        
    /// <summary>
    /// Set when Awake has asked for another level, so Start on this instance skips all menu setup.
    /// </summary>
    private bool isQuitApp = false;

    /// <summary>
    /// Saves and checks in the same way doExitGame does, so quitting the application and leaving
    /// through the exit state end alike.
    /// </summary>
    void OnApplicationQuit()
    {
      Globals.Save(false);
      Globals.OnApplicationQuitCheck();
    }

    void SetupMobilePlatform()
    {
        m_bMobile = true;
        m_nPlatform = 1; //iPhone == 1, iPad == 0
        m_currentBuccaneerPrefab = prefabBuccaneerNormal;
        m_currentSolitairePrefab = prefabSolitaireNormal;
        m_objCurrentSkin = menuNormalSkin;
        m_objCurrentSettingsSkin = settingsNormalSkin;
    }

    void SetupIPadPlatform()
    {
        m_bMobile = true;
        m_nPlatform = 0; //iPhone == 1, iPad == 0
        m_currentBuccaneerPrefab = prefabBuccaneeriPad;
        m_currentSolitairePrefab = prefabSolitaireiPad;
        m_objCurrentSkin = menuiPadSkin;
        m_objCurrentSettingsSkin = settingsiPadSkin;
    }

    /// <summary>
    /// Start uses this setup whatever the platform, so the iPad prefabs and skins are used with
    /// m_bMobile false.
    /// </summary>
    void SetupDesktopPlatform()
    {
        m_bMobile = false;
        m_nPlatform = 0;
        m_currentBuccaneerPrefab = prefabBuccaneeriPad;
        m_currentSolitairePrefab = prefabSolitaireiPad;
        m_objCurrentSkin = menuiPadSkin;
        m_objCurrentSettingsSkin = settingsiPadSkin;
    }

    private void Awake()
    {
      // isRetrying is static and set true below, so this block runs once per run; any later Menus
      // instance skips it.
      if(!isRetrying)
      {
        if(Globals.gbt == Globals.GAME_BUILD_TYPE.B)
        {
          if(UnityEngine.Application.platform == RuntimePlatform.OSXPlayer || UnityEngine.Application.platform == RuntimePlatform.OSXEditor)
          {
	        Globals.CutFrequence();
	      }
	    } 

        // An exception while gathering these log lines is logged instead, so Load and the
        // preference defaults below still run.
        try
        {
          Globals.WriteLogForce("NOTE: Globals.WriteLogForce == forced log write");
          Globals.WriteLogForce(bz.aG());
          Globals.WriteLogForce("build type: " + (int)Globals.gbt + " quality flags: " + (int)Globals.gqf);
          Globals.WriteLogForce("machine OS: " + System.Environment.OSVersion.ToString());
          Globals.WriteLogForce("NOTE: Globals.WriteLogForce == forced log write");
        }
        catch(System.Exception ex)
        {
          Globals.WriteLogForce("NOTE: Could not gather platform or build type information: " + ex.ToString());
        }

        Globals.Load();

        // Only the first key is tested, so all four defaults are written together on first run and
        // never overwrite values stored later.
        if(!PlayerPrefs.HasKey(bz.ai()))
        {
          PlayerPrefs.SetFloat(bz.ai(), 0.5f);
          PlayerPrefs.SetFloat(bz.aJ(), 0.5f);
          PlayerPrefs.SetInt(bz.A(), 1);
          PlayerPrefs.SetInt(bz.aj(), 1);
        }
    
        // Fullscreen defaults to on; any stored value other than 1 leaves fullscreen off.
        if(!PlayerPrefs.HasKey(bz.aK()))
        {
          PlayerPrefs.SetInt(bz.aK(), 1);
        }

        if(PlayerPrefs.GetInt(bz.aK()) == 1)
        {
          Screen.fullScreen = true;
        }
        else
        {
          Screen.fullScreen = false;
        }

        if(PlayerPrefs.GetInt(bz.aj()) == 0)
        {
          audioMuted = false;
          effectsMuted = false;
        }

        // Removed on each run's first Awake, so this key's value never carries over from an
        // earlier run.
        PlayerPrefs.DeleteKey(bz.ak());

        // Set before the build-type switch so that any Menus woken after the level load below
        // skips this block.
        isRetrying = true;
      
        switch(Globals.gbt)
        {
          case Globals.GAME_BUILD_TYPE.B:
          {
            // For build type B with CutBufferLimited false, Awake leaves this scene at once; the
            // timer starts only when Config.m_bgt is false. Other build types do nothing here.
            if(!Globals.CutBufferLimited())
            {
              if(!Config.m_bgt)
              {
                timerRegistration = new Timer(Config.cpt);
                timerRegistration.Start();      
              }
                
              // Marks this instance so its Start skips the menu setup while the new level loads.
              isQuitApp = true;
              UnityEngine.Application.LoadLevel(bz.aL());
            }
            break;
          }
        }
      }
    }
        
    // Use this for initialization
    void Start()
    {
      // Skipped only on the instance whose Awake asked to load another level.
      if(isRetrying && !isQuitApp)
      {
        Globals.WriteLog("NOTE screen size: " + Screen.width + " x " + Screen.height);
        Globals.WriteLog("NOTE: Start has been called. Platform selection menu chosen."); 

        SetupDesktopPlatform();

        if (PlayerPrefs.HasKey(bz.ai()))
        {
          // Music volume comes from the stored value when present; otherwise the camera's
          // AudioSource keeps its own volume.
          Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat(bz.ai());
        }
        
        UpdateSFXVol();
        // Music plays on the main camera's AudioSource, which MenuUI's music button also changes.
        Camera.main.GetComponent<AudioSource>().Play();

		// The cover rect is taken from the screen size here and again by each Show method, so a
		// resolution change is picked up at the next transition.
		m_rectFade = new Rect(0, 0, Screen.width, Screen.height);

		// Load the locale strings
		m_locale = (LocaleHandler)Camera.main.GetComponent(bz.aN());
        // Strings are loaded into the locale found on the main camera; GetLocale hands it to
        // screens such as MessageBox, so it must be loaded before their Setup runs.
        m_locale.loadStrings(bz.R());
        
        // Start with the intro, which leads to mrIntro and then the main menu
        doNorvitiaIntro();
        ShowBuyButton();
      }
    }
    
    void OnApplicationPause(bool paused) 
    {
      Globals.WriteLog("pause app -> " + paused.ToString());

      // A pause overlay is created on pause and destroyed on resume; the null check covers a
      // resume with no overlay.
      if(paused)
      {
        m_pauseScreen = (GameObject) Instantiate(prefabPause);
      }
      else
      {
        if(m_pauseScreen != null)
        {
          Destroy(m_pauseScreen);
          m_pauseScreen = null;
        }
      }
    }

    /// <summary>
    /// Only build type B with CutBufferLimited false shows the button; every other case hides it.
    /// </summary>
    void ShowBuyButton()
    {
      switch(Globals.gbt)
      {
        case Globals.GAME_BUILD_TYPE.B:
        {
          if(Globals.CutBufferLimited())
          {
            button.active = false;
          }
          else
          {
            button.active = true;
          }
          break;
        }
        default:
        {
          button.active = false;
          break;
        }
      }
    }
    
    // external class access
    public LocaleHandler GetLocale()
    {
        return m_locale;
    }

    public GUISkin GetGUISkin()
    {
        return m_objCurrentSkin;
    }
	
    public GUISkin GetSettingsGUISkin()
    {
        return m_objCurrentSettingsSkin;
    }

    public bool MobilePlatform()
    {
        return m_bMobile;
    }

    public int GetPlatform()
    {
        return m_nPlatform;
    }
    
    /// <summary>
    /// A missing stored effects volume means full volume 1.0. All four beep sources take the same
    /// value, so call this again after the stored value changes.
    /// </summary>
    public void UpdateSFXVol()
    {
        float fVol = 1.0f;
        if (PlayerPrefs.HasKey(bz.aJ()))
        {
            fVol = PlayerPrefs.GetFloat(bz.aJ());
        }
        audioBeep.volume = fVol;
        audioBeepClick.volume = fVol;
        audioBeepMedium.volume = fVol;
        audioBeepLargeBeep.volume = fVol;
    }

    public void PlayBeep()
    {
        audioBeep.Play();
    }

    public void PlayClick()
    {
        audioBeepClick.Play();
    }

    public void PlayBigClick()
    {
        audioBeepMedium.Play();
    }

    public void PlayApplause()
    {
        audioBeepLargeBeep.Play();
    }

	// Show NorvitiaIntro
	void doNorvitiaIntro()
	{
        m_currentState = (GameObject)Instantiate(prefabIntro);
		m_currentState.GetComponent<NorvitiaIntro>().Setup(this);
	}

	// Show mrIntro
	public void ShowmrLogoScreen()
	{
        // Like every Show method, this only records the target and sets the phase to 2; the screen
        // swap happens later in FadeHandler, so the old screen stays live until the cover is
        // opaque.
        currentStateID = 12;
		m_nFade = 2;
		m_rectFade = new Rect(0, 0, Screen.width, Screen.height);
	}
	// Show mrIntro
	void domrLogo()
	{
        // The previous screen is destroyed behind the opaque cover, so the swap is hidden.
        Destroy(m_currentState);

        m_currentState = (GameObject)Instantiate(prefabMrIntro);
		m_currentState.GetComponent<mrIntro>().Setup(this);
	}

	// Show select game
	public void SelectGame()
	{
        currentStateID = 3;
		m_nFade = 2;
		m_rectFade = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	// Show Select game
	void doSelectGame()
	{
        Destroy(m_currentState);

        m_currentState = (GameObject)Instantiate(prefabSelectGame);
		m_currentState.GetComponent<SelectGame>().Setup(this);

        // hide buy button
        button.active = false;
	}

	// Show select level
	public void ShowSelectLevel()
	{
        currentStateID = 4;
		m_nFade = 2;
		m_rectFade = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	// Show Select level
	void doSelectLevel()
	{
        Destroy(m_currentState);

        m_currentState = (GameObject)Instantiate(prefabSelectLevel);
		m_currentState.GetComponent<LevelSelect>().Setup(this);
	}

    // Show main menu
    public void ShowMainMenu()
    {
        currentStateID = 2;
        m_nFade = 2;
        m_rectFade = new Rect(0, 0, Screen.width, Screen.height);
    }

    // Show main menu
    void doMainMenu()
    {
        // Clears the static preview and message box, which other screens may leave behind, before
        // replacing the current screen.
        if (preview != null)
        {
          Destroy(preview);
          preview = null;
        }

        if (messageBoxPrefab != null)
        {
          Destroy(messageBoxPrefab);
          messageBoxPrefab = null;
        }

        Destroy(m_currentState);

        m_currentState = (GameObject)Instantiate(prefabMainMenu);
        m_currentState.GetComponent<MainMenu>().Setup(this);
        
        // The other screens hide the buy button; the main menu restores it by the build-type rule.
        ShowBuyButton();
    }

	// Show Settings
	public void ShowOptions()
	{
		currentStateID = 5;
		m_nFade = 2;
		m_rectFade = new Rect(0, 0, Screen.width, Screen.height);
	}
	// Show Options
	void doShowOptions()
	{
        Destroy(m_currentState);

        m_currentState = (GameObject)Instantiate(prefabSettings);
		m_currentState.GetComponent<Settings>().Setup(this);
        
        // hide buy button
        button.active = false;
    }

    // Show Help
    public void ShowHelp()
    {
        currentStateID = 7;
        m_nFade = 2;
        m_rectFade = new Rect(0, 0, Screen.width, Screen.height);
    }
    // Show Help
    void doShowHelp()
    {
        Destroy(m_currentState);

        m_currentState = (GameObject)Instantiate(prefabHelp);
        m_currentState.GetComponent<Help>().Setup(this);
        
        // hide buy button
        button.active = false;
	}

	// Show HighScores
	public void ShowScores()
	{
        currentStateID = 6;
		m_nFade = 2;
		m_rectFade = new Rect(0, 0, Screen.width, Screen.height);
	}
	// Show HighScores
	void doShowScores()
	{
        Destroy(m_currentState);

        m_currentState = (GameObject)Instantiate(prefabHighScores);
		m_currentState.GetComponent<Highscores>().Setup(this);

        // hide buy button
        button.active = false;
	}

    // Show ChangePlayer
    public void ShowChangePlayer()
    {
        currentStateID = 1;
        m_nFade = 2;
        m_rectFade = new Rect(0, 0, Screen.width, Screen.height);
    }

    // Show ChangePlayer
    void doChangePlayer()
    {
        Destroy(m_currentState);

        m_currentState = (GameObject)Instantiate(prefabChangePlayer);
        m_currentState.GetComponent<ChangePlayer>().Setup(this);
    
        // hide buy button
        button.active = false;
	}

	// Show Credits
	public void ShowCredits()
	{
		currentStateID = 9;
		m_nFade = 2;
		m_rectFade = new Rect(0, 0, Screen.width, Screen.height);
	}
	// Show Credits
	void doShowCredits()
	{
        if (preview != null)
        {
          Destroy(preview);
          preview = null;
        }

        Destroy(m_currentState);

        m_currentState = (GameObject)Instantiate(prefabCredits);
		m_currentState.GetComponent<Credits>().Setup(this);
	}
    
    // Show Buccaneer Game
    public void ShowBuccaneerGame()
    {
        currentStateID = 10;
        m_nFade = 2;
        m_rectFade = new Rect(0, 0, Screen.width, Screen.height);
    }
    
    // Show Buccaneer Game
    void doBuccaneerGame()
    {
        Destroy(m_currentState);

        // Changes the background before each game screen is created, which needs bgTileset to be
        // set already.
        bgTileset.ChangeBackground();

	      // Uses the prefab chosen by the platform setup in Start.
	      m_currentState = (GameObject) Instantiate(m_currentBuccaneerPrefab);

        m_currentState.GetComponent<BuccaneerGame>().Setup(this);
	}
    
    // Show Solitaire Game
    public void ShowSolitaireGame()
    {
      currentStateID = 11;
      m_nFade = 2;
      m_rectFade = new Rect(0, 0, Screen.width, Screen.height);
    }
    
    // Show Solitaire Game
    void doSolitaireGame()
    {
        Destroy(m_currentState);

        bgTileset.ChangeBackground();

        m_currentState = (GameObject)Instantiate(m_currentSolitairePrefab);

        m_currentState.GetComponent<SolitaireGame>().Setup(this);
	}

    // Exit Game
    public void ExitGame()
    {
        currentStateID = 8;
        m_nFade = 2;
        m_rectFade = new Rect(0, 0, Screen.width, Screen.height);
    }
    // Exit Game
    void doExitGame()
    {
      // No new screen is made for state 8; it saves and runs the quit check, and m_currentState is
      // left as it was.
      Globals.Save(false);
      Globals.OnApplicationQuitCheck();
    }

    /// <summary>
    /// Draws the background texture at 75% opacity over the cover rect, then sets GUI alpha to 1
    /// rather than to its earlier value; MessageBox uses this as the dim layer behind its box.
    /// </summary>
    public void DrawFadedBackground()
    {
        Color colGUI = GUI.color;
        colGUI.a = 0.75f;
        GUI.color = colGUI;
        GUI.DrawTexture(m_rectFade, spriteBackground);
        colGUI.a = 1.0f;
        GUI.color = colGUI;
    }

    /// <summary>
    /// Returns true only once the fade is done. With alpha at 0 after an earlier transition, a Show
    /// method sets phase 2. Alpha then rises by deltaTime each call and passes 1 after about a
    /// second, when it is clamped, the phase becomes 0 and the switch builds the new screen. Alpha
    /// falls back to 0 over about another second, the phase becomes 1 and the result turns true.
    /// </summary>
    public bool FadeHandler()
    {
        if (m_nFade == 0 || m_nFade == 2)
        {
            // Phase 2 adds deltaTime and phase 0 subtracts it, so each direction takes about one
            // second of elapsed time rather than a fixed number of frames.
            m_fAlpha += ((m_nFade != 0) ? 1 : -1) * Time.deltaTime;
            if (m_fAlpha < 0.0f)
            {
                m_fAlpha = 0.0f;
                m_nFade = 1;
            }
            // If a Show method runs while alpha is still 1, this fires on the first call and the
            // swap happens without a rising fade.
            if (m_fAlpha > 1.0f)
            {
                m_fAlpha = 1.0f;
                m_nFade = 0;
		        // An ID with no case here, such as 0, swaps no screen, though the phases still
		        // advance.
		        switch(currentStateID)
		        {
                  case 12: { domrLogo(); break; }
		          case 1: { doChangePlayer(); break; }
			      case 2: { doMainMenu(); break; }
				  case 3: { doSelectGame(); break; }
				  case 4: { doSelectLevel(); break; }
				  case 5: { doShowOptions(); break; }
				  case 6: { doShowScores(); break; }
                  case 7: { doShowHelp(); break; }
                  case 8: { doExitGame(); break; }
				  case 9: { doShowCredits(); break; }
                  case 10: { doBuccaneerGame(); break; }
                  case 11: { doSolitaireGame(); break; }
		        }
            }
            Color col = GUI.color;
            col.a = m_fAlpha;
            GUI.color = col;
            // The cover is drawn only in phases 0 and 2; in phase 1 nothing is drawn.
            GUI.DrawTexture(m_rectFade, spriteBackground);
        }
        return (m_nFade == 1);
    }

    void Update()
    {
        LogicRegistration();
    }
    
    public void LogicRegistration()
    {
      // The timer counts only while the level that Awake loads is not the current one, so time
      // spent on that level is not counted.
      if(timerRegistration != null && UnityEngine.Application.loadedLevelName != bz.aL())
      {
        timerRegistration.Update();
        
        if(timerRegistration.complete)
        {
          timerRegistration = null;
          
          // Config.m_bgt is the flag Awake checks before creating this timer.
          Config.m_bgt = true;
          Config.cpt = 0.0f;
          
          // The running game's state is saved before leaving; for Buccaneer, a preview that is
          // showing is snapped back first.
          if(currentStateID == 10)
          {
            BuccaneerGame bg = (BuccaneerGame) FindObjectOfType(typeof(BuccaneerGame));
            
            if(bg.preview != null)
            {
              bg.SnapBack();
              bg.DoSnapBack();
            }
            
            bg.SaveCurrentState();
          }
          
          if(currentStateID == 11)
          {
            SolitaireGame sg = (SolitaireGame) FindObjectOfType(typeof(SolitaireGame));
            
            sg.SaveCurrentState();
          }
          
          Globals.Save(false);
          registrationTimeUp = true;
          // Running EZAnimator animations are ended before the level loads.
          EZAnimator.instance.EndAll();
          UnityEngine.Application.LoadLevel(bz.aL());
        }
      }
    }
}

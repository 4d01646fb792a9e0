using UnityEngine;
using System.Collections;

// Logo display helper structure
struct LogoPart
{
    public string imageFile;
    public string sampleFile;
}

// Shows the logo images and sounds found in the data folder
public class ScreenLogo : MonoBehaviour
{
    // logo constant strings
    private const string logoPath = "/Data/logos/";
    private const string logoPrefix = "logo-";

    // logo timing constants
    private const float durationIn = 0.75f;
    private const float durationHold = 1.75f;
    private const float durationOut = 1.5f;

    // parent texture
    public Texture spriteParent;

    // logo array access index pointer
    private int logoIndex;
    // logo texture
    private Texture2D spriteLogo;
    // logo file being loaded
    private WWW wwwLogo;
    // logo sound sample
    private AudioClip clipSample;
    // animation timer
    private Timer timerAnim;
    // first click has reset the inputs
    private bool isReadyToStart;

    // list of logo parts for custom asset display
    ArrayList logoParts = new ArrayList();

    // setup fullscreen from the preferences
    public void Awake()
    {
      // if PlayerPrefs doesn't have a key for fullscreen - set fullscreen to ON
      if(!PlayerPrefs.HasKey(bz.aK()))
      {
        PlayerPrefs.SetInt(bz.aK(), 1);
      }
      
      // now, use the preference setting for fullscreen
      if(PlayerPrefs.GetInt(bz.aK()) == 1)
      {
        Screen.fullScreen = true;
      }
      else
      {
        Screen.fullScreen = false;
      }
    }
    
    // Actual gameflow start
    public void Start()
    {
        ScanForLogos();
        Screen.showCursor = false;
        // The method named by bz.BM() runs after 0.5 seconds, with the cursor already hidden.
        Invoke(bz.BM(), 0.5f);
    }

    // draw logos and shading texture on top
    public void OnGUI()
    {
        if (spriteLogo != null)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), spriteLogo);
        }

        if (timerAnim != null)
        {
            Color col = GUI.color;
            // Mode 0 uses the inverse percentage and mode 2 the percentage, so the overlay alpha
            // runs opposite ways in those phases. Mode 1 leaves the logo uncovered.
            switch (timerAnim.mode)
            {
                case 0: { GUI.color = new Color(0.0f, 0.0f, 0.0f, timerAnim.GetPercentageInv()); break; }
                case 1: { GUI.color = new Color(0.0f, 0.0f, 0.0f, 0.0f); break; }
                case 2: { GUI.color = new Color(0.0f, 0.0f, 0.0f, timerAnim.GetPercentage()); break; }
            }
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), spriteParent);
            GUI.color = col;
        }
    }

    // per frame update
    public void Update()
    {
      //reset inputs for mobile
      if(!isReadyToStart && Input.GetMouseButtonDown(0))
      {
        // The first click only clears input axes, so that press is not carried into later input.
        Input.ResetInputAxes();
        
        isReadyToStart = true;
      }
      
      if(timerAnim != null)
      {
        timerAnim.Update();
        
        // A click, Escape or Return skips straight to the next logo. The null check after it is
        // needed because NextLogo clears timerAnim after the last logo.
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
          NextLogo();
        
        if (timerAnim != null && timerAnim.complete)
          NextLogo();
      }

      // Shows the logo once its file has loaded, as its texture is a placeholder till then.
      if (wwwLogo != null && wwwLogo.isDone)
      {
        spriteLogo = wwwLogo.texture;
        wwwLogo = null;
      }

      // Plays once the clip is ready, then clears it so it does not repeat.
      if (clipSample != null && clipSample.isReadyToPlay)
      {
        AudioSource.PlayClipAtPoint(clipSample, Vector3.zero, 0.5f);
        clipSample = null;
      }
    }

    // switch to next logo in the sequence of logo display
    // kill window if the sequence has completed
    private void NextLogo()
    {
        // With no logos, or after the last one, clearing timerAnim stops Update from calling this
        // again. The cursor comes back before the next scene loads.
        if (logoParts.Count == 0 || logoIndex >= logoParts.Count)
        {
            // ending logo gameflow time for screen
            timerAnim = null;

            // Set from the logo mapping
            spriteLogo = null;
            
            Screen.showCursor = true;

            Application.LoadLevel(bz.aE());
        }
        else
        {
            LogoPart logoPart = (LogoPart)logoParts[logoIndex];
            wwwLogo = new WWW(bz.Bm() + logoPart.imageFile);
            spriteLogo = null;

            if (!string.IsNullOrEmpty(logoPart.sampleFile))
            {
                WWW wwwSample = new WWW(bz.Bm() + logoPart.sampleFile);
                clipSample = wwwSample.audioClip;
            }

            // get start timer going for display index
            timerAnim = new Timer(durationIn);
            timerAnim.AddPhase(durationHold);
            timerAnim.AddPhase(durationOut);
            timerAnim.Start();

            logoIndex++;
        }
    }

    // build a list of logos to display in sequence
    private void ScanForLogos()
    {
        // Tries numbers 0, 1, 2 and so on, and stops at the first number with neither image
        // variant. A gap ends the list, so with logo 1 missing, logo 2 is never shown. A sound
        // alone does not keep the scan going.
        int nLogo = 0;
        bool endLogoScan = false;
        string logoPrefix = string.Empty;
        while (!endLogoScan)
        {
            // setup new asset to be added to logo list
            LogoPart coupleParts = new LogoPart();
            endLogoScan = true;
            logoPrefix = Application.dataPath + bz.BN() + nLogo.ToString();
            // get image part together first
            if (System.IO.File.Exists(logoPrefix + bz.Bn()))
            {
                endLogoScan = false;
                coupleParts.imageFile = logoPrefix + bz.Bn();
            }
            else if(System.IO.File.Exists(logoPrefix + bz.BO()))
            {
                endLogoScan = false;
                coupleParts.imageFile = logoPrefix + bz.BO();
            }

            // sample part
            if (System.IO.File.Exists(logoPrefix + bz.Bo()))
            {
                coupleParts.sampleFile = logoPrefix + bz.Bo();
            }
            else if (System.IO.File.Exists(logoPrefix + bz.BP()))
            {
                coupleParts.sampleFile = logoPrefix + bz.BP();
            }

            // push logo data into the list
            if(!string.IsNullOrEmpty(coupleParts.imageFile))
                logoParts.Add(coupleParts);
            
            // increment logo count
            nLogo++;
        }
    }
}

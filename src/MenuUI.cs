using UnityEngine;

/// <summary>
/// In-game menu bar. Most actions return early while the game is completed, paused or bound. The
/// running game is found by currentStateID: 10 for Buccaneer, 11 for Solitaire.
/// </summary>
public class MenuUI : MonoBehaviour
{
    // local vars
    public SpriteText iconLabeler;
    public UIButton btnMenu;
    public UIButton btnMusic;
    private bool isMusicOn = true;
    private float fMusicVol;
    public AudioSource fxTile;
    public bool switchTransOn;
    
	void Start()
	{
        float vol = 1.0f;
        if (PlayerPrefs.HasKey(bz.aJ()))
        {
            vol = PlayerPrefs.GetFloat(bz.aJ());
        }
        // in the non standalone situation there is no game audio available
        // so we check for null
        if (null != fxTile)
        {
            fxTile.volume = vol;
        }
    }
	
    public void ButtonMenu()
    {
        if(Menus.completedState || Menus.pausedState || Menus.boundState)
          return;
          
        UIPanelManager manager = UIPanelManager.instance;
		// switchTransOn records whether the panel is brought in. Each press flips it, moves the
		// panel and swaps the button label.
		if (!switchTransOn)
		{
		    manager.BringIn(bz.BL(), UIPanelManager.MENU_DIRECTION.Auto);
            switchTransOn = true;
            // We need to know what game we are playing, but there isn't really a good way
            // to keep track of it between scenes so we search for the object :(
            if (Menus.currentStateID == 10)
            {
                BuccaneerGame bg = (BuccaneerGame)FindObjectOfType(typeof(BuccaneerGame));
                bg.ButtonMenu();
            }
            if(Menus.currentStateID == 11)
            {
                SolitaireGame sg = (SolitaireGame)FindObjectOfType(typeof(SolitaireGame));
                sg.ButtonMenu();
            }
            btnMenu.Text = bz.Bi();
		}
        else
        {
            manager.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
            switchTransOn = false;
            btnMenu.Text = bz.Bl();
        }
    }

	void ButtonReset()
	{
      // Unlike the other buttons, this one still works after the game is completed. Buccaneer
      // receives ButtonUndo, Solitaire ButtonReset.
      if(Menus.pausedState || Menus.boundState)
        return;
        
      // We need to know what game we are playing, but there isn't really a good way
      // to keep track of it between scenes so we search for the object :(
      if(Menus.currentStateID == 10)
      {
        BuccaneerGame bg = (BuccaneerGame) FindObjectOfType(typeof(BuccaneerGame));
        bg.ButtonUndo();
      }
      if(Menus.currentStateID == 11)
      {
        SolitaireGame sg = (SolitaireGame) FindObjectOfType(typeof(SolitaireGame));
        sg.ButtonReset();
      }
    }

	void ButtonNew()
	{
      if(Menus.completedState || Menus.pausedState || Menus.boundState)
        return;
      
      // We need to know what game we are playing, but there isn't really a good way
      // to keep track of it between scenes so we search for the object :(
      if(Menus.currentStateID == 10)
      {
        BuccaneerGame bg = (BuccaneerGame) FindObjectOfType(typeof(BuccaneerGame));
        bg.ButtonNew();
      }
      if(Menus.currentStateID == 11)
      {
        SolitaireGame sg = (SolitaireGame) FindObjectOfType(typeof(SolitaireGame));
        sg.ButtonNew();
      }
	}

	void ButtonMusic()
	{
      if(Menus.completedState || Menus.pausedState || Menus.boundState)
        return;
      
      float fTargetVol = 0.0f;
		// isMusicOn starts true, so the first press always mutes. It remembers the stored
		// volume and writes 0. The next press restores the remembered volume. A remembered 0
		// becomes 0.5 so the toggle never stays silent both ways.
		if (isMusicOn)
		{
			isMusicOn = false;
			fMusicVol = PlayerPrefs.GetFloat(bz.ai());
			fTargetVol = 0.0f;
         	PlayerPrefs.SetFloat(bz.ai(), fTargetVol);
		}
		else
		{
			isMusicOn = true;

            if (fMusicVol == 0f)
                fMusicVol = 0.5f;
			
			fTargetVol = fMusicVol;
            PlayerPrefs.SetFloat(bz.ai(), fTargetVol);
		}
		Camera.main.GetComponent<AudioSource>().volume = fTargetVol;
	}

	void ButtonTileset()
	{
      if(Menus.completedState || Menus.pausedState || Menus.boundState)
        return;
	  
	  // We need to know what game we are playing, but there isn't really a good way
      // to keep track of it between scenes so we search for the object :(
      if(Menus.currentStateID == 10)
      {
        BuccaneerGame bg = (BuccaneerGame) FindObjectOfType(typeof(BuccaneerGame));
        bg.ButtonTileset();
      }
      if(Menus.currentStateID == 11)
      {
        SolitaireGame sg = (SolitaireGame) FindObjectOfType(typeof(SolitaireGame));
        sg.ButtonTileset();
      }
	}

	void ButtonExit()
	{
      if(Menus.completedState || Menus.pausedState || Menus.boundState)
        return;
      
      // We need to know what game we are playing, but there isn't really a good way
      // to keep track of it between scenes so we search for the object :(
      if(Menus.currentStateID == 10)
      {
        BuccaneerGame bg = (BuccaneerGame) FindObjectOfType(typeof(BuccaneerGame));
        bg.ButtonExit();
	  }
      if(Menus.currentStateID == 11)
      {
        SolitaireGame sg = (SolitaireGame) FindObjectOfType(typeof(SolitaireGame));
        sg.ButtonExit();
      }
    }
}

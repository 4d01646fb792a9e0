using UnityEngine;

public class mrIntro : MonoBehaviour
{
	public Texture2D spriteMrNorvitia;
	private LocaleHandler m_locale;
	protected Menus m_menu;
	private Rect m_rectLogo;
	private bool m_bFading;
  private float m_timeStart;
  
  // Use this for initialization
  void Start()
  {
    // Scale follows screen height against the menu height of 768, and width uses the same factor
    // to keep the aspect ratio. A 1536-high screen doubles the logo.
    float heightTransform = Screen.height / (float)Prefs.MenuHeight;

    float width = spriteMrNorvitia.width * heightTransform;
    float height = spriteMrNorvitia.height * heightTransform;
		
    m_rectLogo = new Rect((Screen.width - width) / 2.0f, (Screen.height - height) / 2.0f, width, height);
  }
	
  // Setup
  public void Setup(Menus objMenu)
  {
    m_menu = objMenu;
    m_timeStart = Time.time;
	}

	// Menu GUI
	void OnGUI()
	{
		GUI.DrawTexture(m_rectLogo, spriteMrNorvitia);
		if (!m_bFading)
      m_bFading = m_menu.FadeHandler();
	}

	// Update is called once per frame
	void Update()
	{
    if(m_bFading)
    {
      // Runs only after the fade-out has finished. Then the main menu starts 1.5 s after Setup or
      // on a click.
      if(Time.time - m_timeStart > 1.5f || Input.GetMouseButtonUp(0))
      {
        Next();
        m_bFading = false;
      }
    }
	}

  // What follows this screen
  protected virtual void Next()
  {
    m_menu.ShowMainMenu();
  }
}

using UnityEngine;

// The first logo screen: once faded in, after a moment or a click, it leads to mrIntro.
public class NorvitiaIntro : MonoBehaviour
{
	public Texture2D spriteNorvitia;
	private Menus m_menu;
	private Rect m_rectLogo;
	private bool m_bFading;
	private float m_timeStart;

	void Start()
	{
		float heightTransform = Screen.height / 768.0f;
		float width = spriteNorvitia.width * heightTransform;
		float height = spriteNorvitia.height * heightTransform;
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
		GUI.DrawTexture(m_rectLogo, spriteNorvitia);
		if (!m_bFading)
			m_bFading = m_menu.FadeHandler();
	}

	void Update()
	{
		if (m_bFading && (Time.time - m_timeStart > 1.5f || Input.GetMouseButtonUp(0)))
		{
			m_menu.ShowmrLogoScreen();
			m_bFading = false;
		}
	}
}

/*
 * Draws a modal box with a localized message over a dimmed background and a centred row of
 * localized buttons. Setup must run once with the owning Menus before MessageBoxGui, which the
 * caller's OnGUI calls each frame. MessageBoxGui returns the clicked button's id, or -1 while none
 * is clicked.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour
{

    public Texture2D spriteBackground;
    public Rect boxBackground;
    public Rect boxMessage;
    public Rect boxButton;

    private Menus m_createrMenu;
    private LocaleHandler m_locale;

    private int[] m_nMenuIDs;
    private Rect[] m_rectButtons;
    private string[] m_strButtonMessages;

    private string m_strMessage;

    // Use this for initialization
    void Start()
    {

    }

    // Setup
    public void Setup(Menus objMenu, int nMessageID, int[] nMenuIDs)
    {
        m_createrMenu = objMenu;
        m_locale = objMenu.GetLocale();

        m_nMenuIDs = new int[nMenuIDs.Length];
        m_rectButtons = new Rect[nMenuIDs.Length];
        m_strButtonMessages = new string[nMenuIDs.Length];

        m_strMessage = m_locale.getString(nMessageID);

        // Rescales the inspector rects in place, so a second Setup would scale pixel values again.
        boxBackground = ScaleRect(boxBackground.x, boxBackground.y, boxBackground.width, boxBackground.height);
        boxMessage = ScaleRect(boxMessage.x, boxMessage.y, boxMessage.width, boxMessage.height);
        // Centre of the first button, with boxButton.x used as the gap. For 3 buttons of width 0.2
        // and gap 0.05, the step is 0.25 and the centres are 0.25, 0.5 and 0.75; 2 buttons sit at
        // 0.375 and 0.625.
        float buttonx = 0.5f - (boxButton.width + boxButton.x) * (nMenuIDs.Length / 2) + ((nMenuIDs.Length % 2 == 0) ? (boxButton.x + boxButton.width) / 2f : 0);
        for (int i = 0; i < nMenuIDs.Length; i++)
        {
            m_nMenuIDs[i] = nMenuIDs[i];
            m_rectButtons[i] = ScaleRect(buttonx + i * (boxButton.x + boxButton.width), boxButton.y, boxButton.width, boxButton.height);
            m_strButtonMessages[i] = m_locale.getString(nMenuIDs[i]);
            Globals.WriteLog(m_rectButtons[i].ToString() + " " + m_strButtonMessages[i]);
        }
    }

    /// <summary>
    /// x and y are the centre as screen fractions. On a 1024 by 768 screen, a 0.2 by 0.1 box at 0.5
    /// gives w 204, h 76 and a left edge of 410.
    /// </summary>
    private Rect ScaleRect(float x, float y, float width, float height)
    {
        int w = (int)(width * Screen.width);
        int h = (int)(height * Screen.height);
        return new Rect(x * Screen.width - w / 2, y * Screen.height - h / 2, w, h);
    }

    // Message Box GUI
    public int MessageBoxGui()
    {
        m_createrMenu.DrawFadedBackground();

        GUI.DrawTexture(boxBackground, spriteBackground);
        Color colText = GUI.skin.label.normal.textColor;
        GUI.skin.label.normal.textColor = Color.black;
        GUI.Label(Globals.AddToRect(boxMessage, 1f, 1f), m_strMessage);
        GUI.skin.label.normal.textColor = colText;
        GUI.Label(boxMessage, m_strMessage);

        for (int i = 0; i < m_rectButtons.Length; i++)
        {
            if (GUI.Button(m_rectButtons[i], m_strButtonMessages[i]))
            {
                return m_nMenuIDs[i];
            }
        }

        return(-1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

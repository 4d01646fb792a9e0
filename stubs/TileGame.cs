// Stand-in for the two tile games, whose boards and rules this source does not hold: a deal is a
// number of tiles that grows with the level, and a move picks the next one up and sets it down.
using UnityEngine;

public class TileGame : MonoBehaviour
{
    public GameObject preview;
    protected Menus m_menu;
    protected int m_nLeft;
    private int m_nGame, m_nLevel, m_nTileset;
    private bool m_bHeld;
    private float m_fStart;

    public void Setup(Menus objMenu)
    {
        m_menu = objMenu;
        m_nGame = Menus.currentStateID - 10;
        m_nLevel = LevelSelect.level;
        Menus.completedState = false;
        string[] state = PlayerPrefs.GetString(Key()).Split(',');
        if (state.Length < 3)
            Deal();
        else
        {
            m_nLeft = int.Parse(state[0]);
            m_nTileset = int.Parse(state[1]);
            m_fStart = Time.time - float.Parse(state[2]);
        }
    }

    private string Key()
    {
        return GetType().Name + m_nLevel;
    }

    protected int Tiles()
    {
        return 4 * (m_nLevel + 1);
    }

    private void Deal()
    {
        m_nLeft = Tiles();
        m_fStart = Time.time;
    }

    void OnGUI()
    {
        GUI.skin = m_menu.GetGUISkin();
        LocaleHandler locale = m_menu.GetLocale();
        if (!Menus.completedState && GUI.Button(new Rect(0, 120, 300, 30), locale.getString(Prefs.stP)))
            Move();
        GUI.Label(new Rect(0, 0, 300, 30), locale.getString(Prefs.st8 + m_nGame) + " " + locale.getString(Prefs.stA) + " " + (m_nLevel + 1));
        GUI.Label(new Rect(0, 30, 300, 30), locale.getString(Prefs.stN) + " " + m_nLeft);
        GUI.Label(new Rect(0, 60, 300, 30), locale.getString(Prefs.stO) + " " + (m_nTileset + 1));
        if (Menus.completedState)
        {
            // A finished game leaves by its own button, to be dealt anew
            GUI.Label(new Rect(0, 90, 300, 30), locale.getString(Prefs.stQ));
            if (GUI.Button(new Rect(0, 120, 300, 30), locale.getString(Prefs.st7)))
            {
                PlayerPrefs.DeleteKey(Key());
                m_menu.ShowMainMenu();
            }
        }
        m_menu.FadeHandler();
    }

    private void Move()
    {
        if (!m_bHeld)
        {
            m_bHeld = true;
            m_nLeft--;
            preview = Menus.preview = new GameObject("preview");
            return;
        }
        m_bHeld = false;
        DoSnapBack();
        GetComponent<MenuUI>().fxTile.Play();
        if (m_nLeft > 0)
            return;
        Menus.completedState = true;
        m_menu.PlayApplause();
        Globals.AddScore(m_nGame, Time.time - m_fStart);
        Globals.Save(false);
    }

    // Puts the held tile back
    public void SnapBack()
    {
        if (m_bHeld)
            m_nLeft++;
        m_bHeld = false;
    }

    public void DoSnapBack()
    {
        Destroy(preview);
        preview = Menus.preview = null;
    }

    public void ButtonMenu()
    {
        SnapBack();
        DoSnapBack();
    }

    public void ButtonNew()
    {
        ButtonMenu();
        Deal();
    }

    public void ButtonTileset()
    {
        m_nTileset = (m_nTileset + 1) % 3;
    }

    public void SaveCurrentState()
    {
        PlayerPrefs.SetString(Key(), m_nLeft + "," + m_nTileset + "," + (Time.time - m_fStart));
    }

    public void ButtonExit()
    {
        ButtonMenu();
        SaveCurrentState();
        m_menu.ShowMainMenu();
    }

    // Pausing the application pauses the game
    void OnApplicationPause(bool paused)
    {
        Menus.pausedState = paused;
    }
}

public class BuccaneerGame : TileGame
{
    // Puts the last tile back
    public void ButtonUndo()
    {
        ButtonMenu();
        if (m_nLeft < Tiles())
            m_nLeft++;
        Menus.completedState = false;
    }
}

public class SolitaireGame : TileGame
{
    // Puts all the tiles back
    public void ButtonReset()
    {
        ButtonMenu();
        m_nLeft = Tiles();
        Menus.completedState = false;
    }
}

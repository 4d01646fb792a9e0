using UnityEngine;

// What the menu screens share: the menu and its locale from Setup, the menu's skin, a column of
// labels and buttons that click, and the fade, drawn last.
public class MenuScreen : MonoBehaviour
{
    protected Menus m_menu;
    protected LocaleHandler m_locale;

    // Setup
    public void Setup(Menus objMenu)
    {
        m_menu = objMenu;
        m_locale = objMenu.GetLocale();
    }

    // Menu GUI
    void OnGUI()
    {
        GUI.skin = m_menu.GetGUISkin();
        DrawMenu();
        m_menu.FadeHandler();
    }

    protected virtual void DrawMenu()
    {
    }

    protected string Text(int nID)
    {
        return m_locale.getString(nID);
    }

    protected Rect Row(int nRow)
    {
        return new Rect(Screen.width / 2 - 150, 60 + nRow * 35, 300, 30);
    }

    protected void Label(int nRow, string str)
    {
        GUI.Label(Row(nRow), str);
    }

    protected bool Button(int nRow, string str)
    {
        if (!GUI.Button(Row(nRow), str))
            return false;
        m_menu.PlayClick();
        return true;
    }

    // A page of lines, and back to the main menu
    protected void Page(params string[] strLines)
    {
        for (int i = 0; i < strLines.Length; i++)
            Label(i, strLines[i]);
        if (Button(strLines.Length, Text(Prefs.st7)))
            m_menu.ShowMainMenu();
    }
}

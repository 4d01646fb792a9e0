using UnityEngine;

// The main menu: the current player, the screens, and exit through a message box
public class MainMenu : MenuScreen
{
    public GameObject prefabMessageBox;

    protected override void DrawMenu()
    {
        Label(0, Text(Prefs.stJ) + " " + Globals.player);
        if (Menus.messageBoxPrefab != null)
        {
            int nID = Menus.messageBoxPrefab.GetComponent<MessageBox>().MessageBoxGui();
            if (nID >= 0)
                m_menu.PlayClick();
            if (nID == Prefs.stL)
                m_menu.ExitGame();
            if (nID == Prefs.stM)
            {
                Destroy(Menus.messageBoxPrefab);
                Menus.messageBoxPrefab = null;
            }
            return;
        }
        if (Button(1, Text(Prefs.st0)))
            m_menu.SelectGame();
        if (Button(2, Text(Prefs.st1)))
            m_menu.ShowOptions();
        if (Button(3, Text(Prefs.st2)))
            m_menu.ShowScores();
        if (Button(4, Text(Prefs.st3)))
            m_menu.ShowHelp();
        if (Button(5, Text(Prefs.st4)))
            m_menu.ShowCredits();
        if (Button(6, Text(Prefs.st5)))
            m_menu.ShowChangePlayer();
        if (GUI.Button(Row(7), Text(Prefs.st6)))
        {
            m_menu.PlayBeep();
            Menus.messageBoxPrefab = (GameObject)Instantiate(prefabMessageBox);
            Menus.messageBoxPrefab.GetComponent<MessageBox>().Setup(m_menu, Prefs.stK, new int[] { Prefs.stL, Prefs.stM });
        }
    }
}

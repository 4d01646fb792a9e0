using UnityEngine;

// The players so far to pick from, and a field to add one
public class ChangePlayer : MenuScreen
{
    private string m_strName = string.Empty;

    protected override void DrawMenu()
    {
        Label(0, Text(Prefs.stJ) + " " + Globals.player);
        int nRow = 1;
        foreach (string strPlayer in Globals.players.ToArray())
            if (Button(nRow++, strPlayer))
            {
                Globals.player = strPlayer;
                Globals.Save(false);
            }
        if (Globals.players.Count <= Prefs.plD)
        {
            m_strName = GUI.TextField(Row(nRow++), m_strName);
            if (Button(nRow++, Text(Prefs.stH)) && m_strName.Trim().Length > 0)
            {
                Globals.players.Add(m_strName.Trim());
                m_strName = string.Empty;
                Globals.Save(false);
            }
        }
        if (Button(nRow, Text(Prefs.st7)))
            m_menu.ShowMainMenu();
    }
}

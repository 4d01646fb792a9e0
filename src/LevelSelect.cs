using UnityEngine;

// The levels of the chosen game; the chosen one starts it
public class LevelSelect : MenuScreen
{
    public const int LEVELS = 3;
    // The chosen level, from 0, which the game deals for
    public static int level;

    protected override void DrawMenu()
    {
        Label(0, Text(Prefs.st8 + SelectGame.game));
        for (int i = 0; i < LEVELS; i++)
            if (GUI.Button(Row(i + 1), Text(Prefs.stA) + " " + (i + 1)))
            {
                level = i;
                m_menu.PlayBigClick();
                if (SelectGame.game == 0)
                    m_menu.ShowBuccaneerGame();
                else
                    m_menu.ShowSolitaireGame();
            }
        if (Button(LEVELS + 1, Text(Prefs.st7)))
            m_menu.SelectGame();
    }
}

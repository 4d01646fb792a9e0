using UnityEngine;

// Buccaneer or Solitaire, then the level
public class SelectGame : MenuScreen
{
    // The chosen game: 0 Buccaneer, 1 Solitaire
    public static int game;

    protected override void DrawMenu()
    {
        for (int i = 0; i < 2; i++)
            if (Button(i, Text(Prefs.st8 + i)))
            {
                game = i;
                m_menu.ShowSelectLevel();
            }
        if (Button(2, Text(Prefs.st7)))
            m_menu.ShowMainMenu();
    }
}

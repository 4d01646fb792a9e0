using System.Collections.Generic;

// The best times of each game, with the players' names
public class Highscores : MenuScreen
{
    protected override void DrawMenu()
    {
        List<string> lines = new List<string>();
        for (int g = 0; g < Globals.scoreTimes.Length; g++)
        {
            lines.Add(Text(Prefs.st8 + g));
            for (int i = 0; i < Globals.scoreTimes[g].Count; i++)
                lines.Add(Globals.scoreNames[g][i] + " " + Globals.scoreTimes[g][i].ToString("0.0"));
        }
        Page(lines.ToArray());
    }
}

// The credits page
public class Credits : MenuScreen
{
    protected override void DrawMenu()
    {
        Page(Text(Prefs.stU), Text(Prefs.stV), Text(Prefs.stW));
    }
}

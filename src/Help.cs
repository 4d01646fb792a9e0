// The help page
public class Help : MenuScreen
{
    protected override void DrawMenu()
    {
        Page(Text(Prefs.stR), Text(Prefs.stS), Text(Prefs.stT));
    }
}

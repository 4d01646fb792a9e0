// The first logo screen, drawn like mrIntro: once faded in, after a moment or a click, it leads to
// mrIntro.
public class NorvitiaIntro : mrIntro
{
	protected override void Next()
	{
		m_menu.ShowmrLogoScreen();
	}
}

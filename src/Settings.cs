using UnityEngine;

// Music and effects volume, fullscreen and the sound flag: each change stored and applied at once
public class Settings : MenuScreen
{
    protected override void DrawMenu()
    {
        GUI.skin = m_menu.GetSettingsGUISkin();
        if (Volume(0, Prefs.stB, bz.ai()))
            Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat(bz.ai());
        if (Volume(3, Prefs.stC, bz.aJ()))
            m_menu.UpdateSFXVol();
        if (Toggle(6, Prefs.stD, bz.aK()))
            Screen.fullScreen = PlayerPrefs.GetInt(bz.aK()) == 1;
        if (Toggle(7, Prefs.stE, bz.aj()))
            Menus.audioMuted = Menus.effectsMuted = PlayerPrefs.GetInt(bz.aj()) == 1;
        if (Button(8, Text(Prefs.st7)))
            m_menu.ShowMainMenu();
    }

    // A volume and its buttons, in steps of 0.1; true once changed
    private bool Volume(int nRow, int nID, string strKey)
    {
        float fVol = PlayerPrefs.GetFloat(strKey);
        float fNew = fVol;
        Label(nRow, Text(nID) + " " + fVol);
        if (Button(nRow + 1, Text(nID) + " -"))
            fNew -= 0.1f;
        if (Button(nRow + 2, Text(nID) + " +"))
            fNew += 0.1f;
        fNew = (float)System.Math.Round(System.Math.Clamp(fNew, 0f, 1f), 1);
        if (fNew == fVol)
            return false;
        PlayerPrefs.SetFloat(strKey, fNew);
        return true;
    }

    // A flag's button, which turns it on or off; true once changed
    private bool Toggle(int nRow, int nID, string strKey)
    {
        bool bOn = PlayerPrefs.GetInt(strKey) == 1;
        if (!Button(nRow, Text(nID) + " " + Text(bOn ? Prefs.stF : Prefs.stG)))
            return false;
        PlayerPrefs.SetInt(strKey, bOn ? 0 : 1);
        return true;
    }
}

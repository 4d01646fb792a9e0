using UnityEngine;

// The backgrounds behind the running game; Menus moves to the next before each game starts.
public class Backgrounds : MonoBehaviour
{
    public Texture2D[] textures;
    private int m_nCurrent;

    void Awake()
    {
        Menus.bgTileset = this;
    }

    public void ChangeBackground()
    {
        m_nCurrent = (m_nCurrent + 1) % textures.Length;
    }

    void OnGUI()
    {
        if (Menus.currentStateID == 10 || Menus.currentStateID == 11)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textures[m_nCurrent]);
    }
}

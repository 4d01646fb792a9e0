// The start: the host's part. It builds the scenes that the engine's editor would hold, with
// blank placeholders named for the art, and runs the engine stand-in on standard input.
// Its argument is the data folder, the current folder by default.
using System.Globalization;
using UnityEngine;

// The pause overlay's picture
public class Overlay : MonoBehaviour
{
    public Texture texture;

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
    }
}

public static class Program
{
    static Texture2D Art(string name)
    {
        return new Texture2D(256, 256) { name = name };
    }

    static AudioSource Sound(string name)
    {
        return new AudioSource { clip = new AudioClip { name = name } };
    }

    static GameObject Prefab(params Component[] parts)
    {
        return new GameObject(parts[parts.Length - 1].GetType().Name, parts);
    }

    static UIButton Button(MenuUI ui, string text, string method)
    {
        return new UIButton { Text = text, target = ui, method = method, panel = bz.BL() };
    }

    // A game with its in-game menu bar: the menu button, and the panel's buttons
    static GameObject Game(TileGame game)
    {
        MenuUI ui = new MenuUI { fxTile = Sound("tile") };
        ui.btnMenu = new UIButton { Text = bz.Bl(), target = ui, method = "ButtonMenu" };
        ui.btnMusic = Button(ui, "Music", "ButtonMusic");
        // The buttons come first, so that the game draws what they did in the same frame
        return Prefab(new UIPanelManager(), ui.btnMenu, Button(ui, "Reset", "ButtonReset"), Button(ui, "New", "ButtonNew"),
            ui.btnMusic, Button(ui, "Tileset", "ButtonTileset"), Button(ui, "Exit", "ButtonExit"), ui, ui.fxTile, game);
    }

    static void MainScene()
    {
        GUISkin skin = new GUISkin();
        GameObject buy = new GameObject("buy", new UIButton { Text = "buy" });
        MessageBox box = new MessageBox
        {
            spriteBackground = Art("messagebox"),
            boxBackground = new Rect(0.5f, 0.5f, 0.6f, 0.4f),
            boxMessage = new Rect(0.5f, 0.4f, 0.5f, 0.1f),
            boxButton = new Rect(0.05f, 0.6f, 0.2f, 0.08f),
        };
        Menus menus = new Menus
        {
            prefabBuccaneeriPad = Game(new BuccaneerGame()),
            prefabSolitaireiPad = Game(new SolitaireGame()),
            prefabIntro = Prefab(new NorvitiaIntro { spriteMrNorvitia = Art("intro") }),
            prefabMrIntro = Prefab(new mrIntro { spriteMrNorvitia = Art("mrintro") }),
            prefabMainMenu = Prefab(new MainMenu { prefabMessageBox = Prefab(box) }),
            prefabSelectGame = Prefab(new SelectGame()),
            prefabSelectLevel = Prefab(new LevelSelect()),
            prefabSettings = Prefab(new Settings()),
            prefabHighScores = Prefab(new Highscores()),
            prefabHelp = Prefab(new Help()),
            prefabCredits = Prefab(new Credits()),
            prefabChangePlayer = Prefab(new ChangePlayer()),
            prefabPause = Prefab(new Overlay { texture = Art("pause") }),
            menuiPadSkin = skin,
            settingsiPadSkin = skin,
            audioBeep = Sound("beep"),
            audioBeepClick = Sound("click"),
            audioBeepMedium = Sound("bigclick"),
            audioBeepLargeBeep = Sound("applause"),
            spriteBackground = Art("background"),
            button = buy,
        };
        Engine.Spawn(new GameObject("camera", new Camera(), Sound("music"), new LocaleHandler(),
            new Backgrounds { textures = new Texture2D[] { Art("background-0"), Art("background-1"), Art("background-2") } }));
        Engine.Spawn(new GameObject("menus", menus));
        Engine.Spawn(buy);
    }

    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.dataPath = System.IO.Path.GetFullPath(args.Length > 0 ? args[0] : ".");
        Engine.scenes["logo"] = () => Engine.Spawn(new GameObject("logo", new ScreenLogo { spriteParent = Art("black") }));
        Engine.scenes[bz.aE()] = MainScene;
        Engine.scenes[bz.aL()] = () => Engine.Spawn(new GameObject("registration", new Registration()));
        Engine.Run("logo");
    }
}

/*
 * Runs the built game as a separate dotnet process for each scenario, feeding it text commands on
 * standard input and checking what it prints on standard output and what it leaves in its
 * PlayerPrefs file. Each test object gets its own temporary home folder, passed to the game as
 * HOME, the folder the PlayerPrefs stub resolves as the user profile on Unix-like systems. That
 * preferences file starts empty unless Seed writes it first, and it carries over between the Run
 * calls of one test. Play, PlayGame, ToMenu and ToGame build longer command lists by prefixing the
 * steps that reach the main menu or a game. After cuts out the text that follows the last ">
 * command" line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Each job run from the start, as a user runs it: commands in, what it prints out.
public class JobTests
{
    /// <summary>
    /// Four folders above the test binaries. Run gives this to the game as its data folder whenever
    /// a test passes null, as every test but the logo one does.
    /// </summary>
    static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    // From the first start to the main menu
    static readonly string[] ToMenu = { "wait 1", "click continue", "wait 9" };
    /// <summary>
    /// xUnit builds a new JobTests object for each test, so each test gets a fresh, empty home
    /// folder. The runs inside one test share it and see each other's saved preferences.
    /// </summary>
    readonly string home = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// Reads the raw key=value lines that the PlayerPrefs stub writes; this throws if neither a run
    /// nor Seed has created the file yet.
    /// </summary>
    string Prefs()
    {
        return File.ReadAllText(Path.Combine(home, ".playerprefs"));
    }

    /// <summary>
    /// Writes preferences before a run in the same key=value form, which the stub splits at the
    /// first '='. It replaces whatever the file held.
    /// </summary>
    void Seed(params string[] lines)
    {
        File.WriteAllLines(Path.Combine(home, ".playerprefs"), lines);
    }

    // Runs the start with this test's own home folder and returns what it printed
    string Run(string data, params string[] commands)
    {
        // Standard error is redirected as well, so Debug.Log output stays out of the text the
        // tests search.
        ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        info.ArgumentList.Add(typeof(Menus).Assembly.Location);
        info.ArgumentList.Add(data ?? Root);
        info.Environment["HOME"] = home;
        using Process game = Process.Start(info);
        // Discards standard error as it arrives. Reading it asynchronously keeps the game from
        // blocking on a full error pipe while the test is still reading standard output.
        game.ErrorDataReceived += (sender, e) => { };
        game.BeginErrorReadLine();
        // All commands go in at once, one per line with a final newline, and closing the stream
        // then tells the game that no more input follows.
        game.StandardInput.Write(string.Join("\n", commands) + "\n");
        game.StandardInput.Close();
        // Reads all output before WaitForExit, since waiting first could hang once the game filled
        // the output pipe.
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        // A crash or any other nonzero exit fails the test even if its asserts would pass.
        Assert.Equal(0, game.ExitCode);
        return output;
    }

    /// <summary>
    /// Each Play starts a fresh process from the first start, so the ToMenu steps run again every
    /// time; only the home folder carries state from one run to the next.
    /// </summary>
    string Play(params string[] commands)
    {
        return Run(null, ToMenu.Concat(commands).ToArray());
    }

    // From the main menu into a game of this name at this level
    static string[] ToGame(string game, string level)
    {
        return new[] { "click Play", "wait 2", "click " + game, "wait 2", "click " + level, "wait 2" };
    }

    string PlayGame(string game, string level, params string[] commands)
    {
        return Play(ToGame(game, level).Concat(commands).ToArray());
    }

    // What the last run of this command printed
    static string After(string output, string command)
    {
        // Starts just after the last echo of the command; the 3 skips the "> " prompt and the
        // newline. For "wait 2" it starts 6 + 3 = 9 characters past the match. Repeated commands
        // such as "click Move" thus yield only what the last one printed.
        string text = output.Substring(output.LastIndexOf("> " + command + "\n") + command.Length + 3);
        // Stops at the next prompt, or at the end of the output after the final command.
        int end = text.IndexOf("> ");
        return end < 0 ? text : text.Substring(0, end);
    }

    /// <summary>
    /// Logo files 0 and 1 exist but 2 does not. The scene therefore shows logo-0 with its sound at
    /// volume 0.5, shows logo-1 by the wait after the second click, and leaves for level aE without
    /// reaching logo-3. The second run, in the same home and data folders, checks that Return and
    /// then Escape also move the scene on.
    /// </summary>
    [Fact]
    public void LogoSceneShowsLogosInTurnUpToAGap()
    {
        string data = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(data + "/Data/logos");
        foreach (string file in new[] { "logo-0.png", "logo-0.wav", "logo-1.jpg", "logo-3.png" })
            File.WriteAllText(data + "/Data/logos/" + file, "");
        string output = Run(data, "wait 0.6", "click", "wait 0.1", "click", "wait 0.15", "wait 4.5");
        Assert.Contains("sound logo-0.wav 0.5\ntexture logo-0.png\n", After(output, "wait 0.6"));
        Assert.Contains("texture logo-0.png", After(output, "wait 0.1"));
        Assert.Contains("texture logo-1.jpg", After(output, "wait 0.15"));
        // No texture is drawn before its file has loaded, since the WWW stub hands out a texture
        // named placeholder until then.
        Assert.DoesNotContain("placeholder", output);
        Assert.Contains("level aE", After(output, "wait 4.5"));
        Assert.DoesNotContain("logo-3", output);
        Assert.Contains("aK=1", Prefs());

        output = Run(data, "wait 0.6", "key Return", "key Escape");
        Assert.StartsWith("level aE", After(output, "key Escape"));
    }

    /// <summary>
    /// On a first start with only ak seeded, the game passes through aE to the registration level
    /// aL. Afterwards the file holds exactly the five defaults in this order, and the seeded ak
    /// line is gone.
    /// </summary>
    [Fact]
    public void FirstStartSetsDefaultsStartsTheTrialAndAsksToRegister()
    {
        Seed("ak=1");
        string output = Run(null, "wait 1", "wait 1800", "click continue", "wait 10");
        Assert.Contains("level aE\nlevel aL\nlabel unregistered\nbutton continue", After(output, "wait 1"));
        // Splitting with RemoveEmptyEntries drops the empty piece after the trailing newline, so
        // only the stored pairs are compared.
        Assert.Equal(new[] { "aK=1", "ai=0.5", "aJ=0.5", "A=1", "aj=1" }, Prefs().Split('\n', StringSplitOptions.RemoveEmptyEntries));
        // the trial does not run in the registration scene
        Assert.Contains("button Play", After(output, "wait 10"));
    }

    /// <summary>
    /// Seeded volumes of 0.3 for ai and 0.2 for aJ show up as the music level in the intros and as
    /// the click level on the menu. With no player seeded, the menu label reads "Player " with an
    /// empty name.
    /// </summary>
    [Fact]
    public void RegistrationGoesOnThroughTheIntrosToTheMenuAtTheStoredVolumes()
    {
        Seed("ai=0.3", "aJ=0.2");
        string output = Run(null, "wait 1", "click continue", "wait 2", "wait 3", "wait 4", "click Help");
        Assert.StartsWith("level aE\n", After(output, "click continue"));
        Assert.Contains("sound music 0.3\n", After(output, "wait 2"));
        Assert.Contains("texture intro", After(output, "wait 2"));
        Assert.Contains("texture mrintro", After(output, "wait 3"));
        Assert.Equal("button buy\nlabel Player \nbutton Play\nbutton Options\nbutton High scores\nbutton Help\nbutton Credits\nbutton Change player\nbutton Exit\n", After(output, "wait 4"));
        Assert.Contains("sound click 0.2", After(output, "click Help"));
    }

    /// <summary>
    /// Each screen runs in its own process and is recognised by one line it draws. Back must bring
    /// back the main menu's Play button within 2.5 seconds.
    /// </summary>
    [Fact]
    public void MainMenuReachesEachScreenAndBackReturns()
    {
        string[][] screens = {
            new[] { "Play", "button Solitaire" }, new[] { "Options", "button Fullscreen On" },
            new[] { "High scores", "label Buccaneer" }, new[] { "Change player", "button Add" },
            new[] { "Help", "label Move every tile off the board to finish a game." }, new[] { "Credits", "label Graphics" } };
        foreach (string[] screen in screens)
        {
            string output = Play("click " + screen[0], "wait 2", "click Back", "wait 2.5");
            Assert.Contains(screen[1], After(output, "wait 2"));
            Assert.Contains("button Play", After(output, "wait 2.5"));
        }
    }

    /// <summary>
    /// No must close the box without quitting, and the question label is expected twice in one
    /// frame. Only the second Exit, answered with Yes, ends the run with a last line of quit and
    /// stores bgt=0.
    /// </summary>
    [Fact]
    public void MessageBoxAsksBeforeQuittingAndNoCloses()
    {
        string output = Play("click Exit", "wait 0.1", "click No", "wait 0.2", "click Exit", "wait 0.3", "click Yes", "wait 2");
        Assert.Contains("sound beep 0.5", After(output, "click Exit"));
        Assert.Contains("texture messagebox\nlabel Do you really want to quit?\nlabel Do you really want to quit?\nbutton Yes\nbutton No\n", After(output, "wait 0.1"));
        Assert.DoesNotContain("button Yes", After(output, "wait 0.2"));
        Assert.Contains("button Play", After(output, "wait 0.2"));
        Assert.Contains("button Yes", After(output, "wait 0.3"));
        Assert.EndsWith("quit\n", output);
        Assert.Contains("bgt=0", Prefs());
    }

    /// <summary>
    /// Music goes from the default 0.5 up to 0.6 and effects down to 0.4, and the very next click
    /// already plays at 0.4. The second run shares the home folder, so it starts music at 0.6 and
    /// shows both toggles still off.
    /// </summary>
    [Fact]
    public void SettingsAreAppliedAtOnceAndKept()
    {
        string output = Play("click Options", "wait 2", "click Music volume +", "click Effects volume -", "click Fullscreen On", "click Sound On", "wait 0.1");
        Assert.Contains("sound click 0.4", After(output, "click Fullscreen On"));
        Assert.Contains("label Music volume 0.6\n", After(output, "wait 0.1"));
        Assert.Contains("button Fullscreen Off\nbutton Sound Off\n", After(output, "wait 0.1"));
        output = Play("click Options", "wait 2");
        Assert.Contains("sound music 0.6", output);
        Assert.Contains("label Effects volume 0.4\n", After(output, "wait 2"));
        Assert.Contains("button Fullscreen Off\nbutton Sound Off\n", After(output, "wait 2"));
    }

    /// <summary>
    /// The first run adds Ann and Bob and picks Ann. The second run, in the same home folder, must
    /// greet Ann on the menu and list both players in the order they were added, above an empty
    /// entry field.
    /// </summary>
    [Fact]
    public void PlayersAreAddedPickedAndKept()
    {
        Play("click Change player", "wait 2", "type Ann", "click Add", "type Bob", "click Add", "click Ann", "click Back", "wait 2");
        string output = Play("click Change player", "wait 2");
        Assert.Contains("label Player Ann", After(output, "wait 9"));
        Assert.Contains("button Ann\nbutton Bob\nfield \n", After(output, "wait 2"));
    }

    /// <summary>
    /// Effects volume aJ is seeded at 0.3, so every game sound is checked at 0.3. Eight moves
    /// finish Buccaneer Level 1, and Ann's recorded time is matched only as digits and dots.
    /// </summary>
    [Fact]
    public void FinishingAGameRecordsItsTimeForThePlayerAtTheEffectsVolume()
    {
        Seed("player=Ann", "ai=0.5", "aJ=0.3");
        string[] moves = Enumerable.Repeat("click Move", 8).ToArray();
        string output = PlayGame("Buccaneer", "Level 1", moves.Concat(new[] { "click Back", "wait 2", "click High scores", "wait 2" }).ToArray());
        Assert.Contains("sound bigclick 0.3", After(output, "click Level 1"));
        Assert.Contains("sound tile 0.3\nsound applause 0.3\n", After(output, "click Move"));
        Assert.Matches("label Buccaneer\nlabel Ann [0-9.]+\nlabel Solitaire\nbutton Back", After(output, "wait 2"));
    }

    /// <summary>
    /// Solitaire Level 2 shows background-1 with 8 tiles. Leaving with Exit and starting Buccaneer
    /// Level 3 changes this to background-2 with 12 tiles.
    /// </summary>
    [Fact]
    public void GamesStartOnTheChosenLevelAfterTheBackgroundChanges()
    {
        string output = PlayGame("Solitaire", "Level 2", new[] { "click Bl", "click Exit", "wait 2" }.Concat(ToGame("Buccaneer", "Level 3")).ToArray());
        Assert.Contains("texture background-1\nbutton Bl\nbutton Move\nlabel Solitaire Level 2\nlabel Tiles left 8\n", output);
        Assert.Contains("texture background-2\nbutton Bl\nbutton Move\nlabel Buccaneer Level 3\nlabel Tiles left 12\n", After(output, "wait 2"));
    }

    /// <summary>
    /// The Buccaneer board, after four moves, a Reset and a Tileset change, must look the same
    /// after Exit and re-entry: 3 tiles left and tileset 2. New then deals again. The second run
    /// checks Reset in Solitaire on its own.
    /// </summary>
    [Fact]
    public void GamesMoveUndoResetDealAndKeepTheirState()
    {
        string output = PlayGame("Buccaneer", "Level 1", new[] { "click Move", "click Move", "click Move", "click Move", "click Bl", "click Reset",
            "click Tileset", "click Exit", "wait 2" }.Concat(ToGame("Buccaneer", "Level 1")).Concat(new[] { "click Bl", "click New" }).ToArray());
        Assert.Contains("label Tiles left 2\n", After(output, "click Move"));
        Assert.Contains("label Tiles left 3\n", After(output, "click Reset"));
        Assert.Contains("label Tiles left 3\nlabel Tileset 2\n", After(output, "wait 2"));
        Assert.Contains("label Tiles left 4\n", After(output, "click New"));

        output = PlayGame("Solitaire", "Level 1", "click Move", "click Move", "click Move", "click Move", "click Bl", "click Reset");
        Assert.Contains("label Tiles left 4\n", After(output, "click Reset"));
    }

    /// <summary>
    /// The first run leaves music at 0 through the menu bar's Music button. The second run turns
    /// music off and back on to 0.5 and finishes the game. After that, New shows Completed and
    /// Reset still acts, but the Reset button is absent after Bi and after a pause.
    /// </summary>
    [Fact]
    public void MenuBarReachesTheGameOnlyWhileItMay()
    {
        string output = PlayGame("Buccaneer", "Level 1", "click Move", "click Bl", "click Music");
        Assert.Contains("label Tiles left 4\n", After(output, "click Bl"));
        Assert.Contains("button Bi\nbutton Reset\nbutton New\nbutton Music\nbutton Tileset\nbutton Exit\n", After(output, "click Music"));
        Assert.Contains("ai=0\n", Prefs());
        output = PlayGame("Buccaneer", "Level 1", new[] { "click Bl", "click Music", "click Music" }.Concat(Enumerable.Repeat("click Move", 8))
            .Concat(new[] { "click New", "click Reset", "click Bi", "pause", "click Bl" }).ToArray());
        Assert.Contains("ai=0.5\n", Prefs());
        Assert.Contains("label Completed", After(output, "click New"));
        Assert.Contains("label Tiles left 1\n", After(output, "click Reset"));
        Assert.DoesNotContain("button Reset", After(output, "click Bi"));
        Assert.DoesNotContain("button Reset", After(output, "click Bl"));
    }

    /// <summary>
    /// Half an hour of play uses up the trial mid-game: the run ends on level aL, the saved
    /// BuccaneerGame0 line begins 3,0, bgt becomes 1 and cpt 0. A new start, after registration,
    /// goes straight to the used-up notice.
    /// </summary>
    [Fact]
    public void TrialExpiresMidGameAndStaysUsedUp()
    {
        string output = PlayGame("Buccaneer", "Level 1", "click Move", "click Move", "click Move", "wait 1800");
        Assert.Equal("level aL\nlabel unregistered\nlabel trial used up\n", After(output, "wait 1800"));
        Assert.Contains("BuccaneerGame0=3,0,", Prefs());
        Assert.Contains("bgt=1\ncpt=0\n", Prefs());
        output = Run(null, "wait 1", "click continue", "wait 10");
        Assert.Equal("label unregistered\nlabel trial used up\n", After(output, "wait 10"));
    }

    /// <summary>
    /// One pause texture is drawn per frame while paused, however long the pause lasts, and none
    /// after resume.
    /// </summary>
    [Fact]
    public void PauseShowsOneOverlayUntilResume()
    {
        string output = Play("pause", "resume", "pause", "wait 0.1", "resume");
        Assert.EndsWith("texture pause\n", After(output, "pause"));
        Assert.Single(After(output, "wait 0.1").Split('\n'), "texture pause");
        Assert.DoesNotContain("texture pause", After(output, "resume"));
    }

    /// <summary>
    /// With a player seeded, the quit command alone ends the run and stores bgt=0 and cpt=1800.
    /// </summary>
    [Fact]
    public void QuitSavesGlobals()
    {
        Seed("player=Ann");
        string output = Play("quit");
        Assert.EndsWith("quit\n", output);
        Assert.Contains("bgt=0\ncpt=1800\n", Prefs());
    }
}

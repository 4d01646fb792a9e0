using UnityEngine;
using System.Collections.Generic;

// Game-wide state: the build, the log, and what the game keeps between runs in PlayerPrefs.
public class Globals
{
    public enum GAME_BUILD_TYPE { B }
    public enum GAME_QUALITY_FLAGS { NONE }

    // The trial build: the registration check stays in force.
    public static GAME_BUILD_TYPE gbt = GAME_BUILD_TYPE.B;
    public static GAME_QUALITY_FLAGS gqf = GAME_QUALITY_FLAGS.NONE;
    public static bool isLogging = false;

    // The players (at most Prefs.plD + 1), the current one, and the best times of each game
    public const int MAX_SCORES = 5;
    public static List<string> players = new List<string>();
    public static string player = string.Empty;
    public static List<string>[] scoreNames = { new List<string>(), new List<string>() };
    public static List<float>[] scoreTimes = { new List<float>(), new List<float>() };

    public static void WriteLog(string str)
    {
        if (isLogging)
            Debug.Log(str);
    }

    public static void WriteLogForce(string str)
    {
        Debug.Log(str);
    }

    public static void Load()
    {
        Config.m_bgt = PlayerPrefs.GetInt("bgt") == 1;
        Config.cpt = PlayerPrefs.GetFloat("cpt", Config.cpt);
        player = PlayerPrefs.GetString("player");
        players.Clear();
        for (int i = 0; i < PlayerPrefs.GetInt("players"); i++)
            players.Add(PlayerPrefs.GetString("player" + i));
        for (int g = 0; g < scoreTimes.Length; g++)
        {
            scoreNames[g].Clear();
            scoreTimes[g].Clear();
            for (int i = 0; i < PlayerPrefs.GetInt("scores" + g); i++)
            {
                scoreNames[g].Add(PlayerPrefs.GetString("score" + g + i));
                scoreTimes[g].Add(PlayerPrefs.GetFloat("time" + g + i));
            }
        }
    }

    public static void Save(bool bLog)
    {
        if (bLog)
            WriteLogForce("saving globals");
        PlayerPrefs.SetInt("bgt", Config.m_bgt ? 1 : 0);
        PlayerPrefs.SetFloat("cpt", Config.cpt);
        PlayerPrefs.SetString("player", player);
        PlayerPrefs.SetInt("players", players.Count);
        for (int i = 0; i < players.Count; i++)
            PlayerPrefs.SetString("player" + i, players[i]);
        for (int g = 0; g < scoreTimes.Length; g++)
        {
            PlayerPrefs.SetInt("scores" + g, scoreTimes[g].Count);
            for (int i = 0; i < scoreTimes[g].Count; i++)
            {
                PlayerPrefs.SetString("score" + g + i, scoreNames[g][i]);
                PlayerPrefs.SetFloat("time" + g + i, scoreTimes[g][i]);
            }
        }
    }

    // A finished game's time, under the current player, among the best of that game
    public static void AddScore(int nGame, float fTime)
    {
        int i = 0;
        while (i < scoreTimes[nGame].Count && scoreTimes[nGame][i] <= fTime)
            i++;
        scoreTimes[nGame].Insert(i, fTime);
        scoreNames[nGame].Insert(i, player);
        if (scoreTimes[nGame].Count > MAX_SCORES)
        {
            scoreTimes[nGame].RemoveAt(MAX_SCORES);
            scoreNames[nGame].RemoveAt(MAX_SCORES);
        }
    }

    public static void OnApplicationQuitCheck()
    {
        Application.Quit();
    }

    // On OS X the trial build runs at a lower frame rate
    public static void CutFrequence()
    {
        Application.targetFrameRate = 30;
    }

    // Whether this copy is registered. Registering happens in the registration scene, which this
    // source does not hold, so it never is.
    public static bool CutBufferLimited()
    {
        return false;
    }

    public static Rect AddToRect(Rect rect, float dx, float dy)
    {
        return new Rect(rect.x + dx, rect.y + dy, rect.width, rect.height);
    }
}

// Stand-in for the Unity engine's static services: text GUI, input, time, screen, application,
// PlayerPrefs in a file under the home folder, WWW for local files, and the log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode { None, Return, Escape }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, LinuxPlayer }

    public struct Vector3
    {
        public static Vector3 zero = new Vector3();
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")";
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black = new Color(0, 0, 0, 1);
        public static Color white = new Color(1, 1, 1, 1);

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.white;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
    }

    // Records what each frame draws; a button is clicked by a command that names its label.
    public static class GUI
    {
        public static Color color = Color.white;
        public static GUISkin skin = new GUISkin();
        internal static List<string> drawn = new List<string>();
        internal static string clicked, typed;

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add("texture " + image.name);
        }

        public static void Label(Rect position, string text)
        {
            drawn.Add("label " + text);
        }

        public static bool Button(Rect position, string text)
        {
            drawn.Add("button " + text);
            if (clicked != text)
                return false;
            clicked = null;
            return true;
        }

        public static string TextField(Rect position, string text)
        {
            text = typed ?? text;
            drawn.Add("field " + text);
            return text;
        }
    }

    public static class Input
    {
        internal static bool mouse;
        internal static KeyCode key;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouse;
        }

        /// <summary>
        /// Reads the same flag as GetMouseButtonDown, so a press and its release both read true in
        /// one frame; in Unity the down and up events come in different frames.
        /// </summary>
        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouse;
        }

        public static bool GetKeyDown(KeyCode code)
        {
            return key == code;
        }

        public static void ResetInputAxes()
        {
            mouse = false;
            key = KeyCode.None;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Starts at a fixed 0.05 s and can be set here, whereas Unity's deltaTime is read-only and
        /// measured anew for each frame.
        /// </summary>
        public static float deltaTime = 0.05f;
        public static float time;
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
        public static bool fullScreen;
        public static bool showCursor = true;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string dataPath;
        public static string loadedLevelName;
        public static int targetFrameRate = -1;

        // The level loads at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.nextLevel = name;
        }

        public static void Quit()
        {
            Engine.quitting = true;
        }
    }

    public static class PlayerPrefs
    {
        static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, string>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                        values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
            return values;
        }

        static void Set(string key, object value)
        {
            Values()[key] = value.ToString();
            // Rewrites the whole file on every set. Unity instead keeps changes in memory until
            // PlayerPrefs.Save is called or the application quits.
            Write();
        }

        static void Write()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(file, lines);
        }

        public static bool HasKey(string key)
        {
            return Values().ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (Values().Remove(key))
                Write();
        }

        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return HasKey(key) ? float.Parse(values[key]) : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return HasKey(key) ? int.Parse(values[key]) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return HasKey(key) ? values[key] : defaultValue;
        }
    }

    // Loads a local file at the start of the next frame, as a download never ends in the frame
    // that asks for it: a blank texture or a silent clip, named after the file. Till then texture
    // is a blank placeholder and the clip is not ready.
    public class WWW
    {
        internal static List<WWW> loading = new List<WWW>();
        public AudioClip audioClip = new AudioClip { isReadyToPlay = false };
        public bool isDone;
        Texture2D loaded;
        string path;

        public WWW(string url)
        {
            path = new Uri(url).LocalPath;
            loading.Add(this);
        }

        public Texture2D texture
        {
            get { return isDone ? loaded : new Texture2D(8, 8) { name = "placeholder" }; }
        }

        internal void Load()
        {
            isDone = true;
            if (File.Exists(path))
            {
                loaded = new Texture2D(256, 256) { name = Path.GetFileName(path) };
                audioClip.name = Path.GetFileName(path);
                audioClip.isReadyToPlay = true;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): the value types and the static services that the
// scripts call (time, input, log, application, PlayerPrefs, WWW, GUILayout, Social).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 right => new Vector3(1, 0, 0);

        public float this[int axis]
        {
            get => axis == 0 ? x : axis == 1 ? y : z;
            set { if (axis == 0) x = value; else if (axis == 1) y = value; else z = value; }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
    }

    /// <summary>
    /// A rotation, kept here as its euler angles.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    }

    public class SerializeField : Attribute
    {
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time => (float)Host.time;
        public static float deltaTime => Host.FrameTime * timeScale;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string axis) => axes.TryGetValue(axis, out var v) ? v : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Print(message?.ToString());
        public static void LogError(object message) => Print("Error: " + message);

        static void Print(string line)
        {
            Console.WriteLine(line);
            Application.logMessageReceived?.Invoke(line);
        }
    }

    /// <summary>
    /// The engine's names of the languages that the scripts name, and Unknown. As on the engine,
    /// Croatian, Serbian and Bosnian are one language, SerboCroatian.
    /// </summary>
    public enum SystemLanguage
    {
        Arabic, Belarusian, Bulgarian, Czech, Danish, Dutch, English, Finnish, French, German, Greek, Hebrew,
        Hungarian, Indonesian, Italian, Japanese, Latvian, Polish, Portuguese, Russian, SerboCroatian, Slovenian,
        Spanish, Swedish, Turkish, Ukrainian, Unknown
    }

    public static class Application
    {
        /// <summary>
        /// Every line that Debug prints; the log viewer listens to it.
        /// </summary>
        public static Action<string> logMessageReceived;

        public static int loadedLevel => Host.scene;

        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName is "hr" or "sr" or "bs" ? SystemLanguage.SerboCroatian :
            Enum.TryParse(CultureInfo.GetCultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            if (Host.quit) return;
            Host.SendToAll("OnApplicationQuit");
            Host.quit = true;
            Console.WriteLine("Application quit");
        }
    }

    /// <summary>
    /// Kept in a text file, one "key, type, value" line each, written on every change. The file is
    /// the setting PLAYERPREFS, else PlayerPrefs.txt in the working folder.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>(StringComparer.Ordinal);
        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

        internal static void Load()
        {
            prefs.Clear();
            if (!File.Exists(Path)) return;
            foreach (var parts in File.ReadAllLines(Path).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                prefs[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2];
        }

        static void Set(string key, object value)
        {
            if (prefs.TryGetValue(key, out var old) && old.Equals(value)) return;
            prefs[key] = value;
            File.WriteAllLines(Path, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }

        internal static string Text() => string.Join(" ", prefs.Select(p => p.Key + "=" + p.Value));

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// A real HTTP GET through HttpClient, which honours http_proxy. It is done when made, so the
    /// coroutine that yields it goes on in the next frame; text is empty when the request fails.
    /// </summary>
    public class WWW : IDisposable
    {
        public readonly string text = "";
        readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public WWW(string url)
        {
            try
            {
                text = client.GetStringAsync(url).GetAwaiter().GetResult();
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                Console.WriteLine("WWW failed: " + e.Message);
            }
        }

        /// <summary>
        /// Releases the request's connection.
        /// </summary>
        public void Dispose() => client.Dispose();
    }

    /// <summary>
    /// Records what each OnGUI draws. A TextField takes the text the host typed for the label drawn
    /// just before it; a Button is true once after the host pressed its label.
    /// </summary>
    public static class GUILayout
    {
        internal static List<string> drawn = new List<string>();
        static List<string> drawing = new List<string>();
        static readonly Dictionary<string, string> typed = new Dictionary<string, string>();
        static readonly HashSet<string> pressed = new HashSet<string>();

        internal static void Reset()
        {
            drawn.Clear();
            typed.Clear();
            pressed.Clear();
        }

        internal static void Press(string label, string text)
        {
            if (text == null) pressed.Add(label); else typed[label] = text;
        }

        internal static void BeginFrame() => drawing = new List<string>();

        internal static void EndFrame()
        {
            drawn = drawing;
            typed.Clear();
            pressed.Clear();
        }

        public static void Label(string text) => drawing.Add(text);

        public static string TextField(string text)
        {
            if (drawing.Count > 0 && typed.TryGetValue(drawing[drawing.Count - 1], out var t)) text = t;
            drawing.Add("[" + text + "]");
            return text;
        }

        public static bool Button(string text)
        {
            drawing.Add("<" + text + ">");
            return pressed.Contains(text);
        }

        public static void Space(float pixels)
        {
        }
    }

    public static class Social
    {
        public static readonly Local Active = new Local();
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}

// Stand-in for the rest of the Unity engine API that the game's scripts call: time, input,
// application, audio, PlayerPrefs, Random, Mathf, Vector2, Color, assets and attributes. Not Unity:
// no art or sound exists here, so sprites and clips are blank objects and audio only keeps state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && StandIn.keyDown == key; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && StandIn.mouseDown; }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// In this stub, loading a level only records the requested name for the host, unlike
        /// Unity, which actually loads the scene.
        /// </summary>
        public static void LoadLevel(string name) { StandIn.RequestedLevel = name; }
        /// <summary>
        /// In this stub, quitting only sets a flag, unlike Unity, where a built player closes.
        /// </summary>
        public static void Quit() { StandIn.QuitRequested = true; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Handheld
    {
        public static void Vibrate() { StandIn.Vibrations++; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message)
        {
            StandIn.Errors.Add(message.ToString());
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>Kept in memory and, when the host names a file, written through to it.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        internal static void Open(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }

        static void Set(string key, string value)
        {
            values[key] = value;
            // Each set rewrites the whole file at once, unlike Unity, which writes PlayerPrefs to
            // disk on Save or when the application quits.
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out string value) && int.TryParse(value, out int result) ? result : 0;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int seed { set { generator = new System.Random(value); } }

        /// <summary>The upper bound is left out; min comes back where max is not above it.</summary>
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static int Max(int a, int b) { return Math.Max(a, b); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// In this stub, Play makes no sound, and isPlaying stays true until Stop, unlike Unity,
        /// where it turns false once the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
        public Color color;
    }

    public class Image : Behaviour
    {
        public Color color;
        public Sprite sprite;
    }
}

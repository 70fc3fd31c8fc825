// Stand-in for the Unity engine: saved settings, screen, application and keys.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Ints by key, saved to PlayerPrefs.txt in the working folder and read back at the next start.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(file))
                    foreach (var line in File.ReadAllLines(file))
                    {
                        int split = line.LastIndexOf('=');
                        values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                    }
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values) lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(file, lines);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Application
    {
        /// <summary>The app's id; the host sets it.</summary>
        public static string identifier = "";

        public static string loadedLevelName => SceneManager.sceneName;

        /// <summary>Raised by Quit; the host ends its run.</summary>
        public static event Action quitting;

        public static void LoadLevel(string name) => SceneManager.LoadScene(name);

        public static void Quit()
        {
            Console.WriteLine("application: quit");
            quitting?.Invoke();
        }

        public static void OpenURL(string url) => Console.WriteLine("open url: " + url);
    }

    public enum KeyCode { Escape, Menu, Home }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>Holds the key down for the next frame; the host's way to press it.</summary>
        public static void Hold(KeyCode key) => held.Add(key);

        internal static void ReleaseAll() => held.Clear();
    }
}

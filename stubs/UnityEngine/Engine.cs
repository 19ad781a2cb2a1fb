// Stands in for the Unity engine: Time, Input, KeyCode, PlayerPrefs, Application and Resources,
// a plain stand-in, not Unity itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time;

        public static float deltaTime { get { return Host.frameTime * timeScale; } }
    }

    public enum KeyCode
    {
        C = 99,
        M = 109,
        N = 110,
        P = 112,
        W = 119,
        Z = 122
    }

    // What the host set for this frame: axes stay until set again, a key is down for one frame.
    public static class Input
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        /// <summary>
        /// An axis never set reads 0 in this stub, while Unity throws for a name not defined in its
        /// input settings.
        /// </summary>
        public static float GetAxis(string axisName) { float value; axes.TryGetValue(axisName, out value); return value; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(string name) { return keys.Contains((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void PressKey(KeyCode key) { keys.Add(key); }

        internal static void Clear()
        {
            axes.Clear();
            keys.Clear();
            mousePosition = new Vector3();
        }
    }

    // Kept in a file: PLAYERPREFS_FILE, or PlayerPrefs.txt beside the program.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return prefs;
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] part = line.Split('\t', 3);
                    if (part[0] == "i") prefs[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
                    else if (part[0] == "f") prefs[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
                    else prefs[part[1]] = part[2];
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { object v; return Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key) { object v; return Prefs.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
        public static string GetString(string key) { object v; return Prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }

        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void SetFloat(string key, float value) { Prefs[key] = value; }
        public static void SetString(string key, string value) { Prefs[key] = value; }

        public static void DeleteAll() { Prefs.Clear(); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pref in Prefs)
            {
                string kind = pref.Value is int ? "i" : pref.Value is float ? "f" : "s";
                lines.Add(kind + "\t" + pref.Key + "\t" + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(FilePath, lines);
        }

        internal static void Reload() { prefs = null; }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }

        // Unity writes the PlayerPrefs when the game quits.
        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.quit = true;
        }
    }

    // Finds the file of that name in the Resources folder beside the program.
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Only a .png file is looked for, and a new empty object of the asked type, named
            // after the path, is returned; Unity loads the stored asset whatever its source file
            // and gives null when it is not of that type.
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path;
            return asset;
        }
    }
}

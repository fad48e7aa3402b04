// Stand-in for the Unity engine (UnityEngine.dll): the application, stored preferences, the log
// and the Android device calls. There is no device here: Handheld and the Java bridge do nothing
// but note the activity indicator in the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel;

        /// <summary>Loads the scene of that build index at the end of this frame.</summary>
        public static void LoadLevel(int index) { Host.pendingLevel = index; }

        public static void OpenURL(string url) { Host.Log("OpenURL " + url); }

        public static void Quit()
        {
            Host.Log("Application.Quit");
            PlayerPrefs.Save();
            Host.quit = true;
        }
    }

    /// <summary>Strings and ints by key; Save writes them to PlayerPrefs.txt next to the program.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                    {
                        var f = line.Split('\t');
                        values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : f[2];
                    }
                }
                return values;
            }
        }

        public static string GetString(string key) { return Values.TryGetValue(key, out var v) && v is string s ? s : ""; }
        public static int GetInt(string key) { return Values.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Log(message?.ToString()); }
        public static void LogWarning(object message) { Host.Log("warning: " + message); }
        public static void LogError(object message) { Host.Log("error: " + message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum AndroidActivityIndicatorStyle { Large = 0 }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { Host.Log("activity indicator"); }
    }

    public class AndroidJavaObject
    {
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
    }
}

// Stand-in for the Unity engine's runtime services (Time, Debug, Application, SystemLanguage,
// PlayerPrefs, the coroutine waits, ScreenCapture): only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        // Set by the engine loop: the frame's step (or the fixed step) times timeScale.
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    // The player log is not kept: nothing here reads it.
    public static class Debug
    {
        public static void Log(object message)
        {
        }
    }

    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        English,
        Japanese,
    }

    public static class Application
    {
        internal static SystemLanguage language = LanguageFromEnvironment();
        private static string dataPath;

        public static SystemLanguage systemLanguage
        {
            get { return language; }
        }

        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    dataPath = Path.Combine(Path.GetTempPath(), "pinball-persistent-data");
                    Directory.CreateDirectory(dataPath);
                }
                return dataPath;
            }
        }

        // ja gives Japanese, zh_CN and zh_SG simplified, zh_TW and zh_HK traditional, zh alone
        // plain Chinese, anything else English.
        internal static SystemLanguage LanguageFromEnvironment()
        {
            string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
            string code = lang.Split('.')[0];
            if (code.StartsWith("ja")) return SystemLanguage.Japanese;
            if (code == "zh_CN" || code == "zh_SG") return SystemLanguage.ChineseSimplified;
            if (code == "zh_TW" || code == "zh_HK") return SystemLanguage.ChineseTraditional;
            if (code == "zh") return SystemLanguage.Chinese;
            return SystemLanguage.English;
        }
    }

    // A key-value store that lives in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();

        public static int GetInt(string key) { return store.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { store[key] = value; }
        public static float GetFloat(string key) { return store.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static void SetFloat(string key, float value) { store[key] = value; }
        public static string GetString(string key) { return store.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { store[key] = value; }
        public static bool HasKey(string key) { return store.ContainsKey(key); }
        public static void DeleteAll() { store.Clear(); }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<System.Collections.IEnumerator> routines = new Stack<System.Collections.IEnumerator>();
        internal object waitingOn;
        internal double resumeAt;
        internal int resumeFrame;
        internal bool done;
    }

    // Counts scaled time.
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Counts unscaled time.
    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public static class ScreenCapture
    {
        // Writes a blank placeholder PNG (1 x 1, white) of that name into persistentDataPath.
        public static void CaptureScreenshot(string filename)
        {
            byte[] png = Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC");
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), png);
        }
    }
}

// Stand-in for the game engine's runtime services (application, saved preferences, input, time,
// screen), not the engine itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, Android, LinuxPlayer
    }

    public static class Application
    {
        /// <summary>
        /// Where PlayerPrefs keeps its file; tests point it at a folder of their own.
        /// </summary>
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Soma");

        /// <summary>
        /// The Assets folder beside the running program, which holds the shipped data; tests may
        /// point it at a folder of their own.
        /// </summary>
        public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");

        public static string streamingAssetsPath
        {
            get { return dataPath + "/StreamingAssets"; }
        }

        public static RuntimePlatform platform
        {
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }

        public static void Quit()
        {
            Engine.quit = true;
        }

        /// <summary>
        /// Nothing is rendered here, so the file is a blank image of the screen's size.
        /// </summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            File.WriteAllBytes(filename, new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false).EncodeToPNG());
        }
    }

    /// <summary>
    /// Saved strings, kept as JSON in persistentDataPath/PlayerPrefs.json so they survive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> store;

        static Dictionary<string, string> Store()
        {
            string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            if (file != path)
            {
                path = file;
                store = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
            }
            return store;
        }

        public static bool HasKey(string key)
        {
            return Store().ContainsKey(key);
        }

        public static string GetString(string key)
        {
            string value;
            return Store().TryGetValue(key, out value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Store()[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(path, JsonSerializer.Serialize(store));
        }
    }

    public enum KeyCode
    {
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7,
        C, H, M, O, P, S, X, UpArrow, DownArrow, LeftArrow, RightArrow, Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime
        {
            get { return 0.02f; }
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class HideInInspectorAttribute : Attribute
    {
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }
}

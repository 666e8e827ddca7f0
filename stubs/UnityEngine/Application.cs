// Stand-in for Unity's application services: platform, language, data folder and level loading,
// player preferences, resources, the log, the screen and the activity indicator.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor,
        WindowsEditor,
        LinuxPlayer,
        IPhonePlayer,
        Android
    }

    public enum SystemLanguage
    {
        English,
        French,
        Unknown
    }

    public class Application
    {
        private static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "persistentDataPath");

        /// <summary>Set by the host.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        /// <summary>The levels loaded, in order, for the host to read.</summary>
        public static readonly List<string> loadedLevels = new List<string>();

        /// <summary>From the machine's UI culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>A folder that the host may set; it is created when read.</summary>
        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(dataPath).FullName; }
            set { dataPath = value; }
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            loadedLevels.Add(levelName);
            return new AsyncOperation();
        }

        /// <summary>
        /// Here the scene is emptied at once, including the object that called this, and the level
        /// name is recorded with no objects loaded; Unity loads over later frames and destroys the
        /// old scene only when the load is done.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            Scene.Clear();
            loadedLevels.Add(levelName);
            return new AsyncOperation();
        }
    }

    public class AsyncOperation
    {
    }

    public class WaitForSeconds
    {
        /// <summary>
        /// The seconds are ignored: a coroutine that yields this resumes on the next frame, unlike
        /// Unity, which waits the time out.
        /// </summary>
        public WaitForSeconds(float seconds)
        {
        }
    }

    public class Screen
    {
        /// <summary>
        /// Fixed sizes here, whereas Unity reports the device's screen.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    /// <summary>In memory only.</summary>
    public class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static string GetString(string key)
        {
            return values.GetValueOrDefault(key) as string ?? "";
        }

        public static int GetInt(string key)
        {
            return values.GetValueOrDefault(key) is int value ? value : 0;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public class Resources
    {
        /// <summary>A texture named after Resources/NAME.png beside the program, else null.</summary>
        public static Object Load(string path)
        {
            return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
        }

        public static void UnloadUnusedAssets()
        {
        }
    }

    public class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class Handheld
    {
        public static void StartActivityIndicator()
        {
            Console.WriteLine("(the activity indicator spins)");
        }
    }
}
